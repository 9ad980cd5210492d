/*
 * Defines the Gortoid helmet head item, priced at 3000 and selling for 1200. The Armor +8 shown to
 * players lives only in detailString.
 */
namespace Jaltavo
{
    public class INVarmor_klaatu_helmet : CRInventoryItem
    {
        public INVarmor_klaatu_helmet()
        {
            saveName = "inventory_armor_klaatu_helmet";
            setSprite("inventory_armor-head-klaatu");
            setupAsArmor("armor_klaatu_helmet");
            hoverInfo = "helmet";
            detailString = "Helmet of a long gone robot sentinel. Armor +8";
            itemName = "Gortoid Helmet";
            cost = 3000;
            sellCost = 1200;
            isHeadPeice = true;
        }
    }
}
