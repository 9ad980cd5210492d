/*
 * Builds the territorial frog-like dog. It is a ledge-avoiding wall bouncer with swapsAnger set,
 * and its SmallBite has its original cooldown cut by 5 for quicker bites.
 */
using UnityEngine;

public class FrogDog : Enemy
{
	public FrogDog () {
		this.usesBlood=true;
		debrisAmount = 8;
		spriteIsTall = true;
		moveBackward = true;
		bouncesOnWalls = true;
		canMove = true;
		avoidsLedges = true;
		isSingleSprite = true;
		health = 4;
		hpOriginal = health;
		// Enemy.run moves desiredPosition by runSpeed times modspeed per second, so this is one
		// unit per second at modspeed 1.
		runSpeed = 1;
		swapsAnger=true;
		quality = 5;
		attackStandCooldown = 2f;
		attackStandCooldownOG = 2f;
		setSprite("enemy_frogdog_stand");
		setIsVisible(false);
		
		singleSprite = new CrewSpriteSegment();
		singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_frogdog_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_frogdog_shootgun");
		singleSprite.setSprite("enemy_frogdog_stand");
		singleSprite.standing();
		this.AddChild(singleSprite);
		singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++){
			int z = i + 1;
			singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_frogdog_run"+z);
		}
		
		healthbar.y = height/2+1+healthbar.height/2;
		
		detailString = "This dog-like reptile hunts small creature for food. Very territorial.";
		
		this.swapGun (new SmallBite());
		this.getGun ().cooldownOrig -= 5;
	}
}
