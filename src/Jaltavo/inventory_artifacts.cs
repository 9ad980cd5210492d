/*
 * Defines the artifact item, stackable to 100, at 150 to buy and 75 to sell. Its save key matches
 * the key that artifact nodes build.
 */
namespace Jaltavo
{
    public class inventory_artifacts : CRInventoryItem
    {
        public inventory_artifacts()
        {
            saveName = "inventory_artifact";
            setSprite("artifacts");
            hoverInfo = "Artifacts";
            maxStack = 100;
            detailString = "Rare artifacts from ancient civilizations. They probably belong in a museum.";
            itemName = "Ancient Artifacts";
            cost = 150;
            sellCost = 75;
        }
    }
}
