/*
 * Defines the spacesuit chest item at 300 to buy and 100 to sell. It is one of three spacesuit
 * pieces that share the itemName Spacesuit but differ in keys and slot flag.
 */
namespace Jaltavo
{
    public class INVarmor_spacesuit_chest : CRInventoryItem
    {
        public INVarmor_spacesuit_chest()
        {
            saveName = "inventory_armor_spacesuit_chestpeice";
            setSprite("inventory_armor-chest-spacesuit");
            setupAsArmor("armor_spacesuit_chestpeice");
            hoverInfo = "chestpeice";
            detailString = "Standard issue spacesuit. Armor +2";
            itemName = "Spacesuit";
            cost = 300;
            sellCost = 100;
            isChestPeice = true;
        }
    }
}
