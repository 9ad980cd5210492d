/*
 * Sets up a leg-slot armor item of the same set at the same 1200/600 prices. Its description
 * states +8 rather than the +7 of the chest and helmet.
 */
namespace Jaltavo
{
    public class INVarmor_hazmat_legs : CRInventoryItem
    {
        public INVarmor_hazmat_legs()
        {
            saveName = "inventory_armor_hazmat_leggings";
            setSprite("inventory_armor-legs-hazmat");
            setupAsArmor("armor_hazmat_leggings");
            hoverInfo = "Leggings";
            detailString = "Special suit for handling toxic material. Armor +8";
            itemName = "Hazmat suit";
            cost = 1200;
            sellCost = 600;
            isLeggings = true;
        }
    }
}
