/*
 * Builds the mech boss. It has a single sprite with stand, shoot and run frames, and a recharging
 * LasPistol as its main weapon. It also carries a one-handed RocketLauncher as secondGun, marked
 * for use through usesSecondaryWeapon, plus a guaranteed drop.
 */
using UnityEngine;

public class BigMech: Enemy
{
	public BigMech () {
		this.sparks = true;
		statics = true;
		debrisAmount = 20;
		spriteIsTall = true;
		canMove = true;
		canChase = true;
		canShoot = true;
		quality = 100;
		usesSecondaryWeapon = true;
		isSingleSprite = true;
		health = 375;
		hpOriginal = health;
		runSpeed = .7f;
		attackStandCooldown = 2f;
		attackStandCooldownOG = 2f;
		ignoreYKnock = true;
		ignoreKnockback = true;
		
		setSprite("enemy_bigmech_stand");
		setIsVisible(false);
		
		singleSprite = new CrewSpriteSegment();
		// The jump frame reuses the stand image, so any jump shows the standing pose.
		singleSprite.jump = Futile.atlasManager.GetElementWithName("enemy_bigmech_stand");

		singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_bigmech_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_bigmech_standshoot");
		singleSprite.setSprite("enemy_bigmech_stand");
		singleSprite.standing();
		this.AddChild(singleSprite);
		singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++){
			int z = i + 1;
			singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_bigmech_run"+z);
		}
		spriteIsGiant = true;
		wanders = true;
		healthbar.y = height/2+1+healthbar.height/2;
		
		this.swapGun (new LasPistol());
		this.getGun().element=Futile.atlasManager.GetElementWithName("blank_stand");
		this.getGun().recharges=true;
		this.getGun().rechargeRate=.02f;
		this.getGun().knockBackAmount=2;
		shootpoint=new Vector2(0,-8);

		
		secondGun = new RocketLauncher();
		secondGun.isOneHanded = true;
		secondGun.isTwoHanded = false;
		// swapOG is 10 here, against 30 for both General forms in this set.
		swapOG = 10;
		secondGun.maxAmmo = 100;
		secondGun.currentAmmo = 100;
		detailString = "The latest model of ground assault vehicles from the United Human Colonies.";
		Awareness = 128;
		adjX = singleSprite.width/2;
		adjY = singleSprite.height/2;

		// The ticket name is stored, and getForSureDrops turns it into a new DroppableItem every
		// time it is called.
		this.addItemToDefinitelyDrop ("drop_ticket");

	}
}
