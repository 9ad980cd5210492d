/// <summary>
/// Sets up the bounty torso piece: display name, string keys, an armor value of 12 mirrored in
/// armorValueOrig, and the sparks flag.
/// </summary>
public class ARMORbounty_chest : CrewArmor
{
  public ARMORbounty_chest()
  {
    name = "Experimental Human Chestpiece";
    armorName = "armor_bounty_chestpeice";
    colorName = "bounty";
    statusImageString = "armor-torso-bounty-statusimage";
    inventoryItemToGenerate = "inventory_armor_bounty_chestpeice";
    armorValue = 12;
    armorValueOrig = 12;
    isArmor = true;
    isTorso = true;
    sparks = true;
  }
}
