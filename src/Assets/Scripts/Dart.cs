/*
 * Configures the Dart, a two-handed PlayerGun with 22 dartbullet rounds whose shots carry a poison
 * StatusCondition. The constructor builds the condition once per Dart instance, so all of its
 * settings, including the random name, stay fixed for that gun.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public	class Dart:PlayerGun
	{
	
		public Dart()
		{
			this.Init(FFacetType.Quad,Futile.atlasManager.GetElementWithName("dart"),1);
			this.power = 0.1f;
			this.cooldownOrig = 6f;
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
			this.ammoString = "dartbullet";
			this.currentAmmo = 22f;
			this.maxAmmo = 22f;
			this.speed = 14.5f;
			this.name = "Dart";
			this.offSprite = "dartOFF";
			this.onSprite = "dartON";
			this.saveString = "gun_dart";
			this.statusSprite = "status_dart";
			this.accuracy = 16f;
			
			this.hasStatusCondition = true;
			var condition = new StatusCondition();
			condition.conditionCooldown = 5f;
			condition.conditionCooldownOG = 5f;
			condition.isPoison = true;
			condition.cooldown = 60f;
			condition.amount = 0.1f;
			condition.effectSprite = "vinewrap";
			// Range(0,4) yields 0 to 3, so the name is psn0 to psn3, rolled once when the gun is
			// built.
			condition.name = "psn"+UnityEngine.Random.Range(0,4);
			condition.iconString = "psnicon";
			this.condition = condition;
			
		}
	}
