/// <summary>
/// Extends the Kursha frigate base with three guns, all powered and auto-firing: a Kursha particle
/// gun in slot 0, a class-one particle gun in slot 1 and a rolled third weapon in slot 2.
/// </summary>
public class Enemy_kursha_frigate : Ship_kursha_frigate
{
	public Enemy_kursha_frigate() : base()
	{
        addItemToLootList("inventory_station_engineering_huaman_two","Engineering");
        addItemToLootList("inventory_station_navigation_huaman_two","Navigation");
        addItemToLootList("inventory_station_medical_huaman_two","Navigation");
        addItemToLootList("inventory_particle_kursha","particle");
        addItemToLootList("inventory_particle_kursha","particle");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");

        hasTactical = true;
        scanTime = 45f;

        addGunToShip(new GUNparticleKursha(), 0);
        addGunToShip(new GUNparticleClassOne(), 1);


        int val = UnityEngine.Random.Range(0, 100);
        // val runs 0..99, so a second Kursha particle gun comes on 51..99 (49%) and GUNoverloader
        // on 0..50 (51%). Both branches fill slot 2, which the getGuns()[2] lines below rely on.
        if (val > 50)
        {
            addGunToShip(new GUNparticleKursha(), 2);
           
        }else {
            addGunToShip(new GUNoverloader(), 2);
        }

        weaponEnergy = 5;
        updateGuns();
        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;
        getGuns()[1].isPowered = true;
        getGuns()[1].autoFire = true;
        getGuns()[2].isPowered = true;
        getGuns()[2].autoFire = true;
        baseAccuracy = 30;
        shipSaveName = "enemy_kursha_frigate";
    }
}
