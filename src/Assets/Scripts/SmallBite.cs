/*
 * Invisible melee bite on the blankgun element: power 0.2, range 24, cooldown 5, zero accuracy,
 * googun sound, and ammo counts near 1e15.
 */
using UnityEngine;

//an enemy's attack
public	class SmallBite:PlayerGun
	{
	
		public SmallBite()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("blankgun"),1);
			this.power = 0.2f;
			this.speed = 2f;
			this.cooldownOrig = 5f;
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
			this.name = "Bite";
			this.saveString = "smallbite";
		}
	}
