/*
 * Sets up the Knife, an invisible one-handed melee PlayerGun with bite ammo and recharging turned
 * on. It borrows the spear sprites.
 */
using UnityEngine;

public	class Knife:PlayerGun
	{
	
		public Knife()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("knife"),1);
			this.isVisible = false;
			this.power = 0.2f;
			this.speed = 3f;
			this.cooldownOrig = 3f;
			this.isOneHanded = true;
			this.usesBullets = true;
			this.sound = ("googun");
			this.statusSprite = "invknife";
			this.range = 24f;
			this.ammoString = "bite";
			// The .001 is lost to float precision, so both ammo counts hold the same large value.
			this.currentAmmo = 1000000000000000.001f;
			this.maxAmmo = 1000000000000000.001f;
			this.recharges = true;
			this.name = "Knife";
			this.onSprite = "";
			this.offSprite ="";
			this.saveString = "gun_knife";
			this.isMelee = true;
			this.accuracy = 0f;
			this.hideCooldownOG = 2f;
			this.offSprite = "spearOFF";
			this.onSprite = "spearON";
		}
	}
