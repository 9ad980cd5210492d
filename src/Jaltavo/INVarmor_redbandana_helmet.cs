/*
 * Defines the red bandana head item at 150, selling for 50. Its Armor +1 appears only in the
 * detailString text.
 */
namespace Jaltavo
{
    public class INVarmor_redbandana_helmet : CRInventoryItem
    {
        public INVarmor_redbandana_helmet()
        {
            saveName = "inventory_armor_redbandana_helmet";
            setSprite("inventory_armor-head-redbandana");
            setupAsArmor("armor_redbandana_helmet");
            hoverInfo = "helmet";
            detailString = "A red bandana. Armor +1";
            itemName = "Bandana";
            cost = 150;
            sellCost = 50;
            isHeadPeice = true;
        }
    }
}
