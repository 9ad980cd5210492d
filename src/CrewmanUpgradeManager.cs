/*
 * Holds one crewman's upgrades and derives stats from them: the summed hpBoost and whether any
 * upgrade carries the shield, krill, zapzat or psychic flag.
 */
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
		// Returns the live list, not a copy, so edits by callers change it.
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

	public bool HasShield() { return this.upgrades.Exists(u => u.isShield); }
	public bool HasKrill() { return this.upgrades.Exists(u => u.isKrill); }
	public bool HasZapZat() { return this.upgrades.Exists(u => u.isZapZat); }
	public bool IsPsychic() { return this.upgrades.Exists(u => u.isPsychic); }
}
