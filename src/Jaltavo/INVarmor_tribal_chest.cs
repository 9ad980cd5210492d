/*
 * The traditional shoulder pads as an inventory item flagged with isChestPeice; the Armor +4 value
 * appears only in its description, priced 800 and selling for 300.
 */
namespace Jaltavo
{
    public class INVarmor_tribal_chest : CRInventoryItem
    {
        public INVarmor_tribal_chest()
        {
            saveName = "inventory_armor_tribal_chestpeice";
            setSprite("inventory_armor-chest-tribal");
            setupAsArmor("armor_tribal_chestpeice");
            hoverInfo = "chestpeice";
            detailString = "Traditional shoulder pads. Armor +4";
            itemName = "Traditional Shoulder Pads";
            cost = 800;
            sellCost = 300;
            isChestPeice = true;
        }
    }
}
