/// <summary>
/// Extends the Kursha corvette base with chase AI, a loot list, a Kursha particle gun in slot 0 and
/// a class-one particle gun in slot 1, both powered and auto-firing.
/// </summary>
public class Enemy_kursha_corvette : Ship_kursha_corvette
{
	public Enemy_kursha_corvette() : base()
	{
        chaseAI = true;

        addItemToLootList("inventory_station_engineering_huaman_two","Engineering");
        addItemToLootList("inventory_station_navigation_huaman_one","Navigation");
        addItemToLootList("inventory_particle_kursha","particle");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        hasTactical = true;

        scanTime = 48f;

        addGunToShip(new GUNparticleKursha(), 0);
        addGunToShip(new GUNparticleClassOne(), 1);
        weaponEnergy = 5;
        
        // updateGuns runs after both guns are added and before their flags are set, the same order
        // as most enemy classes here.
        updateGuns();
        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;
        getGuns()[1].isPowered = true;
        getGuns()[1].autoFire = true;
        
        baseAccuracy = 30;
        shipSaveName = "enemy_kursha_corvette";
    }
}
