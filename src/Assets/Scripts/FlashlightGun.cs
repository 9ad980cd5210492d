/*
 * Sets up the Flash Gun, a two-handed PlayerGun with 500 laslight rounds, smoke on firing and five
 * laser shot sounds.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlashlightGun:PlayerGun
	{
		public FlashlightGun()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("flgun"),1);
			this.power = 0.2f;
			this.cooldownOrig = 1.5f;
			this.isTwoHanded = true;
			this.isOneHanded=false;
			this.sound = ("needlePistolShot");
			this.sounds = new List<string>();
			int i=0;
			while(i <5)
			{
				sounds.Add("weapon_laser_0"+(i+1));
				i++;
			}
			this.range = 200f;
			this.smokesOnFire = true;
			this.ammoString = "laslight";
			this.currentAmmo = 500f;
			this.maxAmmo = 500f;
			this.name = "Flash Gun";
			this.onSprite = "";
			this.offSprite ="";
			this.saveString = "gun_flgun";
			this.accuracy = 0f;
			this.statusSprite = "status_flgun";
			// These assignments replace the empty sprite names above, leaving flOFF and flON as
			// the final values.
			this.offSprite = "flOFF";
			this.onSprite = "flON";
			
		}
	}
