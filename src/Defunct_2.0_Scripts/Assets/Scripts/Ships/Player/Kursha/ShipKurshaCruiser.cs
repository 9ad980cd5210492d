/// <summary>
/// Configures the Kursha cruiser. The constructor calls setupShipData, which assigns the inherited
/// Ship fields from literals, adds six debris pieces, sets the icon, and then adds one medium
/// engine effect followed by two small ones.
/// </summary>
public class Ship_kursha_cruiser : Ship
{
	public Ship_kursha_cruiser()
	{
		this.setupShipData();
	}
	public void setupShipData()
	{
		SetupShipAppearance ("Atlases/tileset_kurshaship", "Ships/", "kurshacruiser.tmx", "ship_kursha_cruiser");
		setupBaseStats(100, 100, 23, 20, 8, 5);
		this.cargoPods = 1;
		this.size = 5;
		this.race = "kursha";
		this.scanTime = 90;
		this.scanTImeOG = scanTime;
		setAdjustedBaseSpritePositionContainer(221, 76.5f);

		this.secondspriteColor = DBred();
		this.shipSaveName = "kursha_cruiser";

		this.addX = 40;
		this.detailScanString = "scan_detailed_kurshacruise";
		this.oulineScanString = "scan_outline_kurshacruise";

		this.cost = 150000;
		this.shipName = "Kursha Cruiser";
		this.unknownName = "Unknown corvette";
		this.debrisAmount = 34;
			this.description = "The kursha cruiser is one of the first cruiser class vessels ever deployed.";
		// This is fixed text. Its shields, armor, energy and gun slot figures repeat
		// setupBaseStats' first, second, third and last arguments (100, 100, 23, 5), so a change
		// to one needs the other updated.
		this.statstring = "Energy: 23 -  Speed: class 7 - Armor: 100 - Shields: 100 - GUN SLOTS: 5";
		this.addDestructionGraphic ("shipdebris_kursha_cruiser1", new UnityEngine.Vector2(305,42));
		this.addDestructionGraphic ("shipdebris_kursha_cruiser2", new UnityEngine.Vector2(404,42));
		this.addDestructionGraphic ("shipdebris_kursha_cruiser3", new UnityEngine.Vector2(40,31));
		this.addDestructionGraphic ("shipdebris_kursha_cruiser4", new UnityEngine.Vector2(150,42));
		this.addDestructionGraphic ("shipdebris_kursha_cruiser5", new UnityEngine.Vector2(198,108));
		this.addDestructionGraphic ("shipdebris_kursha_cruiser6", new UnityEngine.Vector2(107,108));
		this.iconString = "icon_ship_kursha_cruiser";

		ShipEngineEffect eff2 = new ShipEngineEffect();
		eff2.SetAsMedium();
		eff2.x = this.adjX + 504;
		eff2.y = this.adjY - 27 ;
		this.engineeffects.Add(eff2);

		ShipEngineEffect eff3 = new ShipEngineEffect();
		// eff3 and eff4 set goesInfront to true, while eff2 never assigns it and so keeps whatever
		// value a new ShipEngineEffect starts with.
		eff3.goesInfront = true;
		eff3.SetAsSmall();
		eff3.x = this.adjX + 468;
		eff3.y = this.adjY - 41;
		this.engineeffects.Add(eff3);

		ShipEngineEffect eff4 = new ShipEngineEffect();
		eff4.goesInfront = true;
		eff4.SetAsSmall();
		// Same x offset (468) as eff3, with a y offset of -16 against eff3's -41, placing the two
		// small effects 25 units apart on y.
		eff4.x = this.adjX + 468;
		eff4.y = this.adjY - 16;
		this.engineeffects.Add(eff4);
	}
}
