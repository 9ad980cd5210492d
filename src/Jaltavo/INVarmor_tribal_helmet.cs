/*
 * The traditional helmet as an inventory item, flagged with isHeadPeice and priced 1000 to buy,
 * 400 to sell; its hover text is the generic "helmet".
 */
namespace Jaltavo
{
    public class INVarmor_tribal_helmet : CRInventoryItem
    {
        public INVarmor_tribal_helmet()
        {
            saveName = "inventory_armor_tribal_helmet";
            setSprite("inventory_armor-head-tribal");
            setupAsArmor("armor_tribal_helmet");
            hoverInfo = "helmet";
            detailString = "Traditional helmet. Armor +6";
            itemName = "Traditional Helmet";
            cost = 1000;
            sellCost = 400;
            isHeadPeice = true;
        }
    }
}
