/// <summary>
/// Builds a chasing human fighter from base stats, with one cargo pod, cost 15000, eight debris
/// pieces and scan time 23. Its race "human" makes getCurrentComms return HumanComm when it leads a
/// fleet. Loot is a tactical station, a missile and four repair plate entries. Slot 0 gets an EMP
/// gun on either random branch, and after updateGuns on weapon energy 999 it is powered and
/// auto-fires at accuracy 15.
/// </summary>
public class Enemy_Human_fighter1 : Ship
{
    public Enemy_Human_fighter1()
    {
        chaseAI = true;
        setupBaseStats(0, 15, 8, 8, 4, 3);
        cargoPods = 1;
        hasTactical = true;

        race = "human";

        iconString = "icon_ship_human_fighter1";
        detailScanString = "scan_detailed_milsmall";
        oulineScanString = "scan_outline_milsmall";

        cost = 15000;

        shipName = "Human A3 Fighter";
        unknownName = "Unknown fighter";
        debrisAmount = 8;
        scanTime = 23;
        addItemToLootList("inventory_station_tactical_huaman_two", "tactical");
        addItemToLootList("inventory_missile_one", "missile");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");


        if (UnityEngine.Random.Range(0, 100) > 50)
            addGunToShip(new GUNempclassone(), 0);
        else
            addGunToShip(new GUNempclassone(), 0);
        weaponEnergy = 999;
        updateGuns();
        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;
        baseAccuracy = 15;
        shipSaveName = "enemy_human_fighter1";
    }

}
