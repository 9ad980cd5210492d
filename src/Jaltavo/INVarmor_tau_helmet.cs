/*
 * The alien helmet, set up like the alien chest piece with the same item name and prices, but with
 * its own sprite, ids and the isHeadPeice flag.
 */
namespace Jaltavo
{
    public class INVarmor_tau_helmet : CRInventoryItem
    {
        public INVarmor_tau_helmet()
        {
            saveName = "inventory_armor_tau_helmet";
            setSprite("inventory_armor-head-tau");
            setupAsArmor("armor_tau_helmet");
            hoverInfo = "helmet";
            detailString = "Light alien helmet. Armor +8";
            itemName = "Alien Armor";
            cost = 2000;
            sellCost = 900;
            isHeadPeice = true;
        }
    }
}
