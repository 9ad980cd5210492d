/*
 * Defines the inventory items that can be bought and sold. Each class is a CRInventoryItem whose
 * constructor only fills in base fields: a save key, sprite, hover text, stack limit, shop
 * description, display name, buy price and sell price. Weapon items call setupAsGun with a key
 * equal to the gunString of a ShipGun subclass, and their saveName equals that gun's
 * inventoryString, so an item and its gun match on these two strings. Station items call
 * setupAsShipStation instead, and the dog treat calls neither. The classes that call setupAsGun
 * also set isEquip, which the station items and the dog treat leave untouched.
 */
using UnityEngine;



/// <summary>
/// Third-tier scanner station. Like the other MkIII stations here, it has maxStack 2 where the
/// lower station tiers use 4, and it sells back for 3000 of its 8000 price.
/// </summary>
public class CRINV_scanner_human_three : CRInventoryItem
{

    public CRINV_scanner_human_three() : base()
    {
        saveName = "inventory_station_scanner_huaman_three";
        setSprite("inv_scan3");
        setupAsShipStation("station_scanner_huaman_three");
        hoverInfo = "scanner";
        maxStack = 2;
        detailString = "Greatly increases scan speed and weapon accuracy for the fleet. Improves map data. Req. 2 energy.";
        itemName = "Scanner MKIII";
        cost = 8000;
        sellCost = 3000;
    }
}

/// <summary>
/// Matches GUNArtillery: the 30 damage and 3 energy in detailString equal that gun's attackPower
/// and costToPower, and the pass-through text matches its passesThrough flag.
/// </summary>
public class CRINVartillery : CRInventoryItem
{


    public CRINVartillery() : base()
    {
        saveName = "inventory_artillery";
        setupAsGun("artillery");
        setSprite("inv_artillery");
        maxStack = 1;
        hoverInfo = "Artillery";
        maxStack = 1;
        isEquip = true;
        detailString = "High power projectile. Fast speed, punches straight through enemies. 30 damange, reduced by each object it passes through. Req. 3 energy";
        itemName = "Artillery";
        cost = 25000;
        sellCost = 4000;
    }
}

/// <summary>
/// Matches GUNdeathbeam, whose energyMultiplyer of 5 is the "5x Weapon Energy" in the text.
/// TactBullet turns that into damage, so a ship with weaponEnergy 3 deals 15.
/// </summary>
public class CRINVdeathbeam : CRInventoryItem
{


    public CRINVdeathbeam() : base()
    {
        saveName = "inventory_deathbeam";
        setupAsGun("deathbeam");
        setSprite("deathbeam");
        maxStack = 1;
        hoverInfo = "Death Beam";
        maxStack = 1;
        isEquip = true;
        detailString = "High powered beam weapon designed to kill. Fast speed, slow reload time. (5x Weapon Energy) damage. Req. 3 energy";
        itemName = "Death Beam";
        cost = 30000;
        sellCost = 4000;
    }
}

/// <summary>
/// Matches GUNdisintegrator, whose attackpower is 0. That gun deals its damage through a
/// damage-over-time condition instead.
/// </summary>
public class CRINVdisintegrator : CRInventoryItem
{

    public CRINVdisintegrator() : base()
    {
        saveName = "inventory_disintegrator";
        setupAsGun("disintegrator");
        setSprite("inv_disintegrator");
        maxStack = 1;
        hoverInfo = "disintegrator";
        maxStack = 1;
        isEquip = true;
        detailString = "Nanobot fluid designed to slowly destroy ship hulls. Slow reload time. Deals heavy damage over time. Req. 3 energy";
        itemName = "disintegrator";
        cost = 10000;
        sellCost = 4000;
    }
}



/// <summary>
/// Plain item: it calls neither setupAsGun nor setupAsShipStation and sets no isEquip, so only the
/// base fields describe it.
/// </summary>
public class CRINVdogbone : CRInventoryItem
{


    public CRINVdogbone() : base()
    {
        setSprite("dogtreat");
        saveName = "dogtreat";
        hoverInfo = "Dog Treat";
        maxStack = 1;
        detailString = "A Crunchy Dog Treat.";
        itemName = "Dog Treat";
        cost = 500;
        sellCost = 250;
    }
}

