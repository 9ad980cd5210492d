/// <summary>
/// Defines the tau torso piece, displayed as Alien Armor, at armor 8 with both sparks and statics
/// set.
/// </summary>
public class ARMORtau_chest : CrewArmor
{
  public ARMORtau_chest()
  {
    name = "Alien Armor";
    armorName = "armor_tau_chestpeice";
    colorName = "tau";
    statusImageString = "armor-torso-tau-statusimage";
    inventoryItemToGenerate = "inventory_armor_tau_chestpeice";
    armorValue = 8;
    armorValueOrig = 8;
    isArmor = true;
    isTorso = true;
    sparks = true;
    statics = true;
  }
}
