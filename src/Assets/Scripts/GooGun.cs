/*
 * Configures the Goo Gun, a two-handed PlayerGun with no power whose 40 goo shots carry a
 * StatusCondition with cantMove set. The condition, ggfreeze, has cooldown 6 and places its
 * googround effect sprite at the bottom through posIsBottom.
 */
using System.Collections.Generic;
using UnityEngine;

public	class GooGun:PlayerGun
	{
	
		public GooGun()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("googun"),1);
			this.power = 0f;
			this.speed = 9f;
			this.cooldownOrig = 8f;
			this.isTwoHanded = true;
			this.sound = ("googun");
			this.sounds = new List<string>();
			int i=0;
			while(i <3)
			{
				this.sounds.Add("googun_"+(i+1));
				i++;
			}
			this.range = 250f;
			this.ammoString = "goo";
			this.currentAmmo = 40f;
			this.maxAmmo = 40f;
			this.hasStatusCondition = true;
			this.condition = new StatusCondition();
			this.condition.posIsBottom = true;
			this.condition.cantMove = true;
			this.condition.cooldown = 6f;
			this.condition.effectSound = "gooeffect";
			this.condition.effectSprite = "googround";
			this.condition.name = "ggfreeze";
			this.statusSprite = "status_googun";
			this.name = "Goo Gun";
			this.onSprite = "googunON";
			this.offSprite ="googunOFF";
			this.saveString = "gun_googun";
			this.accuracy = 0f;
		}
	}
