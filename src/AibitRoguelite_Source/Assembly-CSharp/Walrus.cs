/*
 * Configures a slow, high-health enemy (health 50, runSpeed 0.25) drawn through a hidden base
 * sprite and a CrewSpriteSegment child, with a SmallBite gun.
 */
using UnityEngine;

public class Walrus : Enemy
{
	public Walrus()
	{
		this.usesBlood = true;
		this.debrisAmount = 20;
		this.spriteIsTall = false;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.isSingleSprite = true;
		this.health = 50f;
		this.hpOriginal = this.health;
		this.runSpeed = 0.25f;
		this.quality = 3;
		// This is 1.8 where the other enemies here use 2, and the OG copy on the next line is kept
		// equal to it.
		this.attackStandCooldown = 1.8f;
		this.attackStandCooldownOG = 1.8f;
		this.setSprite("enemy_walrus_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_walrus_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_walrus_standshoot");
		this.singleSprite.setSprite("enemy_walrus_stand");
		this.singleSprite.standing();
		base.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_walrus_run" + num);
		}
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.swapGun(new SmallBite());
		// Shortens SmallBite's own cooldownOrig by 2; this must follow swapGun, since getGun
		// returns the newly installed gun.
		this.getGun().cooldownOrig -= 2f;
		this.detailString = "These blubbery creatures seem to thrive in the cold. Their skin is like armor";
	}
}
