/*
 * Defines the gems item under the save key inventory_gem, stackable to 100, costing 100 and
 * selling for 75.
 */
namespace Jaltavo
{
    public class inventory_gems : CRInventoryItem
    {
        public inventory_gems()
        {
            saveName = "inventory_gem";
            setSprite("gems");
            hoverInfo = "gems";
            maxStack = 100;
            detailString = "An assortment of precious gems and metals";
            itemName = "precious Gems";
            cost = 100;
            sellCost = 75;
        }
    }
}
