/*
 * Builds the large toxic blob. It is a slow, ledge-avoiding wall bouncer whose bite plays a punch
 * animation, and it lists two bloblets in splits.
 */
using UnityEngine;
using System.Collections.Generic;

public class Blobert : Enemy
{
	public Blobert () {
		debrisAmount = 6;
		spriteIsTall = false;
		moveBackward = true;
		bouncesOnWalls = true;
		canMove = true;
		canShoot = true;
		avoidsLedges = true;
		isSingleSprite = true;
		health = 8;
		hpOriginal = health;
		runSpeed = .2f;
		quality = 8;
		attackStandCooldown = 2f;
		attackStandCooldownOG = 2f;
		setSprite("enemy_blobert_stand");
		setIsVisible(false);
		
		singleSprite = new CrewSpriteSegment();
		singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_blobert_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_blobert_stand");
		singleSprite.setSprite("enemy_blobert_stand");
		singleSprite.standing();
		this.AddChild(singleSprite);
		singleSprite.run = new FAtlasElement[6];
		// Punch frames are loaded next to the run frames because requiresPunchAnimation, set on
		// the gun below, makes Enemy.Animate call punchAnim while attacking.
		singleSprite.punch = new FAtlasElement[6];
		for (int i = 0; i < 6; i++){
			int z = i + 1;
			singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_blobert_run"+z);
			singleSprite.punch[i] = Futile.atlasManager.GetElementWithName("enemy_blobert_punch"+z);
		}
		
		healthbar.y = height/2+1+healthbar.height/2;
		
		detailString = "The Large embodiment of the toxic wastes.";
		
		this.swapGun (new SmallBite());
		this.getGun().power=1.5f;
		this.getGun().requiresPunchAnimation=true;

		// Each entry is an enemy key; "bloblet" is the key EnemyCreator.createEnemyByString maps
		// to Bloblet.
		splits = new List<string> ();
		splits.Add("bloblet");
		splits.Add("bloblet");
	}

}
