/*
 * Defines the Gortoid leg armor item for the leggings slot, 3000 to buy and 1200 to sell. Its
 * saveName, sprite and armor keys all use the klaatu stem.
 */
namespace Jaltavo
{
    public class INVarmor_klaatu_legs : CRInventoryItem
    {
        public INVarmor_klaatu_legs()
        {
            saveName = "inventory_armor_klaatu_leggings";
            setSprite("inventory_armor-legs-klaatu");
            setupAsArmor("armor_klaatu_leggings");
            hoverInfo = "Leggings";
            detailString = "Leg armor of a long gone robot sentinel. Armor +9";
            itemName = "Gortoid Leggins";
            cost = 3000;
            sellCost = 1200;
            isLeggings = true;
        }
    }
}
