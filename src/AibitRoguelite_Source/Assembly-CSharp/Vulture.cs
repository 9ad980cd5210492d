/*
 * Configures a flying enemy that ignores gravity, swoops down, and bounces on walls and screen
 * edges. It is drawn through a CrewSpriteSegment child with the base sprite hidden, and its
 * movement direction is picked at random once, in the constructor.
 */
using System;
using UnityEngine;

public class Vulture : Enemy
{
	public Vulture()
	{
		this.usesBlood = true;
		this.debrisAmount = 6;
		this.spriteIsTall = true;
		this.canMove = true;
		this.canShoot = true;
		this.canChase = true;
		this.fliesIdle = true;
		this.defiesGravity = true;
		this.bouncesOnWalls = true;
		this.idlesWithRunAnim = true;
		this.bouncesONEdgeOfscreen = true;
		this.isSingleSprite = true;
		this.health = 35f;
		this.hpOriginal = this.health;
		this.runSpeed = 1.6f;
		this.idlesWithRunAnim = true;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.swoopsDown = true;
		// Random.Range(0, 100) returns 0 to 99, so values 51 to 99 (49 of 100) pick moveForward
		// and 0 to 50 (51 of 100) pick moveBackward; exactly one of the two flags is set here.
		if (UnityEngine.Random.Range(0, 100) > 50)
		{
			this.moveForward = true;
		}
		else
		{
			this.moveBackward = true;
		}
		this.quality = 4;
		this.setSprite("enemy_vulture_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_vulture_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_vulture_standshoot");
		this.singleSprite.setSprite("enemy_vulture_stand");
		this.singleSprite.standing();
		base.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_vulture_run" + num);
		}
		this.Awareness = 128f;
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "The vultures of New Terra were defrosted from hibernation to help balance the fragile ecosystem. They have instead slowly become alpha predators";
		this.swapGun(new SmallBite());
		this.getGun().cooldownOrig += 6f;
		this.getGun().power = 2f;
		// This adds 4 to SmallBite's yKNock, while power on the line above is replaced outright.
		this.getGun().yKNock += 4f;
	}
}
