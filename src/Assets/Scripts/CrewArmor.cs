using UnityEngine;

//an armour piece worn by a crewman; its sprites are filled in by CrewGenerator for the wearer's race
public class CrewArmor:CrewSpriteSegment
{
	public string name;
	public string armorName;
	public string statusImageString;
	public string inventoryItemToGenerate;
	public bool sparks;
	public bool statics;
	public bool obscuresBody;
	public bool obscuresHair;
	public bool givesDodgeChance;
	public bool boostsMelee;

	public CrewArmor()
	{
	}

	public string getArmorName()
	{
		return armorName;
	}

	public string getINventoryItemString()
	{
		return inventoryItemToGenerate;
	}

	public string getStatusImageString()
	{
		return statusImageString;
	}
}
