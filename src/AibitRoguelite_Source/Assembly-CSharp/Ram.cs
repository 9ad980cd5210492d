/*
 * Configures a stationary enemy (canMove false, runSpeed 0) that shows only its base ram_sit_1
 * sprite; no sprite child or gun is created here, and the sprite is not hidden.
 */
using UnityEngine;

public class Ram : Enemy
{
	public Ram()
	{
		this.avoidsLedges = true;
		this.bouncesOnWalls = true;
		this.canMove = false;
		this.canAttack = true;
		this.canChase = true;
		this.health = 1.5f;
		this.hpOriginal = this.health;
		this.runSpeed = 0f;
		this.debrisAmount = 10;
		this.setSprite("ram_sit_1");
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.spriteIsTall = true;
		this.detailString = "Several human animals have thrived off world. Rams have become plentiful on Secondus";
	}
}
