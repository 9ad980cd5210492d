/*
 * Configures a ranged robot enemy in its constructor. It sets flags for pausing and close-range
 * attacks, hides the base sprite, adds a CrewSpriteSegment child drawn from robotshooter frames,
 * and equips a MinorBuster gun.
 */
using UnityEngine;

public class ShootBot : Enemy
{
	public ShootBot()
	{
		this.sparks = true;
		this.isSingleSprite = true;
		this.spriteIsTall = true;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.avoidsLedges = true;
		this.pausesWhenAttacks = true;
		this.canAttack = true;
		this.canShoot = true;
		this.attacksWhenClose = true;
		this.statics = true;
		this.debrisAmount = 10;
		this.quality = 3;
		this.detailString = "Mega form of the simple bot - Rock solid design";
		this.health = 3f;
		this.hpOriginal = this.health;
		this.runSpeed = 0.4f;
		this.setSprite("robotshooter_walk_1");
		this.setIsVisible(false);
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.singleSprite = new CrewSpriteSegment();
		// The stand and shoot poses reuse two frames of the robotshooter_shoot series, _1 for
		// standing and _2 for firing.
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("robotshooter_shoot_1");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("robotshooter_shoot_2");
		this.singleSprite.setSprite("robotshooter_shoot_1");
		this.singleSprite.standing();
		base.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			// Frame names here are joined with an underscore, giving robotshooter_walk_1 to
			// robotshooter_walk_6.
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("robotshooter_walk_" + num);
		}
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.swapGun(new MinorBuster());
	}
}