/// <summary>
/// Matches GUNempclassone (gunString emp_one); the 2 energy in the text equals that gun's
/// costToPower.
/// </summary>
public class CRINVemp_human_one : CRInventoryItem
{


    public CRINVemp_human_one() : base()
    {
        saveName = "inventory_emp_one";
        setupAsGun("emp_one");
        setSprite("emp1");
        hoverInfo = "emp";
        isEquip = true;
        maxStack = 4;
        detailString = "Low yield EMP. Disables enemy weapons and engines for a very short time. Req. 2 energy";
        itemName = "Small EMP Generator";
        cost = 6000;
        sellCost = 450;
    }
}




/// <summary>
/// First engineering tier, 2000 to buy and 750 on sale. The second and third tiers raise both the
/// price and the energy stated in the text.
/// </summary>
public class CRINVengineering_human_one : CRInventoryItem
{

    public CRINVengineering_human_one() : base()
    {
        saveName = "inventory_station_engineering_huaman_one";
        setSprite("inv_eng1");
        setupAsShipStation("station_engineering_huaman_one");
        hoverInfo = "engineering";
        maxStack = 4;
        detailString = "Slightly increases repair speeds and slowly repairs armor over time. Req. 1 energy.";
        itemName = "Engineering";
        cost = 2000;
        sellCost = 750;
    }
}
/// <summary>
/// Third engineering tier, with maxStack 2 and the 8000/3000 price shared by the scanner and
/// navigation MkIII stations.
/// </summary>
public class CRINVengineering_human_three : CRInventoryItem
{

    public CRINVengineering_human_three() : base()
    {
        saveName = "inventory_station_engineering_huaman_three";
        setSprite("inv_eng3");
        setupAsShipStation("station_engineering_huaman_three");
        hoverInfo = "engineering";
        maxStack = 2;
        detailString = "Greatly increases repair speeds and quickly repairs armor over time. Req. 2 energy.";
        itemName = "Engineering MkIII";
        cost = 8000;
        sellCost = 3000;
    }
}

/// <summary>
/// Second engineering tier, priced at 4000, between tier one (2000) and tier three (8000).
/// </summary>
public class CRINVengineering_human_two : CRInventoryItem
{

    public CRINVengineering_human_two() : base()
    {
        saveName = "inventory_station_engineering_huaman_two";
        setSprite("INV_engblock");
        setupAsShipStation("station_engineering_huaman_two");
        hoverInfo = "engineering";
        maxStack = 4;
        detailString = "Moderately increases repair speeds and repairs armor over time. Req. 2 energy.";
        itemName = "Engineering MkII";
        cost = 4000;
        sellCost = 1500;
    }
}


/// <summary>
/// First entertainment tier; at 750 it is tied with the fridge as the cheapest station here.
/// </summary>
public class CRINVentertainment_human_one : CRInventoryItem
{


    public CRINVentertainment_human_one() : base()
    {
        saveName = "inventory_station_entertainment_huaman_one";
        setupAsShipStation("station_entertainment_huaman_one");
        setSprite("inv_juke");
        hoverInfo = "Jukebox";
        maxStack = 4;
        detailString = "Low quality entertainment. Req. 1 energy.";
        itemName = "Jukebox";
        cost = 750;
        sellCost = 150;
    }
}

/// <summary>
/// Third entertainment tier: maxStack 2, 4000 to buy and 1500 on sale.
/// </summary>
public class CRINVentertainment_human_three : CRInventoryItem
{


    public CRINVentertainment_human_three() : base()
    {
        saveName = "inventory_station_entertainment_huaman_three";
        setupAsShipStation("station_entertainment_huaman_three");
        setSprite("inv_entertainment3");
        hoverInfo = "Game Console";
        maxStack = 2;
        detailString = "Highly advanced Enertainment. Req. 3 energy.";
        itemName = "Game Console";
        cost = 4000;
        sellCost = 1500;
    }
}

/// <summary>
/// Second entertainment tier; its cost of 1500 and sell price of 250 equal those of the second food
/// tier.
/// </summary>
public class CRINVentertainment_human_two : CRInventoryItem
{


