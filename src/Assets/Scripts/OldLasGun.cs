/*
 * Configures the Old Empire Laser Rifle, a two-handed PlayerGun with 500 smalllas rounds, smoke on
 * firing, five laser sounds and rollToPass set.
 */
using System.Collections.Generic;
using UnityEngine;

public	class OldLasGun:PlayerGun
	{
	
		public OldLasGun()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("laserRifle"),1);
			this.power = 0.5f;
			this.cooldownOrig = 3f;
			this.isTwoHanded = true;
			this.isOneHanded=false;
			this.sound = ("needlePistolShot");
			this.sounds = new List<string>();
			int i=0;
			while(i <5)
			{
				this.sounds.Add("weapon_laser_0"+(i+1));
				i++;
			}
			this.range = 200f;
			this.smokesOnFire = true;
			this.ammoString = "smalllas";
			this.currentAmmo = 500f;
			this.maxAmmo = 500f;
			this.name = "Old Empire Laser Rifle";
			this.onSprite = "";
			this.offSprite ="";
			this.saveString = "gun_oldlasgun";
			this.accuracy = 0f;
			
			this.statusSprite = "status_oldempirelaser";
			// These later assignments replace the empty sprite names above, so olasOFF and olasON
			// are the final values.
			this.offSprite = "olasOFF";
			this.onSprite = "olasON";
			
			this.saveString = "gun_oldlasgun";
			
			this.rollToPass = true;
			
		}
	}
