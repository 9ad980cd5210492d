/*
 * Sets up a giant reptile enemy in its constructor, which runs after the Enemy base constructor,
 * so each assignment here overrides an inherited default. The base sprite is hidden, and a
 * CrewSpriteSegment child holds every visible frame, each looked up by name in the Futile atlas.
 * The health bar, width and sprite offset are then derived from that child's size.
 */
using UnityEngine;

public class GiantDino : Enemy
{
	public GiantDino()
	{
		this.usesBlood = true;
		this.debrisAmount = 45;
		this.spriteIsTall = true;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.avoidsLedges = true;
		this.isSingleSprite = true;
		this.health = 75f;
		this.hpOriginal = this.health;
		this.runSpeed = 2f;
		this.ignoreKnockback = true;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.quality = 100;
		this.setSprite("enemy_walkbot_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_rex_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_rex_stand");
		this.singleSprite.setSprite("enemy_rex_stand");
		this.singleSprite.standing();
		base.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		this.singleSprite.punch = new FAtlasElement[6];
		// num is i + 1, so slots 0 to 5 receive enemy_rex_run1 to enemy_rex_run6 and
		// enemy_rex_punch1 to enemy_rex_punch6.
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_rex_run" + num);
			this.singleSprite.punch[i] = Futile.atlasManager.GetElementWithName("enemy_rex_punch" + num);
		}
		this.spriteIsGiant = true;
		this.healthbar.y = this.singleSprite.height + 2f + this.healthbar.height;
		this.healthbar.scale = 2f;
		this.detailString = "These giant reptiles are kings of the overworld.";
		this.swapGun(new SnakeBite());
		// Adds 0.5 to the power SnakeBite starts with, rather than replacing it.
		this.getGun().power += 0.5f;
		this.width = this.singleSprite.width / 2f;
		this.singleSprite.y = this.height / 2f + 32f;
	}
}
