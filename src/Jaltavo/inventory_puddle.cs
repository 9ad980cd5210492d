/*
 * Defines the puddle item, worth 1 both ways. Its stack limit is 1000, ten times that of most
 * resource items.
 */
namespace Jaltavo
{
    public class inventory_puddle : CRInventoryItem
    {
        public inventory_puddle()
        {
            saveName = "inventory_puddle";
            setSprite("puddle");
            hoverInfo = "puddle";
            maxStack = 1000;
            detailString = "A small puddle of plain h20. Practically worthless.";
            itemName = "Puddle";
            cost = 1;
            sellCost = 1;
        }
    }
}
