/*
 * Defines the DNA resource item, stackable to 100. Its save key matches the inventory_dna key that
 * guano and singing-beetle nodes build.
 */
namespace Jaltavo
{
    public class inventory_animaldata : CRInventoryItem
    {
        public inventory_animaldata()
        {
            saveName = "inventory_dna";
            setSprite("dnadata");
            hoverInfo = "Dna";
            maxStack = 100;
            detailString = "Various forms of animal data and dna.";
            itemName = "DNA";
            cost = 70;
            sellCost = 35;
        }
    }
}
