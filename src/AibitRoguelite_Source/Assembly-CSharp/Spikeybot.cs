/*
 * Configures a low-quality robot enemy (quality 1, health 2) with the sparks and statics flags, a
 * hidden base sprite, a CrewSpriteSegment child loaded from spikeybot frames, and an unmodified
 * SmallBite gun.
 */
using UnityEngine;

public class Spikeybot : Enemy
{
	public Spikeybot()
	{
		this.sparks = true;
		this.statics = true;
		this.debrisAmount = 6;
		this.spriteIsTall = false;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.isSingleSprite = true;
		this.health = 2f;
		// This follows the health assignment, so it stores the starting 2.
		this.hpOriginal = this.health;
		this.runSpeed = 0.5f;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.quality = 1;
		this.setSprite("enemy_spikeybot_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_spikeybot_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_spikeybot_standshoot");
		this.singleSprite.setSprite("enemy_spikeybot_stand");
		this.singleSprite.standing();
		base.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			// Builds the names enemy_spikeybot_run1 to run6 from i + 1 for slots 0 to 5.
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_spikeybot_run" + num);
		}
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "A simple robot designed to scare off native animals from colonies";
		this.swapGun(new SmallBite());
	}
}
