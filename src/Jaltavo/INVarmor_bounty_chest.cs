/*
 * Sets up a chest-slot armor item priced at 6000 to buy and 2500 to sell. The armor bonus appears
 * only in the description text; no field here sets it.
 */
namespace Jaltavo
{
    public class INVarmor_bounty_chest : CRInventoryItem
    {
        public INVarmor_bounty_chest()
        {
            saveName = "inventory_armor_bounty_chestpeice";
            setSprite("inventory_armor-chest-bounty");
            setupAsArmor("armor_bounty_chestpeice");
            hoverInfo = "chestpeice";
            detailString = "Experimental, and likely stolen, human chest armor. Armor +12";
            itemName = "Experimental Human Chest piece";
            cost = 6000;
            sellCost = 2500;
            isChestPeice = true;
        }
    }
}
