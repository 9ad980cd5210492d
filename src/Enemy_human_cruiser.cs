/// <summary>
/// Makes Ship_human_cruiser hostile with AI, and loot of artillery, engineering and entertainment
/// items plus ten repair plate entries. It mounts a class-one missile, artillery and an overloader,
/// but only slots 0 and 1 are powered and auto-fire. engAMT 15 lets updateShips restore about 0.54
/// armor and 0.27 shields per second outside pauses; accuracy 5.
/// </summary>
public class Enemy_human_cruiser : Ship_human_cruiser
{
    public Enemy_human_cruiser()
    {
        hasTactical = true;
        runAI = true;
        addItemToLootList("inventory_artillery", "Artillery");
        addItemToLootList("inventory_station_engineering_huaman_three", "engineering");
        addItemToLootList("inventory_station_entertainment_huaman_three", "Entertainment");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");

        addGunToShip(new GUNmissileClassOne(), 0);
        addGunToShip(new GUNArtillery(), 1);
        addGunToShip(new GUNoverloader(), 2);
        weaponEnergy = 999;
        updateGuns();
        hasEngineering = true;
        engAMT = 15f;
        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;
        getGuns()[1].isPowered = true;
        getGuns()[1].autoFire = true;
        baseAccuracy = 5;
        shipSaveName = "enemy_human_cruiser";
    }

}
