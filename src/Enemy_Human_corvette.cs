/// <summary>
/// Builds on Ship_human_corvette_one as a hostile ship with AI, scan time 35, and loot of three
/// human station items plus four repair plate entries. It mounts two class-one projectile guns on
/// weapon energy 999. updateGuns runs before both guns are powered and set to auto-fire, with
/// accuracy 20 and save name enemy_human_corvette.
/// </summary>
public class Enemy_Human_corvette : Ship_human_corvette_one
{
    public Enemy_Human_corvette()
    {
        runAI = true;
        scanTime = 35;
        hasTactical = true;
        addItemToLootList("inventory_station_tactical_huaman_one", "tactical");
        addItemToLootList("inventory_station_scanner_huaman_one", "scanner");
        addItemToLootList("inventory_station_navigation_huaman_one", "navigation");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");

        addGunToShip(new GUNprojectileClassOne(), 0);
        addGunToShip(new GUNprojectileClassOne(), 1);
        weaponEnergy = 999;
        updateGuns();
        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;
        getGuns()[1].isPowered = true;
        getGuns()[1].autoFire = true;
        baseAccuracy = 20;
        shipSaveName = "enemy_human_corvette";
    }
}
