/// <summary>
/// Makes ship_human_corvette_two hostile with loot of tactical, scanner and navigation stations
/// plus four repair plate entries. A class-one missile gun and a class-one projectile gun are
/// powered and set to auto-fire once updateGuns has run on weapon energy 999; accuracy 20, save
/// name enemy_human_corvette2.
/// </summary>
public class Enemy_human_Corvette2 : ship_human_corvette_two
{
    public Enemy_human_Corvette2()
    {
        hasTactical = true;
        addItemToLootList("inventory_station_tactical_huaman_two", "tactical");
        addItemToLootList("inventory_station_scanner_huaman_two", "scanner");
        addItemToLootList("inventory_station_navigation_huaman_two", "navigation");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");

        addGunToShip(new GUNmissileClassOne(), 0);
        addGunToShip(new GUNprojectileClassOne(), 1);
        weaponEnergy = 999;
        updateGuns();
        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;
        getGuns()[1].isPowered = true;
        getGuns()[1].autoFire = true;
        baseAccuracy = 20;
        shipSaveName = "enemy_human_corvette2";
    }

}
