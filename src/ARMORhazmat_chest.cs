/// <summary>
/// Creates the hazmat torso piece at armor 7, with no sparks, statics or obscuring flags set in its
/// constructor.
/// </summary>
public class ARMORhazmat_chest : CrewArmor
{
  public ARMORhazmat_chest()
  {
    name = "Hazmat Suit";
    armorName = "armor_hazmat_chestpeice";
    colorName = "hazmat";
    statusImageString = "armor-torso-hazmat-statusimage";
    inventoryItemToGenerate = "inventory_armor_hazmat_chestpeice";
    armorValue = 7;
    armorValueOrig = 7;
    isArmor = true;
    isTorso = true;
  }
}
