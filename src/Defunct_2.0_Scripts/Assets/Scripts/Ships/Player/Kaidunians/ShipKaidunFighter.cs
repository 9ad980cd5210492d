/// <summary>
/// Fighter set up entirely in its constructor, with crew shown on death, a loot list and a base
/// accuracy.
/// </summary>
public class Ship_kaidun_fighter : Ship
{
	public Ship_kaidun_fighter()
	{
		SetupShipAppearance ("Atlases/tileset_kaidun", "Ships/", "kaidunfighter.tmx", "ship_kaidun_fighter");
		// Shields 0, Armor 16, Energy 6 and GUN SLOTS 2 are repeated in the literal statstring, so
		// keep both in step.
		setupBaseStats(0, 16, 6, 8, 4, 2);
		this.secondspriteColor = DBblue();
		this.race = "kaidun";
		this.iconString = "icon_ship_kaidun_fighter";

		showCrewOnDeath = true;
		this.detailScanString = "scan_detailed_kaidunfighter";
		this.oulineScanString = "scan_outline_kaidunfighter";
		this.cost = 8000;
		this.shipName = "Kaidun Miner Craft";
		unknownName = "Unknown fighter";
		this.debrisAmount = 8;
			this.description = "A slow moving craft designed for mining missions.";
		this.statstring = "Energy: 6 -  Speed: class 4 - Armor: 16 - Shields: 0 - GUN SLOTS: 2";
		this.scanTime = 23;

		//ITEM LIST


		addItemToLootList("inventory_station_tactical_huaman_two", "tactical");
		addItemToLootList("inventory_missile_one", "missile");


		// Four identical calls. If duplicates are kept, repair plates outnumber tactical and
		// missile four to one each.
		addItemToLootList("armorplates", "repair plates");
		addItemToLootList("armorplates", "repair plates");
		addItemToLootList("armorplates", "repair plates");
		addItemToLootList("armorplates", "repair plates");


		setAdjustedBaseSpritePositionContainer (47, 40);
		this.baseAccuracy = 15;

		this.shipSaveName = "kaidun_fighter";



		this.addDestructionGraphic ("shipdebris_kaidun_fighter1", new UnityEngine.Vector2(77,41));
		this.addDestructionGraphic ("shipdebris_kaidun_fighter2", new UnityEngine.Vector2(29,35));
		this.addDestructionGraphic ("shipdebris_kaidun_fighter3", new UnityEngine.Vector2(48,54));

		// A single small effect placed once from adjX + 280 and adjY - 1.
		ShipEngineEffect eff2 = new ShipEngineEffect();
		eff2.SetAsSmall();
		eff2.x = this.adjX + 280;
		eff2.y = this.adjY - 1;
		this.engineeffects.Add(eff2);
	}

}
