/// <summary>
/// Sets up the mech suit as a torso item with armor 22, the highest among these armor classes, plus
/// obscuresBody, sparks and statics.
/// </summary>
public class ARMORmechsuit : CrewArmor
{
  public ARMORmechsuit()
  {
    name = "Mech Suit";
    armorName = "armor_mechsuit_chestpeice";
    colorName = "mechsuit";
    statusImageString = "armor-torso-mechsuit-statusimage";
    inventoryItemToGenerate = "inventory_armor_mechsuit_chestpeice";
    armorValue = 22;
    armorValueOrig = 22;
    isArmor = true;
    isTorso = true;
    obscuresBody = true;
    sparks = true;
    statics = true;
  }
}
