/*
 * The leather hood as an inventory item: a head piece priced 800 to buy and 300 to sell, with
 * Armor +4 stated only in the description.
 */
namespace Jaltavo
{
    public class INVarmor_wildarmor_helmet : CRInventoryItem
    {
        public INVarmor_wildarmor_helmet()
        {
            saveName = "inventory_armor_wildarmor_helmet";
            setSprite("inventory_armor-head-wildarmor");
            setupAsArmor("armor_wildarmor_helmet");
            hoverInfo = "helmet";
            detailString = "Leather hood made from wild animal hide. Armor +4";
            itemName = "leather hood";
            cost = 800;
            sellCost = 300;
            isHeadPeice = true;
        }
    }
}
