/*
 * The alien leggings as an inventory item: setupAsArmor gets the save key minus its inventory_
 * prefix, and the price is 1000, selling for 400.
 */
namespace Jaltavo
{
    public class INVarmor_tau_legs : CRInventoryItem
    {
        public INVarmor_tau_legs()
        {
            saveName = "inventory_armor_tau_leggings";
            setSprite("inventory_armor-legs-tau");
            setupAsArmor("armor_tau_leggings");
            hoverInfo = "Leggings";
            detailString = "Light alien leg armor. Armor +4";
            itemName = "Alien Armor";
            cost = 1000;
            sellCost = 400;
            isLeggings = true;
        }
    }
}
