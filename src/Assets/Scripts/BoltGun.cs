/*
 * Sets up the Bolt Rifle, a two-handed PlayerGun that fires smalllas ammo and plays one of five
 * laser sounds. The constructor sets its stats, sounds and sprites, then turns on the recharge and
 * bolt flags.
 */
using System.Collections.Generic;
using UnityEngine;

public	class BoltGun:PlayerGun
	{
	
		public BoltGun()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("boltgun"),1);
			this.power = 0.6f;
			this.cooldownOrig = 1f;
			this.isTwoHanded = true;
			this.isOneHanded = false;
			this.sound = ("needlePistolShot");
			this.sounds = new List<string>();
			int i=0;
			while(i <5)
			{
				this.sounds.Add("weapon_laser_0"+(i+1));
				i++;
			}
			this.range = 180f;
			this.ammoString = "smalllas";
			this.currentAmmo = 500f;
			this.maxAmmo = 500f;
			this.name = "Bolt Rifle";
			this.onSprite = "";
			this.offSprite ="";
			this.saveString = "gun_boltgun";
			this.accuracy = 0f;
			 
			this.statusSprite = "status_lightning";
			// These later assignments replace the empty sprite names set above, so the final names
			// are boltgunOFF and boltgunON.
			this.offSprite = "boltgunOFF";
			this.onSprite = "boltgunON";
			
			this.saveString = "gun_boltgun";
			
			this.rollToPass = true;
			this.recharges = true;
			this.rechargeRate = 0.01f;
			this.usesBolt = true;
			
		}
	}
