/*
 * Defines the Pirate Coat chest item, 400 to buy and 150 to sell. Its save, sprite and armor keys
 * use piratecoat, while the class name uses pirate.
 */
namespace Jaltavo
{
    public class INVarmor_pirate_chest : CRInventoryItem
    {
        public INVarmor_pirate_chest()
        {
            saveName = "inventory_armor_piratecoat_chestpeice";
            setSprite("inventory_armor-chest-piratecoat");
            setupAsArmor("armor_piratecoat_chestpeice");
            hoverInfo = "chestpeice";
            detailString = "A blue coat with yellow trim, popular with pirates. Armor +2";
            itemName = "Pirate Coat";
            cost = 400;
            sellCost = 150;
            isChestPeice = true;
        }
    }
}
