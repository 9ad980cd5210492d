/// <summary>
/// Builds the bounty leg piece with armor 11 in both value fields, the isLegs slot flag, sparks and
/// the shared bounty colorName.
/// </summary>
public class ARMORbounty_legs : CrewArmor
{
  public ARMORbounty_legs()
  {
    name = "Experimental Human Leggings";
    armorName = "armor_bounty_leggings";
    colorName = "bounty";
    statusImageString = "armor-legs-bounty-statusimage";
    inventoryItemToGenerate = "inventory_armor_bounty_leggings";
    armorValue = 11;
    armorValueOrig = 11;
    isArmor = true;
    isLegs = true;
    sparks = true;
  }
}
