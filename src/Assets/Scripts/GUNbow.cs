/*
 * Sets up the Bow, a two-handed PlayerGun with power 3, 12 bulletarrow rounds, the longest
 * cooldown of the guns here at 15, and five needle shot sounds. It reuses the spear sprites.
 */
using System.Collections.Generic;
using UnityEngine;

public	class GUNbow:PlayerGun
	{
	
		public GUNbow()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("archer"),1);
			this.power = 3f;
			this.cooldownOrig = 15f;
			this.isTwoHanded = true;
			this.sound = ("needlePistolShot");
			this.sounds = new List<string>();
			int i=0;
			while(i <5)
			{
				this.sounds.Add("weapon_needle_0"+(i+1));
				i++;
			}
			this.range = 100f;
			this.ammoString = "bulletarrow";
			this.currentAmmo = 12f;
			this.maxAmmo = 12f;
			this.speed = 14.5f;
			this.name = "Bow";
			this.offSprite = "spearOFF";
			this.onSprite = "spearON";
			this.saveString = "gun_bow";
			this.statusSprite = "status_archur";
			this.accuracy = 0f;
		}
	}
