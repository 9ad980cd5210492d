/// <summary>
/// Builds the bounty head piece with armor 11 in both value fields, the head slot and obscuresHair,
/// and statics where the other bounty pieces set sparks.
/// </summary>
public class ARMORbounty_helmet : CrewArmor
{
  public ARMORbounty_helmet()
  {
    name = "Experimental Human Helmet";
    armorName = "armor_bounty_helmet";
    colorName = "bounty";
    statusImageString = "armor-head-bounty-statusimage";
    inventoryItemToGenerate = "inventory_armor_bounty_helmet";
    armorValue = 11;
    armorValueOrig = 11;
    isArmor = true;
    isHead = true;
    obscuresHair = true;
    statics = true;
  }
}
