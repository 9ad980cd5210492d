/*
 * Sets up a head-slot armor item at the same 6000/2500 prices as the matching chest and leg
 * pieces, with every value fixed at construction.
 */
namespace Jaltavo
{
    public class INVarmor_bounty_helmet : CRInventoryItem
    {
        public INVarmor_bounty_helmet()
        {
            saveName = "inventory_armor_bounty_helmet";
            setSprite("inventory_armor-head-bounty");
            setupAsArmor("armor_bounty_helmet");
            hoverInfo = "helmet";
            detailString = "Experimental, and likely stolen, human helmet. Armor +11";
            itemName = "Experimental human Helmet";
            cost = 6000;
            sellCost = 2500;
            isHeadPeice = true;
        }
    }
}
