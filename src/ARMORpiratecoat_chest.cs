/// <summary>
/// Builds the pirate coat torso piece at armor 2; its colorName, bluejacketyellowtrim, does not
/// follow the piratecoat token used in its other keys.
/// </summary>
public class ARMORpiratecoat_chest : CrewArmor
{
  public ARMORpiratecoat_chest()
  {
    name = "pirate Coat";
    armorName = "armor_piratecoat_chestpeice";
    colorName = "bluejacketyellowtrim";
    statusImageString = "armor-torso-piratecoat-statusimage";
    inventoryItemToGenerate = "inventory_armor_piratecoat_chestpeice";
    armorValue = 2;
    armorValueOrig = 2;
    isArmor = true;
    isTorso = true;
  }
}
