/*
 * The alien chest piece as an inventory item; its Armor +8 appears only in the description text,
 * and it sells back for 900 of its 2000 price.
 */
namespace Jaltavo
{
    public class INVarmor_tau_chest : CRInventoryItem
    {
        public INVarmor_tau_chest()
        {
            saveName = "inventory_armor_tau_chestpeice";
            setSprite("inventory_armor-chest-tau");
            setupAsArmor("armor_tau_chestpeice");
            hoverInfo = "chestpeice";
            detailString = "Light alien chest armor. Armor +8";
            itemName = "Alien Armor";
            cost = 2000;
            sellCost = 900;
            isChestPeice = true;
        }
    }
}
