/*
 * Builds the Manta enemy. It sets behaviour flags and stats on the Enemy base and picks a random
 * starting direction. It then assembles a single-sprite body with stand, shoot and six run frames,
 * and fits a SmallBite gun retuned to fire "spit" that applies a poison status condition.
 */
using UnityEngine;


public class Manta : Enemy 
{

	// Use this for initialization
	public Manta () {
		
		
		debrisAmount = 4;
		spriteIsTall = true;
		canMove = true;
		canShoot = true;
		canChase = true;
		fliesIdle = true;
		defiesGravity = true;
		bouncesOnWalls = true;
		idlesWithRunAnim = true;
		bouncesONEdgeOfscreen = true;
		isSingleSprite = true;
		
		health = 2f;
		// This runs after health is assigned, so hpOriginal records the starting value of 2.
		hpOriginal = health;
		
		runSpeed = 0.4f;

		swapsAnger = true;
		idlesWithRunAnim = true;

		attackStandCooldown = 2;
		attackStandCooldownOG = 2;

		swoopsDown = true;

		// Range(0,100) on ints returns 0 to 99. Values 51 to 99 (49 of the 100) choose
		// moveForward, and the other 51 choose moveBackward.
		if(UnityEngine.Random.Range(0,100) > 50)
			moveForward = true;
		else
			moveBackward = true;

		setSprite("enemy_manta_stand");
		setIsVisible(false);
		
		singleSprite = new CrewSpriteSegment();
		singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_manta_stand");
		singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_manta_standshoot");
		singleSprite.setSprite("enemy_manta_stand");
		singleSprite.standing();
		AddChild(singleSprite);

		singleSprite.run = new FAtlasElement[6];
		// Fills slots 0 to 5 with enemy_manta_run1 through enemy_manta_run6, where id converts the
		// zero-based index to the one-based frame name.
		for(int i = 0 ; i < 6; i++)
		{
			int id = i + 1;
			singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_manta_run" + id);
		}
		
		this.Awareness = 128;

		// Worked example: a height of 20 and a bar height of 4 give y = 10 + 1 + 2 = 13.
		healthbar.y = (this.height / 2.0f) + 1 + (healthbar.height / 2.0f);

		
		// The gun changes below have to come after swapGun so they apply to the new SmallBite.
		// Speed and cooldown are adjusted relative to that gun's own values.
		swapGun(new SmallBite());
		this.getGun().speed++;
		this.getGun().cooldown += 4;
		this.getGun().ammoString = "spit";
		this.getGun().power = 0;

		this.getGun().hasStatusCondition = true;
		StatusCondition condition  = new StatusCondition();
		condition.conditionCooldown = 6; condition.conditionCooldownOG = 6;
		condition.isPoison = true;
		condition.cooldown = 24;
		condition.amount = 0.1f;
		// Range(0,4) gives 0 to 3, so the name is one of psn0 to psn3.
		condition.name = "psn" + UnityEngine.Random.Range(0,4);
		condition.halfSpeed = true;
		condition.iconString = "psnicon";

		this.getGun().range = 64;
		this.getGun().condition = condition;
		
	
		
		
		
	}
}
