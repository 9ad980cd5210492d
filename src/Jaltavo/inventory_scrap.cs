/*
 * Defines the scrap item, stackable to 100, at 100/50. Its save key matches the key that scrap
 * nodes build.
 */
namespace Jaltavo
{
    public class inventory_scrap : CRInventoryItem
    {
        public inventory_scrap()
        {
            saveName = "inventory_scrap";
            setSprite("scrap");
            hoverInfo = "scrap";
            maxStack = 100;
            detailString = "An assortment of tubes, wires, chips, and gears";
            itemName = "Valuable Scrap";
            cost = 100;
            sellCost = 50;
        }
    }
}