    public CRINVentertainment_human_two() : base()
    {
        saveName = "inventory_station_entertainment_huaman_two";
        setupAsShipStation("station_entertainment_huaman_two");
        setSprite("tv");
        hoverInfo = "Tv";
        maxStack = 4;
        detailString = "Moderate Entertainment. Req. 2 energy.";
        itemName = "Tv";
        cost = 1500;
        sellCost = 250;
    }
}

/// <summary>
/// Matches GUNewarclassone, whose condition carries the "-Accuracy" hover text; the 2 energy in the
/// text equals that gun's costToPower.
/// </summary>
public class CRINVewar_human_one : CRInventoryItem
{


    public CRINVewar_human_one() : base()
    {
        saveName = "inventory_ewar_one";
        setupAsGun("ewar_one");
        setSprite("ewarone");
        hoverInfo = "ewar";
        maxStack = 4;
        isEquip = true;
        detailString = "Low power dish which can scramble enemy sensors.  Reduces enemy accuracy for a short time. Req. 2 energy.";
        itemName = "Small E-WAR dish";
        cost = 1300;
        sellCost = 550;
    }
}

/// <summary>
/// First food tier, priced like the jukebox at 750 to buy and 150 on sale.
/// </summary>
public class CRINVfood_human_one : CRInventoryItem
{


    public CRINVfood_human_one() : base()
    {
        saveName = "inventory_station_food_huaman_one";
        setupAsShipStation("station_food_huaman_one");
        setSprite("inv_fridge");
        hoverInfo = "Food";
        maxStack = 4;
        detailString = "Low quality food. Req. 1 energy.";
        itemName = "Fridge";
        cost = 750;
        sellCost = 150;
    }
}
/// <summary>
/// Third food tier. At 6000 it costs less than the 8000 MkIII engineering, scanner and navigation
/// stations.
/// </summary>
public class CRINVfood_human_three : CRInventoryItem
{


    public CRINVfood_human_three() : base()
    {
        saveName = "inventory_station_food_huaman_three";
        setupAsShipStation("station_food_huaman_three");
        setSprite("inv_food3");
        hoverInfo = "Food";
        maxStack = 2;
        detailString = "high quality food station. Req. 2 energy.";
        itemName = "Kitchenette";
        cost = 6000;
        sellCost = 2000;
    }
}

/// <summary>
/// Second food tier, 1500 to buy and 250 on sale.
/// </summary>
public class CRINVfood_human_two : CRInventoryItem
{


    public CRINVfood_human_two() : base()
    {
        saveName = "inventory_station_food_huaman_two";
        setupAsShipStation("station_food_huaman_two");
        setSprite("stove");
        hoverInfo = "Food";
        maxStack = 4;
        detailString = "Moderate level Food station. Req. 2 energy.";
        itemName = "Stove";
        cost = 1500;
        sellCost = 250;
    }
}
/// <summary>
/// Matches GUNkillswitch; the 3 energy in the text equals that gun's costToPower.
/// </summary>
public class CRINVkillswitch : CRInventoryItem
{


    public CRINVkillswitch() : base()
    {
        saveName = "inventory_killswitch";
        setupAsGun("killswitch");
        setSprite("inv_killswitch");
        maxStack = 1;
        hoverInfo = "Engine Kill Switch";
        maxStack = 1;
        isEquip = true;
        detailString = "A special encrypted code which can totally cut off enemy engines for a short time. Req. 3 energy.";
        itemName = "Engine Kill Switch";
        cost = 20000;
        sellCost = 4000;
    }
}



/// <summary>
/// Second medical tier: 1500 to buy and 700 on sale, priced between the 1000 box and the 4000 vat.
/// </summary>
public class CRINVmedcial_human_2 : CRInventoryItem
{

    public CRINVmedcial_human_2() : base()
    {
        saveName = "inventory_station_medical_huaman_two";
        setSprite("INVmed2");
        setupAsShipStation("station_medical_huaman_two");
        hoverInfo = "medical";
        maxStack = 4;
        detailString = "Moderately heals crew when used. Req. 2 energy.";
        itemName = "Med Bay";
        cost = 1500;
        sellCost = 700;
    }
}

/// <summary>
/// First medical tier, 1000 to buy and 200 on sale.
/// </summary>
public class CRINVmedical_human_one : CRInventoryItem
{

