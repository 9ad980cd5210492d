/// <summary>
/// Builds a Kursha enemy fighter from Ship with chase AI, a single Kursha particle gun in slot 0,
/// and a loot list of one particle item followed by six repair-plate entries.
/// </summary>
public class Enemy_kursha_fighter : Ship
{
	public Enemy_kursha_fighter()
	{
        setupBaseStats(10f, 4f, 8, 8f, 4f, 1);
        chaseAI = true;

        race = "kursha";
        hasTactical = true;
        iconString = "icon_ship_kursha_fighter";
        detailScanString = "scan_detailed_kurshafighter";
        oulineScanString = "scan_outline_kurshafighter";
        cost = 15000;
        shipName = "Kursha Fighter";
        unknownName = "Unknown fighter";
        debrisAmount = 4;
        scanTime = 25f;
        addItemToLootList("inventory_particle_kursha","particle");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addGunToShip(new GUNparticleKursha(), 0);

        weaponEnergy = 2;
            // updateGuns runs here before slot 0 is powered and set to auto-fire, whereas the
            // Kaidun fighter sets those flags first; keep each class's order when editing.
            updateGuns();
            getGuns()[0].isPowered = true;
            getGuns()[0].autoFire = true;

            

        baseAccuracy = 15;
        shipSaveName = "enemy_kursha_fighter";
    }
}
