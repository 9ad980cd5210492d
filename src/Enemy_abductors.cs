/// <summary>
/// Builds a heavy unknown frigate with race abductors, which getCurrentComms does not match, so its
/// fleet has null comms. It chases, has scan time 90 and nine debris pieces, and drops only repair
/// plates. swapsTargets makes generateNewEncounter set cycles for its fleet. It has five guns: two
/// artillery, two class-two projectiles, and a nuke whose chargeTime is set to 100 before
/// updateGuns. After updateGuns both artillery charge times are halved, and every gun is powered
/// and auto-fires, with accuracy 100 and size 50.
/// </summary>
public class Enemy_abductors : Ship
{
    public Enemy_abductors()
    {
        hasTactical = true;
        setupBaseStats(1500, 75, 24, 8, 4, 4);
        race = "abductors";
        chaseAI = true;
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
        addGunToShip(new GUNArtillery(), 0);
        addGunToShip(new GUNArtillery(), 1);
        addGunToShip(new GUNprojectileClassTWo(), 2);
        addGunToShip(new GUNprojectileClassTWo(), 3);
        addGunToShip(new GUNnuke(), 4);
        getGuns()[4].chargeTime = 100;
        weaponEnergy = 999;
        updateGuns();
        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;
        getGuns()[0].chargeTime = getGuns()[0].chargeTime / 2f;
        getGuns()[1].isPowered = true;
        getGuns()[1].autoFire = true;
        getGuns()[1].chargeTime = getGuns()[1].chargeTime / 2f;
        getGuns()[2].isPowered = true;
        getGuns()[2].autoFire = true;
        getGuns()[3].isPowered = true;
        getGuns()[3].autoFire = true;
        getGuns()[4].isPowered = true;
        getGuns()[4].autoFire = true;
        baseAccuracy = 100;
        shipSaveName = "enemy_abductors";
        size = 50;
    }

}
