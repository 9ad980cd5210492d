/*
 * Configures a boss enemy that pauses to attack, attacks up close and carries a second weapon:
 * MinorBuster as the main gun with power 2.5, a kickPush as secondGun, and a guaranteed
 * xiwang_note drop. Like the others, its visible art is a CrewSpriteSegment child, here with an
 * extra four-frame use array.
 */
using UnityEngine;

public class SkullHelmetBoss : Enemy
{
	public SkullHelmetBoss()
	{
		this.usesBlood = true;
		this.isSingleSprite = true;
		this.spriteIsTall = true;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.avoidsLedges = true;
		this.pausesWhenAttacks = true;
		this.canAttack = true;
		this.canShoot = true;
		this.attacksWhenClose = true;
		this.looksAround = true;
		this.ignoreYKnock = true;
		this.halfKnockback = true;
		this.debrisAmount = 10;
		this.quality = 6;
		this.health = 30f;
		this.hpOriginal = this.health;
		this.runSpeed = 1.2f;
		this.setSprite("enemy_bossone_stand1");
		this.setIsVisible(false);
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_bossone_stand1");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_bossone_standshoot");
		this.singleSprite.setSprite("enemy_bossone_stand1");
		this.singleSprite.standing();
		base.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_bossone_run" + num);
		}
		// The array holds use2, use3, use1 and use1 in slots 0 to 3, so use1 fills the last two
		// slots.
		this.singleSprite.use = new FAtlasElement[4];
		this.singleSprite.use[0] = Futile.atlasManager.GetElementWithName("enemy_bossone_use2");
		this.singleSprite.use[1] = Futile.atlasManager.GetElementWithName("enemy_bossone_use3");
		this.singleSprite.use[2] = Futile.atlasManager.GetElementWithName("enemy_bossone_use1");
		this.singleSprite.use[3] = Futile.atlasManager.GetElementWithName("enemy_bossone_use1");
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "Nomad Bryan - WANTED. 15000";
		this.swapGun(new MinorBuster());
		// This replaces MinorBuster's power outright rather than adding to it.
		this.getGun().power = 2.5f;
		this.secondGun = new kickPush();
		this.swapOG = 30f;
		this.usesSecondaryWeapon = true;
		this.addItemToDefinitelyDrop("xiwang_note");
	}
}
