/*
 * Enemy laser gun with power 0.5, speed 8, cooldown 8, range 150 and accuracy 4, using the
 * needlePistolShot sound plus a list of five laser sounds.
 */
using System.Collections.Generic;
using UnityEngine;

//an enemy's attack
public	class MinorBuster:PlayerGun
	{
	
		public MinorBuster()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("blankgun"),1);
			this.power = 0.5f;
			this.speed = 8f;
			this.cooldownOrig = 8f;
			this.range = 150f;
			this.isOneHanded = true;
			this.sound = ("needlePistolShot");
			this.sounds = new List<string>();
			int i=0;
			// Builds weapon_laser_01 through weapon_laser_05; the leading 0 is literal text, not
			// padding.
			while(i <5)
			{
				this.sounds.Add("weapon_laser_0"+(i+1));
				i++;
			}
			this.ammoString = "tinylas";
			this.currentAmmo = 1000000000000000.001f;
			this.maxAmmo = 1000000000000000.001f;
			this.accuracy = 4f;
			this.name = "Buster";
			this.saveString = "minibuster";
		}
	}
