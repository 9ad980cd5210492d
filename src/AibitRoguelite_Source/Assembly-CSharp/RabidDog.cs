/*
 * Builds a small, low-health chasing enemy in its constructor. It hides the base sprite, adds a
 * visible CrewSpriteSegment child with stand, shoot and six run frames from the Futile atlas, and
 * equips a SmallBite gun that is tuned afterwards.
 */
using UnityEngine;

public class RabidDog : Enemy
{
	public RabidDog()
	{
		this.usesBlood = true;
		this.debrisAmount = 6;
		this.spriteIsTall = false;
		this.canMove = true;
		this.canChase = true;
		this.canShoot = true;
		this.isSingleSprite = true;
		this.health = 2f;
		this.hpOriginal = this.health;
		this.runSpeed = 0.9f;
		this.quality = 2;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.setSprite("enemy_rabiddog_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_rabiddog_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_rabiddog_shootgun");
		this.singleSprite.setSprite("enemy_rabiddog_stand");
		this.singleSprite.standing();
		base.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_rabiddog_run" + num);
		}
		// The bar sits half the body height plus one unit plus half its own height above the
		// origin. For example, a height of 16 and a bar height of 2 give 8 + 1 + 1 = 10.
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.swapGun(new SmallBite());
		this.getGun().cooldownOrig -= 2f;
		this.getGun().sound = "bark";
		this.detailString = "Zephyr has very few native species. Usually only lost and feral household pets.";
		this.Awareness = 128f;
	}
}
