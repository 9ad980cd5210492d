/*
 * Sets up a cheap head-slot armor item that costs 250 and sells for 100. The isHeadPeice flag
 * marks it as a head piece.
 */
namespace Jaltavo
{
    public class INVarmor_bow_helmet : CRInventoryItem
    {
        public INVarmor_bow_helmet()
        {
            saveName = "inventory_armor_bow_helmet";
            setSprite("inventory_armor-head-bow");
            setupAsArmor("armor_bow_helmet");
            hoverInfo = "bow";
            detailString = "Makes a crewmen feel pretty. Oh so pretty. Armor +1";
            itemName = "Bow";
            cost = 250;
            sellCost = 100;
            isHeadPeice = true;
        }
    }
}
