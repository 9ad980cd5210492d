/*
 * Sets up a chest-slot armor item costing 2000 and selling for 900. The constructor fixes every
 * value, and isChestPeice marks its slot.
 */
namespace Jaltavo
{
    public class INVarmor_holy_chest : CRInventoryItem
    {
        public INVarmor_holy_chest()
        {
            saveName = "inventory_armor_holy_chestpeice";
            setSprite("inventory_armor-chest-holy");
            setupAsArmor("armor_holy_chestpeice");
            hoverInfo = "chestpeice";
            detailString = "Holy robe containing some kind of metallic fibers. Armor +8";
            itemName = "Holy robe";
            cost = 2000;
            sellCost = 900;
            isChestPeice = true;
        }
    }
}
