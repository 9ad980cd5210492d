/*
 * Sets up the Needle Rifle, a two-handed PlayerGun with 500 shrapnel rounds, range 150, accuracy
 * 16, and the needle shot sounds weapon_needle_01 to weapon_needle_05 from the loop below.
 */
using System.Collections.Generic;
using UnityEngine;

public	class NeedleRifle:PlayerGun
	{
	
		public NeedleRifle()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("tempRifle"),1);
			this.power = 0.4f;
			this.cooldownOrig = 5f;
			this.isTwoHanded = true;
			this.sound = ("needleRifleShot");
			this.sounds = new List<string>();
			int i=0;
			while(i <5)
			{
				this.sounds.Add("weapon_needle_0"+(i+1));
				i++;
			}
			this.range = 150f;
			this.ammoString = "shrapnel";
			this.currentAmmo = 500f;
			this.maxAmmo = 500f;
			this.saveString = "gun_needlerifle";
			this.name = "Needle Rifle";
			this.onSprite = "needleRifleOn";
			this.offSprite ="needleRifleOff";
			this.statusSprite = "status_needleRifle";
			this.accuracy = 16f;
		}
	}
