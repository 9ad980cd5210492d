/*
 * The leather chest armour as an inventory item; the save key and the setupAsArmor id both keep
 * the spelling chestpeice, priced 1000 and selling for 400.
 */
namespace Jaltavo
{
    public class INVarmor_wildarmor_chest : CRInventoryItem
    {
        public INVarmor_wildarmor_chest()
        {
            saveName = "inventory_armor_wildarmor_chestpeice";
            setSprite("inventory_armor-chest-wildarmor");
            setupAsArmor("armor_wildarmor_chestpeice");
            hoverInfo = "chestpeice";
            detailString = "Leather armor made from wild animal hide. Armor +6";
            itemName = "Leather Armor";
            cost = 1000;
            sellCost = 400;
            isChestPeice = true;
        }
    }
}
