/*
 * Defines the snow item with a stack limit of 1000 and a price of 10000 both to buy and to sell.
 */
namespace Jaltavo
{
    public class inventory_snow : CRInventoryItem
    {
        public inventory_snow()
        {
            saveName = "inventory_snow";
            setSprite("snow");
            hoverInfo = "snow";
            maxStack = 1000;
            detailString = "Pure white snow. Rare. A hell of a thing.";
            itemName = "Snow";
            cost = 10000;
            sellCost = 10000;
        }
    }
}
