/*
 * Configures the Pocket Game, an invisible two-handed melee PlayerGun with zero power, bite ammo
 * and makesHappy set.
 */
using UnityEngine;

public	class GBgun:PlayerGun
	{
	
		public GBgun()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("gameboy"),1);
			this.isVisible = false;
			this.power = 0f;
			this.speed = 10f;
			this.cooldownOrig = 10f;
			this.isTwoHanded = true;
			this.sound = ("");
			this.statusSprite = "status_gameboy";
			this.range = 24f;
			this.ammoString = "bite";
			// The .001 is lost to float precision, so current and max ammo hold the same very
			// large value.
			this.currentAmmo = 1000000000000000.001f;
			this.maxAmmo = 1000000000000000.001f;
			this.name = "Pocket Game";
			this.onSprite = "";
			this.offSprite ="";
			this.saveString = "gun_gameboy";
			this.isMelee = true;
			this.accuracy = 0f;
			this.hideCooldownOG = 2f;
			this.offSprite = "gameboyoff";
			this.onSprite = "gameboyon";
			this.makesHappy = true;
		}
	}
