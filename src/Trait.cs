/// <summary>
/// A crewman trait: a name, description, image and save string, one modifier and a set of flags;
/// TraitManager adds a trait's modifier into every total whose flag it sets, so one trait can feed
/// several totals at once.
/// </summary>
public class Trait {

	public string name = "";
	public string description = "";
	public string imageString = "";
	public string saveString = "";
	// size of the effect; what it adjusts is chosen by the flags below
	public float modifier;

	/// <summary>
	/// Every flag defaults to false and modifier to zero, so a trait affects only what its
	/// constructor sets, and a flag set without a modifier adds nothing to a sum.
	/// </summary>
	public bool permanentHPAdjust;
	public bool isMovementModifier;
	public bool improvesWeaponAccuracy;
	public bool tacticalbonus;
	public bool isEXPmodifier;
	public bool cooldownMod;
	public bool increasesRange;
	public bool isLive;
	public bool isRadioactive;
	public bool adustsHP;
	public bool isPugilist;
	public bool isNinja;
	public bool chanceToNotFire;
	public bool isMedic;
	public bool invisible;
	public bool boostsCrewXP;
	public bool isInspire;
	public bool hipster;
	public bool isGunRUnner;
	public bool takesMoney;
	public bool betterRepair;
	public bool isLootingMOdifier;
	public bool isFood;
	public bool avoidsDeath;
	public bool fireRepMod;
	public bool multipliesMoneyAmount;
	public bool explodes;
	public bool isDiplomat;
	public bool isColdrice;
	public bool isArsonist;
	public bool likesDeath;
	public bool blueMyself;

	public Trait()
	{
	}
}
