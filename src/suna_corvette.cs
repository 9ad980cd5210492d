/// <summary>
/// Extends the suna corvette base with run AI, tactical, a loot list and one pod gun in slot 0,
/// powered and auto-firing under weaponEnergy 999.
/// </summary>
public class Enemy_suna_corvette : ship_suna_corvette
{
	public Enemy_suna_corvette()
	{
        runAI = true;
        scanTime = 35f;
        hasTactical = true;

        addItemToLootList("inventory_podone","nano pod");
        addItemToLootList("inventory_station_scanner_huaman_two","scanner");
        addItemToLootList("inventory_station_navigation_huaman_two","navigation");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");

        addGunToShip(new GUNpod_one(), 0);
        weaponEnergy = 999;
        // Runs after the only gun is added and before its power and auto-fire flags are set.
        updateGuns();
        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;

        baseAccuracy = 10;
        shipSaveName = "enemy_suna_corvette";
    }
}
