/*
 * Holds a list of traits and works out what they add up to. Some totals are cached in public
 * fields by recalculate, which addTrait and clear rerun; the getters further down instead sum or
 * test the list on every call through sum and any. update runs a countdown and, each time it runs
 * out, adds the live health traits' modifiers to liveHPAdjustment.
 */
using System.Collections.Generic;
using UnityEngine;

// The traits of one crewman and what they add up to
public class TraitManager {

	/// <summary>
	/// Kept in the order added; duplicates are allowed, and each copy counts again toward every
	/// sum.
	/// </summary>
	private List<Trait> traits = new List<Trait>();
	// frames between two health changes of a live trait
	private float liveCounter = 600f;

	/// <summary>
	/// liveHPAdjustment only grows in whole points from update; recalculate never resets it.
	/// </summary>
	public int liveHPAdjustment;
	public float tempEXPmod;
	public float HPadjustment;
	public float cooldownModifier;
	public float lootingModifier;
	public float rangeMod;
	public float chanceToLive;
	public float FireRepMod;
	public float misfireChance;
	public bool inspires;
	public bool invisible;

	public TraitManager()
	{
	}

	public void addTrait(Trait t)
	{
		this.traits.Add(t);
		this.recalculate();
	}

	public List<Trait> getAllTraits()
	{
		// Returns the list itself, so a change made through it skips recalculate: the cached
		// fields update only through addTrait or clear.
		return this.traits;
	}

	public void clear()
	{
		this.traits.Clear();
		this.recalculate();
	}

	/// <summary>
	/// Rebuilds the cached totals from zero; e.g. one Trait_Edwards (avoidsDeath, 50) gives
	/// chanceToLive 50, and a second copy gives 100.
	/// </summary>
	private void recalculate()
	{
		this.HPadjustment = 0f;
		this.cooldownModifier = 0f;
		this.lootingModifier = 0f;
		this.rangeMod = 0f;
		this.chanceToLive = 0f;
		this.FireRepMod = 0f;
		this.misfireChance = 0f;
		this.inspires = false;
		this.invisible = false;
		foreach(Trait t in this.traits)
		{
			if(t.permanentHPAdjust) { this.HPadjustment += t.modifier; }
			if(t.cooldownMod) { this.cooldownModifier += t.modifier; }
			if(t.isLootingMOdifier) { this.lootingModifier += t.modifier; }
			if(t.increasesRange) { this.rangeMod += t.modifier; }
			if(t.avoidsDeath) { this.chanceToLive += t.modifier; }
			if(t.fireRepMod) { this.FireRepMod += t.modifier; }
			if(t.chanceToNotFire) { this.misfireChance += t.modifier; }
			if(t.isInspire) { this.inspires = true; }
			if(t.invisible) { this.invisible = true; }
		}
	}

	/// <summary>
	/// Adds the modifier of each matching trait; any, below, stops at the first match.
	/// </summary>
	private float sum(System.Predicate<Trait> kind)
	{
		float total = 0f;
		foreach(Trait t in this.traits)
		{
			if(kind(t))
			{
				total += t.modifier;
			}
		}
		return total;
	}

	private bool any(System.Predicate<Trait> kind)
	{
		return this.traits.Exists(kind);
	}

	// live traits change health every ten seconds
	public void update()
	{
		this.liveCounter -= SettingsManager.modspeed * Time.deltaTime;
		if(this.liveCounter <= 0f)
		{
			// Resets to the full count rather than carrying the overshoot over, so a long frame
			// slightly delays the next change.
			this.liveCounter = 600f;
			// The sum is truncated after adding: live health modifiers 1.6 and 1.6 give 3.2 and
			// add 3, while -0.5 adds 0.
			this.liveHPAdjustment += (int)this.sum(t => t.isLive && t.adustsHP);
		}
	}

	/// <summary>
	/// These getters are summed afresh on each call, so they follow the list even where the cached
	/// fields do not.
	/// </summary>
	public float getEXPmodifier() { return this.sum(t => t.isEXPmodifier); }
	public float getMovementModifiers() { return this.sum(t => t.isMovementModifier); }
	public float getCrewXMPmod() { return this.sum(t => t.boostsCrewXP); }
	public float getGunAccuracyModifier() { return this.sum(t => t.improvesWeaponAccuracy); }
	public float GetRepairModifier() { return this.sum(t => t.betterRepair); }
	public float TacticalModifier() { return this.sum(t => t.tacticalbonus); }
	/// <summary>
	/// The int casts drop the fraction of the total, not of each trait: 0.6 and 0.6 give 1.
	/// </summary>
	public int GetChanceToTakeMoney() { return (int)this.sum(t => t.takesMoney); }
	public int getExtraCoins() { return (int)this.sum(t => t.multipliesMoneyAmount); }

	public bool BlueMyself() { return this.any(t => t.blueMyself); }
	public bool IsRadioactive() { return this.any(t => t.isRadioactive); }
	public bool Arsonist() { return this.any(t => t.isArsonist); }
	public bool IsDiplomat() { return this.any(t => t.isDiplomat); }
	public bool ExplodesONdeath() { return this.any(t => t.explodes); }
	public bool IsMedic() { return this.any(t => t.isMedic); }
	public bool IsGlutton() { return this.any(t => t.isFood); }
	public bool IsColdrice() { return this.any(t => t.isColdrice); }
	public bool IsNinja() { return this.any(t => t.isNinja); }
	public bool IsPugilist() { return this.any(t => t.isPugilist); }
	public bool IsHipster() { return this.any(t => t.hipster); }
	public bool likesdeath() { return this.any(t => t.likesDeath); }
	public bool RunsGUns() { return this.any(t => t.isGunRUnner); }
}
