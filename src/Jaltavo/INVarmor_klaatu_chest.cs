/*
 * Defines the Gortoid chest armor item with save key, sprite, armor key, texts and prices of 3000
 * to buy and 1200 to sell. isChestPeice marks its slot.
 */
namespace Jaltavo
{
    public class INVarmor_klaatu_chest : CRInventoryItem
    {
        public INVarmor_klaatu_chest()
        {
            saveName = "inventory_armor_klaatu_chestpeice";
            setSprite("inventory_armor-chest-klaatu");
            setupAsArmor("armor_klaatu_chestpeice");
            hoverInfo = "chestpeice";
            detailString = "Chest armor of a long gone robot sentinel. Armor +9";
            itemName = "Gortoid chest armor";
            cost = 3000;
            sellCost = 1200;
            isChestPeice = true;
        }
    }
}
