/*
 * Sets up a chest-slot armor item. The chest, helmet and leg pieces of this set share one 1200/600
 * price pair.
 */
namespace Jaltavo
{
    public class INVarmor_hazmat_chest : CRInventoryItem
    {
        public INVarmor_hazmat_chest()
        {
            saveName = "inventory_armor_hazmat_chestpeice";
            setSprite("inventory_armor-chest-hazmat");
            setupAsArmor("armor_hazmat_chestpeice");
            hoverInfo = "chestpeice";
            detailString = "Special suit for handling toxic material. Armor +7";
            itemName = "Hazmat Suit";
            cost = 1200;
            sellCost = 600;
            isChestPeice = true;
        }
    }
}
