/*
 * Defines the holy pants leg armor item, which sells for 900 of its 2000 price. The Armor +8 here
 * is only text in detailString, not a value set in code.
 */
namespace Jaltavo
{
    public class INVarmor_holy_legs : CRInventoryItem
    {
        public INVarmor_holy_legs()
        {
            saveName = "inventory_armor_holy_leggings";
            setSprite("inventory_armor-legs-holy");
            setupAsArmor("armor_holy_leggings");
            hoverInfo = "Leggings";
            detailString = "Holy pants woven with some kind of metallic fibers. Armor +8";
            itemName = "Holy pants";
            cost = 2000;
            sellCost = 900;
            isLeggings = true;
        }
    }
}
