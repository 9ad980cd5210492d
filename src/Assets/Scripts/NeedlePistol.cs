/*
 * Configures the Needle Pistol, a one-handed PlayerGun with 500 shrapnel rounds and five needle
 * shot sounds.
 */
using System.Collections.Generic;
using UnityEngine;

public	class NeedlePistol:PlayerGun{
	
		public NeedlePistol()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("tempPistol"),1);
			this.power = 0.3f;
			this.cooldownOrig = 5f;
			this.isOneHanded = true;
			this.sound = ("needlePistolShot");
			this.sounds = new List<string>();
			int i=0;
			while(i <5)
			{
				this.sounds.Add("weapon_needle_0"+(i+1));
				i++;
			}
			this.range = 100f;
			this.ammoString = "shrapnel";
			this.currentAmmo = 500f;
			this.maxAmmo = 500f;
			this.name = "Needle Pistol";
			this.onSprite = "needlePistolOn";
			this.offSprite ="needlePistolOff";
			this.saveString = "gun_needlepistol";
			this.accuracy = 4f;
			this.statusSprite = "status_needlePistol";
			// This second assignment overrides the 4 set above, so the pistol's accuracy ends at
			// 16.
			this.accuracy = 16f;
			
		}
	}
