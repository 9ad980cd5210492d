/*
 * Sets up the Arm Cannon, a one-handed PlayerGun with power 2 and 30 haduken_orange rounds,
 * choosing among the shot sounds gun01_1 to gun01_3. Ammo starts full, with currentAmmo equal to
 * maxAmmo.
 */
using System.Collections.Generic;
using UnityEngine;

public	class HandCannon:PlayerGun
	{
	
		public HandCannon()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("handcannon"),1);
			this.power = 2f;
			this.cooldownOrig = 6.5f;
			this.isOneHanded = true;
			this.sound = ("handgun");
			this.sounds = new List<string>();
			int i=0;
			while(i <3)
			{
				this.sounds.Add("gun01_"+(i+1));
				i++;
			}
			this.range = 200f;
			this.ammoString = "haduken_orange";
			this.currentAmmo = 30f;
			this.maxAmmo = 30f;
			this.speed = 14f;
			this.name = "Arm Cannon";
			this.offSprite = "hcONOFF";
			this.onSprite = "hcON";
			this.saveString = "gun_handcannon";
			this.statusSprite = "status_handcannon";
			this.accuracy = 8f;
		}
	}
