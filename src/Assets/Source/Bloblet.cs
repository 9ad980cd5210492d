/*
 * Builds the small toxic blob. It is the same slow, wall-bouncing, ledge-avoiding walker as
 * Blobert, but with 3 health, a shoot frame instead of punch frames and a stock SmallBite.
 */
using UnityEngine;

public class Bloblet : Enemy
{
	public Bloblet () {
		debrisAmount = 6;
		spriteIsTall = false;
		moveBackward = true;
		bouncesOnWalls = true;
		canMove = true;
		canShoot = true;
		avoidsLedges = true;
		isSingleSprite = true;
		health = 3;
		hpOriginal = health;
		runSpeed = .2f;
		quality = 3;
		attackStandCooldown = 2f;
		attackStandCooldownOG = 2f;
		setSprite("enemy_bloblet_stand");
		setIsVisible(false);
		
		singleSprite = new CrewSpriteSegment();
		singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_bloblet_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_bloblet_shootgun");
		singleSprite.setSprite("enemy_bloblet_stand");
		singleSprite.standing();
		this.AddChild(singleSprite);
		singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++){
			int z = i + 1;
			singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_bloblet_run"+z);
		}
		
		// Puts the health bar's centre half its height plus one unit above half the enemy's
		// height, so the bar sits just over the sprite.
		healthbar.y = height/2+1+healthbar.height/2;
		
		detailString = "The minor embodiment of the toxic wastes.";
		
		this.swapGun (new SmallBite());
	}
}
