/*
 * Defines blue pants for the leggings slot, 100 to buy and 10 to sell, with the display name Blue
 * Pants unlike the other plain pants.
 */
namespace Jaltavo
{
    public class INVarmor_plainblue_legs : CRInventoryItem
    {
        public INVarmor_plainblue_legs()
        {
            saveName = "inventory_armor_plainblue_leggings";
            setSprite("inventory_armor-legs-plainblue");
            setupAsArmor("armor_plainblue_leggings");
            hoverInfo = "Leggings";
            detailString = "Plain blue pants. Armor +1";
            itemName = "Blue Pants";
            cost = 100;
            sellCost = 10;
            isLeggings = true;
        }
    }
}
