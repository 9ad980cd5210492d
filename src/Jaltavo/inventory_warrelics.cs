/*
 * Defines the war relics item, stackable to 100, at 110 to buy and 60 to sell. Its save key
 * matches the key that warrelics nodes build.
 */
namespace Jaltavo
{
    public class inventory_warrelics : CRInventoryItem
    {
        public inventory_warrelics()
        {
            saveName = "inventory_warrelics";
            setSprite("warrelics");
            hoverInfo = "War Relics";
            maxStack = 100;
            detailString = "Valuable historical data, usable gear, and nostalgic items.";
            itemName = "War Relics";
            cost = 110;
            sellCost = 60;
        }
    }
}
