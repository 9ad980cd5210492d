/*
 * Invisible melee weapon built on the blankgun element with generatesExplosion set: power 1.5,
 * range 48, cooldown 20, zero accuracy, the explode sound, and both ammo counts set near 1e15.
 */
using UnityEngine;

//an enemy's attack
public	class Exploder:PlayerGun
	{
	
		public Exploder()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("blankgun"),1);
			this.power = 1.5f;
			this.speed = 2f;
			this.cooldownOrig = 20f;
			this.range = 48f;
			this.generatesExplosion = true;
			this.isVisible = false;
			this.isOneHanded = true;
			this.usesBullets = true;
			this.sound = ("explode");
			this.ammoString = "bite";
			this.currentAmmo = 1000000000000000.001f;
			this.maxAmmo = 1000000000000000.001f;
			this.isMelee = true;
			this.accuracy = 0f;
			this.name = "Explosion";
			this.saveString = "exploder";
		}
	}
