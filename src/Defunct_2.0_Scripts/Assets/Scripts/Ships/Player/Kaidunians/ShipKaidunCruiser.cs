/// <summary>
/// Configures the Kaidun cruiser. The constructor calls setupShipData, which assigns the inherited
/// Ship fields from literals, then adds seven debris pieces and two medium engine effects, both
/// with goesInfront set to false.
/// </summary>
public class Ship_kaidun_cruiser : Ship
{
	public Ship_kaidun_cruiser()
	{
		this.setupShipData();
	}
	public void setupShipData()
	{

		SetupShipAppearance ("Atlases/tileset_kaidun", "Ships/", "kaiduncruiser.tmx", "ship_kaidun_cruiser");
		setupBaseStats(0, 300, 21, 20, 7, 6);
		this.cargoPods = 1;
		this.race = "kaidun";
		this.size = 5;
		this.secondspriteColor = DBwhite ();
		this.scanTime = 100;
		// Copies the 100 set just above, so it must come after the scanTime line.
		this.scanTImeOG = scanTime;
		setAdjustedBaseSpritePositionContainer (229, 121);
		this.addX = 10;
		this.shipSaveName = "kaidun_cruiser";
		this.detailScanString = "scan_detailed_kaiduncruise";
		this.oulineScanString = "scan_outline_kaiduncruise";
		this.cost = 125000;
		this.shipName = "Kaidun Cruiser";
		this.debrisAmount = 36;
			this.description = "The largest massed produce vessel in the galaxy. Popular for long term missions.";
		// This is fixed text. Its shields, armor, energy and gun slot figures repeat
		// setupBaseStats' first, second, third and last arguments (0, 300, 21, 6), so a stat
		// change needs a matching edit here.
		this.statstring = "Energy: 21 -  Speed: class 6 - Armor: 300 - Shields: 0 - GUN SLOTS: 6";
		addDestructionGraphic ("shipdebris_kaidun_cruiser1", new UnityEngine.Vector2(300,120));
		addDestructionGraphic ("shipdebris_kaidun_cruiser2", new UnityEngine.Vector2(440,180));
		addDestructionGraphic ("shipdebris_kaidun_cruiser3", new UnityEngine.Vector2(410,40));
		addDestructionGraphic ("shipdebris_kaidun_cruiser4", new UnityEngine.Vector2(230,147));
		addDestructionGraphic ("shipdebris_kaidun_cruiser5", new UnityEngine.Vector2(160,20));
		addDestructionGraphic ("shipdebris_kaidun_cruiser6", new UnityEngine.Vector2(60,90));
		addDestructionGraphic ("shipdebris_kaidun_cruiser7", new UnityEngine.Vector2(64,156));
		this.iconString = "icon_ship_kaidun_cruiser";
		ShipEngineEffect eff2 = new ShipEngineEffect();
		eff2.goesInfront = false;
		eff2.SetAsMedium();
		eff2.x = this.adjX + 412;
		eff2.y = this.adjY - 57;
		this.engineeffects.Add(eff2);

		ShipEngineEffect eff3 = new ShipEngineEffect();
		eff3.goesInfront = false;
		eff3.SetAsMedium();
		eff3.x = this.adjX + 426;
		// Unlike eff2's -57, this y offset is +56, so the two effects sit 113 units apart on y, at
		// x offsets 412 and 426.
		eff3.y = this.adjY + 56;
		this.engineeffects.Add(eff3);
	}
}
