/*
 * Defines plain black pants for the leggings slot at 100, selling for 10. Its itemName, Pants, is
 * shared with the brown and gray pants.
 */
namespace Jaltavo
{
    public class INVarmor_plainblack_legs : CRInventoryItem
    {
        public INVarmor_plainblack_legs()
        {
            saveName = "inventory_armor_plainblack_leggings";
            setSprite("inventory_armor-legs-plainblack");
            setupAsArmor("armor_plainblack_leggings");
            hoverInfo = "Leggings";
            detailString = "Plain black pants. Armor +1";
            itemName = "Pants";
            cost = 100;
            sellCost = 10;
            isLeggings = true;
        }
    }
}
