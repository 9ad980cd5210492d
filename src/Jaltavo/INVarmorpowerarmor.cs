/*
 * The power armour chest piece as an inventory item, priced 18000 and selling for 5000, with Armor
 * +20 stated only in its description.
 */
namespace Jaltavo
{
    public class INVarmorpowerarmor : CRInventoryItem
    {
        public INVarmorpowerarmor()
        {
            saveName = "inventory_armor_powerarmor_chestpeice";
            setSprite("inventory_armor-chest-powerarmor");
            setupAsArmor("armor_powerarmor_chestpeice");
            hoverInfo = "chestpeice";
            detailString = "Powered armor for the front line. Armor +20";
            itemName = "Power Armor";
            cost = 18000;
            sellCost = 5000;
            isChestPeice = true;
        }
    }
}
