/*
 * Defines the Mech Suit chest item, the dearest piece among these at 20000, which sells for 6000.
 * Its Armor +22 is written only into the detail text.
 */
namespace Jaltavo
{
    public class INVarmor_mechsuit_chest : CRInventoryItem
    {
        public INVarmor_mechsuit_chest()
        {
            saveName = "inventory_armor_mechsuit_chestpeice";
            setSprite("inventory_armor-chest-mechsuit");
            setupAsArmor("armor_mechsuit_chestpeice");
            hoverInfo = "chestpeice";
            detailString = "A walking suit of armor with its pilot inside. Armor +22";
            itemName = "Mech Suit";
            cost = 20000;
            sellCost = 6000;
            isChestPeice = true;
        }
    }
}
