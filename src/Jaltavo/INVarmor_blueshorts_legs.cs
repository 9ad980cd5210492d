/*
 * Sets up a leggings armor item by fixing its save key, icon sprite, armor key, texts, 100/10
 * prices and leg-slot flag in the constructor.
 */
namespace Jaltavo
{
    public class INVarmor_blueshorts_legs : CRInventoryItem
    {
        public INVarmor_blueshorts_legs()
        {
            saveName = "inventory_armor_blueshorts_leggings";
            setSprite("inventory_armor-legs-blueshorts");
            setupAsArmor("armor_blueshorts_leggings");
            hoverInfo = "Leggings";
            detailString = "These blue shorts will ensure you are never nude. Armor +1";
            itemName = "Pants";
            cost = 100;
            sellCost = 10;
            isLeggings = true;
        }
    }
}
