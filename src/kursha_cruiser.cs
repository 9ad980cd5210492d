/// <summary>
/// Extends the Kursha cruiser base with a loot list of two stations, a particle item and eight
/// repair-plate entries. It adds a death beam in slot 0 and a Kursha particle gun in slot 1, plus
/// target swapping and engineering at engAMT 10.
/// </summary>
public class Enemy_kursha_cruiser : Ship_kursha_cruiser
{
	public Enemy_kursha_cruiser() : base()
	{
        addItemToLootList("inventory_station_sleep_huaman_three","Sleep");
        addItemToLootList("inventory_station_tactical_huaman_three","Tactical");
        addItemToLootList("inventory_particle_kursha","particle");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");

        addGunToShip(new GUNdeathbeam(), 0);
        addGunToShip(new GUNparticleKursha(), 1);

        weaponEnergy =5;
        updateGuns();
        swapsTargets = true;
        hasEngineering = true;
        engAMT = 10;
        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;
        getGuns()[1].isPowered = true;
        getGuns()[1].autoFire = true;

        // Set after base(), so this value replaces whatever the cruiser base constructor chose.
        hasTactical = true;
        baseAccuracy = 20;
        shipSaveName = "enemy_kursha_cruiser";
    }
}
