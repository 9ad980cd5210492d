/// <summary>
/// Defines the tau helmet, also displayed as Alien Armor, at armor 8, and sets obscuresHair, sparks
/// and statics.
/// </summary>
public class ARMORtau_helmet : CrewArmor
{
  public ARMORtau_helmet()
  {
    name = "Alien Armor";
    armorName = "armor_tau_helmet";
    colorName = "tau";
    statusImageString = "armor-head-tau-statusimage";
    inventoryItemToGenerate = "inventory_armor_tau_helmet";
    armorValue = 8;
    armorValueOrig = 8;
    isArmor = true;
    isHead = true;
    obscuresHair = true;
    sparks = true;
    statics = true;
  }
}
