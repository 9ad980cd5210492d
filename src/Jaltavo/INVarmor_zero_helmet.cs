/*
 * The red helmet as an inventory item, the dearest head piece shown at 8000, selling for 3000;
 * melee boost and Armor +15 are stated only in text.
 */
namespace Jaltavo
{
    public class INVarmor_zero_helmet : CRInventoryItem
    {
        public INVarmor_zero_helmet()
        {
            saveName = "inventory_armor_zero_helmet";
            setSprite("inventory_armor-head-zero");
            setupAsArmor("armor_zero_helmet");
            hoverInfo = "helmet";
            detailString = "A sleek red helmet. Boosts melee attacks. Armor +15";
            itemName = "Helmet";
            cost = 8000;
            sellCost = 3000;
            isHeadPeice = true;
        }
    }
}
