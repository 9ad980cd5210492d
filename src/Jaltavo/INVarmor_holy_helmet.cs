/*
 * Defines the holy hood head armor item with its save key, sprite, armor key and texts, buying for
 * 2000 and selling for 900. Its Armor +7 exists here only as description text.
 */
namespace Jaltavo
{
    public class INVarmor_holy_helmet : CRInventoryItem
    {
        public INVarmor_holy_helmet()
        {
            saveName = "inventory_armor_holy_helmet";
            setSprite("inventory_armor-head-holy");
            setupAsArmor("armor_holy_helmet");
            hoverInfo = "helmet";
            detailString = "Holy hood woven with some kind of metallic fibers. Armor +7";
            itemName = "Holy hood";
            cost = 2000;
            sellCost = 900;
            isHeadPeice = true;
        }
    }
}
