/// <summary>
/// Builds the Kaidun enemy frigate on ship_kaidun_frigate with run AI, a loot list, a Kaidun
/// missile in slot 0 and a rolled second weapon in slot 1, both powered and auto-firing.
/// </summary>
public class Enemy_kaidun_frigate : ship_kaidun_frigate
{
    public Enemy_kaidun_frigate()
    {
        runAI = true;

        addItemToLootList("inventory_station_entertainment_huaman_two","Entertainment");
        addItemToLootList("inventory_station_navigation_huaman_two","Navigation");
        addItemToLootList("inventory_missile_kaidun","missile");
        addItemToLootList("inventory_missile_kaidun","missile");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");
        addItemToLootList("armorplates","repair plates");

        hasTactical = true;
        scanTime = 73f;
        addGunToShip(new GUNmissileKaidun(), 0);

        int chance2 = UnityEngine.Random.Range(0, 100);
        // chance2 runs 0..99, so GunMissileClassTwo comes on 51..99 (49%) and GUNoverloader on
        // 0..50 (51%). Either way slot 1 is filled before the getGuns()[1] lines below.
        if (chance2 > 50)
        {
            addGunToShip(new GunMissileClassTwo(), 1);

        }else {
            addGunToShip(new GUNoverloader(), 1);
        }

        weaponEnergy = 999;

            updateGuns();
            getGuns()[0].isPowered = true;
            getGuns()[0].autoFire = true;

            getGuns()[1].isPowered = true;
            getGuns()[1].autoFire = true;
        

        baseAccuracy = 30;
        shipSaveName = "enemy_kaidun_frigate";
        hasEngineering = true;
        engAMT = 15;
	}
}
