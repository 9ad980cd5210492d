/*
 * Holds the enemy behaviour that each constructor in this set tunes through flags. updater drives
 * each frame and does nothing during a tactical pause; otherwise it counts down the hit timer,
 * applies gravity, calls run and fades the health bar. run moves the enemy by nudging
 * desiredPosition by runSpeed in the direction given by moveForward or moveBackward. Animate picks
 * the attack animation from the gun's flags.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class Enemy : CRactor
{
	public int quality = 1;

	public Vector2 spawnPoint = Vector2.zero;
	/// <summary>
	/// Animate counts this down while an idlesWithRunAnim enemy attacks; attackStandCooldownOG is
	/// the value resetFireAnimaCOOldown restores.
	/// </summary>
	public float attackStandCooldown;
	public float attackStandCooldownOG;
	public bool ok;
	public bool isDead;

    private bool hideGun;
	public float yMinChase;
	public CRactor swalledEnemy;
	
	public int debrisAmount = 1;
	
	public bool swallowsEnemies;
	public bool livesOnCeiling;


	public bool bouncesONEdgeOfscreen;
	public bool returnToMovement;

	public bool helpsAllies;
	public float helpRange;
	public float helpSignal;


	public bool swoopsDown;
	public bool fliesIdle;
	public bool idles;
	private bool isSwooping;
	public bool canAttack;
        

	public bool jumpsAtPlayer;

	public bool knocksPlayerBackWhenClose;
	public float extraKnockback;

	public bool attacksWhenFar;
	public bool attacksWhenClose;
	public bool pausesWhenAttacks;

	public bool usesSecondaryWeapon;
	public float swapOG;
	public float miscCooldown;
	public float miscCooldownOG;
    
	public bool swapsAnger;

	public bool wanders;
	public bool runsAtHalfHealth;

	public bool dashesToPlayer;
	

	public bool idlesWithRunAnim;

	public bool canstealth;

	/// <summary>
	/// Enemy key strings set by subclasses, such as Blobert's two "bloblet" entries.
	/// </summary>
	public List<string> splits;
	
	public bool isObjective;
	private List<string> itemsForSureToDrop;

	


	//Constructor
	
	public Enemy()
	{
		hoverPriority = 4;
		this.canChase=true;
		this.halfKnockback=true;

		healthbar = new CRobject ();
		this.AddChild (healthbar);
		healthbar.setSprite ("enemyhp10");
		healthbar.y=32 + healthbar.height/2;
		healthbar.alpha=0;
		this.isAttention=true;
		this.generateId();

	}

	/// <summary>
	/// Builds an id from three parts: a colour word chosen by a random int from 0 to 9, zero to two
	/// dashes, then a random float from 0 to 10000 as text. For example: "blue-4821.377".
	/// </summary>
	public void generateId(){
		id = "";
		int rand = UnityEngine.Random.Range (0, 10);
		if(rand == 0){
			id += "red";
		}else if(rand == 2){
			id+="blue";
		}else if(rand == 1){
			id += "green";
		}else if(rand == 3){
			id += "yellow";
		}else if(rand == 4){
			id +="orange";
		}else if(rand == 5){
			id +="purple";
		}else if(rand == 6){
			id +="brown";
		}else if(rand == 7){
			id +="black";
		}else if(rand==8){
			id +="white";
		}else if(rand == 9){
			id +="magenta";
		}else if(rand == 10){
			id+="cyan";
		}
		for(int i = 0; i < UnityEngine.Random.Range(0,3); i++){
			id+="-";
		}
		id+=UnityEngine.Random.Range(0f,10000f);
	}

	public void resetFireAnimaCOOldown(){
		attackStandCooldown = attackStandCooldownOG;
	}
	public void stand(){
		if(singleSprite != null){
			singleSprite.standing ();
		}else{
			standanim();

		}
	}

	/// <summary>
	/// Generates a fresh DroppableItem for each stored name on every call, so duplicate names give
	/// duplicate items. Returns an empty list when nothing was added.
	/// </summary>
	public List<DroppableItem> getForSureDrops(){
		List<DroppableItem> things = new List<DroppableItem> ();
		if(itemsForSureToDrop != null){
			for (int i = 0; i < this.itemsForSureToDrop.Count; i++) {
				DroppableItem tr = MasterItemGenerator.generateDropItemByString (itemsForSureToDrop[i]);
				things.Add (tr);
			}
		}
		return things;
	}

	public void addItemToDefinitelyDrop(string item){
		if(itemsForSureToDrop == null){
			itemsForSureToDrop = new List<string>();
		}
		this.itemsForSureToDrop.Add(item);
	}


	/// <summary>
	/// Hides either gun when hideGun is set or the enemy is not attacking. Then, while punching or
	/// attacking, a stealthy enemy turns fully opaque. The animation follows the main gun: the use
	/// animation first, then the punch animation, otherwise the stand-shoot pose.
	/// </summary>
	public void Animate()
	{
        if (this.getGun() != null && this.getGun().isVisible && this.hideGun) {
            this.getGun().isVisible = false;
        }
        if (this.secondGun != null && this.secondGun.isVisible && this.hideGun) {
            this.secondGun.isVisible = false;
        }
        if (!this.isAttacking && this.gun != null && this.gun.isVisible) {
            this.gun.isVisible = false;
        }
        if (!this.isAttacking && this.secondGun != null && this.secondGun.isVisible) {
            this.secondGun.isVisible = false;
        }
		if(pleasePunch || this.isAttacking){
			if(canstealth && alpha != 1f){
				alpha=1;
			}
			if(this.getGun().requiresUseANimation){
				useAnim();

			}else if(this.getGun().requiresPunchAnimation){
				punchAnim();
			}else{
				// Example: with attackStandCooldown 2 and modspeed 1, the value drops by .1 per
				// second. The shooting pose therefore shows for 20 seconds, then the run animation
				// plays until resetFireAnimaCOOldown refills the cooldown.
				if(idlesWithRunAnim){
					if(attackStandCooldown > 0){
						attackStandCooldown -= (.1f * SettingsManager.modspeed) * Time.deltaTime;
						standshootanim();
					}else{
						runanim();
					}
				}else{
					this.standshootanim();
				}
			}
		}
	}
	
	public void updater()
	{

		if (!PauseManager.tacticalPause) {

			// Clearing animated lets run execute once in this update; run sets it again on entry.
			this.animated = false;
			halo.Update ();
			if (halo.y != -(this.height / 2) + halo.height / 2) {
				halo.y = -(this.height / 2) + halo.height / 2;
			}
			
			

			// While okToHit is false, the hit counter drops by one per update; once it reaches
			// zero, playerOk is called.
			if (gotHitCounter > 0 && okToHit == false) {
				gotHitCounter -= 1;
			}
			if (gotHitCounter <= 0 && okToHit == false) {
				playerOk ();
			}

			Gravity ();

			this.run ();
			
			if(healthbar.alpha > 0){
				healthbar.alpha-= (.02f * SettingsManager.modspeed) * Time.deltaTime;
			}
		}
	}

	/// <summary>
	/// Starts a swoop when the target is within 100 units horizontally and below the enemy. The
	/// enemy leaves the ceiling with a downward speed of runSpeed and half its x speed, then tracks
	/// the target downward at runSpeed and sideways at half that. Leaving that window ends the
	/// swoop.
	/// </summary>
	private void swoopDown(Vector2 pos){
		
		if (!this.onCeiling) {
			this.runanim ();
		}
		if (pos.x < (this.x + 100) && pos.x > (this.x - 100) && pos.y < this.y) {
			if (this.onCeiling && !isSwooping) {

				this.isSwooping = true;
				this.onCeiling = false;
				this.yspeed = -this.runSpeed;
				this.xspeed/=2;

			}
			
			if (isSwooping) {
				if (pos.y < this.y && isSwooping) {
					this.desiredPosition.y -= (runSpeed * SettingsManager.modspeed) * Time.deltaTime;
				}
				
				if (pos.x > this.x && !this.onCeiling) {
					this.desiredPosition.x += (runSpeed / 2) * SettingsManager.modspeed * Time.deltaTime;
					this.faceRight ();
				} else if (pos.x < this.x && !this.onCeiling) {
					this.desiredPosition.x -= (runSpeed / 2) * SettingsManager.modspeed * Time.deltaTime;
					this.faceLeft ();
				}
			}
		} else {
			if (this.isSwooping) {
				this.isSwooping = false;
				
			}
		}
	}

	public void run()
	{
        if (this.animated || this.isLookingAround)
        {
            if (this.isLookingAround) {
                this.stand();
            }
            return;
        }
        animated = true; 
		// canmove turns true when any condition has cantMove set, and the movement block below
		// runs only while canmove is false.
		bool canmove = false;
		if(conditions.Count > 0){
			foreach(StatusCondition s in conditions){
				if(s.cantMove){
					canmove = true;
				}
			}
		}
		if(this.idles && this.itemToUse == ""){ //this means the thing floats in place, stationary until something happens. so its not doing anything
			return;
		}
		
		if(isAttacking){
			return;
		}
		// If both directions are set, backward wins, so the steps below never push both ways at
		// once.
		if(moveForward && moveBackward)
		{
			moveBackward=true;
			moveForward=false;
		}
		
		
		// Jumping enemies jump whenever they are grounded and steer in their current direction
		// while in the air.
		if(this.jumpsAtPlayer && onGround && itemToUse == ""){
			this.jump();
		}else if(this.jumpsAtPlayer && !onGround && itemToUse == ""){
			if(moveForward){
				this.faceRight();
				desiredPosition.x+=(runSpeed*SettingsManager.modspeed)*Time.deltaTime;
				moveBackward = false;
			}
			if(moveBackward){
				this.faceLeft();
				desiredPosition.x-=(runSpeed*SettingsManager.modspeed)*Time.deltaTime;
				moveForward = false;
			}
		}
		
		
		if(canMove && canmove == false){
			if(fliesIdle){
				miscCooldown -= (.1f * SettingsManager.modspeed) * Time.deltaTime;
				desiredPosition.y += this.miscFloat;
				// The next flip waits idleCooldown plus a random extra of up to idleCooldown, and
				// the sign of miscFloat reverses so the drift goes the other way.
				if(miscCooldown < 0){
					miscCooldown = idleCooldown + UnityEngine.Random.Range(0,idleCooldown);
					miscFloat *= -1;
				}
			}
			if(bouncesOnWalls && this.AIencounteredwall){
				if(moveForward)
				{
					moveBackward = true;
					moveForward = false;
				}else{
					moveBackward = false;
					moveForward = true;
				}
				AIencounteredwall = false;
			}
			
			if (canMove) {
				if(moveBackward || moveForward){
					this.runanim ();
				}else{
					this.standanim();
				}
			}
			if(moveForward)
			{
				this.faceRight();
				desiredPosition.x+=(runSpeed*SettingsManager.modspeed)*Time.deltaTime;
				moveBackward = false;
			}
			if(moveBackward){
				this.faceLeft();
				desiredPosition.x-=(runSpeed*SettingsManager.modspeed)*Time.deltaTime;
				moveForward = false;
			}
		}
	}




	public void switchDirection(){
		if (moveForward) {
			this.moveForward = false;
			this.moveBackward = true;
		}else if(moveBackward){
			this.moveBackward = false;
			this.moveForward = true;
		}
	}
	
	/// <summary>
	/// Returns a fixed box offset from the position: 11 by 25 starting ten units below for tall
	/// sprites, and 11 by 10 starting two below otherwise.
	/// </summary>
	public Rect hitBox(){
		Rect r = new Rect (this.x + 2.5f, this.y - 10, 11, 25);
		if (!spriteIsTall) {
			r = new Rect (this.x + 2.5f, this.y - 2, 11, 10);
		
		}
		return r;
	}

	public void pushBack(float power, Vector2 attackPOS){
		// Example: power 1 gives 2*1+2 = 4 units away from the attack. An attack at exactly the
		// same x does not move the enemy.
		float pow = power * 2 + 2;
		if(attackPOS.x < this.x){
			desiredPosition.x += pow;
		}
		if(attackPOS.x > this.x){
			desiredPosition.x -= pow;
		}
	}

	public Rect FullyADJboundingBox(){
		if (this.singleSprite == null) {
			return this.boundingBox();
		}
		else {
			// Centred horizontally on x and spanning the sprite's full size; enemies without a
			// single sprite fall back to boundingBox.
			Rect r = new Rect (this.x - (singleSprite.width/2),
				                  this.y - (height / 2) - singleSprite.height /4,
				                  singleSprite.width,
				                  singleSprite.height);
			return r;
		}
	}

	public void setEnemyAtExactSpot(Vector2 v){
		x=v.x;
		y=v.y;
		this.desiredPosition.x=v.x;
		this.desiredPosition.y=v.y;
	}




}
