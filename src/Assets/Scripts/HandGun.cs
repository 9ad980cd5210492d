/*
 * Configures the Standard Pistol, a one-handed PlayerGun with power 0.5, 50 bullet rounds, range
 * 100, and a shot sound list of gun01_1 to gun01_3 built by the loop below.
 */
using System.Collections.Generic;
using UnityEngine;

public	class HandGun:PlayerGun
	{
	
		public HandGun()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("handgun"),1);
			this.power = 0.5f;
			this.cooldownOrig = 8f;
			this.isOneHanded = true;
			this.sound = ("handgun");
			this.sounds = new List<string>();
			int i=0;
			while(i <3)
			{
				this.sounds.Add("gun01_"+(i+1));
				i++;
			}
			
			this.range = 100f;
			this.ammoString = "bullet";
			this.currentAmmo = 50f;
			this.maxAmmo = 50f;
			this.speed = 14f;
			this.name = "Standard Pistol";
			this.offSprite = "handgunOff";
			this.onSprite = "handgunOn";
			this.saveString = "gun_handgun";
			this.statusSprite = "status_standardpistol";
			this.accuracy = 8f;
		}
	}
