/*
 * Builds the clickable text rows of the buy and sell lists and the planet-view button shown in
 * space. Each BuySellobject wraps one inventory item, ship or crewman, renders it as a
 * left-aligned label of name and price, and tracks hover and selection through the label colour.
 * The owning list calls CheckHover every frame, clicked and clear to move the selection, and cost,
 * details or Buydetails to fill its detail panel. UI_Land is a single icon button that is hidden
 * through the early tutorial.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// **************************************************************
// BuySellobject
// **************************************************************

public class BuySellobject : FContainer {
	private CRInventoryItem item;
	private Ship ship;
	private Crewmen crewman;
	private Color ogColor = Color.white;
	private Color selectColor = Color.yellow;
	public bool selected = false;
	private FLabel label;
	public bool unclickable = false;
    public bool isBuy = true;
    /// <summary>
    /// Label text as built by the item constructor; ShowSurplus, ShowWanted and ShowisOverStock
    /// append their note to this, so repeated calls replace the note rather than stacking it.
    /// </summary>
    private string text = "";

	/// <summary>
	/// isPlanet switches to the planet palette; buyObject chooses the purchase cost over the sell
	/// price. For a 3-stack item with sellCost 40 in sell mode the label reads "&gt; name(3) - 40",
	/// since getSellPrice(1, 1) adds the 1 that is subtracted here.
	/// </summary>
	public BuySellobject(CRInventoryItem itemToBuySell, bool isPlanet, bool buyObject) {
		if(isPlanet){
			ogColor = HexToColor(DBdarkgrey());
			selectColor = HexToColor(DBlime());
		}
		item = itemToBuySell;
		string name = "> " + item.itemName;
		if (itemToBuySell.numberInStack > 1) {
			name+= "(" + item.numberInStack + ")";
		}
		name += " - ";
		if(buyObject){
			name +=  "" + item.cost;
		}else{
			name += "" + (getSellPrice(1, 1) -1);
		}
		this.label = new FLabel ("emulogic", name);
		this.label.alignment = FLabelAlignment.Left;
		this.AddChild (this.label);
		this.label.color = ogColor;
        text = name;
	}

    /// <summary>
    /// Replaces the label and leaves the row permanently inert, because CheckHover skips
    /// unclickable rows.
    /// </summary>
    public void SetUnclickable(string name) {
        this.label.text = name;
        this.unclickable = true;
        this.label.color = HexToColor(DBwhite());
    }

    public void ShowSurplus() {
        this.label.text = this.text + " (Surplus Penalty)";
    }

    public void ShowWanted() {
        this.label.text = this.text + "  (In Demand Bonus!)";
    }

    public void ShowisOverStock() {
        this.label.text = this.text + "  (Overstock Discount)";
    }


	/// <summary>
	/// Rebuilds the sell label after the stack count changes; it needs item set and always shows
	/// the sell price, not the purchase cost.
	/// </summary>
	public void updateLabelWithNewStack() {
		string name = "> " + item.itemName;
		if (item.numberInStack > 1) {
			name+= "(" + item.numberInStack + ")";
		}
		name += " - ";
        name += "" + (getSellPrice(1, 1) - 1);
        this.label.text = name;
	}

	public BuySellobject(Crewmen itemToBuySell, bool isPlanet, bool buyObject) {
		if(isPlanet){
			ogColor = HexToColor(DBdarkgrey());
			selectColor = HexToColor(DBlime());
		}
		crewman = itemToBuySell;
		string name = "> " + crewman.firstName + " "+ crewman.lastName;
		name += " - ";
		if(buyObject){
			name +=  "" + crewmanCost();
		}else{
			name += "" + getSellPrice(1, 0);
		}
		this.label = new FLabel ("emulogic", name);
		this.label.alignment = FLabelAlignment.Left;
		this.AddChild (this.label);
		this.label.color = ogColor;
	}

	/// <summary>
	/// The colour comparison makes the hover sound play once on entering the row rather than every
	/// frame; selected rows keep their selection colour.
	/// </summary>
	public void CheckHover() {
		if (!unclickable && !selected && isVisible && container != null) {
			if (this.boundingBox().Contains (container.GetLocalMousePosition())) {
				if (this.label.color != selectColor) {
					this.label.color = selectColor;
                    CRSoundManager.playSoundEffect("hoveroption");
                }
			} else {
				if (this.label.color != ogColor) {
					this.label.color = ogColor;}
			}
		}
	}

	public List<string> getCrewmenStringToDisplay() {
		List<string> details = new List<string> ();
		details.Add ("Cost: " + crewmanCost());
		details.Add ("navigation:  " + this.crewman.getNavigationLevel ());
		details.Add ("engineering: " + this.crewman.getEngineeringLevel ());
		details.Add ("scanning: " + this.crewman.getScannerLevel ());
		details.Add ("tactical: " + this.crewman.getTacticalLevel ());
        details.Add("Repair: " + this.crewman.getRepairLevel());
        return details;
	}

	/// <summary>
	/// Base cost plus 75 per level of engineering, tactical, scanning and navigation and 25 per
	/// repair level: base 100 with levels 1, 2, 0, 1 and repair 2 costs 100 + 300 + 50 = 450.
	/// </summary>
	public int crewmanCost() {
		return this.crewman.cost + this.crewman.getEngineeringLevel() * 75 + this.crewman.getTacticalLevel () * 75 + this.crewman.getScannerLevel() * 75 
			+ this.crewman.getNavigationLevel () * 75 + this.crewman.getRepairLevel() * 25;
	}

	public BuySellobject(Ship shipToSell, bool isPlanet, bool buyObject) {
		if(isPlanet){
			ogColor = HexToColor(DBdarkgrey());
			selectColor = HexToColor(DBlime());
		}
		ship = shipToSell;
		string name = "> " + ship.shipName;
		name += " - ";
		if(buyObject){
			name +=  "" + ship.cost;
		}else{
			name += "" + getSellPrice(1, 1);
		}
		this.label = new FLabel ("emulogic", name);
		this.label.alignment = FLabelAlignment.Left;
		this.AddChild (this.label);
		this.label.color = ogColor;
	}

	public void clicked() {
		this.selected = true;
		this.label.color = selectColor;
	}

	public void clear() {
		if (this.selected) {
			this.label.color = this.ogColor;
			this.selected = false;
		}
	}

	public string itemGeneratorString() {
		return this.item.stringForItem ();
	}

	public Ship getShip() {
		return this.ship;
	}

	public void resetItem(CRInventoryItem i) {
        item = i;
	}

    public void resetShip(Ship s) {
        ship = s;
    }

	/// <summary>
	/// Checks item, then ship, then crewman; a row wrapping none of them costs 0.
	/// </summary>
	public int cost() {
		if(this.item != null) {
			return this.item.cost;
		} else if (this.ship != null) {
			return ship.cost;
		} else if (crewman != null) {
			return crewmanCost ();
		}
		return 0;
	}

	/// <summary>
	/// Sell-side details; crewman rows return the same list as the buy side.
	/// </summary>
	public List<string> details(float percentModifier, float wantedMod) {
		List<string> details = new List<string>();
		if (this.item != null) {
			details.Add (item.itemName);
			details.Add ("$"+ getSellPrice(percentModifier, wantedMod));
            details.Add (item.detailString);
		} else if (this.ship != null) {
			details.Add (ship.shipName);
			details.Add ("$"+ getSellPrice(percentModifier, wantedMod));
			details.Add (ship.description);
		} else if (crewman != null) {
			return getCrewmenStringToDisplay();
		}
		return details;
	}

	public List<string> Buydetails() {
		List<string> details = new List<string>();
		if (this.item != null) {
			details.Add (this.item.itemName);
			details.Add ("$"+ this.item.cost);
			details.Add (this.item.detailString);
		} else if (this.ship != null) {
			details.Add (this.ship.shipName);
			details.Add ("$"+ this.ship.cost);
			details.Add (this.ship.statstring);
		} else if (this.crewman != null) {
			return getCrewmenStringToDisplay();
		}
		return details;
	}

	/// <summary>
	/// Items give sellCost plus wantedMod, truncated to int; ships give half their cost; anything
	/// else, crewmen included, gives 0.
	/// </summary>
	public int getSellPrice(float precentMod, float wantedMod) {
		float sellprice = 0f;
		if (this.item != null) {
			sellprice = item.sellCost;
			sellprice += wantedMod;
        } else if (this.ship != null) {
			sellprice = (ship.cost/2);
		}
		return (int)sellprice;
	}

	/// <summary>
	/// Approximates the label's extent at 6 units per character and 8 high centred on y, starting
	/// at x because the label is left-aligned; a 20-character label spans 120.
	/// </summary>
	public Rect boundingBox(){
		return new Rect(this.x, y -4, this.label.text.Length * 6, 8);
	}

	public CRInventoryItem getItem(){
		return this.item;
	}

	public Crewmen getCrewman() {
		return this.crewman;
	}
}

// **************************************************************
// Land Button
// **************************************************************

public class UI_Land : UIBox {
    private UIButton planetButton;

    public UI_Land() {
        SetupUIBox(70, 36, false, true, false, false);
        AddTitle("PLANET VIEW");
        planetButton = new UIButton("ui_button_16x16");
        planetButton.SetHoverInfo("View Landing Sites");
        planetButton.AddIcon("icon_planet");
        planetButton.excludeIconColor = true;
        planetButton.SetOriginalColor(HexToColor(DBnavy()));
        planetButton.y -= 3;
        AddChild(planetButton);
        planetButton.sortZ = 10;
    }

    /// <summary>
    /// During the tutorial up to level 8 the box is hidden and its button is not updated; button
    /// input is also skipped while the pointer is over other space menus.
    /// </summary>
    public void Update() {
        if (!TutorialManager.TutorialComplete()) {
            if(TutorialManager.TutorialLevel() <= 8) {
                this.isVisible = false;
                return;
            }
        }
        if(UI_Space.HoveringMenus() == false) {
            planetButton.Update(10);
        }
    }

    public bool Clicked() {
        return planetButton.Clicked();
    }
}
