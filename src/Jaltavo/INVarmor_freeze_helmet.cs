/*
 * Sets up a head-slot armor item from the same set as the chest and leg pieces. It is priced at
 * 5000 to buy and 2000 to sell, with every field fixed at construction.
 */
using System;

namespace Jaltavo
{
    public class INVarmor_freeze_helmet : CRInventoryItem
    {
        public INVarmor_freeze_helmet()
        {
            saveName = "inventory_armor_freeze_helmet";
            setSprite("inventory_armor-head-freeze");
            setupAsArmor("armor_freeze_helmet");
            hoverInfo = "helmet";
            detailString = "Helmet designed to rapidly flash its wearer in and out of suspened animation. Armor +10";
            itemName = "Environment Helmet";
            cost = 5000;
            sellCost = 2000;
            isHeadPeice = true;
        }
    }
}
