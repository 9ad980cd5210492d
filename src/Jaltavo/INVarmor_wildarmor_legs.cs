/*
 * The leather pants as an inventory item: leggings priced 900 and selling for 350, while only the
 * description states Armor +5 for them.
 */
namespace Jaltavo
{
    public class INVarmor_wildarmor_legs : CRInventoryItem
    {
        public INVarmor_wildarmor_legs()
        {
            saveName = "inventory_armor_wildarmor_leggings";
            setSprite("inventory_armor-legs-wildarmor");
            setupAsArmor("armor_wildarmor_leggings");
            hoverInfo = "Leggings";
            detailString = "Leather pants made from wild animal hide. Armor +5";
            itemName = "Leather Pants";
            cost = 900;
            sellCost = 350;
            isLeggings = true;
        }
    }
}
