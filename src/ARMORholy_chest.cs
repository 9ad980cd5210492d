/// <summary>
/// Sets up the holy torso piece, Holy Robes, at armor 8 in both value fields with the sparks flag
/// on.
/// </summary>
public class ARMORholy_chest : CrewArmor
{
  public ARMORholy_chest()
  {
    name = "Holy Robes";
    armorName = "armor_holy_chestpeice";
    colorName = "holy";
    statusImageString = "armor-torso-holy-statusimage";
    inventoryItemToGenerate = "inventory_armor_holy_chestpeice";
    armorValue = 8;
    armorValueOrig = 8;
    isArmor = true;
    isTorso = true;
    sparks = true;
  }
}
