/*
 * Configures a giant snake enemy that swallows enemies, with quality 100 and health 40. It is
 * drawn through a CrewSpriteSegment child holding stand, run and punch frames while the base
 * walkbot sprite is hidden. Its health bar, sprite offset, adjX and adjY are all derived from the
 * child's size, so they must follow the frame loading.
 */
using UnityEngine;

public class bigSnake : Enemy
{
	public bigSnake()
	{
		this.usesBlood = true;
		this.quality = 100;
		this.debrisAmount = 20;
		this.spriteIsTall = true;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.avoidsLedges = true;
		this.isSingleSprite = true;
		this.health = 40f;
		this.hpOriginal = this.health;
		this.runSpeed = 0.8f;
		this.swallowsEnemies = true;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.setSprite("enemy_walkbot_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_snake_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_snake_stand");
		this.singleSprite.setSprite("enemy_snake_stand");
		this.singleSprite.standing();
		base.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		this.singleSprite.punch = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_snake_run" + num);
			this.singleSprite.punch[i] = Futile.atlasManager.GetElementWithName("enemy_snake_punch" + num);
		}
		this.spriteIsGiant = true;
		this.healthbar.y = this.singleSprite.height + 2f + this.healthbar.height;
		this.healthbar.scale = 2f;
		this.detailString = "A massive snake known only to live on Xiwang.";
		this.swapGun(new SnakeBite());
		// Lifts the sprite by half the body height plus 16; for example, a 32-tall body gives 16 +
		// 16 = 32. GiantDino and RockMonster add 32 instead.
		this.singleSprite.y = this.height / 2f + 16f;
		this.adjX = this.singleSprite.width / 2f;
		this.adjY = this.singleSprite.height / 2f;
	}
}
