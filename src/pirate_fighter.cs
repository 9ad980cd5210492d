/// <summary>
/// Builds a pirate enemy fighter straight from Ship, with one ANOA projectile gun in slot 0 that is
/// powered and auto-fires, target swapping, and a loot list of one projectile and four repair-plate
/// entries.
/// </summary>
public class Enemy_pirate_fighter : Ship
{
	public Enemy_pirate_fighter()
	{
        setupBaseStats(0f, 8f, 8, 8f, 2f, 3);
        hasTactical = true;
        race = "pirate";
        iconString = "icon_ship_pirate_fighter";
        detailScanString = "scan_detailed_civsmall";
        oulineScanString = "scan_outline_civsmall";
        cost = 15000;
        shipName = "Pirate Fighter";
        unknownName = "Unknown fighter";
        debrisAmount = 5;
        scanTime = 20f;
        addItemToLootList("inventory_projectile_one","projectile");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");

        swapsTargets = true;
        addGunToShip(new GUNprojectileANOA(), 0);
        weaponEnergy = 999;
            updateGuns();
            getGuns()[0].isPowered = true;
            getGuns()[0].autoFire = true;

            

        // At 40 this is double the pirate corvette's baseAccuracy of 20.
        baseAccuracy = 40;
        shipSaveName = "enemy_pirate_fighter";
    }
}
