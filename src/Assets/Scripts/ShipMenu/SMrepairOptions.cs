/*
 * Builds a fixed 220×40 panel with a black background, a title and armor line, and two buttons
 * with cost labels, and starts hidden. showOptions loads a ship's name, armor and repair-all
 * price; update handles the clicks and charges DY; hideOptions returns to the no-ship state.
 */
using UnityEngine;

//The repair panel under the older fleet menu (ShipMenu): with a ship selected, buy back 10 armor or all of it.
//The armor bought is left in repairedArmor; ShipMenu adds it to the ship and clears it.
public class SMrepairOptions : CRobject
{
	/// <summary>
	/// 99 means no ship is selected; update does nothing until showOptions replaces it.
	/// </summary>
	public int currentIndex = 99;
	public int repairedArmor;

	/// <summary>
	/// Price of 10 armor; repair-all is priced at the same rate and never below this.
	/// </summary>
	public int repairCost = 80;
	int repairAllCost;
	int repairAllAmount;

	FLabel nameLabel;
	FLabel armorLabel;
	FLabel rep10CostLabel;
	FLabel repAllCostLabel;
	UIButton rep10;
	UIButton repAll;

	public SMrepairOptions()
	{
		width = 220;
		height = 40;

		Vector2[] vectors = new Vector2[] { new Vector2(-width / 2, height / 2), new Vector2(width / 2, height / 2), new Vector2(width / 2, -height / 2), new Vector2(-width / 2, -height / 2) };
		WTPolygonSprite bg = new WTPolygonSprite(new WTPolygonData(vectors));
		bg.color = HexToColor(DBblack());
		AddChild(bg);

		nameLabel = new FLabel("emulogic", "REPAIRS");
		nameLabel.alignment = FLabelAlignment.Left;
		nameLabel.color = HexToColor(DBcyan());
		nameLabel.x = -width / 2 + 4;
		nameLabel.y = height / 2 - 7;
		AddChild(nameLabel);

		armorLabel = new FLabel("emulogic", "");
		armorLabel.alignment = FLabelAlignment.Right;
		armorLabel.x = width / 2 - 4;
		armorLabel.y = nameLabel.y;
		AddChild(armorLabel);

		rep10 = new UIButton("ui_button_70x10");
		rep10.AddLabel("REPAIR 10");
		rep10.SetOriginalColor(HexToColor(DBnavy()));
		rep10.x = -width / 2 + 4 + rep10.width / 2;
		rep10.y = nameLabel.y - 14;
		AddChild(rep10);

		rep10CostLabel = new FLabel("emulogic", "COST: " + repairCost);
		rep10CostLabel.alignment = FLabelAlignment.Left;
		rep10CostLabel.x = rep10.x + rep10.width / 2 + 2;
		rep10CostLabel.y = rep10.y;
		AddChild(rep10CostLabel);

		repAll = new UIButton("ui_button_70x10");
		repAll.AddLabel("REPAIR ALL");
		repAll.SetOriginalColor(HexToColor(DBnavy()));
		repAll.x = rep10.x;
		repAll.y = rep10.y - rep10.height - 2;
		AddChild(repAll);

		repAllCostLabel = new FLabel("emulogic", "COST: 0");
		repAllCostLabel.alignment = FLabelAlignment.Left;
		repAllCostLabel.x = rep10CostLabel.x;
		repAllCostLabel.y = repAll.y;
		AddChild(repAllCostLabel);

		hideOptions();
	}

	public void showOptions(Ship ship)
	{
		currentIndex = ship.currentIndex;

		string name = "";
		// Copies at most 14 characters so a long name fits beside the armor text.
		for (int i = 0; i < ship.shipName.Length && name.Length < 14; i++)
		{
			name += ship.shipName[i];
		}
		nameLabel.text = name;
		armorLabel.text = "ARMOR: " + (int)ship.armor + "/" + (int)ship.armorOrig;

		// Missing armor is rounded up and charged repairCost per 10, floored. Armor 73.5 of 100
		// gives 27 and floor(216) = 216 dy; 5 missing gives 40, which is raised to the 80 minimum.
		repairAllAmount = (int)Mathf.Ceil(ship.armorOrig - ship.armor);
		repairAllCost = (int)Mathf.Floor(repairAllAmount / 10f * repairCost);
		if (repairAllCost < repairCost)
		{
			repairAllCost = repairCost;
		}
		repAllCostLabel.text = "COST: " + repairAllCost;

		rep10.isVisible = true;
		repAll.isVisible = true;
		rep10CostLabel.isVisible = true;
		repAllCostLabel.isVisible = true;
	}

	public void hideOptions()
	{
		currentIndex = 99;
		// Also clears any repairedArmor that is still pending.
		repairedArmor = 0;
		nameLabel.text = "SELECT A SHIP";
		armorLabel.text = "";
		rep10.isVisible = false;
		repAll.isVisible = false;
		rep10CostLabel.isVisible = false;
		repAllCostLabel.isVisible = false;
	}

	public void update()
	{
		if (currentIndex == 99)
		{
			return;
		}
		// The buttons are updated even for a fully repaired ship, but clicks are acted on only
		// while armor is missing.
		rep10.Update((int)sortZ);
		repAll.Update((int)sortZ);

		if (repairAllAmount <= 0)
		{
			return;
		}
		if (rep10.Clicked())
		{
			// DY is checked before removal; without enough, only a ship-screen alert is shown and
			// nothing is repaired.
			if (StatsAndModiferManager.getDY() >= repairCost)
			{
				StatsAndModiferManager.removeDY(repairCost);
				// Assigned, not added, so any amount not yet collected is overwritten.
				repairedArmor = 10;
				CRSoundManager.playSoundEffect("sell");
			}
			else
			{
				TextAlertManager.newShipScreenString("Not enough DY for repairs");
			}
		}
		else if (repAll.Clicked())
		{
			if (StatsAndModiferManager.getDY() >= repairAllCost)
			{
				StatsAndModiferManager.removeDY(repairAllCost);
				repairedArmor = repairAllAmount;
				CRSoundManager.playSoundEffect("sell");
			}
			else
			{
				TextAlertManager.newShipScreenString("Not enough DY for repairs");
			}
		}
	}
}
