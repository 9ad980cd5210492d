/*
 * The traditional pants as an inventory item, with the same 500 and 200 prices and leggings flag
 * as the standard pants but their own keys and sprite.
 */
namespace Jaltavo
{
    public class INVarmor_tribal_legs : CRInventoryItem
    {
        public INVarmor_tribal_legs()
        {
            saveName = "inventory_armor_tribal_leggings";
            setSprite("inventory_armor-legs-tribal");
            setupAsArmor("armor_tribal_leggings");
            hoverInfo = "Leggings";
            detailString = "Traditional pants. Armor +2";
            itemName = "Traditional Pants";
            cost = 500;
            sellCost = 200;
            isLeggings = true;
        }
    }
}
