/// <summary>
/// Turns the human fighter base into a probe enemy, overriding speed, shields, armor, accuracy,
/// race, names and scan keys after the base constructor has run.
/// </summary>
public class Enemy_probe : ship_human_fighter1
{
    public Enemy_probe()
    {
        topSpeed = 14f;
        shields = 2f;
        shieldOrig = 2f;
        hasTactical = true;
        armor = 2f;
        armorOrig = 2f;

        race = "probe";
        baseAccuracy = 0;

        iconString = "icon_ship_probe";
        detailScanString = "scan_detailed_probe";
        oulineScanString = "scan_outline_probe";
        shipSaveName = "enemy_probe";
        shipName = "Probe";
    }
}
