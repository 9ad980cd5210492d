/*
 * Configures the Assault Rifle as a two-handed PlayerGun. The constructor loads its atlas sprite,
 * sets its firing stats, and fills a list of three shot sounds. Ammo starts full at 120 rounds.
 */
using System.Collections.Generic;
using UnityEngine;

public	class Ar15:PlayerGun
	{
	
		public Ar15()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("ar15"),1);
			this.power = 1f;
			this.cooldownOrig = 4f;
			this.isTwoHanded = true;
			this.sound = "handgun";
			this.sounds = new List<string>();
			int i=0;
			// Builds the names gun01_1 through gun01_3.
			while(i <3)
			{
				this.sounds.Add("gun01_"+(i+1));
				i++;
			}
			
			this.range = 200f;
			this.ammoString = "bullet";
			this.currentAmmo = 120f;
			this.maxAmmo = 120f;
			this.speed = 18f;
			this.name = "Assault Rifle";
			this.offSprite = "handgunOff";
			this.onSprite = "handgunOn";
			this.saveString = "gun_ar15";
			this.statusSprite = "status_ar15";
			this.accuracy = 8f;
		}
	}
