/// <summary>
/// Defines the tau leg piece at armor 4, half the value of the tau chest and helmet, with sparks
/// and statics.
/// </summary>
public class ARMORtau_legs : CrewArmor
{
  public ARMORtau_legs()
  {
    name = "Alien Armor";
    armorName = "armor_tau_leggings";
    colorName = "tau";
    statusImageString = "armor-legs-tau-statusimage";
    inventoryItemToGenerate = "inventory_armor_tau_leggings";
    armorValue = 4;
    armorValueOrig = 4;
    isArmor = true;
    isLegs = true;
    sparks = true;
    statics = true;
  }
}
