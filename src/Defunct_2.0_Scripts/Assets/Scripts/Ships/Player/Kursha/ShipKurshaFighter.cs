/// <summary>
/// Sets up the Kursha fighter directly in its constructor, with no setupShipData. It sets
/// appearance and stats, names and scan strings, six loot-list calls, the sprite offset and an
/// accuracy of 15, then adds three debris pieces and two small engine effects.
/// </summary>
public class Ship_kursha_fighter : Ship
{
	public Ship_kursha_fighter()
	{
		SetupShipAppearance ("Atlases/tileset_human", "Ships/", "kurshafighter.tmx", "ship_kursha_fighter");
		setupBaseStats(10, 5, 7, 8, 8, 1);
		this.race = "kursha";
		this.iconString = "icon_ship_kursha_fighter";

		showCrewOnDeath = true;
		this.detailScanString = "scan_detailed_kurshafighter";
		this.oulineScanString = "scan_outline_kurshafighter";
		this.cost = 9000;
		this.shipName = "Kursha Fighter";
		unknownName = "Unknown fighter";
		this.debrisAmount = 4;
			this.description = "The kursha fighter is a rare sight, usually only deployed in light policing duties.";
		// This is plain text, separate from setupBaseStats. Its shields, armor, energy and gun
		// slot figures repeat that call's first, second, third and last arguments (10, 5, 7, 1),
		// so both must be edited together.
		this.statstring = "Energy: 7 -  Speed: class 8 - Armor: 5 - Shields: 10 - GUN SLOTS: 1";
		this.scanTime = 25;

		//ITEM LIST


		addItemToLootList("inventory_station_tactical_huaman_two", "tactical");
		addItemToLootList("inventory_missile_one", "missile");


		addItemToLootList("armorplates", "repair plates");
		addItemToLootList("armorplates", "repair plates");
		addItemToLootList("armorplates", "repair plates");
		addItemToLootList("armorplates", "repair plates");


		setAdjustedBaseSpritePositionContainer(25.5f,41);
		this.baseAccuracy = 15;

		this.shipSaveName = "kursha_fighter";

		this.addDestructionGraphic ("shipdebris_kursha_fighter3", new UnityEngine.Vector2(32,45));
		this.addDestructionGraphic ("shipdebris_kursha_fighter1", new UnityEngine.Vector2(13,42));
		this.addDestructionGraphic ("shipdebris_kursha_fighter2", new UnityEngine.Vector2(80,41));

		ShipEngineEffect eff2 = new ShipEngineEffect();
		eff2.SetAsSmall();
		eff2.x = this.adjX + 312;
		eff2.y = this.adjY - 16;
		this.engineeffects.Add(eff2);

		ShipEngineEffect eff3 = new ShipEngineEffect();
		eff3.SetAsSmall();
		eff3.x = this.adjX + 312;
		// Same x offset of 312 as eff2, with y offsets of -16 and +15, so the two effects sit 31
		// units apart on y.
		eff3.y = this.adjY + 15;
		this.engineeffects.Add(eff3);
	}

}
