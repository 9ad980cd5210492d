using UnityEngine;

//an item in the inventory, cargo or an equip slot. What it becomes when used is named by the setupAs* key
public class CRInventoryItem : CRInfoObject
{
	public string saveName = "";
	public string itemName = "";
	public int cost;
	public int sellCost;
	public int maxStack = 1;
	public int numberInStack = 1;
	public int containerIndex;
	public int slot;
	public bool isEquip;
	public bool isPlayerGun;
	public bool isUpgrade;
	public bool isHeadPeice;
	public bool isChestPeice;
	public bool isLeggings;
	public bool heals;
	public int healAmount;
	public bool isSpaceShipOnly;
	public CrewArmor armor;
	public PlayerGun playergun;
	public CrewmanUpgrade upgrade;
	public ShipGun gun;
	private string itemString = "";
	private bool isArmor;
	private bool isStation;
	private FLabel stackLabel;

	public CRInventoryItem()
	{
	}

	/// <summary>
	/// Call one setupAs* per item: each overwrites itemString but leaves flags set by an earlier
	/// one.
	/// </summary>
	public void setupAsArmor(string str) {
		itemString = str;
		isArmor = true;
	}

	public void setupAsPLayerGun(string str) {
		itemString = str;
		isPlayerGun = true;
	}

	public void setupAsGun(string str) {
		itemString = str;
		isEquip = true;
	}

	public void setupAsShipStation(string str) {
		itemString = str;
		isStation = true;
	}

	public void setupAsUpgrade(string str) {
		itemString = str;
		isUpgrade = true;
	}

	//the key of the armour, gun, ship gun, station or upgrade this item makes
	public string stringForItem() {
		return itemString;
	}

	public bool getIsArmor() {
		return isArmor;
	}

	public bool isaStation() {
		return isStation;
	}

	public bool isEquipment() {
		return isEquip;
	}

	//items only a ship can use: stations, ship guns, hull repairs
	public bool isSpaceOnly() {
		return isStation || isEquip || isSpaceShipOnly;
	}

	//adds amt to the stack and shows the count when there is more than one
	public void updateStacks(int amt) {
		// amt may be negative; below 2 the count hides, and numberInStack is not floored: 1 + -3
		// gives -2.
		numberInStack += amt;
		if (numberInStack > 1) {
			if (stackLabel == null) {
				stackLabel = new FLabel("emulogic", "");
				stackLabel.scale = 0.5f;
				stackLabel.alignment = FLabelAlignment.Right;
				// Right-aligned at x 16, so longer counts grow leftward from there.
				stackLabel.x = 16;
				stackLabel.y = -12;
			}
			stackLabel.text = numberInStack.ToString();
			// Re-added if the label has left the item, without adding it twice while it is still
			// there.
			if (stackLabel.container != this) {
				AddChild(stackLabel);
			}
			stackLabel.isVisible = true;
		}
		else if (stackLabel != null) {
			stackLabel.isVisible = false;
		}
	}
}
