/// <summary>
/// Creates the tribal torso piece, Traditional Shoulder Pads, at armor 4, which is below the tribal
/// helmet's 6.
/// </summary>
public class ARMORtribal_chest : CrewArmor
{
  public ARMORtribal_chest()
  {
    name = "Traditional Shoulder Pads";
    armorName = "armor_tribal_chestpeice";
    colorName = "tribal";
    statusImageString = "armor-torso-tribal-statusimage";
    inventoryItemToGenerate = "inventory_armor_tribal_chestpeice";
    armorValue = 4;
    armorValueOrig = 4;
    isArmor = true;
    isTorso = true;
  }
}
