/*
 * Defines the fruit item, stackable to 100, at 30/15. Its save key matches the key that fruit
 * nodes build.
 */
namespace Jaltavo
{
    public class inventory_fruit : CRInventoryItem
    {
        public inventory_fruit()
        {
            saveName = "inventory_fruit";
            setSprite("fruits");
            hoverInfo = "fruit";
            maxStack = 100;
            detailString = "A variety of sweet fruits and savory vegetables.";
            itemName = "Fruits and Vegetables";
            cost = 30;
            sellCost = 15;
        }
    }
}
