/*
 * Defines a blue T shirt chest item at 100, selling for 10. Its keys end in chestpeicetee, and its
 * itemName matches the red shirt's.
 */
namespace Jaltavo
{
    public class INVarmor_plainblue_chesttee : CRInventoryItem
    {
        public INVarmor_plainblue_chesttee()
        {
            saveName = "inventory_armor_plainblue_chestpeicetee";
            setSprite("inventory_armor-chest-plainblue");
            setupAsArmor("armor_plainblue_chestpeicetee");
            hoverInfo = "chestpeice";
            detailString = "Plain blue t shirt. Armor +1";
            itemName = "T Shirt";
            cost = 100;
            sellCost = 10;
            isChestPeice = true;
        }
    }
}
