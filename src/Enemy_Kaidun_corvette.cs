/// <summary>
/// Makes ship_kaidun_corvette hostile with AI, scan time 53, and loot of entertainment and
/// navigation stations, a Kaidun missile and four repair plate entries. Slot 0 fires Kaidun
/// missiles and slot 1 projectiles, both powered and auto-firing at accuracy 30. engAMT 5 lets
/// updateShips regenerate about 0.18 armor and 0.09 shields per second.
/// </summary>
public class Enemy_Kaidun_corvette : ship_kaidun_corvette
{
    public Enemy_Kaidun_corvette()
    {
        runAI = true;
        addItemToLootList("inventory_station_entertainment_huaman_one", "Entertainment");
        addItemToLootList("inventory_station_navigation_huaman_two", "Navigation");
        addItemToLootList("inventory_missile_kaidun", "missile");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        hasTactical = true;
        scanTime = 53;
        addGunToShip(new GUNmissileKaidun(), 0);
        addGunToShip(new GUNprojectileClassOne(), 1);
        weaponEnergy = 999;
        updateGuns();
        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;
        getGuns()[1].isPowered = true;
        getGuns()[1].autoFire = true;

        baseAccuracy = 30;
        shipSaveName = "enemy_kaidun_corvette";
        hasEngineering = true;
        engAMT = 5;

    }
}
