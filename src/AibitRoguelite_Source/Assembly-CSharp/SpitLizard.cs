/*
 * Configures a pack lizard enemy that chases and has helpsAllies set with a helpRange of 200,
 * drawn through a hidden base sprite and a CrewSpriteSegment child. Its SmallBite gun is then
 * retuned with spit ammo, a range of 64, one more speed and a longer cooldown.
 */
using UnityEngine;

public class SpitLizard : Enemy
{
	public SpitLizard()
	{
		this.usesBlood = true;
		this.debrisAmount = 6;
		this.spriteIsTall = false;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.canChase = true;
		this.avoidsLedges = true;
		this.isSingleSprite = true;
		this.health = 2f;
		this.hpOriginal = this.health;
		this.runSpeed = 1.5f;
		this.helpsAllies = true;
		this.helpRange = 200f;
		this.quality = 2;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.setSprite("enemy_spitlizard_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_spitlizard_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_spitlizard_standshoot");
		this.singleSprite.setSprite("enemy_spitlizard_stand");
		this.singleSprite.standing();
		base.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_spitlizard_run" + num);
		}
		this.Awareness = 120f;
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "This little lizards feast on small bugs, and often travel in packs.";
		this.swapGun(new SmallBite());
		this.getGun().speed++;
		// This adds 2 to cooldown rather than cooldownOrig, and the line above raises speed by 1;
		// both changes are relative to SmallBite's starting values.
		this.getGun().cooldown += 2f;
		this.getGun().ammoString = "spit";
		this.getGun().range = 64f;
	}
}
