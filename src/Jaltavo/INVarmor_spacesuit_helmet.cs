/*
 * Defines the spacesuit helmet for the head slot at 300 to buy and 100 to sell. Its displayed name
 * is Spacesuit, the same as the chest and leg pieces.
 */
namespace Jaltavo
{
    public class INVarmor_spacesuit_helmet : CRInventoryItem
    {
        public INVarmor_spacesuit_helmet()
        {
            saveName = "inventory_armor_spacesuit_helmet";
            setSprite("inventory_armor-head-spacesuit");
            setupAsArmor("armor_spacesuit_helmet");
            hoverInfo = "helmet";
            detailString = "Standard issue spacesuit helmet. Armor +1";
            itemName = "Spacesuit";
            cost = 300;
            sellCost = 100;
            isHeadPeice = true;
        }
    }
}
