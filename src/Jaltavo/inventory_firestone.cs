/*
 * Defines the fire stone item, stackable to 100, at 200 to buy and 120 to sell. Its save key
 * matches the key that firestone nodes build.
 */
namespace Jaltavo
{
    public class inventory_firestone : CRInventoryItem
    {
        public inventory_firestone()
        {
            saveName = "inventory_firestone";
            setSprite("firestone");
            hoverInfo = "firestone";
            maxStack = 100;
            detailString = "A Cloudy crystal with flecks of red and yellow inside. Can cause evolution in animals with an affinity to fire.";
            itemName = "Fire Stone";
            cost = 200;
            sellCost = 120;
        }
    }
}
