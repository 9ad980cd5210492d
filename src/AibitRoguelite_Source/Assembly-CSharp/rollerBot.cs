/*
 * Sets up a small rolling enemy that is fragile and slow, bounces off walls and avoids ledges. It
 * is drawn from one sprite segment with a six-frame run cycle and armed with SmallBite.
 */
using UnityEngine;

public class rollerBot : Enemy
{
	public rollerBot()
	{
		this.sparks = true;
		this.statics = true;
		this.debrisAmount = 6;
		this.spriteIsTall = false;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canAttack = true;
		this.canChase = true;
		this.avoidsLedges = true;
		this.isSingleSprite = true;
		this.health = 2.5f;
		// hpOriginal keeps the full 2.5 health.
		this.hpOriginal = this.health;
		this.runSpeed = 0.8f;
		this.attackStandCooldown = 1.5f;
		this.attackStandCooldownOG = 1.5f;
		this.quality = 2;
		this.setSprite("enemy_rollerbot_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_rollerbot_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_rollerbot_stand");
		this.singleSprite.setSprite("enemy_rollerbot_stand");
		this.singleSprite.standing();
		base.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		// Loads enemy_rollerbot_run1 to run6; num shifts the loop's 0-based i to the 1-based
		// names.
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_rollerbot_run" + num);
		}
		// Sets the bar's centre half the enemy's height, plus one, plus half the bar's own height
		// above the middle, so the bar's lower edge sits one unit over the sprite.
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "A security robot that rolls at intruders and rams them.";
		this.swapGun(new SmallBite());
	}
}
