/// <summary>
/// Sets up the spacesuit leg piece at armor 2, which matches the torso in both value and spacesuit
/// colorName.
/// </summary>
public class ARMORspacesuit_legs : CrewArmor
{
  public ARMORspacesuit_legs()
  {
    name = "Spacesuit";
    armorName = "armor_spacesuit_leggings";
    colorName = "spacesuit";
    statusImageString = "armor-legs-spacesuit-statusimage";
    inventoryItemToGenerate = "inventory_armor_spacesuit_leggings";
    armorValue = 2;
    armorValueOrig = 2;
    isArmor = true;
    isLegs = true;
  }
}
