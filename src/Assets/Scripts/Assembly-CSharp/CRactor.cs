/*
 * A base game character that bundles movement, jumping and knockback, health with shield and
 * armor, guns and their bullets, timed status conditions, and layered sprite animation. Movement
 * methods such as Gravity, moveByXSpeed and applyKnockBack only add to desiredPosition, and
 * SetAtDesiredPosition copies it onto x and y and decays knockX and knockY, so it has to run after
 * them for a frame's motion to show. Firing goes shootGun, which adds Bullets to shots, then
 * updateGun, which moves and culls them, then checkBulletsForCollision, which calls gotHit on the
 * target. gotHit spends damage on the shield, then armor, then extraHP, then health, and records
 * each part as a PopMod in hpadjusts. The body is drawn either by singleSprite or by head, torso
 * and legs segments, chosen by isSingleSprite, and nearly every method branches on that flag and
 * on which armor pieces are present.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class CRactor : CRinteractable
{
	public int CurrentIndex = 99;
	protected bool grayedOut = false;
	public bool usesBlood = false;
	public bool guard;
	/// <summary>
	/// Absorbs damage first in gotHit while its health is above zero; null means no shield.
	/// </summary>
	public PersonalShield shield;
	public string race = "";
	public string faceString = "";
	protected List<string> responsesRandom;
	/// <summary>
	/// Added to the gun's cooldownOrig each time swapGun equips a gun.
	/// </summary>
	public float cooldownMod;
	/// <summary>
	/// Bonus hit points on top of hpOriginal: GetHpOriginal and the setHealth cap both include it,
	/// and gotHit spends it before health.
	/// </summary>
	protected float extraHP = 0f;
	/// <summary>
	/// Percent chance to dodge a bullet, rolled against 0–99 in the shooter's
	/// checkBulletsForCollision; ResetDodgeChance rebuilds it from armor at 5 per piece.
	/// </summary>
	private float dodgechance = 0f;
	/// <summary>
	/// Damage records appended by gotHit with negative amounts tagged "shield", "armor" or "hp";
	/// nothing in this class removes them.
	/// </summary>
	public List<PopMod> hpadjusts;
	public List<PopMod> dyadjust;
	public Vector2 facePosition;
	public bool useColorData = false;
	public bool halfKnockback;
	public bool quarterknockback;
	public bool nosrill = true;
	public Enemy pet;
	public bool halfgrav;
	public float searchOG = 3f;
	public bool psychic;
	public bool ignoreKnockback;
	public bool isCrewman;
	public bool canShoot;
	public string itemToUse = "";
	public bool canChase;
	public float Awareness;
	public bool bouncesOnWalls;
	public bool avoidsLedges;
	public bool looksAround;
	protected TraitManager traits;
	public bool sparks;
	public bool statics;
	public CrewPlate plate;
	public bool animated;
	public float search;
	public CRactor target;
	public Halo halo;
    public string team = "";
	/// <summary>
	/// Sum of the amount of every condition with adjustsSpeed; updateConditions resets it to zero
	/// and rebuilds it on each call.
	/// </summary>
	public float conditionSpeed = 0f;
	/// <summary>
	/// Offset from the actor's position at which shootGun spawns bullets.
	/// </summary>
	public Vector2 shootpoint;
	public bool hitLockedDoor;
	public bool ignoreYKnock;
	public bool isSingleSprite;
	public bool usesBaseSprite;
	public bool defiesGravity;
	public bool onCeiling;
	public bool doesntJump;
	public bool attacksAllies;
	public bool pleasePunch;
	protected bool slowWalk;
	public bool onGround;
	public bool overrideOnGround;
	public bool isMoving;
	public bool moveForward;
	public bool moveBackward;
	public bool AIencounteredwall;
	protected float gravityForce = 0.7f;
	protected float gravityOriginal = 0.7f;
	public bool isJumping;
	protected PlayerGun gun;
	public PlayerGun secondGun;
	public bool isFighting;
	public bool canEquipArmor = true;
	public bool canEquipGuns = true;
	protected CRobject healthbar;
	protected UI_Meter healthMeter;
	/// <summary>
	/// Position the actor moves to on the next SetAtDesiredPosition; gravity, walking and knockback
	/// all add to it rather than to x and y.
	/// </summary>
	public Vector2 desiredPosition = new Vector2(0f,0f);
	public bool spriteIsTall;
	public bool spriteIsGiant;
	/// <summary>
	/// Facing sign: faceLeft sets 1 and faceRight sets -1, and updateGun keeps a single-sprite
	/// actor's gun.scaleX equal to it.
	/// </summary>
	protected int SX = 1;
	public bool hurt;
	/// <summary>
	/// Set to gotHitCounterOrig when the actor is hit and back to zero by playerOk.
	/// </summary>
	protected float gotHitCounter;
	public float xspeed;
	public float yspeed;
	public float chanceToNotFire;
	/// <summary>
	/// Bullets this actor fired that are still live: shootGun adds them, and updateGun or
	/// clearBullets removes them from both the list and the display.
	/// </summary>
	protected List<Bullet> shots = new List<Bullet>();
	public float runSpeed = 1.55f;
	public bool onLadder;
	public bool manualLadder;
	public bool ladderDown;
	public bool isAttacking;
	protected float gunAccuracyMod = 0f;
	public bool canMove = true;
	public CrewSpriteSegment singleSprite;
	public CrewSpriteSegment brainSlug;
	public CrewSpriteSegment krill;
	public CrewSpriteSegment head;
	public CrewSpriteSegment legs;
	public CrewSpriteSegment torso;
	public CrewSpriteSegment hairOrAccessory;
	public CrewArmor headpeice;
	public CrewArmor leggings;
	public CrewArmor chestpeice;
	public bool hasheadpeice;
	public bool hasLeggings;
	public bool hasChestpeice;
	public bool isShooting;
	protected bool isStandingAndShooting = false;
	/// <summary>
	/// Seconds left before a slowing condition can re-arm; while above zero, updateGun passes true
	/// to gun.updater.
	/// </summary>
	public float attackSpeedCooldown = 0f;
	protected float gotHitCounterOrig = 70f;
	/// <summary>
	/// Cleared by both hit methods and set again by playerOk.
	/// </summary>
	protected bool okToHit = true;
	public float popcool = 5.5f;
	public float popcoolog = 5.5f;
	/// <summary>
	/// Pending knockback velocity: addKnockBack adds to it, applyKnockBack turns it into movement,
	/// and SetAtDesiredPosition moves it 0.1 toward zero on each call.
	/// </summary>
	public float knockX;
	public float knockY;
	public bool isStanding;
	/// <summary>
	/// Frame count of the use animation; useAnim wraps frameIndex with it.
	/// </summary>
	protected int useFrames = 4;
	private bool jumpsAnim = false;
	/// <summary>
	/// Active status conditions; at most one entry per name when they are added through
	/// AddCondition.
	/// </summary>
	public List<StatusCondition> conditions = new List<StatusCondition>();
	public List<CRInventoryItem> items;
	protected bool dead;
	/// <summary>
	/// Time accumulated by deadanim in modspeed-scaled units; once it passes 180 the actor counts
	/// as dead.
	/// </summary>
	private float deadTimer = 0f;
	/// <summary>
	/// Number of idleAnimate calls left to skip before the next bob step; set to 40–79 at the start
	/// of each bob cycle.
	/// </summary>
	protected int idleCooldown = 0;
	protected int idlecurrent = 0;
	public float miscFloat;
	protected int currentAnimation;
	/// <summary>
	/// Added to the gun's range on each bullet shootGun creates.
	/// </summary>
	public float rangeMod = 0f;
	public TMXTile currentTile;
	public TMXTile prevTile;
	public OffscreenEmote offScreenEmote;
	/// <summary>
	/// Base period of looking around; CreateSelfFromActor adds a random 0–119 to it.
	/// </summary>
	public float looksAroundCounterOG = 48f;
	public float lookAroundCounter;
	public bool isLookingAround = false;

    public CRactor()
    {
		hpadjusts = new List<PopMod>();
		// The halo is a child that starts fully transparent at sortZ 20, so it draws above the
		// body parts and shows only once something raises its alpha.
		halo = new Halo();
		this.AddChild(halo);
		halo.sortZ = 20f;
		halo.alpha = 0f;
    }

	//swaps the main gun and the secondary gun
	public void swapWeapons()
	{
		// Only the two references change places; neither gun is added to or removed from the
		// display tree here, which swapGun does for the main gun.
		if(secondGun != null)
		{
			PlayerGun temp = gun;
			gun = secondGun;
			secondGun = temp;
		}
	}
	
    protected UI_Meter GetMeter()
    {
        return healthMeter;
    }

	//helmet, chestpiece, and legpiece (armor) all have an associated boolean "statics". If any of the actor's equipment has the keyword "statics", this function will return true
	public bool ArmorStatics()
{
    // Checks the helmet, then the chestpiece, then the leggings, and returns on the first one with
    // statics; empty slots are skipped.
    if (headpeice != null && headpeice.statics)
    {
        return true;
    }
    if (chestpeice != null && chestpeice.statics)
    {
        return true;
    }
    if (leggings != null && leggings.statics)
    {
        return true;
    }
    return false;
}

	/// <summary>
	/// Same check as ArmorStatics but for the sparks flag; gotHit uses it together with the actor's
	/// own sparks flag to decide whether to throw sparks.
	/// </summary>
	public bool ArmorSparks()
	{	if(headpeice != null && headpeice.sparks)
		{
			return true;
		}	
		if(chestpeice != null && chestpeice.sparks)
		{
			return true;
		}
		if(leggings != null && leggings.sparks)
		{
			return true;
		}
		return false;
	}

	public bool isGiant()
	{
		return this.spriteIsGiant;
	}
	public PlayerGun getGun()
	{
		return this.gun;
	}
	/// <summary>
	/// Maximum health including the bonus, for example hpOriginal 10 and extraHP 2 give 12; the
	/// health bar and setHealth both use this total.
	/// </summary>
	public float GetHpOriginal()
	{
		return this.hpOriginal + this.extraHP;
	}
	/// <summary>
	/// Sets the base maximum only and does not lower a health value that is now above it.
	/// </summary>
	public void SetHpOriginal(float h)
	{
		this.hpOriginal = h;
	}

	/// <summary>
	/// SetEntireActorColor applies the blue or lime trait tints after the gray, so an actor with
	/// those traits shows the tint rather than gray.
	/// </summary>
	public void GrayOut()
	{
		this.SetEntireActorColor(Color.gray);
		this.grayedOut = true;
	}

	public void RemoveGray()
	{
		this.SetEntireActorColor(Color.white);
		this.grayedOut = false;
	}
	//every frame we update each condition and do something based on what the condition is
	public void updateConditions()
	{	this.conditionSpeed = 0f;
		// A manual index is used because entries can be removed while looping; each call removes
		// at most one condition and then returns, so conditions after it skip their update until
		// the next call.
		int i = 0;
		while(i < this.conditions.Count)
		{
			this.conditions[i].update();
			if(this.items != null)
			{
				// An "item" condition is removed once the items list exists but is empty; a null
				// items list keeps it.
				if(this.items.Count <= 0 && this.conditions[i].name == "item")
				{
					if(this.conditions[i].visibleEffect != null)
					{
						this.conditions[i].visibleEffect.RemoveAllChildren();
						this.conditions[i].visibleEffect.RemoveFromContainer();
					}
					this.conditions[i].RemoveAllChildren();
					this.conditions[i].RemoveFromContainer();
					this.conditions.RemoveAt(i);
					this.displayConditions();
					return;
				}
			}
			// Re-arms the attack slowdown only after the previous one has counted down, so a
			// slowing condition throttles attacks again each time the timer reaches zero.
			if(this.conditions[i].slowsAttack && this.attackSpeedCooldown <= 0f)
			{
				this.attackSpeedCooldown = this.conditions[i].amount;
			}
			if(this.conditions[i].isPoison)
			{
				StatusCondition me = this.conditions[i];
				// Poison counts down by 0.1 × modspeed per second; with modspeed 60 that is 6 per
				// second, so a conditionCooldownOG of 3 deals its amount about every half second.
				me.conditionCooldown -= 0.1f*SettingsManager.modspeed * Time.deltaTime;
				if(me.conditionCooldown <= 0f)
				{
					me.conditionCooldown = me.conditionCooldownOG;
					// Poison damage goes straight through setHealth, so it skips the shield,
					// armor, extraHP and the hpadjusts records that gotHit uses.
					this.setHealth(this.getHealth() - me.amount);
					TextFX txt = new TextFX("-" + me.amount + "hp", Vector2.zero, Color.red);
					this.AddChild(txt);
					SpecialFX.runTextEffect(txt);
				}
			}
			if(this.conditions[i].adjustsSpeed)
			{
				this.conditionSpeed += this.conditions[i].amount;
			}
			// A finished condition leaves the list and the icon row is rebuilt right away.
			if(this.conditions[i].complete == true)
			{
				if(this.conditions[i].visibleEffect != null)
				{
					this.conditions[i].visibleEffect.RemoveAllChildren();
					this.conditions[i].visibleEffect.RemoveFromContainer();
					this.conditions[i].RemoveAllChildren();
					this.conditions[i].RemoveFromContainer();
				}
				this.conditions.Remove(this.conditions[i]);
				this.displayConditions();
				return;
			}
			i++;
		}
	}

	public void SetEntireActorColor(Color color)
	{
		// A single-sprite actor is tinted as one piece; only the segmented path also tints armor,
		// brainSlug and krill, and hairOrAccessory is not tinted in either path.
		if(this.isSingleSprite && this.singleSprite != null)
		{
			this.singleSprite.setColor(color);
		}
		else
		{
			if(this.torso != null)
			{
				this.torso.setColor(color);
			}
			if(this.head != null)
			{
				this.head.setColor(color);
			}
			if(this.legs != null)
			{
				this.legs.setColor(color);
			}
			if(this.headpeice != null)
			{
				this.headpeice.setColor(color);
			}
			if(this.leggings != null)
			{
				this.leggings.setColor(color);
			}
			if(this.chestpeice != null)
			{
				this.chestpeice.setColor(color);
			}
			if(this.brainSlug != null)
			{
				this.brainSlug.setColor(color);
			}
			if(this.krill != null)
			{
				this.krill.setColor(color);
			}
		}
		// Trait tints are applied after the requested color so they win; lime comes after blue, so
		// a radioactive actor with both ends up lime.
		if(this.traits != null)
		{
			if(this.traits.BlueMyself())
			{
				this.BlueMyself();
			}
			if(this.traits.IsRadioactive())
			{
				this.GreenMyself();
			}
		}
	}

	public void BlueMyself()
	{
		// Tints only the body; armor pieces keep their current color.
		if(this.isSingleSprite && this.singleSprite != null)
		{
			this.singleSprite.setColor(this.HexToColor(this.DBblue()));
		}
		else
		{
			if(this.torso != null)
			{
				this.torso.setColor(this.HexToColor(this.DBblue()));
			}
			if(this.head != null)
			{
				this.head.setColor(this.HexToColor(this.DBblue()));
			}
			if(this.legs != null)
			{
				this.legs.setColor(this.HexToColor(this.DBblue()));
			}
		}
	}

	public void GreenMyself()
	{
		// Also switches the shader to SolidColored, and no method in this class sets a shader
		// back.
		if(this.isSingleSprite && this.singleSprite != null)
		{
			this.singleSprite.setShader(FShader.SolidColored);
			this.singleSprite.setColor(this.HexToColor(this.DBlime()));
		}
		else
		{
			if(this.torso != null)
			{
				this.torso.setShader(FShader.SolidColored);
				this.torso.setColor(this.HexToColor(this.DBlime()));
			}
			if(this.head != null)
			{
				this.head.setShader(FShader.SolidColored);
				this.head.setColor(this.HexToColor(this.DBlime()));
			}
			if(this.legs != null)
			{
				this.legs.setShader(FShader.SolidColored);
				this.legs.setColor(this.HexToColor(this.DBlime()));
			}
		}
	}

	public void RemoveConditionByName(string str)
	{
		// Only the first condition with a matching name is removed; when none matches, the icons
		// are still redrawn.
		for(int i = 0; i < this.conditions.Count; i++)
		{
			StatusCondition condition = this.conditions[i];
			if(condition.name == str)
			{
				this.conditions[i].RemoveAllChildren();
				this.conditions[i].RemoveFromContainer();
				if(this.conditions[i].visibleEffect != null)
				{
					this.conditions[i].visibleEffect.RemoveAllChildren();
					this.conditions[i].visibleEffect.RemoveFromContainer();
				}
				this.conditions.Remove(condition);
				break;
			}
		}
		this.displayConditions();
	}

	public void CloneConditionToActor(StatusCondition c)
	{
		// Builds a fresh StatusCondition so each target counts down on its own; fields not copied
		// here, such as adjustsSpeed and visibleEffect, keep the new object's defaults. Unlike
		// AddCondition, it plays no sound, creates no effect sprite and does not replace an
		// existing condition with the same name.
		StatusCondition statusCondition = new StatusCondition();
		statusCondition.cooldown = c.cooldown;
		statusCondition.halfSpeed = c.halfSpeed;
		statusCondition.cantMove = c.cantMove;
		statusCondition.isPoison = c.isPoison;
		statusCondition.amount = c.amount;
		statusCondition.iconString = c.iconString;
		statusCondition.slowsAttack = c.slowsAttack;
		statusCondition.effect = c.effect;
		statusCondition.effectSound = c.effectSound;
		statusCondition.effectSprite = c.effectSprite;
		statusCondition.posIsMid = c.posIsMid;
		statusCondition.posIsBottom = c.posIsBottom;
		statusCondition.name = c.name;
		statusCondition.conditionCooldown = c.conditionCooldown;
		statusCondition.conditionCooldownOG = c.conditionCooldownOG;
		this.conditions.Add(statusCondition);
		this.displayConditions();
	}
	
	protected void playerOk()
	{
		// Ends the hit state that gotHit started: it restores white on the body and armor and then
		// reapplies any trait tint. The segmented path expects legs, torso and head to exist.
		this.okToHit = true;
		if(!this.isSingleSprite)
		{
			this.legs.setColor(Color.white);
			this.torso.setColor(Color.white);
			this.head.setColor(Color.white);
		}
		else
		{
			this.singleSprite.setColor(Color.white);
		}
		if(this.headpeice != null)
		{
			this.headpeice.setColor(Color.white);
		}
		if(this.chestpeice != null)
		{
			this.chestpeice.setColor(Color.white);
		}
		if(this.leggings != null)
		{
			this.leggings.setColor(Color.white);
		}
		if(this.traits != null)
		{
			if(this.traits.BlueMyself())
			{
				this.BlueMyself();
			}
			if(this.traits.IsRadioactive())
			{
				this.GreenMyself();
			}
		}
		this.gotHitCounter = 0f;
		this.hurt = false;
	}
	
	public void jump()
	{	            
		// A ground jump needs the actor off a ladder, on the ground and not in tactical pause;
		// when it is in the air and off a ladder nothing happens.
		if (!this.onLadder && this.onGround && !PauseManager.tacticalPause)
		{
			this.yspeed = 5.5f;
			this.isJumping = true;
		}
		else
		{
			// On a ladder the pause check does not apply: the call sets a climb speed of 3.5, or
			// -2.5 when ladderDown is set. Gravity applies that speed once and then zeroes it, so
			// each call moves the actor one step.
			if (this.onLadder)
			{
				if (!this.ladderDown)
				{
					this.yspeed = 3.5f;
				}
				else
				{
					this.yspeed = -2.5f;
				}
			}
		}
	}

	public void LevelUpFlash()
	{
		// Body parts flash white and armor flashes yellow, each with a strength of 5.
		if(this.singleSprite == null)
		{
			SpecialFX.FlashObject(this.head, this.HexToColor(this.DBwhite()), 5f);
			SpecialFX.FlashObject(this.torso, this.HexToColor(this.DBwhite()), 5f);
			SpecialFX.FlashObject(this.legs, this.HexToColor(this.DBwhite()), 5f);
		}
		else
		{
			SpecialFX.FlashObject(this.singleSprite, this.HexToColor(this.DBwhite()), 5f);
		}
		if(this.hairOrAccessory != null)
			{
				SpecialFX.FlashObject(this.hairOrAccessory, this.HexToColor(this.DBwhite()), 5f);
			}	
			if(this.headpeice != null)
			{
				SpecialFX.FlashObject(this.headpeice, this.HexToColor(this.DByellow()), 5f);
			}
			if(this.chestpeice != null)
			{
				SpecialFX.FlashObject(this.chestpeice, this.HexToColor(this.DByellow()), 5f);
			}
			if(this.leggings != null)
			{
				SpecialFX.FlashObject(this.leggings, this.HexToColor(this.DByellow()), 5f);
			}
	}
	
	public void SelectedFlash()
	{
		// Same layout as LevelUpFlash, but every part flashes blue with a strength of 1.5.
		if(this.singleSprite == null)
		{
			SpecialFX.FlashObject(this.head, this.HexToColor(this.DBblue()), 1.5f);
			SpecialFX.FlashObject(this.torso, this.HexToColor(this.DBblue()), 1.5f);
			SpecialFX.FlashObject(this.legs, this.HexToColor(this.DBblue()), 1.5f);
		}
		else
		{
			SpecialFX.FlashObject(this.singleSprite, this.HexToColor(this.DBblue()), 1.5f);
		}
		if(this.hairOrAccessory != null)
		{
			SpecialFX.FlashObject(this.hairOrAccessory, this.HexToColor(this.DBblue()), 1.5f);
		}	
		if(this.headpeice != null)
		{
			SpecialFX.FlashObject(this.headpeice, this.HexToColor(this.DBblue()), 1.5f);
		}
		if(this.chestpeice != null)
		{
			SpecialFX.FlashObject(this.chestpeice, this.HexToColor(this.DBblue()), 1.5f);
		}
		if(this.leggings != null)
		{
			SpecialFX.FlashObject(this.leggings, this.HexToColor(this.DBblue()), 1.5f);
		}
	}
	
	public void RemoteUpdateHealth()
	{
		// Builds the bar the first time it is needed; the meter is not updated on that call, only
		// on later ones.
		if(this.healthMeter != null)
		{
			this.healthMeter.Update(this.getHealth(), this.GetHpOriginal());
		}
		else
		{
			this.SetupHealthBar();
			this.TopHealthBar();
		}
	}

	public void TopHealthBar()
	{
		// Places the bar above the sprite, for example height 32 gives 16 + 2.5 + 4 = 22.5;
		// healthbar must already exist.
		this.healthbar.y = this.height/2f + this.healthbar.height/2f + 4f;
	}

	public void pingHealth()
	{
		// Makes the bar fully visible and refreshes it; SetupHealthBar must have run first, which
		// gotHit ensures.
		this.healthbar.alpha = 1f;
		this.healthMeter.Update(this.getHealth(), this.GetHpOriginal());
	}
	
	public void gotHit(float dmg, Vector2 bpos)
	{	if(this.healthbar == null)
		{
			// Builds the bar here so the healthbar and healthMeter calls near the end of this
			// method never see null.
			this.SetupHealthBar();
			this.TopHealthBar();
		}
		// The shield takes damage first. Shield 5 against damage 3 leaves the shield at 2 and
		// nothing passes on; shield 2 against damage 3 records -2, empties the shield and passes 1
		// on to armor.
		if(this.shield != null)
		{
			if(this.shield.health >= dmg && this.shield.health > 0)
			{
				this.shield.GotHit();
				PopMod pop = new PopMod();
				pop.amount = -dmg;
				pop.descriptor = "shield";
				pop.color = this.HexToColor(this.DBred());
				this.hpadjusts.Add(pop);
				// Random.Range(0, 100) with ints yields 0–99, so "> 75" throws a spark on about
				// 24% of absorbed hits.
				if(UnityEngine.Random.Range(0, 100) > 75 && this.container != null)
				{
					SpecialFX.GenerateSpark(this.GetPosition(), this.container, 0.2f, false, null);
				}
				this.shield.health -= dmg;
				dmg = 0f;
			}
			else if(this.shield.health > 0)
			{
				this.shield.GotHit();
				PopMod pop2 = new PopMod();
				pop2.amount = -this.shield.health;
				pop2.descriptor = "shield";
				pop2.color = this.HexToColor(this.DBred());
				this.hpadjusts.Add(pop2);
				dmg -= this.shield.health;
				this.shield.health = 0f;
			}
		}
		// The spark and electric effects need a container to attach to, so an actor that is not
		// placed shows none.
		if(this.container != null)
		{
			if(this.sparks || this.ArmorSparks())
			{
				if(UnityEngine.Random.Range(0, 100) > 60)
				{
					for(int i = 0; i < 3; i++)
					{
						SpecialFX.GenerateSpark(new Vector2(x, y + 8f), this.container, 0.2f, false, null);
					}
				}
			}
			if(this.statics || this.ArmorStatics())
			{
				if(UnityEngine.Random.Range(0,100) > 60)
				{
					FXObject fx = new FXObject();
					fx.CallElectricEffect();
					fx.x = UnityEngine.Random.Range(-this.width/4f, this.width/4f);
					fx.y = UnityEngine.Random.Range(-this.width/4f, this.width/4f);
					this.AddChild(fx);
					SpecialFX.runSpecialEffect(fx);
				}
			}
		}
		// Armor totals are taken only when offScreenEmote exists, because the equipment-break
		// emote near the end is their only use.
		bool wornThisHit = false;
		int armorOriginal = 0;
		if(this.offScreenEmote != null)
		{
			if(this.headpeice != null)
			{
				armorOriginal += this.headpeice.armorValue;
			}
			if(this.chestpeice != null)
			{
				armorOriginal += this.chestpeice.armorValue;
			}
			if(this.leggings != null)
			{
				armorOriginal += this.leggings.armorValue;
			}
		}
		this.hurt = true;
		// Each equipped piece with armor left takes exactly 1 damage and loses 1 armor, in the
		// order helmet, chest, legs, while damage remains. Damage 2.5 against all three goes 1.5,
		// then 0.5, then -0.5, so 3 is recorded as armor and no health is lost.
		float damageAfterArmor = dmg;
		if(damageAfterArmor > 0f && this.headpeice != null && this.headpeice.isEquipped && this.headpeice.armorValue > 0)
		{
			damageAfterArmor -= 1;
			this.headpeice.armorValue -= 1;
			wornThisHit = true;
		}
		if(damageAfterArmor > 0f && this.chestpeice != null && this.chestpeice.isEquipped && this.chestpeice.armorValue > 0)
		{
			damageAfterArmor -= 1;
			this.chestpeice.armorValue -= 1;
			wornThisHit = true;
		}
		if(damageAfterArmor > 0f && this.leggings != null && this.leggings.isEquipped && this.leggings.armorValue > 0)
		{
			damageAfterArmor -= 1;
			this.leggings.armorValue -= 1;
			wornThisHit = true;
		}
		// The amount the armor soaked up, which can exceed the incoming damage as in the 2.5 → 3
		// example; it is recorded as an "armor" PopMod.
		float subtractedDmg = dmg - damageAfterArmor;
		if(subtractedDmg > 0)
		{
			PopMod pop3 = new PopMod();
			pop3.amount = -subtractedDmg;
			pop3.descriptor = "armor";
			pop3.color = this.HexToColor(this.DBred());
			this.hpadjusts.Add(pop3);
		}
		if(damageAfterArmor > 0f)
		{
			if(usesBlood && this.container != null)
			{
				// One blood spark per whole point of damage, with at least one: 2.7 gives 2 and
				// 0.4 gives 1.
				int amount = (int)Mathf.Floor(damageAfterArmor);
				if(damageAfterArmor > 0 && amount <= 0)
				{
					amount = 1;
				}
				
				for(int i = 0; i < amount; i++)
				{
					SpecialFX.GenerateSpark(GetPosition(), this.container, 0.2f, false, "blood1");
				}
			}
			// The bonus pool takes damage before health. With extraHP 2 and damage 3, extraHP
			// becomes 0 and 1 reaches health; with damage 1, extraHP becomes 1 and the next line
			// still subtracts the 1 from health.
			if(this.extraHP > 0)
			{
				if(damageAfterArmor <= extraHP)
				{
					this.extraHP -= damageAfterArmor;
				}
				else
				{
					damageAfterArmor -= extraHP;
					extraHP = 0;
				}
				if(this.extraHP < 0)
				{
					this.extraHP = 0f;
				}
			}
			// There is no lower clamp here, so health can go below zero.
			this.health -= damageAfterArmor;
			PopMod pop4 = new PopMod();
			pop4.amount = -damageAfterArmor;
			pop4.descriptor = "hp";
			pop4.color = this.HexToColor(this.DBred());
			this.hpadjusts.Add(pop4);
		}
		Color c = this.HexToColor(this.DBwhite());
		// The flash is white, or red when the roll is 86–99, which is 14% of hits.
		if(UnityEngine.Random.Range(0, 100) > 85)
		{
			c = this.HexToColor(this.DBred());
		}
		// The body flashes only when no armor piece absorbed this hit; armor pieces flash on every
		// hit.
		if(!wornThisHit)
		{
			if(this.singleSprite == null)
			{
				SpecialFX.FlashObject(this.head, c, 2f);
				SpecialFX.FlashObject(this.torso, c, 2f);
				SpecialFX.FlashObject(this.legs, c, 2f);
			}
			else
			{
				SpecialFX.FlashObject(this.singleSprite, c, 2f);
			}
			if(this.hairOrAccessory != null)
			{
				SpecialFX.FlashObject(this.hairOrAccessory, c, 2f);
			}	
		}
			if(this.headpeice != null)
			{
				SpecialFX.FlashObject(this.headpeice, c, 2f);
			}
			if(this.chestpeice != null)
			{
				SpecialFX.FlashObject(this.chestpeice, c, 2f);
			}
			if(this.leggings != null)
			{
				SpecialFX.FlashObject(this.leggings, c, 2f);
			}
		CRSoundManager.playSoundEffect("RanIntoEnemy");
		// Starts the hit state that playerOk later clears.
		this.gotHitCounter = this.gotHitCounterOrig;
		this.okToHit = false;
		// The bar pops up only for actors that are not selected.
		if(!this.isSelected)
		{
			this.healthbar.alpha = 1f;
		    this.healthMeter.Update(this.getHealth(), this.GetHpOriginal());
		}
		int armorAfterGettingHit = 0;
		if(this.offScreenEmote != null)
		{
			if(this.headpeice != null)
			{
				armorAfterGettingHit += this.headpeice.armorValue;
			}
			if(this.chestpeice != null)
			{
				armorAfterGettingHit += this.chestpeice.armorValue;
			}
			if(this.leggings != null)
			{
				armorAfterGettingHit += this.leggings.armorValue;
			}
		}
		// Fires when armor was above zero before the hit and none is left after it. Both totals
		// stay 0 without offScreenEmote, so this branch never runs then, and only crewmen get the
		// red flash and the broken-equipment effect.
		if(armorOriginal > 0 && armorAfterGettingHit <= 0)
		{
			this.offScreenEmote.showEquipBreak();
			if(this.isCrewman)
			{
				if(this.headpeice != null)
				{
					SpecialFX.FlashObject(this.headpeice, this.HexToColor(this.DBred()), 2f);
				}
				if(this.chestpeice != null)
				{
					SpecialFX.FlashObject(this.chestpeice, this.HexToColor(this.DBred()), 2f);
				}
				if(this.leggings != null)
				{
					SpecialFX.FlashObject(this.leggings, this.HexToColor(this.DBred()), 2f);
				}
				FXObject fx = new FXObject();
				fx.callEffectBrokeEquip();
				this.AddChild(fx);
				SpecialFX.runSpecialEffect(fx);
				
			}
		}
	}
	
	public void CreateSelfFromActor(CRactor c)
	{	this.looksAround = true;
		// Random.Range(0, 120) with ints adds 0–119, so the look-around period ends up between 48
		// and 167.
		this.looksAroundCounterOG += UnityEngine.Random.Range(0, 120);
		this.race = c.race;
		// Segments and armor are the same objects as the source actor's, not copies, so later
		// changes to them show on both.
		this.singleSprite = c.singleSprite;
		this.head = c.head;
		this.legs = c.legs;
		this.torso = c.torso;
		this.hairOrAccessory = c.hairOrAccessory;
		this.isSingleSprite = c.isSingleSprite;
		// Max HP and health come from the source, but the clone moves 0.2 slower and has at least
		// 3 HP (a source with 2 HP gives 3/3).
		this.SetHpOriginal(c.GetHpOriginal());
		this.setHealth(c.getHealth());
		this.headpeice = c.headpeice;
		this.chestpeice = c.chestpeice;
		this.leggings = c.leggings;
		this.runSpeed = c.runSpeed-0.2f;
		this.tmxobject = c.tmxobject;
		bool obscuresBody = false;
		if(this.GetHpOriginal() < 3f)
		{
			this.SetHpOriginal(3f);
			this.setHealth(3f);
		}
		if(this.singleSprite != null)
		{
			this.AddChild(this.singleSprite);
			this.setSprite(this.singleSprite.getSpriteString());
		}
		if(this.torso != null)
		{
			this.AddChild(this.torso);
			this.setSprite(this.torso.getSpriteString());
		}
		if(this.legs != null)
		{
			this.AddChild(this.legs);
		}
		if(this.head != null)
		{
			this.AddChild(this.head);
		}
		// Armor goes through the swap methods so it gets scaled, sorted and made visible as usual;
		// they return without equipping when canEquipArmor is false.
		if(this.headpeice != null)
		{
			this.swapHelmet(this.headpeice);
		}
		if(this.chestpeice != null)
		{
			this.swapChestpeice(this.chestpeice);
			if(this.chestpeice.obscuresBody)
			{
				obscuresBody = true;
			}
		}
		if(this.leggings != null)
		{
			this.swapLeggings(this.leggings);
		}
		if(this.hairOrAccessory != null)
		{
			this.AddChild(this.hairOrAccessory);
			// A hidden source hair stays hidden on the clone, for example when a helmet obscures
			// it.
			if(!c.hairOrAccessory.isVisible)
			{
				this.hairOrAccessory.isVisible = false;
			}
		}
		this.canChase = true;
		this.bouncesOnWalls = true;
		this.avoidsLedges = true;
		this.canShoot = true;
		this.Awareness = 96f;
		// Equips Unarmed first so gun is never null, then takes the source's gun object when it
		// has one.
		this.swapGun(new Unarmed());
		this.canMove = true;
		this.faceRight();
		this.attacksAllies = c.attacksAllies;
		this.team = c.team;
		// Starts invisible at the source's exact position; setTotallyAtPosition also sets
		// desiredPosition, so the next SetAtDesiredPosition does not pull it back.
		this.setIsVisible(false);
		this.setTotallyAtPosition(c.GetPosition());
			if(c.getGun() != null)
			{
				this.swapGun(c.getGun());
			}
			// A body-obscuring chestpiece hides everything except itself; the segmented branch
			// expects torso and legs whenever head exists.
			if(obscuresBody)
			{
				if(this.singleSprite != null)
			{
				this.singleSprite.isVisible = false;
			}
			if(this.head != null)
			{
				this.torso.isVisible = false;
				this.legs.isVisible = false;
				this.head.isVisible = false;
			}
			if(this.leggings != null)
			{
				this.leggings.isVisible = false;
			}
			if(this.headpeice != null)
			{
				this.headpeice.isVisible = false;
			}
		}
		// Sorts at 4.
		this.sortZ = 4f;
	}

	public void SetHealthBarAlpha(float f)
	{
		if(healthbar != null)
		{
			healthbar.setBaseAlpha(f);
		}
	}

	public void PopHealthBar()
	{
		// Refreshes the meter without changing its alpha.
		if(this.healthbar != null)
		{
			this.healthMeter.Update(this.getHealth(), this.GetHpOriginal());
		}
	}
	
	public void gotHitNoArmorOrKnockBack(float dmg)
	{
		// Damage here skips shield, armor, extraHP and hpadjusts and shows a floating "-N hp" text
		// instead.
		if(dmg > 0)
		{
			this.health -= dmg;
			TextFX txt = new TextFX("-" + dmg.ToString() + "hp", Vector2.zero, Color.red);
			this.AddChild(txt);
			SpecialFX.runTextEffect(txt);		
		}
		// The body stays red until playerOk or SetEntireActorColor runs; armor is not tinted.
		// Unlike gotHit, the bar is not created on demand, so SetupHealthBar must have run already
		// when the actor is not selected.
		if(!this.isSingleSprite)
		{
			this.legs.setColor(this.HexToColor(this.DBred()));
			this.torso.setColor(this.HexToColor(this.DBred()));
			this.head.setColor(this.HexToColor(this.DBred()));
		}
		else
		{
			this.singleSprite.setColor(this.HexToColor(this.DBred()));
		}
		CRSoundManager.playSoundEffect("RanIntoEnemy");
		this.gotHitCounter = this.gotHitCounterOrig;
		this.okToHit = false;
		if(!this.isSelected)
		{
			this.healthbar.alpha = 1f;
		    this.healthMeter.Update(this.getHealth(), this.GetHpOriginal());
		}
	}
	
	public void AddCondition(StatusCondition c)
	{	for(int i = 0; i < this.conditions.Count; i++)
		{
			if(this.conditions[i].name == c.name)
			{
				if(this.conditions[i].visibleEffect != null)
				{
					c.visibleEffect = this.conditions[i].visibleEffect;
				}
				this.conditions[i].RemoveAllChildren();
				this.conditions[i].RemoveFromContainer();
				this.conditions[i] = c;
				this.displayConditions();
				return;
			}
		}
		this.conditions.Add(c);
		if(c.effectSound != null)
		{
			// On a planet the sound plays 0.15 quieter when the actor is outside the camera;
			// elsewhere it plays at normal volume.
			if(CrewmenManager.onPlanet)
			{
				float volumeMod = 0f;
				if(!PlanetManager.getLevel().isPositionWithinCamera(GetPosition()))
				{
					volumeMod = -0.15f;
				}
				CRSoundManager.playSoundEffectMOD(c.effectSound, volumeMod);
			}
			else
			{
				CRSoundManager.playSoundEffect(c.effectSound);
			}
		}
		if(c.effectSprite != null)
		{
			c.visibleEffect = new CRobject();
			c.visibleEffect.setSprite(c.effectSprite);
			// posIsBottom sets the effect's bottom edge on the actor's feet: an actor 32 high and
			// an effect 8 high give y = -16 + 4 = -12.
			if(c.posIsBottom)
			{
				c.visibleEffect.y = -(height/2f) + (c.visibleEffect.height/2f);
			}
			this.AddChild(c.visibleEffect);
		}
		this.displayConditions();
	}

	
	
	public void SetupHealthBar()
	{
		// A bar that already exists is detached and replaced, so this method can be called again.
		if(this.healthbar != null)
		{
			this.healthbar.RemoveFromContainer();
			this.healthbar = null;
		}
		this.healthbar = new CRobject();
		int width = 10;
		int height = 5;
		// width/2 and height/2 are integer divisions, 5 and 2, so the black polygon spans 10 × 4
		// while the bar's width and height fields say 10 × 5.
		WTPolygonSprite bar1 = new WTPolygonSprite(new WTPolygonData(new Vector2[]
		{
			new Vector2((float)(-width/2), (float)(height/2)),
			new Vector2((float)(width/2), (float)(height/2)),
			new Vector2((float)(width/2), (float)(-height/2)),
			new Vector2((float)(-width/2), (float)(-height/2))
		}));
		bar1.color = this.HexToColor(this.DBblack());
		this.healthbar.AddChild(bar1);
		this.healthbar.ReplaceSpriteWithAnotherSprite(bar1);
		this.healthbar.width = 10;
		this.healthbar.height = 5;
		// The meter sits in front of the black backing, and both are children of healthbar, so
		// moving or fading healthbar moves and fades both.
		this.healthMeter = new UI_Meter(10, 5, 4, HexToColor(this.DBblue()), true);
		this.healthbar.AddChild(this.healthMeter);
		this.healthMeter.MoveToFront();
		this.AddChild(this.healthbar);
	}
	
	public void displayConditions()
	{	
		// An empty list does nothing; callers that remove a condition have already detached its
		// icon.
		if(this.conditions.Count > 0)
		{
			List<StatusCondition> conditionsWTP = new List<StatusCondition>();
			for(int i = 0; i < this.conditions.Count; i++)
			{
				// Every condition is first detached and then only those with an icon string are
				// placed again, so repeated calls do not stack duplicates.
				this.conditions[i].RemoveFromContainer();
				if(this.conditions[i].iconString != null)
				{
					conditionsWTP.Add(this.conditions[i]);
				}
			}
			// The row is centered on 6 units per icon: two 6-wide icons give a start of -6, and x
			// = 1 - 6 + 0 + 3 = -2 and 1 - 6 + 6 + 3 = 4.
			float startingPosition = (float)(-(float)(conditionsWTP.Count * 6)) / 2f;
			int numberOfConditionsDone = 0;
			for(int j = 0; j < conditionsWTP.Count; j++)
			{	if(conditionsWTP[j].iconString != null && conditionsWTP[j].iconString != "")
				{
					conditionsWTP[j].setSprite(conditionsWTP[j].iconString);
					// Icons hang 2 units below the health bar, so healthbar must exist whenever a
					// condition has an icon.
					conditionsWTP[j].y = this.healthbar.y - 2f - conditionsWTP[j].height/2f;
					conditionsWTP[j].x = 1f + startingPosition + conditionsWTP[j].width*j + conditionsWTP[j].width/2f;
					numberOfConditionsDone++;
					this.AddChild(conditionsWTP[j]);
				}
			}

		}
	}

	public void checkBulletsForCollision(CRactor enemy)
	{
		// The pet's bullets are checked against the same target before this actor's own.
		if(pet != null)
		{
			pet.checkBulletsForCollision(enemy);
		}
		if(this.gun != null)
		{	if(getGun().noCollide)
			{
				return;
			}
			if(gun.usesBullets)
			{
				if(this.shots != null)
				{
					if(this.shots.Count > 0)
					{
						foreach(Bullet b in this.shots)
						{
							// Only bullets that have not been spent can hit, and one call checks
							// them against a single target.
							if(!b.done)
							{	if(b.boundingBox().CheckIntersect(enemy.boundingBox()))
								{
									// an idle enemy hit from behind turns toward the shooter
									if(!enemy.isCrewman && enemy.target == null && !enemy.inUse)
									{
										// The code treats moveForward as heading toward larger x:
										// an enemy moving away from the shooter is turned to face
										// it, unless it is a crewman.
										bool facingAway = false;
										if(enemy.moveForward && this.x < enemy.x)
										{
											facingAway = true;
										}
										else if(enemy.moveBackward && this.x > enemy.x)
										{
											facingAway = true;
										}
										if(facingAway && CrewmenManager.getCrewmanById(enemy.id) == null)
										{
											if(this.x > enemy.x)
											{
												enemy.moveForward = true;
												enemy.moveBackward = false;
											}
											else
											{
												enemy.moveBackward = true;
												enemy.moveForward = false;
											}
										}
									}

									// A target that is shooting with a shield gun that has ammo
									// blocks the bullet when it faces the shooter; with SX -1
									// (facing right), the shooter must be to its right.
									if(enemy.isShooting && enemy.getGun() != null && enemy.getGun().shields && enemy.getGun().currentAmmo >= 1)
									{
										bool within45 = false;
										if(enemy.SX == -1 && enemy.x < this.x)
										{
											within45 = true;
										}
										else if(enemy.SX == 1 && enemy.x > this.x)
										{
											within45 = true;
										}
										if(within45)
										{
											Vector2 bane = new Vector2(this.x, this.y);
											// The blocker is pushed back by two thirds of the
											// gun's power plus its knockBackAmount, for example
											// power 3 and knockBackAmount 1 give 3, and the
											// continue skips damage.
											enemy.addKnockBack(new Vector2(bane.x, bane.y + 8f), this.gun.power/3f*2f + this.gun.knockBackAmount);
											b.done = true;
											SpecialFX.generateSmokePuff(b.GetPosition(), b.GetPosition(), 0f, b.container);

											continue;
										}
									}
									if(b.generatesExplosion)
									{	if(!this.gun.rollToPass || UnityEngine.Random.Range(0, 100) > 50)
										{
											b.done = true;
										}
										// Blast radius is four times power, so power 5 reaches 20
										// units.
										float radius = this.gun.power*4f;		
										// A shooter that is not a crewman hurts every crewman in
										// the same container within the radius, not only the
										// target; the continue then skips the direct hit.
										if(CrewmenManager.getCrewmanById(this.id) == null)
										{
											foreach(Crewmen c in CrewmenManager.getAllCrewmen())
											{
												if(c.container == this.container)
												{
													if(Vector2.Distance(c.GetPosition(), b.GetPosition()) < radius)
													{
														//crewman caught in the blast
														Vector2 mob = new Vector2(b.x, c.y-16f);
														c.gotHit(this.gun.power, mob);
														c.pingHealth();
														c.addKnockBack(mob, this.gun.power + this.gun.knockBackAmount);
													}
												}
											}
											FXObject fx = new FXObject();
											fx.callLargeMissleExplodeSPACE();
											fx.x = b.x;
											fx.y = b.y;
											this.container.AddChild(fx);
											SpecialFX.runSpecialEffect(fx);
											SpecialFX.generateExplosions(b.GetPosition(), this.container, this.gun.power, radius);
											SpecialFX.generateExplosions(b.GetPosition(), this.container, this.gun.power, radius);
											continue;
										}
										else
										{
											// A crewman shooter on a planet hurts every enemy in
											// range. Off a planet neither branch runs, so the
											// bullet goes on to the ordinary hit below.
											if(CrewmenManager.onPlanet)
											{
												foreach(Enemy d in PlanetEnemyManager.GetAllEnemies())
												{
													if(d.container == this.container)
													{
														if(Vector2.Distance(d.GetPosition(), b.GetPosition()) < radius)
														{
															//enemy caught in the blast
															Vector2 mob = new Vector2(b.x, d.y-16f);
															d.gotHit(this.gun.power, mob);
															d.pingHealth();	
															d.addKnockBack(mob, this.gun.power);
															// The yKNock lift goes to the bullet's target, once
															// for each enemy caught in the blast.
															if(this.gun.yKNock > 0f)
															{	
																enemy.addKnockBack(new Vector2(enemy.x, enemy.y - 8f), this.gun.yKNock);
															}
														}
													}
												}
												FXObject fx2 = new FXObject();
												fx2.callLargeMissleExplodeSPACE();
												fx2.x = b.x;
												fx2.y = b.y;
												this.container.AddChild(fx2);
												SpecialFX.runSpecialEffect(fx2);
												SpecialFX.generateExplosions(b.GetPosition(), this.container, this.gun.power, radius);
												SpecialFX.generateExplosions(b.GetPosition(), this.container, this.gun.power, radius);
												continue;
											}
										}
									}
									// Knockback is measured from the shooter's position, not the
									// bullet's.
									Vector2 bpos1 = new Vector2(x, y);
									// The dodge roll runs only when the target has a dodge chance
									// or is psychic. A psychic shooter adds 15, so 10 from armor
									// plus 15 dodges on rolls 0–25 (26%). A dodged bullet is not
									// spent and can hit on a later check.
									if(enemy.dodgechance != 0 || enemy.psychic)
									{	float extra = enemy.dodgechance;
										int roll = UnityEngine.Random.Range(0, 100);
										if(this.psychic)
										{
											extra += 15f;
										}
										if(roll <= extra)
										{
											TextFX txt = new TextFX("Dodged", Vector2.zero, Color.black);
											enemy.AddChild(txt);
											SpecialFX.runTextEffect(txt);
											continue;
										}				
									}
									float powerValueOfBullet = this.gun.power;
									if(this.gun.dealsRandomDamage)
									{
										// Random damage between misc and power is rounded to two
										// decimals: 1.23456 becomes 123.456, then 123, then 1.23.
										powerValueOfBullet = UnityEngine.Random.Range(this.gun.misc, this.gun.power);
										powerValueOfBullet *= 100f;
										powerValueOfBullet = (float)Mathf.Round(powerValueOfBullet);
										powerValueOfBullet /= 100f;
									}
									// A melee gun gains 0.5 damage when the helmet has
									// boostsMelee.
									if(this.gun.isMelee && this.headpeice != null && this.headpeice.boostsMelee)
									{
										powerValueOfBullet += 0.5f;
									}							
									// Unarmed crewmen with the pugilist trait deal 3 more; other
									// unarmed crewmen have a 1-in-10000 roll to gain that trait.
									if(this.gun.name == "unarmed")
									{
										Crewmen cunarmed = CrewmenManager.getCrewmanById(this.id);
										if(cunarmed != null && cunarmed.IsPugilist())
										{
											powerValueOfBullet += 3f;
										}
										else if(cunarmed != null && UnityEngine.Random.Range(0, 10000) == 210)
										{
											cunarmed.addTrait(new Trait_Pugilist());
										}
									}
									enemy.gotHit(powerValueOfBullet, b.GetPosition());
									enemy.pingHealth();
									// Knockback strength adds the damage just dealt to the gun's
									// power and knockBackAmount, and comes from 8 units above the
									// shooter.
									enemy.addKnockBack(new Vector2(bpos1.x, bpos1.y+8f), this.gun.power + this.gun.knockBackAmount + powerValueOfBullet);
									if(this.gun.usesBolt)
									{
										this.gun.BoltToPosition(enemy.GetPosition(), this.GetPosition(), this.container);
										FXObject fx3 = new FXObject();
										fx3.CallElectricEffect();
										enemy.AddChild(fx3);
										SpecialFX.runSpecialEffect(fx3);
									}
									if(this.gun.yKNock > 0f)
									{	
										enemy.addKnockBack(new Vector2(enemy.x, enemy.y - 8f), this.gun.yKNock);
									}
									// For armed crewmen, one exact value out of 10000 grants a
									// trait: sharpshooter on 51–99 of a second roll, otherwise
									// dullshooter.
									if(UnityEngine.Random.Range(0, 10000) == 5598 && this.gun.name != "unarmed")
									{
										Crewmen captain = CrewmenManager.getCrewmanById(this.id);
										if(captain != null && UnityEngine.Random.Range(0, 100) > 50)
										{
											captain.addTrait(new Trait_Sharpshooter());
										}
										else if(captain != null)
										{
											captain.addTrait(new Trait_dullshooter());
										}
									}
									// A crewman using a melee gun has a 1-in-10000 roll for the
									// ninja trait.
									if(this.isCrewman && this.gun.isMelee)
									{   int ninjaTraitDenom = 10000;
										if(UnityEngine.Random.Range(0, ninjaTraitDenom) == 4)
										{
											CrewmenManager.getCrewmanById(this.id).addTrait(new trait_ninja());

										}
									}
									b.done = true;
									FXObject fx4 = new FXObject();
									// Range(0, 10) gives 0–9, so the impact puff is plain on 6–9
									// (40%) and red otherwise.
									if(UnityEngine.Random.Range(0,10) > 5)
									{
										fx4.callTinyExplode();
									}
									else
									{
										fx4.callTinyExplode();
										fx4.setColor(Color.red);
									}
									fx4.setAlpha(1f);
									b.container.AddChild(fx4);
									fx4.x = b.x;
									fx4.y = b.y;
									SpecialFX.runSpecialEffect(fx4);
									// The target gets its own copy of the bullet's condition, so
									// each hit target counts down on its own.
									if(b.hasCondition)
									{
										enemy.CloneConditionToActor(b.condition);
									}
									
									continue;
								}
							}
						}
					}
				}
			}
			else
			{
				// Guns without bullets act only when they impede movement: the actor's box,
				// widened by 4, is tested against the target.
				if(gun.impedesEnemyMovement)
				{
					//if impedesEnemyMovement, then hard-stop them at the tip of my gun
					if(this.getGun().currentAmmo >= 1)
					{
					
						this.container.OtherToLocal(this.gun.container, new Vector2(this.gun.x, this.gun.y));
						
						//the actor's box, 4 wider so it catches whatever it runs into
						Rect rect = new Rect(x - width / 2, y - (height / 2), width + 4f, height);
						if(enemy.boundingBox().CheckIntersect(rect))
						{
							this.isShooting = true;
							this.isAttacking = true;
							Crewmen c = CrewmenManager.getCrewmanById(this.id);
							// A crewman with at most one path step left stops walking while it
							// holds the target off.
							if(c != null && c.getPathCount() <= 1)
							{
								this.xspeed = 0f;
								this.isMoving = false;
								this.moveBackward = false;
								this.moveForward = false;
							}
							// A target within 32 units vertically, on the side this actor faces,
							// is pushed to just outside its edge: x 100, width 16, enemy runSpeed
							// 1.55 and enemy width 16 give 117.55 for a target on the right.
							if(Mathf.Abs(enemy.y - y) < 32f && !enemy.AIencounteredwall && !enemy.hitLockedDoor && this.gun.isVisible)
							{
								if(enemy.x > x && SX == -1)
								{
									enemy.desiredPosition.x = x + (width/2) + enemy.runSpeed + (enemy.width/2);
								}
								else if(enemy.x < x && SX == 1)
								{
									enemy.desiredPosition.x = x - (width/2) - enemy.runSpeed - (enemy.width/2);
								}
							}
						}
					}
				}
			}
		}
	}


	public void clearBullets()
	{
		// Every bullet is detached from the display before the list is emptied.
		if(this.shots.Count > 0)
		{
			foreach(Bullet b in this.shots)
			{
				b.RemoveAllChildren();
				b.RemoveFromContainer();	
			}
			this.shots.Clear();
			return;
		}
	}
	
	public void shootGun(FContainer container)
	{	
		// The pet copies the item choice and fires in the same call, before this actor does.
		if(this.pet != null)
		{
			this.pet.itemToUse = this.itemToUse;
			this.pet.isAttacking = true;
			this.pet.shootGun(container);
		}
		if(this.gun != null)
		{
			// Firing needs both a non-empty itemToUse and isAttacking; otherwise only isShooting
			// is cleared.
			if(this.itemToUse != "")
			{
				if(this.isAttacking)
				{
					// A punch-type gun waits until the pending punch animation clears pleasePunch
					// (useAnim or punchAnim do this) before it can start another.
					if(gun != null && gun.requiresPunchAnimation && this.pleasePunch)
					{	return;
					}
					if(gun != null && gun.hideCooldownOG <= 0f)
					{
						gun.isVisible = true;
					}
					this.isShooting = true;
					if(this.gun.requiresPunchAnimation || this.gun.requiresUseANimation)
					{
						this.pleasePunch = true;
					}
					Crewmen c = CrewmenManager.getCrewmanById(this.id);
					if(gun.usesBullets)
					{
						// Up to amountToFireOG shots per call, each needing ammo and okToFire;
						// empty slots in the loop do nothing.
						for(int i = 0; i < this.gun.amountToFireOG; i++)
						{
							if(gun.currentAmmo <= 0f)
							{
							}
							else if(gun.okToFire())
							{
								// Comparing ammo before and after fire() detects a consumed round,
								// which drives the "Ammo depleted" message, the hunger cost and
								// the screen shake.
								float ob = this.gun.currentAmmo;
								bool didFire = gun.fire();
								float og = this.gun.currentAmmo;
								if(ob > 0 && og <= 0)
								{
									TextAlertManager.newHUDdetailstring("Ammo depleted");
								}
								if(ob > og)
								{
									if(this.gun.usesHunger && c != null)
									{
										c.SetHunger(c.GetCurrentHungerLevel() - 1);
									}
									PlanetManager.shakeScreenFiringGun(this.GetPosition(), this.gun.power);
								}
								// Bullets and the muzzle flash are created only when fire()
								// reports a shot. Crewmen roll one exact value out of 10000 for a
								// trait: misfire on 0–5 of a second roll (60%), otherwise ezmone.
								if(didFire)
								{	int randomCheckToGiveTrait = UnityEngine.Random.Range(0, 10000);
									if(randomCheckToGiveTrait == 5000 && c != null)
									{
										if(UnityEngine.Random.Range(0, 10) <= 5)
										{
											c.addTrait(new Trait_misfire());
										}
										else
										{			
											c.addTrait(new Trait_ezmone());
										}
									}
									// Resets the gun's hide timer so standshootanim keeps it shown
									// for a while after firing.
									this.getGun().hideCooldown = this.getGun().hideCooldownOG;
									FXObject fx = new FXObject();
									fx.callMuzzle();
									// The muzzle flash sits 1 unit inside the gun's left edge and
									// is sent behind the actor's other children.
									fx.x = this.gun.x - this.gun.width/2f + 1.0f;
									fx.y = this.gun.y + 0.5f;
									this.AddChild(fx);
									SpecialFX.runSpecialEffect(fx);
									fx.sortZ = 0f;
									fx.MoveToBack();
		
									float power = this.gun.power;
									Bullet bullet = new Bullet(this.gun.ammoString);
									if(this.gun.usesBolt)
									{
										bullet.setIsVisible(false);
										bullet.isVisible = false;
									}
		
									float yoff = 0f;
									// Giants shoot from lower down: height 64 gives an offset of
									// -32 + 8 = -24.
									if(this.isGiant() || this.spriteIsGiant)
									{
										yoff = -this.height/2f + 8f;
									}
									bullet.smokes = this.getGun().bulletSmokes;
									bullet.speed = this.gun.speed;
									bullet.x = this.x+this.shootpoint.x;
									bullet.movement.x = this.x+this.shootpoint.x;
									bullet.y = this.y+this.shootpoint.y + yoff;
									bullet.movement.y = this.y+this.shootpoint.y + yoff;
									if(this.gun.generatesExplosion)
									{
										bullet.generatesExplosion = true;
									}
									// Actors 16 units tall or shorter fire 4 units higher.
									if(this.height <= 16f)
									{
										bullet.y += 4f;
										bullet.movement.y += 4f;
									}
									// gunAccuracyMod adjusts the random spread. A positive mod
									// pulls it toward 0 without crossing it (-2 with 1 may become
									// -1.4; 0.5 minus 0.8 clamps to 0), and a negative mod pushes
									// it further out.
									float xacc = this.gun.getRandomAccuracy();
									if(xacc < 0f)
									{
										if(this.gunAccuracyMod < 0)
										{
											xacc -= Mathf.Abs(UnityEngine.Random.Range(0f, this.gunAccuracyMod));
										}
										else
										{
											xacc += UnityEngine.Random.Range(0f, this.gunAccuracyMod);
											if(xacc > 0f)
											{
												xacc = 0f;
											}
										}
									}
									else
									{
										if(this.gunAccuracyMod < 0f)
										{
											xacc += Mathf.Abs(UnityEngine.Random.Range(0f, this.gunAccuracyMod));
										}
										else
										{
											xacc -= UnityEngine.Random.Range(0f, this.gunAccuracyMod);
											if(xacc < 0f)
											{
												xacc = 0f;
											}
										}
									}
									bullet.yPath = xacc;
									bullet.sortZ = 4f;
									if(this.gun.hasStatusCondition)
									{
										bullet.setCondition(this.gun.condition);
									}
									container.AddChild(bullet);
		
									// A gun scaleX of 1 matches faceLeft, so the bullet flies left
									// and ends range units to the left. The recoil origin is on
									// the bullet side, so the shooter is pushed the opposite way
									// by half the gun's power, with no vertical part because the
									// origin is above.
									if(this.gun.scaleX == 1.0f)
									{
										bullet.shotLeft = true;
										bullet.shotRight = false;
										bullet.endAt = bullet.x-this.gun.range;
										this.addKnockBack(new Vector2(this.x - this.gun.power, this.y + 1f), this.gun.power/2f);
									}
									if(this.gun.scaleX == -1.0f)
									{
										bullet.shotLeft = false;
										bullet.shotRight = true;
										bullet.endAt = bullet.x+this.gun.range;
										this.addKnockBack(new Vector2(this.x + this.gun.power, this.y + 1f), this.gun.power/2f);
									}
									// bullet.range includes rangeMod, while endAt above uses only
									// the gun's range.
									bullet.range = this.gun.range + this.rangeMod;
									this.shots.Add(bullet);
								}
							}
						}
					}
					else if(this.gun.recharges)
					{
						// Recharging guns drain dischargeRate on each call while attacking, down
						// to a floor of 0; updateGun refills them.
						gun.currentAmmo -= gun.dischargeRate;
						if(gun.currentAmmo <= 0f)
						{
							gun.currentAmmo = 0f;
						}
					}
				}
				else
				{
					// Not attacking clears isShooting; the gun itself is hidden later by
					// updateGun.
					this.unshoot();
				}
			}
			else
			{
				this.unshoot();
			}
		}
	}
	
	public void standshootanim()
	{	if(this.gun == null)
		{
			this.swapGun(new Unarmed());
			return;
		}
		// Gun visibility is not managed here for robots or for punch and use guns. A gun with
		// hideCooldownOG of 0 or less is always shown.
		if(gun != null && race != "robot" && !gun.isVisible && !gun.requiresPunchAnimation  & !gun.requiresUseANimation)
		{
			if(gun.hideCooldownOG > 0f && this.gun.hideCooldown <= 0f && !guard)
			{
				this.gun.isVisible = false;
			}
			else if(gun.hideCooldownOG <= 0)
			{
				//hidecooldown is 0, therefore guns are always visible
				this.gun.isVisible = true;
			}
		}		if(this.brainSlug != null)
		{
			this.brainSlug.standing();
		}
		if(!this.isSingleSprite)
		{
			// Legs and head stand still while the torso and chestpiece play the rifle or pistol
			// pose that matches the gun's handedness.
			this.legs.standing();
			this.head.standing();
		}
		if(this.hairOrAccessory != null)
		{
			hairOrAccessory.standing();
		}
		if(this.headpeice != null)
		{
			this.headpeice.standing();
		}
		if(this.leggings != null)
		{
			this.leggings.standing();
		}
		if(this.gun.isTwoHanded)
		{	if(this.krill != null)
			{
				this.krill.shootarifle();
			}
			if(!this.isSingleSprite)
			{
				this.torso.shootarifle();
				if(this.krill != null)
				{
					this.krill.shootarifle();
				}
			}
			else
			{
					this.singleSprite.shootarifle();
			}
			if(this.chestpeice != null)
			{
				this.chestpeice.shootarifle();
			}
		}
		
		if(this.gun.isOneHanded)
		{	if(this.krill != null)
			{
				this.krill.shootagun();
			}
			if(!this.isSingleSprite)
			{
				this.torso.shootagun();
			}
			else
			{
					this.singleSprite.shootagun();
			}
			if(this.chestpeice != null)
			{
				this.chestpeice.shootagun();
			}
		}
	}
	
	public bool isTall()
	{
		return this.spriteIsTall;
	}
	
	//runs every frame. Gravity is a velocity (-y)
	public void Gravity()
	{
		if(!PauseManager.tacticalPause)
		{
			// Gravity is time-scaled by modspeed × deltaTime; fall speed caps at 7, and halfgrav
			// halves both the pull and the cap.
			float gravityForce = 0.25f*SettingsManager.modspeed * Time.deltaTime;
			float gravityMax = 7f;
			if(this.halfgrav)
			{
				gravityForce /= 2;
				gravityMax /= 2f;
			}	
			// The current yspeed moves desiredPosition before gravity changes it, so a new speed
			// takes effect on the next call.
			if(yspeed != 0f)
			{
				this.desiredPosition.y += this.yspeed * SettingsManager.modspeed*Time.deltaTime;
			}
			if(!onLadder)
			{
				// No pull while grounded, when defiesGravity is set, or when overrideOnGround is
				// set; the fall-speed cap still applies.
				if (this.onGround == false && this.defiesGravity == false && !this.overrideOnGround)
				{
					this.yspeed -= gravityForce;
				}						
				if(this.yspeed < -gravityMax)
				{
					this.yspeed = -gravityMax;
				}
			}
			else
			{
				// On a ladder the speed is zeroed after it has been applied, so a climb speed from
				// jump() lasts for one call.
				this.yspeed = 0f;
			}
		}
	}
	
	public int GetSX()
	{
		return this.SX;
	}
	
	public void faceLeft()
	{	if(this.SX != 1)
		{
			this.SX = 1;
			if(this.brainSlug != null)
			{
				this.brainSlug.scaleX = 1f;
			}
			if(this.krill != null)
			{
				this.krill.scaleX = 1f;
			}
			if(this.pet != null)
			{
				this.pet.faceLeft();
			}
			if(!this.isSingleSprite)
			{
				this.legs.scaleX = 1f;
				this.torso.scaleX = 1f;
				this.head.scaleX = 1;
			}
			else
			{
				this.singleSprite.scaleX = 1f;
			}
			if(this.headpeice != null)
			{
				this.headpeice.scaleX = 1f;
			}
			
			if(this.leggings != null)
			{
				this.leggings.scaleX = 1f;
			}
			if(this.chestpeice != null)
			{
					this.chestpeice.scaleX = 1f;
			}
			if(this.hairOrAccessory != null)
			{
				hairOrAccessory.scaleX = 1f;
			}
			if(this.gun != null)
			{
				this.gun.scaleX = 1f;
			}
		}
	}
	
	public void faceRight()
	{	if(this.SX != -1)
		{
			// Mirror of faceLeft with SX and every scaleX set to -1.
			this.SX = -1;
			if(this.brainSlug != null)
			{
				this.brainSlug.scaleX = -1f;
			}
			if(this.krill != null)
			{
				this.krill.scaleX = -1f;
			}
			if(this.pet != null)
			{
				this.pet.faceRight();
			}
			if(!this.isSingleSprite)
			{
				this.legs.scaleX = -1f;
				this.torso.scaleX = -1f;
				this.head.scaleX = -1;
				
	
			}
			else
			{
				this.singleSprite.scaleX = -1f;
			}
			if(this.headpeice != null)
			{
				this.headpeice.scaleX = -1f;
			}
			if(this.leggings != null)
			{
				this.leggings.scaleX = -1f;
			}
			if(this.chestpeice != null)
			{
					this.chestpeice.scaleX = -1f;
			}
			if(this.hairOrAccessory != null)
			{
				hairOrAccessory.scaleX = -1f;
			}
			if(this.gun != null)
			{
				this.gun.scaleX = -1f;
			}
		}
	}
	
	public void moveByXSpeed()
	{
		if(!PauseManager.tacticalPause)
		{
			// Walking speed is time-scaled like gravity; this method only ever turns isMoving on.
			this.desiredPosition.x += this.xspeed*SettingsManager.modspeed*Time.deltaTime;
			if(!this.isMoving && this.xspeed != 0)
			{
				this.isMoving = true;
			}
			else
			{
				if(!this.isMoving && this.xspeed == 0)
				{
					this.isMoving = false;
				}
			}
		}
	}
	
	public float getHealth()
	{
		return this.health;
	}
	public void setOriginalHealth(float h)
	{
		this.hpOriginal = h;
	}
	public void setHealth(float h)
	{
		this.health = h;
		// Caps at the full maximum including extraHP, for example 15 against 10 + 2 gives 12;
		// there is no lower bound.
		if(this.health > this.hpOriginal + this.extraHP)
		{
			this.health = this.hpOriginal + this.extraHP;
		}
	}
	
	public void setTotallyAtPosition(Vector2 v)
	{
		// Snaps both the current and the desired position, so the next SetAtDesiredPosition does
		// not pull the actor back.
		this.x = v.x;
		this.y = v.y;
		this.desiredPosition.x = v.x;
		this.desiredPosition.y = v.y;
	}
	
	public void clearXSpeeds()
	{
		this.xspeed = 0f;
	}
	
	public void SetAtDesiredPosition()
	{	
		this.x = this.desiredPosition.x;
		this.y = this.desiredPosition.y;
		// Knockback bleeds 0.1 toward zero on each call without time scaling: knockX 0.25 goes
		// 0.15, then 0.05, then 0.
		if(this.knockX > 0f)
		{
			this.knockX -= 0.1f;
			if(this.knockX <= 0f)
			{
				this.knockX = 0f;
			}
		}
		else
		{
			if(this.knockX < 0f)
			{
				this.knockX += 0.1f;
				if(this.knockX >= 0f)
				{
					this.knockX = 0f;
				}
			}
		}
		if(this.knockY > 0f)
		{
			this.knockY -= 0.1f;
			if(this.knockY <= 0f)
			{
				this.knockY = 0f;
				return;
			}
		}
		else
		{
			if(this.knockY < 0f)
			{
				this.knockY += 0.1f;
				if(this.knockY >= 0f)
				{
					this.knockY = 0f;
				}
			}
		}
	}
	
	protected void useAnim()
	{
		if(this.isStanding)
		{
			this.isStanding = false;
		}
		// Advances every 12 ticks through useFrames (4) frames. The torso, chest, single sprite
		// and krill play use frames while head, legs and the other armor hold the turned standing
		// pose.
		if(this.frameCount >= 12)
		{
			this.frameIndex = (this.frameIndex+1)%this.useFrames;
			if(this.brainSlug != null)
			{
				this.brainSlug.standingturned();
			}
			if(this.krill != null)
			{
				this.krill.useanim(this.frameIndex);
			}
			if(!this.isSingleSprite)
			{
				this.legs.standingturned();
				this.torso.useanim(this.frameIndex);
				this.head.standingturned();
			}
			else
			{
				this.singleSprite.useanim(this.frameIndex);
			}
			if(this.headpeice != null)
			{
				this.headpeice.standingturned();
			}
			if(this.leggings != null)
			{
				this.leggings.standingturned();
			}
			if(this.chestpeice != null)
			{
				this.chestpeice.useanim(this.frameIndex);
			}
				if(this.hairOrAccessory != null)
			{
				this.hairOrAccessory.standingturned();
			}
			// Clearing pleasePunch at frame 3 is what lets shootGun fire the next punch or use.
			if(this.pleasePunch && this.frameIndex >= 3)
			{
				this.pleasePunch = false;
			}
			this.frameCount = 0;
		}
		this.frameCount += SettingsManager.modspeed*Time.deltaTime;
	}
	
	public void unshoot()
	{	if(this.isShooting)
		{
			this.isShooting = false;
		}
	}
	
	/// <summary>
	/// With canEquipGuns false, only "unarmed" can be equipped; any other gun is ignored.
	/// </summary>
	public void swapGun(PlayerGun newGun)
	{	if(!canEquipGuns && newGun.name != "unarmed")
		{
			return;
		}
		if(this.gun != null)
		{
			this.RemoveChild(this.gun);
			this.gun.RemoveFromContainer();
		}
		this.gun = newGun;
		this.AddChild(this.gun);
		// The new gun follows the head's mirroring; for a single sprite it is placed at x equal to
		// SX instead.
		if(this.head != null && this.head.scaleX == -1)
		{
			this.gun.scaleX = -1f;
		}
		else if(this.isSingleSprite)
		{
			this.gun.x = this.SX;
		}
		// Cooldown is rebuilt from a freshly generated copy of the same gun plus cooldownMod, so
		// equipping the same gun again does not stack the mod, and the zeroed cooldown lets it
		// fire right away.
		PlayerGun g = MasterItemGenerator.generatePlayerGunByInt(this.gun.saveString);
		if(g != null)
		{
			this.gun.cooldownOrig = g.cooldownOrig;
			this.gun.cooldownOrig += this.cooldownMod;
			this.gun.cooldown = 0;
		}
		this.gun.sortZ = 10f;
	}
	

	public bool isVectorWithinGunRadius(Vector2 v)
	{
		if(gun == null)
		{
			return false;
		}
		float range = this.gun.range;
		// Melee reach counts 1.5 times the range.
		if(this.gun.isMelee)
		{
			range += range/2f;
		}
		float distance = Vector2.Distance(v, this.GetPosition());
		// For a giant, a point below its center is measured from 4 units above its feet: y 100 and
		// height 64 give 72.
		if(this.isGiant() && v.y < this.y)
		{	float newy = this.y - this.height/2f + 4f;
			distance = Vector2.Distance(v, new Vector2(this.x, newy));
		}
		if(distance <= range)
		{
			return true;
		}
		return false;
	}
	
	public void ResetDodgeChance()
	{
		// Rebuilt from scratch, 5 per piece with givesDodgeChance, so the chance is 0, 5, 10 or
		// 15; each equip and unequip method calls this.
		this.dodgechance = 0f;
		if(this.headpeice != null && this.headpeice.givesDodgeChance)
		{
			this.dodgechance += 5f;
		}
		if(this.chestpeice != null && this.chestpeice.givesDodgeChance)
		{
			this.dodgechance += 5f;
		}
		if(this.leggings != null && this.leggings.givesDodgeChance)
		{
			this.dodgechance += 5f;
		}
	}
	
	public void ClearArmor(CrewArmor armor)
{
    bool cleared = false;

    // The piece is matched by reference to the slot it occupies; a piece not in any slot logs a
    // message and changes nothing.
    if (armor == this.headpeice)
    {
        this.headpeice.RemoveFromContainer();
        this.headpeice = null;
        cleared = true;
    }
    else if (armor == this.chestpeice)
    {
        this.chestpeice.RemoveFromContainer();
        this.chestpeice = null;
        cleared = true;
    }
    else if (armor == this.leggings)
    {
        this.leggings.RemoveFromContainer();
        this.leggings = null;
        cleared = true;
    }

    if (!cleared)
    {
        UnityEngine.Debug.Log("didn't find it");
        return;
    }

    // All visibility is first restored and then hidden again for whatever remaining piece obscures
    // the body or hair. In the obscuring case every armor piece is hidden too, including the one
    // that causes it.
    if (this.singleSprite != null)
    {
        this.singleSprite.isVisible = true;
    }
    else
    {
        this.torso.isVisible = true;
        this.head.isVisible = true;
        this.legs.isVisible = true;
    }

    if (this.hairOrAccessory != null)
    {
        this.hairOrAccessory.isVisible = true;
    }
    if (this.headpeice != null)
    {
        this.headpeice.isVisible = true;
    }
    if (this.chestpeice != null)
    {
        this.chestpeice.isVisible = true;
    }
    if (this.leggings != null)
    {
        this.leggings.isVisible = true;
    }

    bool obscuresBody = false;
    bool obscuresHair = false;

    if (this.chestpeice != null && this.chestpeice.obscuresBody)
    {
        obscuresBody = true;
    }
    if (this.headpeice != null && this.headpeice.obscuresBody)
    {
        obscuresBody = true;
    }
    if (this.leggings != null && this.leggings.obscuresBody)
    {
        obscuresBody = true;
    }

    if (this.headpeice != null && this.headpeice.obscuresHair)
    {
        obscuresHair = true;
    }

    if (obscuresBody)
    {
        if (this.singleSprite != null)
        {
            this.singleSprite.isVisible = false;
        }
        else
        {
            this.torso.isVisible = false;
            this.head.isVisible = false;
            this.legs.isVisible = false;
        }

        if (this.hairOrAccessory != null)
        {
            this.hairOrAccessory.isVisible = false;
        }
        if (this.headpeice != null)
        {
            this.headpeice.isVisible = false;
        }
        if (this.chestpeice != null)
        {
            this.chestpeice.isVisible = false;
        }
        if (this.leggings != null)
        {
            this.leggings.isVisible = false;
        }
    }

    if (obscuresHair && this.hairOrAccessory != null)
    {
        this.hairOrAccessory.isVisible = false;
    }

    // Dodge chance is refreshed after the change.
    this.ResetDodgeChance();
}

	
	public void swapHelmet(CrewArmor armor)
	{	if(!canEquipArmor)
		{
			return;
		}
		// Marks the crew plate as lacking face data whenever a helmet is put on.
		if(this.plate != null)
		{
			this.plate.hasFaceData = false;
		}
		// The armor and the actor's race are passed to CrewGenerator before the armor is equipped.
		CrewGenerator.generateSpecificHelmetToSpriteSegement(armor, this.race);
		// Hair is shown first so that replacing a helmet that hid it brings it back unless the new
		// one hides it again.
		if(this.hairOrAccessory != null)
		{
			this.hairOrAccessory.isVisible = true;
		}
		
		// Helmets sort at 4, above chestpieces and leggings at 3.
		float sortz = 4f;
		// A previous helmet that obscured the body leaves everything visible again before the new
		// one is applied.
		if(this.headpeice != null)
		{
			this.headpeice.RemoveFromContainer();
			if(this.headpeice.obscuresBody)
			{
				if(this.singleSprite != null)
				{
					this.singleSprite.isVisible = true;
				}
				else
				{
					this.torso.isVisible = true;
					this.head.isVisible = true;
					this.legs.isVisible = true;
				}
				if(this.hairOrAccessory != null)
				{
					this.hairOrAccessory.isVisible = true;
				}
				if(this.headpeice != null)
				{
					this.headpeice.isVisible = true;
				}	
				if(this.chestpeice != null)
				{
					this.chestpeice.isVisible = true;
				}
				if(this.leggings != null)
				{
					this.leggings.isVisible = true;
				}
			}
		}
		if(armor.obscuresHair && this.hairOrAccessory != null)
		{
			this.hairOrAccessory.isVisible = false;
		}
		this.headpeice = armor;
		this.headpeice.isEquipped = true;
		this.AddChild(this.headpeice);
		this.headpeice.sortZ = sortz;
		// The helmet is mirrored to match the torso, or the single sprite, so it faces the same
		// way as the body.
		if(!this.isSingleSprite)
		{
			this.headpeice.scaleX = this.torso.scaleX;
		}
		else
		{
			this.headpeice.scaleX = this.singleSprite.scaleX;
		}
		this.hasheadpeice = true;
		this.ResetDodgeChance();
		// A body-obscuring helmet leaves only itself visible.
		if(this.headpeice.obscuresBody)
		{
			if(this.singleSprite != null)
			{
				this.singleSprite.isVisible = false;
			}
			else
			{
				this.torso.isVisible = false;
				this.head.isVisible = false;
				this.legs.isVisible = false;
			}
			if(this.hairOrAccessory != null)
			{
				this.hairOrAccessory.isVisible = false;
			}
			if(this.headpeice != null)
			{
				this.headpeice.isVisible = true;
			}	
			if(this.chestpeice != null)
			{
				this.chestpeice.isVisible = false;
			}
			if(this.leggings != null)
			{
				this.leggings.isVisible = false;
			}
		}
		// Crewmen react to the equip; the lookup by id is used without a null check.
		if(this.isCrewman)
		{
			CrewmenManager.getCrewmanById(this.id).EquipResponse();
		}
		// A body-obscuring chestpiece keeps the new helmet hidden.
		if(this.chestpeice != null && this.chestpeice.obscuresBody)
		{
			armor.isVisible = false;
		}
	}

	public void swapChestpeice(CrewArmor armor)
	{	if(!canEquipArmor)
		{
			return;
		}
		if(this.plate != null)
		{
			this.plate.hasFaceData = false;
		}
		CrewGenerator.generateSpecificShirtToSpriteSegement(armor, this.race);
		// Chestpieces sort at 3; a previous body-obscuring one restores full visibility before the
		// swap.
		float sortz = 3f;
		if(this.chestpeice != null)
		{
			this.chestpeice.RemoveFromContainer();
			if(this.chestpeice.obscuresBody)
			{
				if(this.singleSprite != null)
				{
					this.singleSprite.isVisible = true;
				}
				else
				{
					this.torso.isVisible = true;
					this.head.isVisible = true;
					this.legs.isVisible = true;
				}
				if(this.hairOrAccessory != null)
				{
					this.hairOrAccessory.isVisible = true;
				}
				if(this.headpeice != null)
				{
					this.headpeice.isVisible = true;
				}	
				if(this.chestpeice != null)
				{
					this.chestpeice.isVisible = true;
				}
				if(this.leggings != null)
				{
					this.leggings.isVisible = true;
				}
			}
		}
		this.chestpeice = armor;
		this.chestpeice.isEquipped = true;
		this.AddChild(this.chestpeice);
		this.chestpeice.sortZ = sortz;
		if(!this.isSingleSprite)
		{
			this.chestpeice.scaleX = this.torso.scaleX;
		}
		else
		{
			this.chestpeice.scaleX = this.singleSprite.scaleX;
		}
		this.hasChestpeice = true;
		this.ResetDodgeChance();
		// A body-obscuring chestpiece leaves only itself visible.
		if(this.chestpeice.obscuresBody)
		{
			if(this.singleSprite != null)
			{
				this.singleSprite.isVisible = false;
			}
			else
			{
				this.torso.isVisible = false;
				this.head.isVisible = false;
				this.legs.isVisible = false;
			}
			if(this.hairOrAccessory != null)
			{
				this.hairOrAccessory.isVisible = false;
			}
			if(this.headpeice != null)
			{
				this.headpeice.isVisible = false;
			}	
			if(this.chestpeice != null)
			{
				this.chestpeice.isVisible = true;
			}
			if(this.leggings != null)
			{
				this.leggings.isVisible = false;
			}
		}
		if(this.isCrewman)
		{
			CrewmenManager.getCrewmanById(this.id).EquipResponse();
		}
	}
	
	public void swapLeggings(CrewArmor armor)
	{	if(!canEquipArmor)
		{
			return;
		}
		if(this.plate != null)
		{
			this.plate.hasFaceData = false;
		}
		CrewGenerator.generateSpecificLegsForSpriteSegment(armor, this.race);
		// Leggings sort at 3; a previous body-obscuring pair restores visibility first.
		float sortz = 3f;
		if(this.leggings != null)
		{
			this.leggings.RemoveFromContainer();
			if(this.leggings.obscuresBody)
			{
				if(this.singleSprite != null)
				{
					this.singleSprite.isVisible = true;
				}
				else
				{
					this.torso.isVisible = true;
					this.head.isVisible = true;
					this.legs.isVisible = true;
				}
				if(this.hairOrAccessory != null)
				{
					this.hairOrAccessory.isVisible = true;
				}
				if(this.headpeice != null)
				{
					this.headpeice.isVisible = true;
				}	
				if(this.chestpeice != null)
				{
					this.chestpeice.isVisible = true;
				}
				if(this.leggings != null)
				{
					this.leggings.isVisible = true;
				}
			}
		}
		this.leggings = armor;
		this.leggings.isEquipped = true;
		this.AddChild(this.leggings);
		this.leggings.sortZ = sortz;
		if(!this.isSingleSprite)
		{
			this.leggings.scaleX = this.torso.scaleX;
		}
		else
		{
			this.leggings.scaleX = this.singleSprite.scaleX;
		}
		this.hasLeggings = true;
		// Putting on this one item gives a crewman the bluemyself trait when the roll is 83–99
		// (17%).
		if(CrewmenManager.getCrewmanById(this.id) != null && this.leggings.getINventoryItemString() == "inventory_armor_blueshorts_leggings" && UnityEngine.Random.Range(0, 100) > 82)
		{
			CrewmenManager.getCrewmanById(this.id).addTrait(new Trait_bluemyself());
			 
		}
		this.ResetDodgeChance();
		if(this.leggings.obscuresBody)
		{
			if(this.singleSprite != null)
			{
				this.singleSprite.isVisible = false;
			}
			else
			{
				this.torso.isVisible = false;
				this.head.isVisible = false;
				this.legs.isVisible = false;
			}
			if(this.hairOrAccessory != null)
			{
				this.hairOrAccessory.isVisible = false;
			}
			if(this.headpeice != null)
			{
				this.headpeice.isVisible = false;
			}	
			if(this.chestpeice != null)
			{
				this.chestpeice.isVisible = false;
			}
			if(this.leggings != null)
			{
				this.leggings.isVisible = true;
			}
		}
		// As with helmets, a body-obscuring chestpiece keeps the new leggings hidden.
		if(this.chestpeice != null && this.chestpeice.obscuresBody)
		{
			armor.isVisible = false;
		}
		if(this.isCrewman)
		{
			CrewmenManager.getCrewmanById(this.id).EquipResponse();
		}
	}
	
	protected void runshootanim()
	{	if(!this.gun.isVisible && !this.gun.requiresPunchAnimation & !this.gun.requiresUseANimation)
		{
			this.gun.isVisible = true;
		}
		// Steps every 6 ticks through 6 frames. Legs, head and the head and leg armor play the run
		// cycle, while the torso, chestpiece and krill play run-and-shoot frames for the gun's
		// handedness.
		if(this.frameCount >= 6)
		{
			this.frameIndex = (this.frameIndex+1)%6;
			if(this.krill != null)
			{
				this.krill.runanim(this.frameIndex);
			}
			if(!this.isSingleSprite)
			{
				this.legs.runanim(this.frameIndex);
				this.head.runanim(this.frameIndex);
			}
			if(this.hairOrAccessory != null)
			{
				this.hairOrAccessory.runanim(this.frameIndex);
			}
			if(this.headpeice != null)
			{
				this.headpeice.runanim(this.frameIndex);
			}
			if(this.leggings != null)
			{
				this.leggings.runanim(this.frameIndex);
			}
			if(this.gun.isTwoHanded)
			{
				if(this.krill != null)
				{
					this.krill.shootrifleandrunanim(this.frameIndex);
				}
				if(!this.isSingleSprite)
				{
					this.torso.shootrifleandrunanim(this.frameIndex);
				}
				else
				{
					this.singleSprite.shootrifleandrunanim(this.frameIndex);
				}
				if(this.chestpeice != null)
				{
					this.chestpeice.shootrifleandrunanim(this.frameIndex);
				}
			}
			
			if(this.gun.isOneHanded)
			{
				if(this.krill != null)
				{
					this.krill.shootgunandrunanim(this.frameIndex);
				}
				if(!this.isSingleSprite)
				{
					this.torso.shootgunandrunanim(this.frameIndex);
				}
				else
				{
					this.singleSprite.shootgunandrunanim(this.frameIndex);
				}
				if(this.chestpeice != null)
				{
					this.chestpeice.shootgunandrunanim(this.frameIndex);
				}
			}
			this.frameCount = 0;
		}
		this.frameCount += SettingsManager.modspeed*Time.deltaTime;	
	}
	
	public void addKnockBack(Vector2 origin, float power)
	{	
		// Actors with ignoreKnockback take none at all.
		if(this.ignoreKnockback)
		{
			return;
		}
		int spd = 1;
		// A hit from below throws the actor up by half the power and halves the sideways push:
		// power 4 from below-left gives knockY +2, yspeed 2 and knockX +2. From level or above,
		// knockX gets the full 4.
		if(origin.y < this.y && !this.ignoreYKnock)
		{
			this.knockY += power/2f;
			spd = 2;
			this.yspeed = power/2f;
		}
		// The push is always away from the origin's side, and an origin at the same x pushes
		// toward positive x.
		if(origin.x > this.x)
		{
			this.knockX -= power/spd;
		}
		else
		{
			this.knockX += power/spd;
		}
		// Against a wall on a planet map, sideways knockback is cancelled when a tile on either
		// side overlaps the actor.
		if(this.AIencounteredwall && CrewmenManager.onPlanet)
		{
			if(this.container == PlanetManager.getLevel().area.map)
			{
				// The probe point is 16 units above the actor's feet.
				Vector2 pos = new Vector2(x, this.desiredPosition.y - height/2f + 16);
				int[] position = PlanetManager.getLevel().area.getGridPositionForVector(pos);
				// Grid indices are clamped to the interior so the ±1 neighbour lookups below stay
				// inside the tile array.
				if(position[0] < 1)
				{
					position[0] = 1;
				}
				if(position[0] >= PlanetManager.getLevel().area.obstacles.tempTiles.GetLength(0) - 1)
				{
					position[0] = (PlanetManager.getLevel().area.obstacles.tempTiles.GetLength(0) - 2);
				}
				if(position[1] < 1)
				{
					position[1] = 1;
				}
				if(position[1] >= PlanetManager.getLevel().area.obstacles.tempTiles.GetLength(1) - 1)
				{
					position[1] = (PlanetManager.getLevel().area.obstacles.tempTiles.GetLength(1) - 2);
				}
				if(PlanetManager.getLevel().area.obstacles.tempTiles[position[0] - 1,position[1]] != null)
				{
					if(this.boundingBox().CheckIntersect(PlanetManager.getLevel().area.obstacles.tempTiles[position[0] - 1,position[1]].boundingBox()))
					{
						this.knockX = 0f;
					}
				}
				if(PlanetManager.getLevel().area.obstacles.tempTiles[position[0] + 1,position[1]] != null)
				{
					if(this.boundingBox().CheckIntersect(PlanetManager.getLevel().area.obstacles.tempTiles[position[0] + 1,position[1]].boundingBox()))
					{
						this.knockX = 0f;
					}
				}
			}
		}
	}
	
	public void applyKnockBack()
	{	float speedOfExit = this.runSpeed*2f;
		// At most runSpeed × 2 is applied in one call: runSpeed 1.55 caps knockX 5 at 3.1.
		float xknocktemp = this.knockX;
		float yknocktemp = this.knockY;
		// Half and quarter modes both apply half of the stored knock. They bleed the stored value
		// by a fifth or a third of that half, so quarter mode decays faster.
		if(!this.quarterknockback && this.halfKnockback)
		{
			xknocktemp = this.knockX/2f;
			yknocktemp = this.knockY/2f;
			this.knockX -= xknocktemp/5f;
			this.knockY -= yknocktemp/5f;
		}
		else if(this.quarterknockback)
		{
			xknocktemp = this.knockX/2f;
			yknocktemp = this.knockY/2f;
			this.knockX -= xknocktemp/3f;
			this.knockY -= yknocktemp/3f;
		}
		if(this.knockX > speedOfExit)
		{
			xknocktemp = speedOfExit;
		}
		else if(this.knockX < -speedOfExit)
		{
			xknocktemp = -speedOfExit;
		}
		if(this.knockY > speedOfExit)
		{
			yknocktemp = speedOfExit;
		}
		else if(this.knockY < -speedOfExit)
		{
			yknocktemp = -speedOfExit;
		}
		// On a ceiling, the stored upward knock is halved after this call's amount was taken, so
		// it affects later calls.
		if(this.knockY > 0f && this.onCeiling)
		{
			this.knockY /= 2f;
		}
		// ignoreYKnock wipes any vertical knock.
		if(this.knockY != 0f && this.ignoreYKnock)
		{
			this.knockY = 0f;
			yknocktemp = 0f;
		}
		// Knock is time-scaled like gravity and then hard-limited to ±6 once it reaches 7.
		xknocktemp = xknocktemp*SettingsManager.modspeed*Time.deltaTime;
		yknocktemp = yknocktemp*SettingsManager.modspeed*Time.deltaTime;
		if(Mathf.Abs(xknocktemp) >= 7f)
		{
			if(xknocktemp > 0)
			{
				xknocktemp = 6f;
			}
			else
			{
				xknocktemp = -6f;
			}
		}
		// A wall stops all sideways knock.
		if(this.AIencounteredwall)
		{
			xknocktemp = 0f;
			this.knockX = 0f;
		}
		this.desiredPosition.x += xknocktemp;
		this.desiredPosition.y += yknocktemp;
		// Remaining sideways knock under 1 snaps to zero.
		if(Mathf.Abs(this.knockX) < 1f)
		{
			this.knockX = 0f;
		}
	}
	
	public void jumpAnim()
	{
		if(this.brainSlug != null)
		{
			this.brainSlug.jumping();
		}
		if(this.krill != null)
		{
			this.krill.jumping();
		}
		// The segmented path runs only when there is no single sprite; it logs the race and id
		// when legs are missing before using them.
		if(!this.isSingleSprite && this.singleSprite == null)
		{
			if(this.legs == null)
			{
				UnityEngine.Debug.Log(race + ", " + id);
			}
			this.legs.jumping();
			this.torso.jumping();
			this.head.jumping();
		}
		else if(this.singleSprite.jump != null)
		{
			this.singleSprite.jumping();
		}
		if(this.headpeice != null)
		{
			this.headpeice.jumping();
		}
		if(this.leggings != null)
		{
			this.leggings.jumping();
		}
		if(this.chestpeice != null)
		{
			this.chestpeice.jumping();
		}
		if(this.hairOrAccessory != null)
		{
			hairOrAccessory.jumping();
		}
	}
	
	public void standanim()
	{	if(this.brainSlug != null)
		{
			this.brainSlug.standing();
		}
		if(this.krill != null)
		{
			this.krill.standing();
		}
		if(!this.isSingleSprite)
		{
			this.legs.standing();
			this.torso.standing();
			this.head.standing();
		}
		else
		{
			this.singleSprite.standing();
		}
		if(this.headpeice != null)
		{
			this.headpeice.standing();
		}
		if(this.leggings != null)
		{
			this.leggings.standing();
		}
		if(this.chestpeice != null)
		{
			this.chestpeice.standing();
		}
		if(this.hairOrAccessory != null)
		{
			hairOrAccessory.standing();
		}
	}
	
	protected void runanim()
	{	
		if(this.isStanding)
		{
			this.isStanding = false;
		}
		int runConst = 6;
		// slowWalk doubles the frame interval from 6 to 12 ticks, halving the run cycle's pace.
		if(this.slowWalk)
		{
			runConst = 12;
		}
		if(this.frameCount >= runConst)
		{
			this.frameIndex = (this.frameIndex+1)%this.runFrames;
			if(this.brainSlug != null)
			{
				this.brainSlug.runanim(this.frameIndex);
			}
			if(this.krill != null)
			{
				this.krill.runanim(this.frameIndex);
			}
			if(!this.isSingleSprite)
			{
				this.legs.runanim(this.frameIndex);
				this.torso.runanim(this.frameIndex);
				this.head.runanim(this.frameIndex);
			}
			else
			{
				this.singleSprite.runanim(this.frameIndex);
			}
			if(this.headpeice != null)
			{
				this.headpeice.runanim(this.frameIndex);
			}
			if(this.leggings != null)
			{
				this.leggings.runanim(this.frameIndex);
			}
			if(this.chestpeice != null)
			{
				this.chestpeice.runanim(this.frameIndex);
			}
			if(this.hairOrAccessory != null)
			{
				hairOrAccessory.runanim(this.frameIndex);
			}
			this.frameCount = 0;
		}
		this.frameCount += SettingsManager.modspeed*Time.deltaTime;	
	}
	
	protected void punchAnim()
	{	
		// A punch started from standing restarts at frame 0.
		if(this.isStanding)
		{
			this.isStanding = false;
			this.frameIndex = 0;
		}
		
		if(this.frameCount >= 6)
		{
			this.frameIndex = (this.frameIndex+1)%this.runFrames;
			if(this.brainSlug != null)
			{
				this.brainSlug.punchanim(this.frameIndex);
			}
			if(this.krill != null)
			{
				this.krill.punchanim(this.frameIndex);
			}
			if(!this.isSingleSprite)
			{
				this.legs.punchanim(this.frameIndex);
				this.torso.punchanim(this.frameIndex);
				this.head.punchanim(this.frameIndex);
			}
			else
			{
				this.singleSprite.punchanim(this.frameIndex);
			}
			if(this.headpeice != null)
			{
				this.headpeice.punchanim(this.frameIndex);
			}
			if(this.leggings != null)
			{
				this.leggings.punchanim(this.frameIndex);
			}
			if(this.chestpeice != null)
			{
				this.chestpeice.punchanim(this.frameIndex);
			}
			if(this.hairOrAccessory != null)
			{
				hairOrAccessory.punchanim(this.frameIndex);
			}
			// pleasePunch clears at frame 5, which is what shootGun waits for before a punch gun
			// can fire again.
			if(this.frameIndex >= 5)
			{
				this.pleasePunch = false;
			}
			this.frameCount = 0;
		}
		this.frameCount += SettingsManager.modspeed*Time.deltaTime;
	}
	
	public void resetYAnimValues()
	{
		// Zeroes every vertical bob offset; it expects head, torso and legs to exist.
		this.idlecurrent = 0;
		this.head.y = 0f;
		if(this.hairOrAccessory != null)
		{
			this.hairOrAccessory.y = 0f;
		}
		this.torso.y = 0f;
		this.legs.y = 0f;
		if(this.headpeice != null)
		{
			this.headpeice.y = 0f;
		}
		if(this.chestpeice != null)
		{
			this.chestpeice.y = 0f;
		}
		if(this.leggings != null)
		{
			this.leggings.y = 0f;
		}
	}
	
	protected void idleAnimate()
	{	
		// Only segmented actors without a brainSlug bob. idleCooldown counts calls rather than
		// time.
		if(!this.isSingleSprite && this.brainSlug == null)
		{
			if(this.idleCooldown > 0)
			{
				this.idleCooldown--;
				return;
			}
			if(this.frameCount >= 6)	{
				
					// Four-step bob: step 0 rests and waits 40–79 calls; step 1 lowers the head
					// and torso by 1; step 2 puts the head at -2 and the torso at -1; step 3 puts
					// the head at -1 and the torso at 0; then the cycle restarts.
					if(this.idlecurrent == 0)
					{
						this.idleCooldown = UnityEngine.Random.Range(40, 80);
						this.resetYAnimValues();
						this.idlecurrent = 1;
					}
					else if(this.idlecurrent == 1)
					{
						this.idlecurrent = 2;
						this.head.y -= 1f;
						if(this.hairOrAccessory != null)
						{
							hairOrAccessory.y -= 1f;
						}
						this.torso.y -= 1f;
						this.legs.y = 0f;
						if(this.headpeice != null)
						{
							this.headpeice.y -= 1f;
						}
						if(this.chestpeice != null)
						{
							this.chestpeice.y -= 1f;
						}
						if(this.leggings != null)
						{
							this.leggings.y = 0f;
						}
					}
					else
					{
						if(this.idlecurrent == 2)
						{
							this.idlecurrent = 3;
							this.head.y = -2f;
							if(this.hairOrAccessory != null)
							{
								hairOrAccessory.y = -2f;
							}
							this.torso.y = -1f;
							this.legs.y = 0f;
							if(this.headpeice != null)
							{
								this.headpeice.y = -2f;
							}
							if(this.chestpeice != null)
							{
								this.chestpeice.y = -1f;
							}
							if(this.leggings != null)
							{
								this.leggings.y = 0f;
							}
						}
						else
						{
							if(this.idlecurrent == 3)
							{
								this.idlecurrent = 0;
								this.head.y = -1f;
								if(this.hairOrAccessory != null)
								{
									hairOrAccessory.y = -1f;
								}
								this.torso.y = 0f;
								this.legs.y = 0f;
								if(this.headpeice != null)
								{
									this.headpeice.y = -1f;
								}
								if(this.chestpeice != null)
								{
									this.chestpeice.y = 0f;
								}
								if(this.leggings != null)
								{
									this.leggings.y = 0f;
								}
							}
						}
					}
					this.frameCount = 0;
				}
			this.frameCount += SettingsManager.modspeed*Time.deltaTime;	
			}		
	}
	
	public void deadanim()
	{	if(this.dead)
		{
			return;
		}
		// A segmented actor without a head skips the animation and is marked dead at once.
		if(this.head == null && !this.isSingleSprite)
		{
			this.dead = true;
		}
		else
		{
		// The first call starts the death frames at 0.
		if(this.deadTimer <= 0)
		{
			this.frameIndex = 0;

		}
		this.deadTimer += SettingsManager.modspeed*Time.deltaTime;
		// Every 6 ticks, up to frame 5, the select sprite is hidden and each part plays its next
		// death frame. The body shifts toward red (r +0.2, g and b -0.1) and fades.
		if(this.frameCount >= 6 && this.frameIndex < 5)
		{
			this.selectSprite.isVisible = false;
			this.frameIndex = (this.frameIndex+1)%this.runFrames;
			if(this.brainSlug != null)
			{
				this.brainSlug.deadanim(this.frameIndex);
			}
			if(this.krill != null)
			{
				this.krill.deadanim(this.frameIndex);
			}
			if(!this.isSingleSprite)
			{
				this.legs.deadanim(this.frameIndex);
				this.torso.deadanim(this.frameIndex);
				this.head.deadanim(this.frameIndex);
			}
			else
			{
				this.singleSprite.deadanim(this.frameIndex);
			}
			if(this.headpeice != null)
			{
				this.headpeice.deadanim(this.frameIndex);
			}
			if(this.leggings != null)
			{
				this.leggings.deadanim(this.frameIndex);
			}
			if(this.chestpeice != null)
			{
				this.chestpeice.deadanim(this.frameIndex);
			}
			if(this.hairOrAccessory != null)
			{
				hairOrAccessory.deadanim(this.frameIndex);
			}
			if(!this.isSingleSprite)
			{
				this.legs.setColor(new Color(this.legs.currentColor().r + 0.2f, this.legs.currentColor().g - 0.1f, this.legs.currentColor().b - 0.1f, this.legs.alpha - 0.2f));
				this.legs.alpha -= 0.05f;
				this.torso.setColor(new Color(this.torso.currentColor().r + 0.2f, this.torso.currentColor().g - 0.1f, this.torso.currentColor().b - 0.1f, this.torso.alpha - 0.2f));
				this.torso.alpha -= 0.05f;
				this.head.setColor(new Color(this.head.currentColor().r + 0.2f, this.head.currentColor().g - 0.1f, this.head.currentColor().b - 0.1f, this.head.alpha - 0.2f));
				this.head.alpha -= 0.05f;
			}
			else
			{
				this.singleSprite.setColor(new Color(this.singleSprite.currentColor().r + 0.2f, this.singleSprite.currentColor().g - 0.1f, this.singleSprite.currentColor().b - 0.1f, this.singleSprite.alpha - 0.2f));
				this.singleSprite.alpha -= 0.05f;
			}
			this.frameCount = 0;
			}
			// Death completes after 180 modspeed-scaled units, about three seconds if modspeed
			// were 60.
			if(this.deadTimer > 180f)
			{
				this.dead = true;
			}
			this.frameCount += SettingsManager.modspeed*Time.deltaTime;	
			}
		}




	public void updateGun(TMXMap map, TMXLayer obstacles)
	{
		if(this.pet != null)
		{
			// The pet's gun and bullets are updated before this actor's.
			this.pet.updateGun(map, obstacles);
		}
		if(this.gun != null)
		{
			bool ignoreFirstCheck = false;
			// The slowdown timer runs in plain seconds from deltaTime, without modspeed, and while
			// it runs gun.updater receives true.
			if(attackSpeedCooldown > 0f)
			{
				attackSpeedCooldown -= Time.deltaTime;
				ignoreFirstCheck = true;
			}
			this.gun.updater(ignoreFirstCheck);
			// Recharging guns regain rechargeRate each call up to maxAmmo, while shootGun drains
			// them.
			if(this.gun.recharges)
			{
				if(this.gun.currentAmmo < this.gun.maxAmmo)
				{
					this.gun.currentAmmo += this.gun.rechargeRate;
					if(this.gun.currentAmmo > this.gun.maxAmmo)
					{
						this.gun.currentAmmo = this.gun.maxAmmo;
					}
				}
			}
			// Keeps the gun mirrored with the head, or with SX for a single sprite.
			if(!this.isSingleSprite && this.head.scaleX != this.gun.scaleX)
			{
				this.gun.scaleX = this.head.scaleX;
			}
			else if(this.SX != this.gun.scaleX)
			{
				this.gun.scaleX = this.SX;
			}
		}
		// The gun is hidden whenever the actor is not shooting, unless guard is set.
		if(this.gun != null && !this.isShooting && this.gun.isVisible && !this.guard)
		{
			this.gun.isVisible = false;
		}
		// Spent bullets are collected and removed after the loop, because removing from shots
		// while a foreach runs over it would throw.
		List<Bullet> destroyed = null;
		foreach(Bullet b in this.shots)
		{
			// Obstacle hits are checked before the move, so a bullet moves once more before it is
			// removed in this call.
			checkBulletAgainstObstacles(obstacles.tiles, b);
			b.moveBullet();
			// A bullet is culled when it passes endAt, leaves the map's x range, moves more than a
			// screen width plus 100 from the shooter, or is spent.
			if(b.shotLeft && b.x <= b.endAt)
			{
				if(destroyed == null)
				{
					destroyed = new List<Bullet>();
				}
				destroyed.Add(b);
			}
			if(b.shotRight && b.x >= b.endAt)
			{
				if(destroyed == null)
				{
					destroyed = new List<Bullet>();
				}
				destroyed.Add(b);
			}
			bool flag = false;
			// The flag prevents the screen-distance test from adding a bullet that already left
			// the map.
			if(b.x > map.mapWidth || b.x < 0f)
			{
				if(destroyed == null)
				{
					destroyed = new List<Bullet>();
				}
				destroyed.Add(b);
				flag = true;
			}
			if(!flag)
			{
				if(b.x > this.x + Futile.screen.width + 100f || b.x < this.x - Futile.screen.width - 100f)
				{
					if(destroyed == null)
					{
						destroyed = new List<Bullet>();
					}
					destroyed.Add(b);
				}
			}
			if(b.done)
			{
				if(destroyed == null)
				{
					destroyed = new List<Bullet>();
				}
				destroyed.Add(b);
			}
		}
		// A bullet can be in destroyed more than once; List.Remove then simply finds nothing the
		// second time.
		if(destroyed != null)
		{
			foreach(Bullet b2 in destroyed)
			{
				this.shots.Remove(b2);
				b2.RemoveFromContainer();
			}
			destroyed.Clear();
		}
	}
	
	private void checkBulletAgainstObstacles(List<TMXTile> tiles, Bullet b)
	{	if(getGun().noCollide || getGun() == null)
		{
			return;
		}
		// On a planet, a live bullet inside a closed door's box is spent with a smoke puff and is
		// not tested against tiles.
		if(CrewmenManager.onPlanet)
		{
			if(!b.done)
			{
				if(PlanetManager.getLevel().area.doors != null)
				{
					foreach(ShipDoor door in PlanetManager.getLevel().area.doors)
					{
						if(!door.opened())
						{
							if(door.boundingBox().Contains(b.GetPosition()))
							{
								b.done = true;
								SpecialFX.generateSmokePuff(b.GetPosition(), b.GetPosition(), 0, b.container);
								return;
							}
						}
					}
				}
			}
		}
		// A bullet within 16 units of any obstacle tile's center is spent; the scan stops at the
		// first such tile.
		for(int i = 0; i < tiles.Count; i++)
		{
			if(Vector2.Distance(tiles[i].GetPosition(), b.GetPosition()) <= 16f)
			{
				b.done = true;
				SpecialFX.generateSmokePuff(b.GetPosition(), b.GetPosition(), 0, b.container);
				break;
			}
		}
	}
}
