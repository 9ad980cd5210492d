using System.Collections.Generic;

// The upgrades (augments) of one crewman
public class CrewmanUpgradeManager {

	private List<CrewmanUpgrade> upgrades = new List<CrewmanUpgrade>();

	public CrewmanUpgradeManager()
	{
	}

	public void addUpgrade(CrewmanUpgrade u)
	{
		this.upgrades.Add(u);
	}

	public List<CrewmanUpgrade> GetAllUpgrades()
	{
		return this.upgrades;
	}

	public float GetHpBoost()
	{
		float total = 0f;
		foreach(CrewmanUpgrade u in this.upgrades)
		{
			total += u.hpBoost;
		}
		return total;
	}

	private bool Has(string saveString)
	{
		return this.upgrades.Exists(u => u.saveString == saveString);
	}

	public bool HasShield() { return this.Has("shield"); }
	public bool HasKrill() { return this.Has("krill"); }
	public bool HasZapZat() { return this.Has("zapzat"); }
	public bool IsPsychic() { return this.Has("psychic"); }
}
