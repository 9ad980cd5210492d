/*
 * The standard leggings as an inventory item: save key, sprite, the id given to setupAsArmor,
 * texts, prices 500 and 200, and the leggings flag.
 */
namespace Jaltavo
{
    public class INVarmor_standardarmor_legs : CRInventoryItem
    {
        public INVarmor_standardarmor_legs()
        {
            saveName = "inventory_armor_standardarmor_leggings";
            setSprite("inventory_armor-legs-standardarmor");
            setupAsArmor("armor_standardarmor_leggings");
            hoverInfo = "Leggings";
            detailString = "Standard human leg armor. Armor +2";
            itemName = "Standard Pants";
            cost = 500;
            sellCost = 200;
            isLeggings = true;
        }
    }
}
