/*
 * Defines the data item, stackable to 100, at 80/40. Its save key matches the key that data
 * resource nodes build.
 */
namespace Jaltavo
{
    public class inventory_data : CRInventoryItem
    {
        public inventory_data()
        {
            saveName = "inventory_data";
            setSprite("data");
            hoverInfo = "data";
            maxStack = 100;
            detailString = "Important data. Well, hopefully important.";
            itemName = "Data";
            cost = 80;
            sellCost = 40;
        }
    }
}
