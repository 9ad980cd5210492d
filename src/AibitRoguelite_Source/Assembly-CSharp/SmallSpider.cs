/*
 * Configures a fast, fragile cave spider enemy. The base sprite is hidden, a CrewSpriteSegment
 * child holds stand, shoot and six run frames looked up by name in the Futile atlas, and a plain
 * SmallBite gun is equipped.
 */
using UnityEngine;

public class SmallSpider : Enemy
{
	public SmallSpider()
	{
		this.usesBlood = true;
		this.debrisAmount = 6;
		this.spriteIsTall = false;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.avoidsLedges = true;
		this.isSingleSprite = true;
		this.health = 2f;
		// This is set after health, so it holds the starting 2.
		this.hpOriginal = this.health;
		this.runSpeed = 1f;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.quality = 2;
		this.setSprite("enemy_smallSpider_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_smallSpider_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_smallSpider_shootgun");
		this.singleSprite.setSprite("enemy_smallSpider_stand");
		this.singleSprite.standing();
		base.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			// num is i + 1, so slots 0 to 5 receive enemy_smallspider_run1 through
			// enemy_smallspider_run6.
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_smallspider_run" + num);
		}
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "A native spider to Xiwang. It's very fast moving, and patrols cave floors for tasty morsels";
		this.swapGun(new SmallBite());
	}
}
