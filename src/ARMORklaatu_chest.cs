/// <summary>
/// Configures the klaatu torso piece, shown as Gortoid chest armor, with armor 9 in both value
/// fields and the sparks flag.
/// </summary>
public class ARMORklaatu_chest : CrewArmor
{
  public ARMORklaatu_chest()
  {
    name = "Gortoid chest armor";
    armorName = "armor_klaatu_chestpeice";
    colorName = "klaatu";
    statusImageString = "armor-torso-klaatu-statusimage";
    inventoryItemToGenerate = "inventory_armor_klaatu_chestpeice";
    armorValue = 9;
    armorValueOrig = 9;
    isArmor = true;
    isTorso = true;
    sparks = true;
  }
}
