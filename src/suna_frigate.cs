/// <summary>
/// Extends the suna frigate base with run AI, engineering at engAMT 10, and two pod guns in slots 0
/// and 1, both powered and auto-firing. Its loot list includes the scanner station entry twice.
/// </summary>
public class Enemy_suna_frigate : ship_suna_frigate
{
    public Enemy_suna_frigate()
    {
        scanTime = 45f;
        runAI = true;

        addItemToLootList("inventory_podone","nano pod");
        addItemToLootList("inventory_station_scanner_huaman_two","scanner");
        addItemToLootList("inventory_station_navigation_huaman_two","navigation");
        addItemToLootList("inventory_station_scanner_huaman_two","scanner");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addGunToShip(new GUNpod_one(), 0);
        addGunToShip(new GUNpod_one(), 1);
        weaponEnergy = 999;
        updateGuns();

        hasEngineering = true;
        engAMT = 10;

        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;
        getGuns()[1].isPowered = true;
        getGuns()[1].autoFire = true;
        baseAccuracy = 20;
        shipSaveName = "enemy_suna_frigate";
    }
}
