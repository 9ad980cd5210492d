/*
 * Sets up a chest-slot armor item that costs 1000 and sells for 500. The matching helmet and
 * leggings cost 5000/2000, though all three describe +10 armor.
 */
namespace Jaltavo
{
    public class INVarmor_freeze_chest : CRInventoryItem
    {
        public INVarmor_freeze_chest()
        {
            saveName = "inventory_armor_freeze_chestpeice";
            setSprite("inventory_armor-chest-freeze");
            setupAsArmor("armor_freeze_chestpeice");
            hoverInfo = "chestpeice";
            detailString = "Armor designed to rapidly flash its wearer in and out of suspened animation. Armor +10";
            itemName = "Environment Suit";
            cost = 1000;
            sellCost = 500;
            isChestPeice = true;
        }
    }
}
