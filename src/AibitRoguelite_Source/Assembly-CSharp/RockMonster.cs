/*
 * Configures a slow, sturdy statue enemy drawn by a CrewSpriteSegment child with stand, run and
 * punch frames, while the hidden base sprite reuses the walkbot stand frame. Width, health bar,
 * sprite offset, adjX and adjY are derived from that child's size, so they must stay after the
 * frames are loaded.
 */
using UnityEngine;

public class RockMonster : Enemy
{
	public RockMonster()
	{
		this.quality = 10;
		this.debrisAmount = 30;
		this.spriteIsTall = true;
		this.canChase = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.avoidsLedges = true;
		this.isSingleSprite = true;
		this.health = 60f;
		this.hpOriginal = this.health;
		this.runSpeed = 0.3f;
		this.ignoreKnockback = true;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.slowWalk = true;
		this.setSprite("enemy_walkbot_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_scm_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_scm_stand");
		this.singleSprite.setSprite("enemy_scm_stand");
		this.singleSprite.standing();
		base.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		this.singleSprite.punch = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_scm_run" + num);
			this.singleSprite.punch[i] = Futile.atlasManager.GetElementWithName("enemy_scm_punch" + num);
		}
		this.spriteIsGiant = true;
		this.width = this.singleSprite.width / 2f;
		// For a 64-tall sprite and a 2-tall bar, y = 64 + 2 + 2 = 68; the bar height is read
		// before the next line doubles its scale.
		this.healthbar.y = this.singleSprite.height + 2f + this.healthbar.height;
		this.healthbar.scale = 2f;
		this.yMinChase = 64f;
		this.detailString = "It appears to be some kind of odd ancient statue.";
		this.swapGun(new Exploder());
		this.singleSprite.y = this.height / 2f + 32f;
		this.Awareness = 256f;
		this.adjX = this.singleSprite.width / 2f;
		this.adjY = this.singleSprite.height / 2f;
	}
}
