/*
 * Sets up the leg-slot piece of the same set at 5000/2000. Its save key, sprite and armor key
 * follow the shared naming used by the chest and helmet.
 */
namespace Jaltavo
{
    public class INVarmor_freeze_legs : CRInventoryItem
    {
        public INVarmor_freeze_legs()
        {
            saveName = "inventory_armor_freeze_leggings";
            setSprite("inventory_armor-legs-freeze");
            setupAsArmor("armor_freeze_leggings");
            hoverInfo = "Leggings";
            detailString = "Codpiece and leggings designed to rapidly flash its wearer in and out of suspened animation. Armor +10";
            itemName = "Environment Pants";
            cost = 5000;
            sellCost = 2000;
            isLeggings = true;
        }
    }
}
