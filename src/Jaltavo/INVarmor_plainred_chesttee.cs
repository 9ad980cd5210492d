/*
 * Defines a red T shirt chest item at 100 to buy and 10 to sell. It shares the T Shirt name with
 * the blue one but is keyed plainred throughout.
 */
namespace Jaltavo
{
    public class INVarmor_plainred_chesttee : CRInventoryItem
    {
        public INVarmor_plainred_chesttee()
        {
            saveName = "inventory_armor_plainred_chestpeicetee";
            setSprite("inventory_armor-chest-plainred");
            setupAsArmor("armor_plainred_chestpeicetee");
            hoverInfo = "chestpeice";
            detailString = "Plain red t shirt. Armor +1";
            itemName = "T Shirt";
            cost = 100;
            sellCost = 10;
            isChestPeice = true;
        }
    }
}
