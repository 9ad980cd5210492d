/*
 * Defines the vines item, stackable to 100, at 90/45. Both vine and bluevine nodes build its key.
 */
namespace Jaltavo
{
    public class inventory_vine : CRInventoryItem
    {
        public inventory_vine()
        {
            saveName = "inventory_vine";
            setSprite("vines");
            hoverInfo = "vines";
            maxStack = 100;
            detailString = "Random bits of vines and roots";
            itemName = "Vines and Roots";
            cost = 90;
            sellCost = 45;
        }
    }
}
