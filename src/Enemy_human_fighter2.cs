/// <summary>
/// Builds a chasing human fighter from base stats, with race "human" for HumanComm, seven debris
/// pieces, scan time 25, and loot of an ewar item plus five repair plate entries. Slot 0 is an ewar
/// gun when Random.Range(0, 100) returns 51 to 99 (49%), otherwise an EMP gun; slot 1 is a
/// class-one projectile. Both auto-fire at accuracy 15.
/// </summary>
public class Enemy_human_fighter2 : Ship
{
    public Enemy_human_fighter2()
    {
        setupBaseStats(0, 6, 8, 8, 3, 3);
        chaseAI = true;
        race = "human";
        hasTactical = true;
        iconString = "icon_ship_human_fighter2";
        detailScanString = "scan_detailed_milsmall2";
        oulineScanString = "scan_outline_milsmall2";

        cost = 15000;

        shipName = "Human Ewar Fighter";
        unknownName = "Unknown fighter";
        debrisAmount = 7;
        scanTime = 25;
        addItemToLootList("inventory_ewar_one", "ewar");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");

        if (UnityEngine.Random.Range(0, 100) > 50)
            addGunToShip(new GUNewarclassone(), 0);
        else
            addGunToShip(new GUNempclassone(), 0);

        addGunToShip(new GUNprojectileClassOne(), 1);
        weaponEnergy = 999;
        updateGuns();
        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;
        getGuns()[1].isPowered = true;
        getGuns()[1].autoFire = true;
        baseAccuracy = 15;
        shipSaveName = "enemy_human_fighter2";
    }
}