    public CRINVmedical_human_one() : base()
    {
        saveName = "inventory_station_medical_huaman_one";
        setSprite("INVmed1");
        setupAsShipStation("station_medical_huaman_one");
        hoverInfo = "medical";
        maxStack = 4;
        detailString = "Slowly heals crew when used. Energy: 1";
        itemName = "Medical Box";
        cost = 1000;
        sellCost = 200;
    }
}

/// <summary>
/// Third medical tier, with maxStack 2 like the other MkIII stations.
/// </summary>
public class CRINVmedical_human_three : CRInventoryItem
{

    public CRINVmedical_human_three() : base()
    {
        saveName = "inventory_station_medical_huaman_three";
        setSprite("inv_med3");
        setupAsShipStation("station_medical_huaman_three");
        hoverInfo = "medical";
        maxStack = 2;
        detailString = "Quickly heals crew when used. Req. 2 energy.";
        itemName = "Med Vat";
        cost = 4000;
        sellCost = 1500;
    }
}
/// <summary>
/// Matches GUNmissileClassOne: the 12 damage and 1 energy in the text equal its attackPower and
/// costToPower.
/// </summary>
public class CRINVmissile_human_one : CRInventoryItem
{


    public CRINVmissile_human_one() : base()
    {
        saveName = "inventory_missile_one";
        setupAsGun("missile_one");
        setSprite("missileone");
        hoverInfo = "missile";
        maxStack = 4;
        isEquip = true;
        detailString = "Powerful Unguided rockets. 12 damage. Req: 1 energy.";
        itemName = "Rocket Pod";
        cost = 2000;
        sellCost = 750;
    }
}
/// <summary>
/// Matches GunMissileClassTwo: "2x 15 damage" is attackPower 15 with shotNumber 2, and the 2 energy
/// equals costToPower. It shares the itemName "Rocket Pod" with the tier-one item, so only saveName
/// tells them apart.
/// </summary>
public class CRINVmissile_human_two : CRInventoryItem
{


    public CRINVmissile_human_two() : base()
    {
        saveName = "inventory_missile_two";
        setupAsGun("missile_two");
        setSprite("missiletwo");
        hoverInfo = "missile";
        maxStack = 4;
        isEquip = true;
        detailString = "Dual Rocket Cannons. 2x 15 damage. Req. 2 energy.";
        itemName = "Rocket Pod";
        cost = 5000;
        sellCost = 750;
    }
}
/// <summary>
/// Matches GUNmissileKaidun: the 15 damage and 1 energy in the text equal its attackPower and
/// costToPower.
/// </summary>
public class CRINVmissile_kaidun : CRInventoryItem
{


    public CRINVmissile_kaidun() : base()
    {
        saveName = "inventory_missile_kaidun";
        setupAsGun("missile_kaidun");
        setSprite("missilekaidun");
        hoverInfo = "missile";
        maxStack = 4;
        isEquip = true;
        detailString = "Experimental Kaidun rockets. 15 damage. req. 1 energy.";
        itemName = "NX Rocket";
        cost = 4500;
        sellCost = 1000;
    }
}
/// <summary>
/// Matches GUNnanodeconstructor (gunString nano_Deconstructor), which deals its damage through a
/// damage-over-time condition.
/// </summary>
public class CRINVnanoDeconstructor : CRInventoryItem
{


    public CRINVnanoDeconstructor() : base()
    {
        saveName = "inventory_nano_Deconstructor";
        setupAsGun("nano_Deconstructor");
        setSprite("nanodecon");
        hoverInfo = "nano";
        isEquip = true;
        maxStack = 4;
        detailString = "Illegal nanobot weapon. Deals minor damage over time to the enemy. Req. 2 energy";
        itemName = "Nano-Deconstructor";
        cost = 5000;
        sellCost = 1900;
    }
}

/// <summary>
/// First navigation tier, 2000 to buy and 500 on sale.
/// </summary>
public class CRINVnavigation_human_one : CRInventoryItem
{


    public CRINVnavigation_human_one() : base()
    {
        saveName = "inventory_station_navigation_huaman_one";
        setSprite("inv_nav1");
        setupAsShipStation("station_navigation_huaman_one");
        hoverInfo = "navigation";
        maxStack = 4;
        detailString = "Slightly Improves engine speed for the Fleet. Req. 1 energy.";
        itemName = "Navigation";
        cost = 2000;
        sellCost = 500;
    }
}

