/*
 * Builds the first General boss form: a shielded, knockback-immune walker with 380 health. It
 * carries a LasPistol loaded with ten million rounds and a kickPush second weapon set to the punch
 * animation.
 */
using UnityEngine;

public class General: Enemy
{

	public General () {
        this.usesBlood = true;
		isSingleSprite = true;
		spriteIsTall = true;
		moveBackward = true;
        bouncesOnWalls = true;
        avoidsLedges = true;
		pausesWhenAttacks=true;
		canAttack=true;
		canShoot=true;
		attacksWhenClose=true;
        returnToMovement = true;
		debrisAmount = 10;
		ignoreKnockback=true;
		quality = 100;
		health = 380;
		hpOriginal = health;
		shield = new PersonalShield ();
		// The node's own sprite is set to a bossone image, while the single sprite built below
		// uses the final images.
		setSprite("enemy_bossone_stand1");
		setIsVisible(false);
		runSpeed = 1;
		canChase=true;
		attackStandCooldown = 2f;
		attackStandCooldownOG = 2f;
		singleSprite = new CrewSpriteSegment();
		singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_final_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_final_standshoot");
		singleSprite.setSprite("enemy_final_stand");
		singleSprite.standing();
		this.AddChild(singleSprite);
		singleSprite.run = new FAtlasElement[6];
		singleSprite.punch = new FAtlasElement[6];
		for (int i = 0; i < 6; i++){
			int z = i + 1;
			singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_final_run"+z);
			singleSprite.punch[i] = Futile.atlasManager.GetElementWithName("enemy_final_punch"+z);
		}
		shootpoint=new Vector2(0,4);
		healthbar.y = height/2+1+healthbar.height/2;
		ignoreYKnock=true;
		detailString = "The General";
		this.swapGun (new LasPistol());
		this.getGun().currentAmmo=10000000;
		// maxAmmo is copied from currentAmmo with an int cast, so both start equal.
		this.getGun().maxAmmo=(int)this.getGun().currentAmmo;
		this.getGun().y = 2;
		secondGun = new kickPush();
		// The kick is set to play the punch animation rather than the use animation, matching the
		// punch frames loaded above.
		secondGun.requiresUseANimation=false;
		secondGun.requiresPunchAnimation=true;
		secondGun.knockBackAmount=10;
		swapOG = 30;
		usesSecondaryWeapon = true;

	}
}
