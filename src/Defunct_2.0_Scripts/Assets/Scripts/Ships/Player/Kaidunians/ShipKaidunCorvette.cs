/// <summary>
/// Sets up the kaidun corvette through the public setupShipData, which the constructor calls and
/// which can be called again on an existing instance. Order matters inside it: scanTImeOG copies
/// scanTime at the moment of assignment, and the engine effect reads adjX and adjY after
/// setAdjustedBaseSpritePositionContainer has run. The statstring is a hand-written literal that
/// repeats the stats, so keep it in step with setupBaseStats. Four debris sprites are registered
/// with their offsets.
/// </summary>
public class ship_kaidun_corvette : Ship
{
	public ship_kaidun_corvette()
	{
		this.setupShipData();
	}
	public void setupShipData()
	{

		SetupShipAppearance ("Atlases/tileset_kaidun", "Ships/", "kaiduncorvette.tmx", "ship_kaidun_corvette");
		setupBaseStats(0, 110, 12, 8, 4.5f, 2);
		this.cargoPods = 1;
		this.race = "kaidun";
		this.size = 1;
		this.secondspriteColor = DBwhite ();
		this.scanTime = 30;
		this.scanTImeOG = scanTime;
		setAdjustedBaseSpritePositionContainer (128, 48);
		this.addX = 20;
		this.shipSaveName = "kaidun_corvette";
		this.detailScanString = "scan_detailed_kaiduncorv";
		this.oulineScanString = "scan_outline_kaiduncorv";
		this.cost = 19000;
		this.shipName = "Kaidun Corvette";
		this.unknownName = "Unknown corvette";
		this.debrisAmount = 18;
			this.description = "A sturdy kaidun escort. It carries no shields, but its thick hull plating shrugs off light fire.";
		this.statstring = "Energy: 12 -  Speed: class 4.5 - Armor: 110 - Shields: 0 - GUN SLOTS: 2";
		addDestructionGraphic ("shipdebris_kaidun_corvette1", new UnityEngine.Vector2(45,30));
		addDestructionGraphic ("shipdebris_kaidun_corvette2", new UnityEngine.Vector2(120,70));
		addDestructionGraphic ("shipdebris_kaidun_corvette3", new UnityEngine.Vector2(190,40));
		addDestructionGraphic ("shipdebris_kaidun_corvette4", new UnityEngine.Vector2(220,20));
		this.iconString = "icon_ship_kaidun_corvette";
		ShipEngineEffect eff2 = new ShipEngineEffect();
		eff2.SetAsMedium();
		eff2.x = this.adjX + 300;
		eff2.y = this.adjY - 12;
		this.engineeffects.Add(eff2);
	}
}
