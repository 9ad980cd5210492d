/*
 * Defines the ooze item, stackable to 100, worth 1 both ways. Its save key matches the key that
 * ooze nodes build.
 */
namespace Jaltavo
{
    public class inventory_ooze : CRInventoryItem
    {
        public inventory_ooze()
        {
            saveName = "inventory_ooze";
            setSprite("ooze");
            hoverInfo = "ooze";
            maxStack = 100;
            detailString = "Slightly radioactive ooze waste. Little value. Has odd effect on turtles.";
            itemName = "The Ooze";
            cost = 1;
            sellCost = 1;
        }
    }
}
