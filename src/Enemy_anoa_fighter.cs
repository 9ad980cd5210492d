/// <summary>
/// Builds a chasing Anoa fighter from base stats; its race "anoa" gives AnoaComm as comms. Loot is
/// six repair plate entries, with eight debris pieces and scan time 30. Its one Anoa projectile gun
/// is powered and auto-fires at accuracy 10. Weapon energy is 2, against the 999 that most enemies
/// here use.
/// </summary>
public class Enemy_anoa_fighter : Ship
{
    public Enemy_anoa_fighter()
    {
        setupBaseStats(0, 15, 8, 8, 1, 1);
        hasTactical = true;
        race = "anoa";
        chaseAI = true;
        iconString = "icon_ship_anoa_fighter";
        detailScanString = "scan_detailed_anoafighter";
        oulineScanString = "scan_outline_anoafighter";

        cost = 15000;
        shipName = "Anoa Torch fighter";
        unknownName = "Unknown fighter";
        debrisAmount = 8;
        scanTime = 30;
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");
        addItemToLootList("armorplates", "repair plates");

        addGunToShip(new GUNprojectileANOA(), 0);
        weaponEnergy = 2;
        updateGuns();
        getGuns()[0].isPowered = true;
        getGuns()[0].autoFire = true;
        baseAccuracy = 10;
        shipSaveName = "enemy_anoa_fighter";
    }
}
