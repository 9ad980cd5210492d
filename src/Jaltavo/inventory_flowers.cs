/*
 * Defines the flowers item, stackable to 100, at 35/17. Its save key inventory_plant matches the
 * key that plant nodes build.
 */
namespace Jaltavo
{
    public class inventory_flowers : CRInventoryItem
    {
        public inventory_flowers()
        {
            saveName = "inventory_plant";
            setSprite("flowers");
            hoverInfo = "flowers";
            maxStack = 100;
            detailString = "A collection of herbs, pollens, and seeds";
            itemName = "flowers And Herbs";
            cost = 35;
            sellCost = 17;
        }
    }
}
