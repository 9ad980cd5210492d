/*
 * Configures a poison-spitting enemy. After the usual hidden base sprite and CrewSpriteSegment
 * child, its SmallBite gun is retuned and given a freshly built StatusCondition, so each Skorpion
 * carries its own condition object.
 */
using System;
using UnityEngine;

public class Skorpion : Enemy
{
	public Skorpion()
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
		this.health = 24f;
		this.hpOriginal = this.health;
		this.runSpeed = 1.5f;
		this.quality = 6;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.setSprite("enemy_skorpion_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_skorpion_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_skorpion_standshoot");
		this.singleSprite.setSprite("enemy_skorpion_stand");
		this.singleSprite.standing();
		base.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_skorpion_run" + num);
		}
		this.Awareness = 120f;
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "All new Terra species descend from earth species. This is a scorpions descendent.";
		this.swapGun(new SmallBite());
		this.getGun().speed++;
		// This adjusts cooldown, not cooldownOrig as several other enemies do, adding 2 to the
		// gun's current value.
		this.getGun().cooldown += 2f;
		this.getGun().ammoString = "spit";
		this.getGun().power = 0.1f;
		this.getGun().hasStatusCondition = true;
		StatusCondition statusCondition = new StatusCondition();
		statusCondition.conditionCooldown = 6f;
		statusCondition.conditionCooldownOG = 6f;
		statusCondition.isPoison = true;
		statusCondition.cooldown = 60f;
		statusCondition.amount = 1f / 10f;
		// Random.Range with int bounds excludes the upper bound, so each instance gets one of
		// psn0, psn1, psn2 or psn3.
		statusCondition.name = "psn" + UnityEngine.Random.Range(0, 4);
		statusCondition.halfSpeed = true;
		statusCondition.iconString = "psnicon";
		// The condition is attached only after all its fields are filled in; hasStatusCondition
		// was already set on this same gun above.
		this.getGun().condition = statusCondition;
	}
}
