/*
 * Defines the standard helmet for the head slot at 600 to buy and 250 to sell, matching the
 * standard chest armor in price. Its Armor +3 is given in text only.
 */
namespace Jaltavo
{
    public class INVarmor_standardarmor_helmet : CRInventoryItem
    {
        public INVarmor_standardarmor_helmet()
        {
            saveName = "inventory_armor_standardarmor_helmet";
            setSprite("inventory_armor-head-standardarmor");
            setupAsArmor("armor_standardarmor_helmet");
            hoverInfo = "helmet";
            detailString = "Standard human helmet. Armor +3";
            itemName = "standard Helmet";
            cost = 600;
            sellCost = 250;
            isHeadPeice = true;
        }
    }
}
