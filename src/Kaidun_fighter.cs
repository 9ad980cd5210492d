/// <summary>
/// Builds a Kaidun enemy fighter from Ship: base stats, names, scan keys and a loot list, then one
/// projectile gun or two depending on a roll, each powered and set to auto-fire.
/// </summary>
public class Enemy_kaidun_fighter : Ship
{
    public Enemy_kaidun_fighter()
    {
        setupBaseStats(0f, 15f, 8, 8f, 2f, 2);
        runAI = true;

        race = "kaidun";
        hasTactical = true;
        iconString = "icon_ship_kaidun_fighter";
        detailScanString = "scan_detailed_kaidunfighter";
        oulineScanString = "scan_outline_kaidunfighter";
        cost = 15000;
        shipName = "Kaidun Miner Craft";
        unknownName = "Unknown fighter";
        debrisAmount = 8;
        scanTime = 30f;
        addItemToLootList("inventory_projectile_one","projectile");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addGunToShip(new GUNprojectileClassOne(), 0);

        // Random.Range(0, 100) yields 0..99, so chance > 50 holds for 51..99, 49 of 100 rolls, and
        // only then is a second gun added in slot 1.
        int chance = UnityEngine.Random.Range(0, 100);

                weaponEnergy = 2;
                // Slot 0 is configured outside the branch, while slot 1's flags stay inside it
                // because that gun exists only when the branch adds it.
                getGuns()[0].isPowered = true;
                getGuns()[0].autoFire = true;

        if (chance > 50)
        {
            addGunToShip(new GUNprojectileClassOne(), 1);
            getGuns()[1].isPowered = true;
            getGuns()[1].autoFire = true;
        }

        updateGuns();
        baseAccuracy = 15;
        shipSaveName = "enemy_kaidun_fighter";
        hasEngineering = true;
        engAMT = 1;
	}
}
