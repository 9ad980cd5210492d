/// <summary>
/// Makes Ship_kaidun_cruiser hostile with AI, and loot of a food station, a navigation station, a
/// nuke and eight repair plate entries. Its single nuke gun is powered and auto-fires at accuracy
/// 15. engAMT 15 gives updateShips about 0.54 armor and 0.27 shields per second of regeneration
/// outside pauses.
/// </summary>
public class Enemy_kaidun_cruiser : Ship_kaidun_cruiser
{
    public Enemy_kaidun_cruiser()
    {
        runAI = true;
        addItemToLootList("inventory_station_food_huaman_three", "Food");
        addItemToLootList("inventory_station_navigation_huaman_three", "Food");
        addItemToLootList("inventory_nuke", "nuke");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        hasTactical = true;
        addGunToShip(new GUNnuke(), 0);
        weaponEnergy = 999;
        updateGuns();
        hasEngineering = true;
        engAMT = 15f;
        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;
        baseAccuracy = 15;
        shipSaveName = "enemy_kaidun_cruiser";
    }

}
