/*
 * Configures an enemy that has canMove set but a runSpeed of 0. It is drawn through a hidden base
 * sprite plus a CrewSpriteSegment child and armed with a Pusha gun.
 */
using UnityEngine;

public class SnowGoat : Enemy
{
	public SnowGoat()
	{
		this.usesBlood = true;
		this.debrisAmount = 6;
		this.spriteIsTall = false;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.isSingleSprite = true;
		this.health = 2f;
		this.hpOriginal = this.health;
		this.runSpeed = 0f;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.quality = 3;
		this.setSprite("enemy_snowgoat_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_snowgoat_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_snowgoat_standshoot");
		this.singleSprite.setSprite("enemy_snowgoat_stand");
		this.singleSprite.standing();
		base.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_snowgoat_run" + num);
		}
		// For example, a 16-tall body and a 2-tall bar give 8 + 1 + 1 = 10.
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "A rare life form found only on trenzalore";
		this.swapGun(new Pusha());
		// This overwrites Pusha's knockback with a fixed 2, and it must come after swapGun because
		// getGun returns the gun installed there.
		this.getGun().knockBackAmount = 2f;
	}
}
