/*
 * Sets up a head-slot armor item priced like the bow, at 250 to buy and 100 to sell. Its save key,
 * sprite and armor key are fixed at construction.
 */
namespace Jaltavo
{
    public class INVarmor_eyepatch_helmet : CRInventoryItem
    {
        public INVarmor_eyepatch_helmet()
        {
            saveName = "inventory_armor_eyepatch_helmet";
            setSprite("inventory_armor-head-eyepatch");
            setupAsArmor("armor_eyepatch_helmet");
            hoverInfo = "eyepatch";
            detailString = "Simple eyepatch for those without stereo eyes. Armor +1";
            itemName = "eyepatch";
            cost = 250;
            sellCost = 100;
            isHeadPeice = true;
        }
    }
}
