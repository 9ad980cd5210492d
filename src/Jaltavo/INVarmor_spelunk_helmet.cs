/*
 * Defines the Spelunkers Hat head item at 250 to buy and 100 to sell. Its save, sprite and armor
 * keys use spelunky, while the class name uses spelunk.
 */
namespace Jaltavo
{
    public class INVarmor_spelunk_helmet : CRInventoryItem
    {
        public INVarmor_spelunk_helmet()
        {
            saveName = "inventory_armor_spelunky_helmet";
            setSprite("inventory_armor-head-spelunky");
            setupAsArmor("armor_spelunky_helmet");
            hoverInfo = "helmet";
            detailString = "A hat for exploring caves. Armor +1";
            itemName = "Spelunkers Hat";
            cost = 250;
            sellCost = 100;
            isHeadPeice = true;
        }
    }
}
