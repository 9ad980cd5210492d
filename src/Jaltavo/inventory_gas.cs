/*
 * Defines the gas item, stackable to 100, at 95 to buy and 70 to sell. Its save key matches the
 * key that gas nodes build.
 */
namespace Jaltavo
{
    public class inventory_gas : CRInventoryItem
    {
        public inventory_gas()
        {
            saveName = "inventory_gas";
            setSprite("gas");
            hoverInfo = "gas";
            maxStack = 100;
            detailString = "Safely contained gas. Valuable for uncountable applications in space, and barbecues.";
            itemName = "Gas";
            cost = 95;
            sellCost = 70;
        }
    }
}
