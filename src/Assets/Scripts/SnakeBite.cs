/*
 * Invisible melee bite like SmallBite but with power 0.3 and cooldown 6, and it also carries a
 * poison status condition.
 */
using UnityEngine;

//an enemy's attack
public	class SnakeBite:PlayerGun
	{
	
		public SnakeBite()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("blankgun"),1);
			this.power = 0.3f;
			this.speed = 2f;
			this.cooldownOrig = 6f;
			this.range = 24f;
			this.isVisible = false;
			this.isOneHanded = true;
			this.usesBullets = true;
			this.sound = ("googun");
			this.ammoString = "bite";
			this.currentAmmo = 1000000000000000.001f;
			this.maxAmmo = 1000000000000000.001f;
			this.isMelee = true;
			this.accuracy = 0f;
			this.name = "Venom Bite";
			this.saveString = "snakebite";

			// The poison sets halfSpeed with amount 0.1, cooldown 60 and a condition cooldown of
			// 6; its name is psn0 to psn3, because the int Random.Range excludes 4.
			this.hasStatusCondition = true;
			var condition = new StatusCondition();
			condition.conditionCooldown = 6f;
			condition.conditionCooldownOG = 6f;
			condition.isPoison = true;
			condition.halfSpeed = true;
			condition.cooldown = 60f;
			condition.amount = 0.1f;
			condition.name = "psn"+UnityEngine.Random.Range(0,4);
			condition.iconString = "psnicon";
			this.condition = condition;
		}
	}
