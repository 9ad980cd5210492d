/*
 * The plain green T shirt as an inventory item, the cheapest chest piece shown: 100 to buy, 10 to
 * sell, and Armor +1 in its text.
 */
namespace Jaltavo
{
    public class INvarmor_plaingreen_chesttee : CRInventoryItem
    {
        public INvarmor_plaingreen_chesttee()
        {
            saveName = "inventory_armor_plaingreen_chestpeicetee";
            setSprite("inventory_armor-chest-plaingreen");
            setupAsArmor("armor_plaingreen_chestpeicetee");
            hoverInfo = "chestpeice";
            detailString = "Plain green t shirt. Armor +1";
            itemName = "T Shirt";
            cost = 100;
            sellCost = 10;
            isChestPeice = true;
        }
    }
}