/// <summary>
/// Third navigation tier, with maxStack 2, priced like the other 8000/3000 MkIII stations.
/// </summary>
public class CRINVnavigation_three : CRInventoryItem
{


    public CRINVnavigation_three() : base()
    {
        saveName = "inventory_station_navigation_huaman_three";
        setSprite("INV_nav3");
        setupAsShipStation("station_navigation_huaman_three");
        hoverInfo = "navigation";
        maxStack = 2;
        detailString = "Greatly Improves engine speed for the Fleet. Req. 2 energy.";
        itemName = "Navigation MKIII";
        cost = 8000;
        sellCost = 3000;
    }
}

/// <summary>
/// Matches GUNnuke: the 60 damage and 3 energy in the text equal its attackPower and costToPower.
/// </summary>
public class CRINVnuke : CRInventoryItem
{


    public CRINVnuke() : base()
    {
        saveName = "inventory_nuke";
        setupAsGun("nuke");
        setSprite("invnuke");
        maxStack = 1;
        hoverInfo = "nuke";
        maxStack = 1;
        isEquip = true;
        detailString = "Deadly atomic explosive. Very slow reload time. 60 damage. Req. 3 energy.";
        itemName = "Nuke";
        cost = 25000;
        sellCost = 4000;
    }
}
/// <summary>
/// Matches GUNoverloader, whose costToPower of 1 equals the energy in the text.
/// </summary>
public class CRINVoverloader : CRInventoryItem
{


    public CRINVoverloader() : base()
    {
        saveName = "inventory_overloader";
        setupAsGun("overloader");
        setSprite("overloader");
        maxStack = 1;
        hoverInfo = "Engine Overloader";
        maxStack = 1;
        isEquip = true;
        detailString = "Overloads enemy inertial dampening.  Slightly reduces enemy engine speed. Req. 1 energy.";
        itemName = "Overloader";
        cost = 5000;
        sellCost = 2000;
    }
}
/// <summary>
/// Matches GUNparticleClassOne. "1.5 x Weapon Energy" is that gun's energyMultiplyer, so damage
/// scales with the firing ship's weaponEnergy.
/// </summary>
public class CRINVparticle_human_one : CRInventoryItem
{


    public CRINVparticle_human_one() : base()
    {
        saveName = "inventory_particle_one";
        setupAsGun("particle_one");
        setSprite("particleone");
        hoverInfo = "particle";
        maxStack = 4;
        isEquip = true;
        detailString = "Standard Particle cannon. (1.5 x Weapon Energy) damage. Req. 1 energy.";
        itemName = "Particle 1";
        cost = 2000;
        sellCost = 800;
    }
}

/// <summary>
/// Matches GUNparticleclasstwo: its multiplier of 2 and energy of 2 equal the figures in the text.
/// </summary>
public class CRINVparticle_human_two : CRInventoryItem
{


    public CRINVparticle_human_two() : base()
    {
        saveName = "inventory_particle_two";
        setupAsGun("particle_two");
        setSprite("particletwo");
        hoverInfo = "particle";
        maxStack = 4;
        isEquip = true;
        detailString = "Powerful Particle cannon. Fast reload time. (2 x Weapon Energy) damage. Req. 2 energy.";
        itemName = "Particle II";
        cost = 6000;
        sellCost = 1700;
    }
}

/// <summary>
/// Matches GUNparticleKursha, with multiplier 1.8 and energy 1. Its saveName,
/// inventory_particle_kursha, equals that gun's inventoryString.
/// </summary>
public class CRINVparticle_kursha_one : CRInventoryItem
{


    public CRINVparticle_kursha_one() : base()
    {
        saveName = "inventory_particle_kursha";
        setupAsGun("particle_kursha");
        setSprite("particlekursha");
        hoverInfo = "particle";
        maxStack = 4;
        isEquip = true;
        detailString = "Kursha Particle cannon. Fast reload time. (1.8 x Weapon Energy) damage. Req. 1 energy.";
        itemName = "Particle-ADV";
        cost = 3500;
        sellCost = 2000;
    }
}
