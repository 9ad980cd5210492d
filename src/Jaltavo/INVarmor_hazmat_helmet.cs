/*
 * Sets up a head-slot armor item that reuses the chest piece's description and item name. Only the
 * sprite, keys and slot flag tell the two apart.
 */
namespace Jaltavo
{
    public class INVarmor_hazmat_helmet : CRInventoryItem
    {
        public INVarmor_hazmat_helmet()
        {
            saveName = "inventory_armor_hazmat_helmet";
            setSprite("inventory_armor-head-hazmat");
            setupAsArmor("armor_hazmat_helmet");
            hoverInfo = "helmet";
            detailString = "Special suit for handling toxic material. Armor +7";
            itemName = "Hazmat Suit";
            cost = 1200;
            sellCost = 600;
            isHeadPeice = true;
        }
    }
}
