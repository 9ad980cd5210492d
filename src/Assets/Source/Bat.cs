/*
 * Builds a small bat that hangs from the ceiling. The constructor sets Enemy behaviour flags and
 * stats, then builds one CrewSpriteSegment with a stand frame, a shoot frame and six run frames,
 * and equips a SmallBite.
 */
using UnityEngine;

public class Bat : Enemy
{
	public Bat ()
	{
		this.usesBlood=true;
		// Because idles is set, Enemy.run returns early while itemToUse is empty, so the bat hangs
		// still until that changes.
		livesOnCeiling = true;
		debrisAmount = 6;
		spriteIsTall = false;
		moveBackward = true;
		canMove = true;
		canShoot = true;
		canChase = true;
		defiesGravity = true;
		idles = true;
		isSingleSprite = true;
		health = .5f;
		hpOriginal = health;
		runSpeed = .8f;
		idlesWithRunAnim = true;
		attackStandCooldown = 2f;
		attackStandCooldownOG = 2f;
		quality = 2;
		setSprite ("enemy_bat_stand");
		setIsVisible (false);

		singleSprite = new CrewSpriteSegment ();
		singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_bat_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_bat_shootgun");
		singleSprite.setSprite ("enemy_bat_stand");
		singleSprite.standing ();
		this.AddChild (singleSprite);
		singleSprite.run = new FAtlasElement[6];
		for(int i = 0; i < 6; i++){
			int z = i + 1;
			singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_bat_run"+z);
		}
		Awareness = 72;
		healthbar.y = height/2+1+healthbar.height/2;

		this.swapGun (new SmallBite ());

		detailString = "These cute bats are a descendant of human Hog nosed bats, albeit more aggressive";

	}
}
