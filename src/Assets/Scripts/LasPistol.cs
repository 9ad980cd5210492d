/*
 * Sets up the Laser Pistol, a one-handed PlayerGun with 200 tinylas rounds, five laser sounds and
 * rollToPass turned on.
 */
using System.Collections.Generic;
using UnityEngine;

public	class LasPistol:PlayerGun
	{
	
		public LasPistol()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("laserpistol"),1);
			this.power = 0.6f;
			this.cooldownOrig = 3f;
			this.isOneHanded = true;
			this.sound = ("needlePistolShot");
			this.sounds = new List<string>();
			int i=0;
			while(i <5)
			{
				this.sounds.Add("weapon_laser_0"+(i+1));
				i++;
			}
			this.range = 100f;
			this.ammoString = "tinylas";
			this.currentAmmo = 200f;
			this.maxAmmo = 200f;
			this.name = "Laser Pistol";
			this.onSprite = "";
			this.offSprite ="";
			this.saveString = "gun_laspistol";
			this.accuracy = 0f;
			
			this.statusSprite = "status_lasp";
			// These later values replace the empty sprite names set above, ending as laspOFF and
			// laspON.
			this.offSprite = "laspOFF";
			this.onSprite = "laspON";
			
			this.rollToPass = true;
			
		}
	}
