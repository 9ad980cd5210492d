/// <summary>
/// Uses the same base stats, sprites, names and loot as Enemy_abductors, but sets shields and armor
/// to 10 after setupBaseStats. It runs the AI instead of chasing, and carries three powered,
/// auto-firing class-two projectile guns at accuracy 64. It also swaps targets, so its fleet gets
/// cycles; save name enemy_abductors_weak, size 50.
/// </summary>
public class Enemy_abductors_weak : Ship
{
    public Enemy_abductors_weak()
    {
        hasTactical = true;
        setupBaseStats(1500, 75, 24, 8, 4, 4);
        runAI = true;
        shields = 10;
        armor = 10;
        race = "abductors";
        iconString = "icon_ship_abductors";
        detailScanString = "scan_detailed_abductors";
        oulineScanString = "scan_outline_abductors";

        cost = 15000;

        shipName = "Unknown Vessel";
        unknownName = "Unknown Frigate";
        debrisAmount = 9;
        swapsTargets = true;
        scanTime = 90;
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addGunToShip(new GUNprojectileClassTWo(), 0);
        addGunToShip(new GUNprojectileClassTWo(), 1);
        addGunToShip(new GUNprojectileClassTWo(), 2);
        weaponEnergy = 999;
        updateGuns();
        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;
        getGuns()[1].isPowered = true;
        getGuns()[1].autoFire = true;
        getGuns()[2].isPowered = true;
        getGuns()[2].autoFire = true;
        baseAccuracy = 64;
        shipSaveName = "enemy_abductors_weak";
        size = 50;

    }
}
