/// <summary>
/// Builds the final enemy: save name enemy_experiment makes generateNewEncounter flag the final
/// battle, cycles and chatCheck. updateShips then keeps its armor at 1 or more and ends combat once
/// the armor is 50 or less. Shields are fixed at 250 and armor at 300. It chases, and engAMT 25
/// regenerates about 0.89 armor and 0.45 shields per second. Nuke, death beam and kill switch guns
/// all auto-fire on weapon energy 12. Accuracy is set to 40 and later to 0, so 0 holds.
/// </summary>
public class Enemy_experimental : ship_human_frigate_two
{
    public Enemy_experimental()
    {
        topSpeed = 14;
       
        shields = 250;
        shieldOrig = 250;
        hasTactical = true;
        armor = 300;
        armorOrig = 300;
        chaseAI = true;
        addItemToLootList("inventory_artillery", "Artillery");
        addItemToLootList("inventory_nuke", "nuke");
        addItemToLootList("inventory_station_engineering_huaman_three", "engineering");
        addItemToLootList("inventory_station_entertainment_huaman_three", "Entertainment");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");

        addGunToShip(new GUNnuke(), 0);
        addGunToShip(new GUNdeathbeam(), 1);
        addGunToShip(new GUNkillswitch(), 2);
        hasEngineering = true;
        engAMT = 25;
        weaponEnergy = 12;
        updateGuns();
        swapsTargets = true;
        baseAccuracy = 40;

        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;
        getGuns()[1].isPowered = true;
        getGuns()[1].autoFire = true;
        getGuns()[2].isPowered = true;
        getGuns()[2].autoFire = true;

        baseAccuracy = 0;
        iconString = "icon_ship_human_experimental";
        detailScanString = "scan_detailed_experimental";
        oulineScanString = "scan_outline_experimental";
        shipSaveName = "enemy_experiment";

        shipName = "Experimental";
    }
}
