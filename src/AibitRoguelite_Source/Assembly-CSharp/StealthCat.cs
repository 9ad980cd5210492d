/*
 * Configures a stealthy, chasing feline enemy whose CrewSpriteSegment child carries stand, run and
 * punch frames, with the base sprite hidden. Its SnakeBite gun is set to require the punch
 * animation, and the loop fills the six punch frames alongside the run frames.
 */
using UnityEngine;

public class StealthCat : Enemy
{
	public StealthCat()
	{
		this.usesBlood = true;
		this.debrisAmount = 8;
		this.spriteIsTall = false;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.avoidsLedges = true;
		this.isSingleSprite = true;
		this.health = 30f;
		this.hpOriginal = this.health;
		this.runSpeed = 0.8f;
		this.canChase = true;
		this.canstealth = true;
		this.quality = 3;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.looksAround = true;
		this.setSprite("enemy_stealthlion_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_stealthlion_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_stealthlion_stand");
		this.singleSprite.setSprite("enemy_stealthlion_stand");
		this.singleSprite.standing();
		base.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		this.singleSprite.punch = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_stealthlion_run" + num);
			// num is i + 1, so slots 0 to 5 receive enemy_stealthlion_punch1 to
			// enemy_stealthlion_punch6.
			this.singleSprite.punch[i] = Futile.atlasManager.GetElementWithName("enemy_stealthlion_punch" + num);
		}
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "These large felines prefer to hide instead of confront the hearty wildlife.";
		this.swapGun(new SnakeBite());
		this.getGun().requiresPunchAnimation = true;
		// cooldownOrig, power and yKNock are fixed values here, while knockBackAmount is raised by
		// 1 over SnakeBite's own value.
		this.getGun().cooldownOrig = 8f;
		this.getGun().power = 1.5f;
		this.getGun().knockBackAmount += 1f;
		this.getGun().yKNock = 2f;
	}
}
