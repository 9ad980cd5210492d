/*
 * Sets up the leg-slot piece of the same armor set at 6000/2500. Its keys follow the shared
 * inventory_armor_ and armor_ naming pattern.
 */
namespace Jaltavo
{
    public class INVarmor_bounty_legs : CRInventoryItem
    {
        public INVarmor_bounty_legs()
        {
            saveName = "inventory_armor_bounty_leggings";
            setSprite("inventory_armor-legs-bounty");
            setupAsArmor("armor_bounty_leggings");
            hoverInfo = "Leggings";
            detailString = "Experimental, and likely stolen, human leg armor. Armor +11";
            itemName = "Experimental human leggings";
            cost = 6000;
            sellCost = 2500;
            isLeggings = true;
        }
    }
}
