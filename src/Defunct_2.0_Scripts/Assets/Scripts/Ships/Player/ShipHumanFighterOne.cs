/// <summary>
/// Sets up the Human A2 fighter directly in its constructor, with no setupShipData. It sets
/// appearance and stats, names and scan strings, six loot-list calls, a half-unit sprite offset and
/// an accuracy of 15, then adds three debris pieces and one medium engine effect.
/// </summary>
public class ship_human_fighter1 : Ship
{
	public ship_human_fighter1()
	{
		SetupShipAppearance ("Atlases/tileset_human", "Ships/", "humanfighterold.tmx", "ship_human_fighter1");
		setupBaseStats(0, 15, 6, 8, 9, 1);
	this.secondspriteColor = DBmedgrey ();
		this.race = "human";
		this.iconString = "icon_ship_human_fighterold";

		showCrewOnDeath = true;
		this.detailScanString = "scan_detailed_milsmallold";
		this.oulineScanString = "scan_outline_milsmallold";
		this.cost = 7500;
		this.shipName = "Human A2 Fighter";
		unknownName = "Unknown fighter";
		this.debrisAmount = 8;
		this.description = "The human fighter is a veteran of the Old Empire war. It sports good armor for its size, but is slower than other vessels in its class.";
		// This is fixed text. Its shields, armor, energy and gun slot figures repeat
		// setupBaseStats' first, second, third and last arguments (0, 15, 6, 1), so edit both
		// together.
		this.statstring = "Energy: 6 -  Speed: class 8 - Armor: 15 - Shields: 0 - GUN SLOTS: 1";
		this.scanTime = 23;

		//ITEM LIST


		addItemToLootList("inventory_station_tactical_huaman_two", "tactical");
		addItemToLootList("inventory_missile_one", "missile");


		// The same pair is passed four times, so together with the two calls above, four of the
		// six loot-list calls name armorplates.
		addItemToLootList("armorplates", "repair plates");
		addItemToLootList("armorplates", "repair plates");
		addItemToLootList("armorplates", "repair plates");
		addItemToLootList("armorplates", "repair plates");


		setAdjustedBaseSpritePositionContainer(50.5f,25.5f);
		this.baseAccuracy = 15;

		this.shipSaveName = "human_fighter1";

		this.addDestructionGraphic ("shipdebris_human_fighter_old_1", new UnityEngine.Vector2(84,27));
		this.addDestructionGraphic ("shipdebris_human_fighter_old_2", new UnityEngine.Vector2(-60,31));
		this.addDestructionGraphic ("shipdebris_human_fighter_old_3", new UnityEngine.Vector2(32,65));

		ShipEngineEffect eff2 = new ShipEngineEffect();
		eff2.SetAsMedium();
		eff2.x = this.adjX + 264;
		eff2.y = this.adjY - 8;
		this.engineeffects.Add(eff2);
	}
}
