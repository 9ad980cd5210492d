/*
 * Sets up the Long Gun, a two-handed PlayerGun that fires snpbullet ammo at power 0.5.
 */
using UnityEngine;

public class LongGun:PlayerGun
	{
		public LongGun()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("longgun"),1);
			// The range is read from the screen's half width once, at construction, and does not
			// follow later changes.
			this.range = Futile.screen.halfWidth;
			this.sound = ("shotgunsound");
			this.power = 0.5f;
			this.cooldownOrig = 10f;
			this.isTwoHanded = true;
			this.ammoString = "snpbullet";
			this.currentAmmo = 40f;
			this.maxAmmo = 40f;
			this.name = "Long Gun";
			this.statusSprite = "status_longgun";
			this.onSprite = "longgunON";
			this.offSprite = "longgunOFF";
			this.saveString = "gun_longgun";
			this.accuracy = 8f;
		}
	}
