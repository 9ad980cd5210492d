/*
 * A melee enemy attack built as a hidden, one-handed PlayerGun whose whole setup happens in its
 * constructor, with range 28, knockback 6 and "bite" ammo.
 */
using UnityEngine;

//an enemy's attack
public	class kickPush:PlayerGun
	{
	
		public kickPush()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("blankgun"),1);
			this.power = 0.3f;
			this.speed = 2f;
			this.cooldownOrig = 8f;
			this.range = 28f;
			this.knockBackAmount = 6f;
			this.requiresUseANimation = true;
			this.isVisible = false;
			this.isOneHanded = true;
			this.usesBullets = true;
			this.sound = ("googun");
			this.ammoString = "bite";
			this.currentAmmo = 1000000000000000.001f;
			this.maxAmmo = 1000000000000000.001f;
			this.isMelee = true;
			this.accuracy = 0f;
			this.name = "Kick";
			this.saveString = "";
		}
	}
