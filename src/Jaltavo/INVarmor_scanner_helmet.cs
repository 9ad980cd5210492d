/*
 * Defines the Scanner head item at 2500 to buy and 1000 to sell. The dodge help and Armor +1 are
 * stated only in its text, and no dodge value is set here.
 */
namespace Jaltavo
{
    public class INVarmor_scanner_helmet : CRInventoryItem
    {
        public INVarmor_scanner_helmet()
        {
            saveName = "inventory_armor_scanner_helmet";
            setSprite("inventory_armor-head-scanner");
            setupAsArmor("armor_scanner_helmet");
            hoverInfo = "helmet";
            detailString = "Head mounted scanner. Helps its wearer dodge. Armor +1";
            itemName = "Scanner";
            cost = 2500;
            sellCost = 1000;
            isHeadPeice = true;
        }
    }
}
