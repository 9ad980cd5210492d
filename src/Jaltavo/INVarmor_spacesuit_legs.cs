/*
 * Defines the spacesuit leggings item at 300 to buy and 100 to sell, flagged isLeggings. Its Armor
 * +2 is shown in text only.
 */
namespace Jaltavo
{
    public class INVarmor_spacesuit_legs : CRInventoryItem
    {
        public INVarmor_spacesuit_legs()
        {
            saveName = "inventory_armor_spacesuit_leggings";
            setSprite("inventory_armor-legs-spacesuit");
            setupAsArmor("armor_spacesuit_leggings");
            hoverInfo = "Leggings";
            detailString = "Standard issue spacesuit leggings. Armor +2";
            itemName = "Spacesuit";
            cost = 300;
            sellCost = 100;
            isLeggings = true;
        }
    }
}
