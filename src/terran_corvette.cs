/// <summary>
/// Extends ship_human_corvette_two into a Terran enemy corvette with chase AI, topSpeed 5.6, no
/// shields, 90 armor, one new-terra projectile gun, and Terran names, icon and scan keys.
/// </summary>
public class Enemy_terran_corvette : ship_human_corvette_two
{
	public Enemy_terran_corvette() : base()
	{
        chaseAI = true;

        // Runs after base(), so these replace the base's values; both the current and Orig fields
        // are written, so shields stay 0 and armor starts full at 90.
        shieldOrig = 0f;
        topSpeed = 5.6f;
        shields = 0f;
        armor = 90f;
        armorOrig = 90f;
        addItemToLootList("inventory_station_scanner_huaman_two","scanner");
        addItemToLootList("inventory_station_navigation_huaman_two","navigation");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");

        race = "terran";

        hasTactical = true;

        addGunToShip(new GUNprojectile_newterra(), 0);

        weaponEnergy = 999;
        updateGuns();
        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;

        baseAccuracy = 60;

        shipSaveName = "enemy_terran_corvette";

        detailScanString = "scan_detailed_terran_cruiser";
        oulineScanString = "scan_outline_terran_cruiser";
        shipName = "Terran Corvette";
        iconString = "icon_ship_terran_corvette";
    }
}
