/*
 * Builds the final boss form, a fast, knockback-immune chaser that dashes at the player. It bites
 * with a quicker SnakeBite that throws targets hard and carries a slightly stronger BoltGun as a
 * one-handed second weapon.
 */
using UnityEngine;

public class CrazyGeneral: Enemy
{
	public CrazyGeneral () {
		statics = true;
		sparks = true;
		debrisAmount = 0;
		spriteIsTall = true;
		moveBackward = true;
		bouncesOnWalls = true;
		canMove = true;
		canShoot = true;
		avoidsLedges = true;
		isSingleSprite = true;
		health = 300;
		hpOriginal = health;
		runSpeed = 1.8f;
		canChase = true;
		ignoreKnockback = true;
		attackStandCooldown = 2f;
		attackStandCooldownOG = 2f;
		quality = 100;
		dashesToPlayer = true;
		setSprite("enemy_crazyfinal_stand");
		setIsVisible(false);
		
		singleSprite = new CrewSpriteSegment();
		singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_crazyfinal_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_crazyfinal_stand");
		singleSprite.setSprite("enemy_crazyfinal_stand");
		singleSprite.standing();
		this.AddChild(singleSprite);
		singleSprite.run = new FAtlasElement[6];
		// Punch frames are loaded alongside the run frames, six of each, from names ending 1 to 6.
		singleSprite.punch = new FAtlasElement[6];
		for (int i = 0; i < 6; i++){
			int z = i + 1;
			singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_crazyfinal_run"+z);
			singleSprite.punch[i] = Futile.atlasManager.GetElementWithName("enemy_crazyfinal_punch"+z);
		}
		spriteIsGiant = true;
		// The bar sits a full sprite height plus two above the origin and is drawn at double
		// scale, unlike the half-height placement the other enemies use.
		healthbar.y = singleSprite.height +  2 + healthbar.height;
		healthbar.scale=2;
		
		
		detailString = "The general, evolved.";
		this.swapGun (new SnakeBite());
		this.getGun().knockBackAmount = 7;
		this.getGun().yKNock = 7;
		// Lowers the bite's original cooldown by 1.5 so it can strike sooner.
		this.getGun().cooldownOrig-=1.5f;
		
		secondGun = new BoltGun();
		secondGun.isTwoHanded = false;
		secondGun.isOneHanded = true;
		secondGun.power+=.1f;
		swapOG = 30;
		
		usesSecondaryWeapon = true;
		width=singleSprite.width/2;

	}
}
