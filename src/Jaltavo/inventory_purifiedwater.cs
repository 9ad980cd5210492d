/*
 * Defines the water item, stackable to 100, with equal 50/50 prices. Its save key inventory_pwater
 * matches the key that pwater nodes build.
 */
namespace Jaltavo
{
    public class inventory_purifiedwater : CRInventoryItem
    {
        public inventory_purifiedwater()
        {
            saveName = "inventory_pwater";
            setSprite("waterbottle");
            hoverInfo = "Water";
            maxStack = 100;
            detailString = "A bottle of purified water.";
            itemName = "Water";
            cost = 50;
            sellCost = 50;
        }
    }
}
