/// <summary>
/// Makes Ship_anoa_corvette hostile with scan time 52, and loot of engineering and scanner
/// stations, an Anoa projectile and four repair plate entries. Slot 0 is an Anoa projectile gun.
/// Slot 1 is a second one when Random.Range(0, 100) returns 51 to 99 (49%), otherwise an
/// overloader. Both guns auto-fire at accuracy 18.
/// </summary>
public class Enemy_anoa_corvette : Ship_anoa_corvette
{
    public Enemy_anoa_corvette()
    {
        hasTactical = true;
        addItemToLootList("inventory_station_engineering_huaman_one", "Engineering");
        addItemToLootList("inventory_station_scanner_huaman_one", "scanner");
        addItemToLootList("inventory_projectile_anoa", "projectile");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");

        scanTime = 52;
        addGunToShip(new GUNprojectileANOA(), 0);
        if (UnityEngine.Random.Range(0, 100) > 50)
            addGunToShip(new GUNprojectileANOA(), 1);
        else
            addGunToShip(new GUNoverloader(), 1);
        weaponEnergy = 999;
        updateGuns();
        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;
        getGuns()[1].isPowered = true;
        getGuns()[1].autoFire = true;
        baseAccuracy = 18;
        shipSaveName = "enemy_anoa_corvette";
    }

}
