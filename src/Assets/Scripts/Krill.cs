/*
 * Configures the Srill, a one-handed PlayerGun on the blankgun sprite that uses hunger, cannot be
 * removed, and fires one haduken shot per trigger at power 3.
 */
using UnityEngine;

public	class Krill:PlayerGun
	{
	
		public Krill()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("blankgun"),1);
			this.range = 200f;
			this.sound = ("shotgunsound");
			this.usesHunger = true;
			this.power = 3f;
			this.cooldownOrig = 11f;
			this.isOneHanded = true;
			this.cantRemove = true;
			this.ammoString = "haduken";
			this.currentAmmo = 100f;
			this.maxAmmo = 100f;
			this.amountToFireOG = 1;
			this.amountToFire = 1;
			this.name = "Srill";
			this.statusSprite = "status_krill";
			this.onSprite = "srillON";
			this.offSprite = "srillOFF";
			this.saveString = "gun_krill";
			this.accuracy = 0f;
			
		}
	}
