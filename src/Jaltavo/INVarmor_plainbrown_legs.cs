/*
 * Defines brown pants for the leggings slot at 100 to buy and 10 to sell. Only the keys, sprite
 * and description set it apart from the other Pants items.
 */
namespace Jaltavo
{
    public class INVarmor_plainbrown_legs : CRInventoryItem
    {
        public INVarmor_plainbrown_legs()
        {
            saveName = "inventory_armor_plainbrown_leggings";
            setSprite("inventory_armor-legs-plainbrown");
            setupAsArmor("armor_plainbrown_leggings");
            hoverInfo = "Leggings";
            detailString = "Plain brown pants. Armor +1";
            itemName = "Pants";
            cost = 100;
            sellCost = 10;
            isLeggings = true;
        }
    }
}
