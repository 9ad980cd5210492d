/// <summary>
/// Turns ship_human_frigate_two into a chasing hunter: race "hunters" gives HunterComm, and it adds
/// 1 to the inherited top speed and 10 to both shieldOrig and shields. Loot adds three stations, a
/// missile and five repair plate entries. On a 49% roll (Random.Range above 50) it gets a missile,
/// an overloader and a class-two projectile; otherwise artillery and an overloader. Either way
/// every gun auto-fires and swapsTargets is set, so its fleet cycles. It replaces the detailed scan
/// sprite and icon; accuracy 40, size 50.
/// </summary>
public class Enemy_bount1 : ship_human_frigate_two
{
    public Enemy_bount1()
    {
        race = "hunters";
        hasTactical = true;
        addItemToLootList("inventory_station_tactical_huaman_two", "tactical");
        addItemToLootList("inventory_station_scanner_huaman_two", "scanner");
        addItemToLootList("inventory_station_navigation_huaman_two", "navigation");
        addItemToLootList("inventory_missile_two", "missile");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        chaseAI = true;
        topSpeed += 1;
        shieldOrig += 10;
        shields += 10;

        if (UnityEngine.Random.Range(0, 100) > 50)
        {
            addGunToShip(new GunMissileClassTwo(), 0);
            addGunToShip(new GUNoverloader(), 1);
            addGunToShip(new GUNprojectileClassTWo(), 2);
            weaponEnergy = 999;
            updateGuns();
            swapsTargets = true;
            getGuns()[0].isPowered = true;
            getGuns()[0].autoFire = true;
            getGuns()[1].isPowered = true;
            getGuns()[1].autoFire = true;
            getGuns()[2].isPowered = true;
            getGuns()[2].autoFire = true;
        }
        else
        {
            addGunToShip(new GUNArtillery(), 0);
            addGunToShip(new GUNoverloader(), 1);
            weaponEnergy = 999;
            updateGuns();
            swapsTargets = true;
            getGuns()[0].isPowered = true;
            getGuns()[0].autoFire = true;
            getGuns()[1].isPowered = true;
            getGuns()[1].autoFire = true;
        }
        baseAccuracy = 40;
        shipSaveName = "enemy_human_bounty1";
         detailScanString = "scan_detailed_bounty1";
        iconString = "icon_ship_human_bounty1";
        size = 50;

    }
}
