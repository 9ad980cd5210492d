/*
 * Configures the Flamethrower, a two-handed PlayerGun that fires two fireball shots per trigger,
 * with smoke both on firing and on each bullet. Its StatusCondition, named burn, is a poison
 * effect with amount 0.15, cooldown 10 and a condition cooldown of 2.
 */
using UnityEngine;

public	class Flamethrower:PlayerGun
	{
	
		public Flamethrower()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("flamethrower"),1);
			this.power = 0.02f;
			this.cooldownOrig = 0.9f;
			this.isTwoHanded = true;
			
			this.sound = ("needlePistolShot");
			
			this.range = 90f;
			this.ammoString = "fireball";
			this.currentAmmo = 200f;
			this.maxAmmo = 200f;
			this.smokesOnFire = true;
			this.bulletSmokes = true;
			this.name = "Flamethrower";
			this.onSprite = "flamethrowerON";
			this.offSprite ="flamethrowerOFF";
			this.saveString = "gun_flamethrower";
			this.statusSprite = "status_flamethrower";
			this.accuracy = 4f;
			this.amountToFire = 2;
			// The OG copy keeps the starting shot count, here 2.
			this.amountToFireOG = this.amountToFire;
			this.hasStatusCondition = true;
			this.condition = new StatusCondition();
			this.condition.isPoison = true;
			this.condition.amount = 0.15f;
			this.condition.cooldown = 10f;
			this.condition.conditionCooldown = 2f;
			this.condition.conditionCooldownOG = 2f;
			this.condition.effectSound = "gooeffect";
			this.condition.name = "burn";
			this.speed = 2f;
		}
	}
