/*
 * Configures a worm enemy that chases, ignores knockback and attacks at close range with a heavy,
 * slow SmallBite: power 3, cooldownOrig 14, range 16, and the punch animation required. Its
 * visible frames, including six punch frames, live in a CrewSpriteSegment child while the base
 * sprite is hidden.
 */
using UnityEngine;

public class Tremor : Enemy
{
	public Tremor()
	{
		this.looksAround = true;
		this.debrisAmount = 10;
		this.spriteIsTall = false;
		this.canMove = true;
		this.canChase = true;
		this.canShoot = true;
		this.avoidsLedges = true;
		this.isSingleSprite = true;
		this.health = 8f;
		this.hpOriginal = this.health;
		this.runSpeed = 0.9f;
		this.ignoreKnockback = true;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.quality = 2;
		this.setSprite("enemy_tremor_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_tremor_stand");
		// The shoot pose reuses the stand frame.
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_tremor_stand");
		this.singleSprite.setSprite("enemy_tremor_stand");
		this.singleSprite.standing();
		base.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		this.singleSprite.punch = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_tremor_run" + num);
			this.singleSprite.punch[i] = Futile.atlasManager.GetElementWithName("enemy_tremor_punch" + num);
		}
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.swapGun(new SmallBite());
		// Every gun field set here is an absolute value, so SmallBite's own values for these
		// fields are discarded.
		this.getGun().power = 3f;
		this.getGun().cooldownOrig = 14f;
		this.getGun().requiresPunchAnimation = true;
		this.getGun().range = 16f;
		this.getGun().yKNock = 5f;
		this.detailString = "These worms cause massive tremiors as they explode from the ground. Be careful! They attack regardless of enemy.";
		this.Awareness = 128f;
	}
}
