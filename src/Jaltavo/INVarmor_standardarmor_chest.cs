/*
 * Defines Standard Armor for the chest slot, 600 to buy and 250 to sell. Its saveName, sprite and
 * armor keys all use the standardarmor stem.
 */
namespace Jaltavo
{
    public class INVarmor_standardarmor_chest : CRInventoryItem
    {
        public INVarmor_standardarmor_chest()
        {
            saveName = "inventory_armor_standardarmor_chestpeice";
            setSprite("inventory_armor-chest-standardarmor");
            setupAsArmor("armor_standardarmor_chestpeice");
            hoverInfo = "chestpeice";
            detailString = "Standard human chest armor. Armor +3";
            itemName = "Standard Armor";
            cost = 600;
            sellCost = 250;
            isChestPeice = true;
        }
    }
}
