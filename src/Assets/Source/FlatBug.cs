/*
 * Builds the flatbug, a fast, wall-bouncing ground hunter that leaps at the player. It uses one
 * sprite with stand, shoot and six run frames, and a SmallBite with one extra power.
 */
using UnityEngine;

public class FlatBug : Enemy
{
	public FlatBug () {
		this.usesBlood=true;
		debrisAmount = 8;
		spriteIsTall = false;
		moveBackward = true;
		bouncesOnWalls = true;
		canMove = true;
		canShoot = true;
		canChase = true;
		// jumpsAtPlayer makes Enemy.run call jump whenever the bug is on the ground, and steer in
		// its current direction while airborne.
		jumpsAtPlayer = true;
		isSingleSprite = true;
		health =4;
		hpOriginal = health;
		runSpeed = 1.2f;
		attackStandCooldown = 2f;
		attackStandCooldownOG = 2f;
		quality = 5;
		setSprite("enemy_flatbug_stand");
		setIsVisible(false);
		
		singleSprite = new CrewSpriteSegment();
		singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_flatbug_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_flatbug_shootgun");
		singleSprite.setSprite("enemy_flatbug_stand");
		singleSprite.standing();
		this.AddChild(singleSprite);
		singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++){
			int z = i + 1;
			singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_flatbug_run"+z);
		}
		
		Awareness = 128;
		healthbar.y = height/2+1+healthbar.height/2;
		
		detailString = "The flatbug has become an apex predator on Ghfi. Its long chitin legs prevent it getting hurt by toxic waste.";
		
		this.swapGun (new SmallBite());
		this.getGun().power+=1;

	}
}
