/// <summary>
/// Builds a suna enemy fighter straight from Ship with chase AI, a pod gun in slot 0, an overloader
/// in slot 1, weaponEnergy 3 and a loot list of one pod and six repair-plate entries.
/// </summary>
public class Enemy_suna_fighter : Ship
{
	public Enemy_suna_fighter()
	{
        // Unlike the other fighters here, chaseAI is set before setupBaseStats runs.
        chaseAI = true;
        setupBaseStats(15f, 5f, 8, 8f, 2f, 1);
        hasTactical = true;

        race = "suna";
        iconString = "icon_ship_suna_fighter";
        detailScanString = "scan_detailed_sunafighter";
        oulineScanString = "scan_outline_sunafighter";
        cost = 5000;
        shipName = "Suna Pod";
        unknownName = "Unknown fighter";
        debrisAmount = 4;

        scanTime = 25f;
        addItemToLootList("inventory_podone","nano pod");
        
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");

      
        addGunToShip(new GUNpod_one(), 0);

        addGunToShip(new GUNoverloader(), 1);
        weaponEnergy = 3;
            // The lines after updateGuns power and auto-fire slot 0 only.
            updateGuns();
            getGuns()[0].isPowered = true;
            getGuns()[0].autoFire = true;
        baseAccuracy = 55;
        shipSaveName = "enemy_suna_fighter";
    }
}
