/*
 * Builds a flying hunter that glides, bounces off walls and screen edges and swoops at prey. Its
 * starting direction is picked at random, and its SmallBite gets a longer cooldown, more power and
 * more knockback.
 */
using System;
using UnityEngine;

public class Bish : Enemy
{
	public Bish()
	{
		debrisAmount = 8;
		spriteIsTall = true;
		quality = 10;
		canMove = true;
		canShoot = true;
		canChase =true;
		
		// fliesIdle makes Enemy.run bob desiredPosition.y by miscFloat, reversing the drift after
		// a random cooldown.
		fliesIdle = true;
		defiesGravity = true;
		bouncesOnWalls = true;
		idlesWithRunAnim = true;
		bouncesONEdgeOfscreen = true;

		isSingleSprite = true;
		
		health = 16;
		hpOriginal = health;
		runSpeed = .6f;

		
		idlesWithRunAnim = true;
		
		attackStandCooldown = 2f;
		attackStandCooldownOG = 2f;

		swoopsDown = true;
		
		// Random.Range with ints excludes 100. Values 51 to 99 (49 out of 100) start it moving
		// forward, and 0 to 50 start it backward.
		if(UnityEngine.Random.Range(0,100) > 50){
			moveForward=true;
		}else{
			moveBackward=true;
		}

		spriteIsGiant = true;
		setSprite("enemy_bish_stand");
		setIsVisible(false);
		
		
		singleSprite = new CrewSpriteSegment();
		singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_bish_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_bish_standshoot");
		singleSprite.setSprite("enemy_bish_stand");
		singleSprite.standing();
		this.AddChild(singleSprite);
		singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++){
			int z = i + 1;
			singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_bish_run"+z);
		}
		Awareness = 128;
		
		healthbar.y = height/2+1+healthbar.height/2;
		
		this.swapGun (new SmallBite());
		this.getGun().cooldownOrig += 6;
		this.getGun().power=2;
		this.getGun().knockBackAmount ++;

		detailString = "This beautiful creature glides through the thick atmosphere like a fish would through the water, hunting it's prey from above";

	}
}
