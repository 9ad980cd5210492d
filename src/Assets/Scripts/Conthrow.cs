/*
 * Configures the Confetti Gun, a one-handed PlayerGun with no power, two shots per fire, and
 * bullets that skip collision. Its ammo string con is the value the Bullet constructor expands
 * into a random sprite from con1 to con5.
 */
using UnityEngine;

public	class Conthrow:PlayerGun
	{
	
		public Conthrow()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("conthrow"),1);
			this.power = 0.00f;
			this.cooldownOrig = 0.1f;
			this.isOneHanded = true;
			
			
			this.sound = ("weapon_needle_01");
			
			
			this.noCollide = true;
			this.range = 128f;
			this.ammoString = "con";
			this.currentAmmo = 9999f;
			this.maxAmmo = 9999f;
			this.name = "Confetti Gun";
			this.onSprite = "flamethrowerON";
			this.offSprite ="flamethrowerOFF";
			this.saveString = "gun_conthrow";
			this.statusSprite = "status_conthrow";
			this.accuracy = 8f;
			this.amountToFire = 2;
			this.amountToFireOG = this.amountToFire;
			this.speed = 1f;
		}
	}
