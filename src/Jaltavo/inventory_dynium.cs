/*
 * Defines raw dynium, stackable to 100, at 150 to buy and 85 to sell. Its save key equals
 * inventory_ plus the dynium resourceType of its nodes.
 */
namespace Jaltavo
{
    public class inventory_dynium : CRInventoryItem
    {
        public inventory_dynium()
        {
            saveName = "inventory_dynium";
            setSprite("rawdynium");
            hoverInfo = "dynium";
            maxStack = 100;
            detailString = "Dynium in its raw form. The Galactic currency of dy is simply Dynium compressed into gold bars. It is often smelted into ultra strong ship armor.";
            itemName = "Raw Dynium";
            cost = 150;
            sellCost = 85;
        }
    }
}
