/// <summary>
/// Sets up the Anoa torch fighter entirely in its constructor, with no separate setupShipData. It
/// sets appearance and base stats first, then names and scan strings, six loot-list calls, the
/// sprite offset and accuracy, three debris pieces and one medium engine effect.
/// </summary>
public class Ship_anoa_fighter : Ship
{
	public Ship_anoa_fighter()
	{
		SetupShipAppearance ("Atlases/tileset_anoaship", "Ships/", "anoafighter.tmx", "ship_anoa_fighter");
		setupBaseStats(0, 18, 5, 8, 6, 1);
		this.race = "anoa";
		this.iconString = "icon_ship_anoa_fighter";

		showCrewOnDeath = true;
		this.detailScanString = "scan_detailed_anoafighter";
		this.oulineScanString = "scan_outline_anoafighter";

		this.cost = 6000;
		this.shipName = "Anoa Torch fighter";
		unknownName = "Unknown fighter";
		this.debrisAmount = 8;
			this.description = "Anoa technology is limited. They often rely on simple torch ships to defend their space.";
	// This is typed text, not built from setupBaseStats. Its shields, armor, energy and gun slot
	// figures repeat that call's first, second, third and last arguments (0, 18, 5, 1), so a stat
	// change needs both lines edited.
	this.statstring = "Energy: 5 -  Speed: class 6 - Armor: 18 - Shields: 0 - GUN SLOTS: 1";
		this.scanTime = 30;

		//ITEM LIST


		addItemToLootList("inventory_station_tactical_huaman_two", "tactical");
		addItemToLootList("inventory_missile_one", "missile");


		// The same pair is passed four times, so with the two calls above, four of the six
		// loot-list calls name armorplates.
		addItemToLootList("armorplates", "repair plates");
		addItemToLootList("armorplates", "repair plates");
		addItemToLootList("armorplates", "repair plates");
		addItemToLootList("armorplates", "repair plates");


		secondspriteColor = DBlightgrey();
		setAdjustedBaseSpritePositionContainer(34.5f,48);
		this.baseAccuracy = 15;

		this.shipSaveName = "anoa_fighter";

		this.addDestructionGraphic ("shipdebris_anoa_fighter1", new UnityEngine.Vector2(82,27));
		this.addDestructionGraphic ("shipdebris_anoa_fighter2", new UnityEngine.Vector2(68,48));
		this.addDestructionGraphic ("shipdebris_anoa_fighter3", new UnityEngine.Vector2(-8,52));

		ShipEngineEffect eff2 = new ShipEngineEffect();
		eff2.SetAsMedium();
		eff2.x = this.adjX + 310;
		eff2.y = this.adjY - 13;
		this.engineeffects.Add(eff2);
	}
}
