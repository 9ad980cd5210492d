/*
 * Defines gray pants for the leggings slot at 100 to buy and 10 to sell, keyed plaingray in its
 * save, sprite and armor names, with Armor +1 as text only.
 */
namespace Jaltavo
{
    public class INVarmor_plaingray_legs : CRInventoryItem
    {
        public INVarmor_plaingray_legs()
        {
            saveName = "inventory_armor_plaingray_leggings";
            setSprite("inventory_armor-legs-plaingray");
            setupAsArmor("armor_plaingray_leggings");
            hoverInfo = "Leggings";
            detailString = "Plain gray pants. Armor +1";
            itemName = "Pants";
            cost = 100;
            sellCost = 10;
            isLeggings = true;
        }
    }
}
