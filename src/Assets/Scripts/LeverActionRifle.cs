/*
 * Configures the Lever Action Rifle, a two-handed PlayerGun on the parifle sprite with 10 bullet
 * rounds, random damage at power 3, misc 1, and recharging at a rate of 0.01.
 */
using System;
using UnityEngine;

public	class LeverActionRifle:PlayerGun
	{
	
		public LeverActionRifle()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("parifle"),1);
			this.power = 3f;
			this.misc = 1f;
			this.cooldownOrig = 10f;
			this.dealsRandomDamage = true;
			this.isTwoHanded = true;
			this.sound = ("handgun");
			this.range = 200f;
			this.ammoString = "bullet";
			this.currentAmmo = 10f;
			this.maxAmmo = 10f;
			this.speed = 14f;
			this.name = "Lever Action Rifle";
			this.offSprite = "paOFF";
			this.onSprite = "paON";
			this.saveString = "gun_larifle";
			this.statusSprite = "status_parifle";
			this.accuracy = 4f;
			this.recharges = true;
			this.rechargeRate = 0.01f;
		}
	}
