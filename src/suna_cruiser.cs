/// <summary>
/// Extends the suna cruiser base with run AI, target swapping, engineering at engAMT 10 and a loot
/// list. It carries a pod gun in slot 0 and a disintegrator in slot 1, both powered and
/// auto-firing.
/// </summary>
public class Enemy_suna_cruiser : Ship_suna_cruiser
{
    public Enemy_suna_cruiser()
    {
        runAI = true;
        hasTactical = true;
        // This disintegrator loot entry matches the gun added in slot 1 below.
        addItemToLootList("inventory_disintegrator","Disintegrator");
        addItemToLootList("inventory_station_scanner_huaman_three","scanner");
        addItemToLootList("inventory_station_medical_huaman_three","medical");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");

        addGunToShip(new GUNpod_one(), 0);
        addGunToShip(new GUNdisintegrator(), 1);
        swapsTargets = true;

        weaponEnergy = 999;
        updateGuns();
        hasEngineering = true;
        engAMT = 10;
        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;

        getGuns()[1].isPowered = true;
        getGuns()[1].autoFire = true;
        baseAccuracy = 10;
        shipSaveName = "enemy_suna_cruiser";
    }
}
