/// <summary>
/// Builds a pirate enemy corvette straight from Ship: base stats, names, civcorv scan keys, a loot
/// list, chase AI and target swapping. It carries an ANOA projectile gun in slot 0 and an
/// overloader in slot 1, both powered and auto-firing.
/// </summary>
public class Enemy_pirate_corvette : Ship
{
	public Enemy_pirate_corvette()
	{
        setupBaseStats(0f, 45f, 8, 8f, 3f, 3);
        hasTactical = true;

        race = "pirate";

        chaseAI = true;

        iconString = "icon_ship_pirate_corvette";
        detailScanString = "scan_detailed_civcorv";
        oulineScanString = "scan_outline_civcorv";

        cost = 15000;
        shipName = "Pirate Corvette";
        unknownName = "Unknown corvette";

        debrisAmount = 9;
        scanTime = 48f;

        addItemToLootList("inventory_station_food_huaman_two", "food");
        addItemToLootList("inventory_projectile_one","projectile");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        swapsTargets = true;
        addGunToShip(new GUNprojectileANOA(), 0);

        addGunToShip(new GUNoverloader(), 1);

        // weaponEnergy 999 matches the suna, terran, pirate fighter and Kaidun frigate enemies;
        // the Kursha enemies here use 5 or 2.
        weaponEnergy = 999;
        updateGuns();
        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;

        getGuns()[1].isPowered = true;
        getGuns()[1].autoFire = true;
        baseAccuracy = 20;
        shipSaveName = "enemy_pirate_corvette";
    }
}
