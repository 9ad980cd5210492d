/*
 * Builds the wild boar: a wall-bouncing ground walker with 1.4 health, one sprite of stand, shoot
 * and six run frames, and a stock SmallBite.
 */
using UnityEngine;

public class Boar : Enemy
{
	public Boar () {
		this.usesBlood=true;
		debrisAmount = 6;
		// With spriteIsTall false, Enemy.hitBox returns the short 11 by 10 box instead of the tall
		// one.
		spriteIsTall = false;
		moveBackward = true;
		bouncesOnWalls = true;
		canMove = true;
		canShoot = true;
		isSingleSprite = true;
		health = 1.4f;
		hpOriginal = health;
		runSpeed = .5f;
		quality = 2;
		attackStandCooldown = 2f;
		attackStandCooldownOG = 2f;
		setSprite("enemy_boar_stand");
		setIsVisible(false);
		
		singleSprite = new CrewSpriteSegment();
		singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_boar_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_boar_standshoot");
		singleSprite.setSprite("enemy_boar_stand");
		singleSprite.standing();
		this.AddChild(singleSprite);
		singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++){
			int z = i + 1;
			singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_boar_run"+z);
		}
		
		healthbar.y = height/2+1+healthbar.height/2;

		this.swapGun (new SmallBite());


		detailString = "Several human animals have thrived off world. Wild boar are now plentiful on Xiwang";
	}
}
