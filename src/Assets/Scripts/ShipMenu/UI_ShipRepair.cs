/*
 * A "REPAIRS" panel with one button per fleet ship, an armour meter for the chosen ship, and two
 * paid repair actions. Clicking a ship button stores its index in currentCLick and highlights it.
 * Update then keeps the meter and label in step with that ship's armour. Repair 10 adds 10 armour
 * for repairCost, capped at the ship's maximum. Repair All restores full armour for a price that
 * setRepAllCost recalculates after every selection or repair. Both actions spend the currency
 * tracked by StatsAndModiferManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_ShipRepair : UIBox 
{

	private List<UIButton> ships;

	private UI_Meter armormeter;

	FLabel REp10CostLabel;
	FLabel RepAllCostLabel;
	FLabel armorLabel;

	UIButton rep10;
	UIButton repAll;

	/// <summary>
	/// Kept so the armour label text is rebuilt only when the whole-number armour value changes.
	/// </summary>
	int lastArmor;
	int currentRepAllCost;


	public int repairCost = 80;
	public int repairAllCost = 75;


	/// <summary>
	/// The selected ship index, with -999 meaning none. The guards accept only 0 to 4.
	/// </summary>
	int currentCLick = -999;
    
	public UI_ShipRepair() : base()
    {
		SetupUIBox(160, 140, false, true, true, false);

		AddTitle("REPAIRS");
	    
	    ships = new List<UIButton>();

		for (int i = 0; i < ShipManager.getAllShips().Count; i++) {	
			UIButton sButton = new UIButton("ui_button_70x10");

			string name = "";

			// Copies at most the first 10 characters of the ship name for the button label.
			for(int x = 0; x < ShipManager.getShipByIndex(i).shipName.Length; x++)
			{
				if(name.Length < 10)
				{
					name += ShipManager.getShipByIndex(i).shipName[x].ToString();
				}
			}

			sButton.AddLabel(name);
			sButton.SetOriginalColor (HexToColor (DBnavy ()));
			// Stacks the buttons down from 15 units below the panel top, with a 1-unit gap between
			// them.
			sButton.y = height / 2 - 15 - sButton.height / 2 - (sButton.height+1) * i;
			
			AddChild (sButton);
			ships.Add (sButton);

			
		}

		armormeter = new UI_Meter (64, 8, 8, HexToColor (DBblue ()), true);
		armormeter.hoverInfo = "Armor";
		AddChild(armormeter);
		armormeter.y = height / 2 - 15 - 60;

		armorLabel = new FLabel ("emulogic", "Current Armor: 0/0");
		armorLabel.color = HexToColor (DBcyan ());
		armormeter.AddChild (armorLabel);
		armorLabel.y = -armormeter.height / 2 - 10;


		REp10CostLabel = new FLabel ("emulogic", "COST: " + repairCost);
		REp10CostLabel.alignment = FLabelAlignment.Left;
		REp10CostLabel.y = armormeter.y - 24;

		rep10 = new UIButton ("ui_button_70x10");
		rep10.AddLabel ("REPAIR 10");
		rep10.SetOriginalColor (HexToColor (DBnavy ()));
		AddChild (rep10);
		AddChild (REp10CostLabel);

		rep10.y = REp10CostLabel.y;


		RepAllCostLabel = new FLabel ("emulogic", "COST: " + 0);
		RepAllCostLabel.alignment = FLabelAlignment.Left;
		AddChild (RepAllCostLabel);

		repAll = new UIButton ("ui_button_70x10");
		repAll.AddLabel ("REPAIR ALL");
		repAll.x = rep10.x;
		AddChild (repAll);
		repAll.SetOriginalColor (HexToColor (DBnavy ()));
		repAll.y = rep10.y - rep10.height - 2;

		RepAllCostLabel.y = repAll.y;

		// Shifts both repair buttons left by a quarter of their width so the cost labels fit to
		// their right.
		rep10.x -= rep10.width / 4;
		repAll.x = rep10.x;
		REp10CostLabel.x = rep10.x + rep10.width / 2 + 2;
		RepAllCostLabel.x = REp10CostLabel.x;
	
	}
	
	public bool Xout()
	{
		return XButtonClicked;
	}


	public void Update()
	{
		HandleDrag ();

		for (int i = 0; i < ships.Count; i++) {	
			ships [i].Update ((int)sortZ);
			if (ships [i].Clicked ()) {
		
				SetNewData (i);

			}
		}

		// The meter and label are updated only while a valid ship is selected.
		if (currentCLick >= 0 && currentCLick < 5) {
			armormeter.Update (ShipManager.getShipByIndex (currentCLick).armor, ShipManager.getShipByIndex (currentCLick).armorOrig);	
			if (lastArmor != (int)ShipManager.getShipByIndex (currentCLick).armor) {
				lastArmor = (int)ShipManager.getShipByIndex (currentCLick).armor;
				armorLabel.text = "Current Armor: " + lastArmor + "/" + (int)ShipManager.getShipByIndex (currentCLick).armorOrig;
			}
		}

		if (currentCLick >= 0 && currentCLick < 5) {
			// The else-if allows at most one repair per frame, and repair 10 is checked first.
			// Each action needs the balance to cover its cost.
			if (rep10.Clicked () && StatsAndModiferManager.getDY() >= repairCost) {
			
				ShipManager.getShipByIndex (currentCLick).armor += 10;
				StatsAndModiferManager.removeDY (repairCost);
				if(ShipManager.getShipByIndex (currentCLick).armor > ShipManager.getShipByIndex (currentCLick).armorOrig)
				{
					ShipManager.getShipByIndex (currentCLick).armor = ShipManager.getShipByIndex (currentCLick).armorOrig;
				}

				if (lastArmor != (int)ShipManager.getShipByIndex (currentCLick).armor) {
					lastArmor = (int)ShipManager.getShipByIndex (currentCLick).armor;
					armorLabel.text = "Current Armor: " + lastArmor + "/" + (int)ShipManager.getShipByIndex (currentCLick).armorOrig;
				}

				setRepAllCost ();

			} else if (repAll.Clicked () && StatsAndModiferManager.getDY() >= currentRepAllCost) {
			
				Debug.Log (currentRepAllCost);
				StatsAndModiferManager.removeDY (currentRepAllCost);
				Debug.Log (StatsAndModiferManager.getDY ());
				ShipManager.getShipByIndex (currentCLick).armor = ShipManager.getShipByIndex (currentCLick).armorOrig;
				if (lastArmor != (int)ShipManager.getShipByIndex (currentCLick).armor) {
					lastArmor = (int)ShipManager.getShipByIndex (currentCLick).armor;
					armorLabel.text = "Current Armor: " + lastArmor + "/" + (int)ShipManager.getShipByIndex (currentCLick).armorOrig;
				}
				setRepAllCost ();
			}
		}

		rep10.Update ((int)sortZ);
		repAll.Update ((int)sortZ);
	}

	/// <summary>
	/// The cost is the missing armour divided by 10 and multiplied by repairCost, floored, with
	/// repairCost as the minimum. For example, with a maximum of 100 and current armour of 65 the
	/// cost is 35 / 10 × 80 = 280. Full armour costs 80. Requires a valid currentCLick.
	/// </summary>
	public void setRepAllCost()
	{
		float repAmount = Mathf.Abs(ShipManager.getShipByIndex(currentCLick).armorOrig - ShipManager.getShipByIndex(currentCLick).armor);
		repAmount = repAmount / 10;
		repAmount = repAmount * repairCost;

		if(repAmount < repairCost)
		{
			repAmount = repairCost;
		}

		currentRepAllCost = (int)Mathf.Floor(repAmount);

		RepAllCostLabel.text = "COST: " + currentRepAllCost;
	}
		
	/// <summary>
	/// Restores the navy colour on the previous button, highlights the new one in cyan and prices
	/// Repair All for the new ship.
	/// </summary>
	public void SetNewData(int i)
	{
		if (currentCLick >= 0 && currentCLick < 5) {
			ships [currentCLick].SetOriginalColor (HexToColor (DBnavy ()));
		}
			
		currentCLick = i;
		ships [i].SetOriginalColor (HexToColor (DBcyan()));

		setRepAllCost ();

	
	}



	
}
