/// <summary>
/// Builds a Bashien hauler from base stats, costing 5000, with nine debris pieces, scan time 48,
/// and loot of a projectile and four repair plate entries. Its race "bashien" gives BashienComm. It
/// carries a class-one projectile gun and an overloader, but only slot 0 is powered and set to
/// auto-fire; accuracy 60.
/// </summary>
public class Enemy_bashien_corvette : Ship
{
    public Enemy_bashien_corvette()
    {
        setupBaseStats(0, 30, 6, 8, 1, 1);
        hasTactical = true;
        race = "bashien";
        iconString = "icon_ship_bashien_corvette";
        detailScanString = "scan_detailed_bashiencorvette";
        oulineScanString = "scan_outline_bashiencorvette";

        cost = 5000;

        shipName = "Bashien Hauler";
        unknownName = "Unknown corvette";
        debrisAmount = 9;
        scanTime = 48;
        addItemToLootList("inventory_projectile_one", "projectile");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");

        addGunToShip(new GUNprojectileClassOne(), 0);
        addGunToShip(new GUNoverloader(), 1);
        weaponEnergy = 999;
        updateGuns();
        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;
        baseAccuracy = 60;
        shipSaveName = "enemy_bashien_corvette";
    }


}
