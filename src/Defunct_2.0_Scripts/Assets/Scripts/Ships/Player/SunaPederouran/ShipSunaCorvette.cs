/// <summary>
/// Sets up the suna corvette through setupShipData, which the constructor calls. Its statstring
/// lists 80 shields and 20 armor, the same numbers as the first two setupBaseStats arguments, but
/// nothing links them, so edit both together. scanTImeOG copies scanTime when assigned and must
/// follow it. One small engine effect with goesInfront false is placed from adjX and adjY after
/// setAdjustedBaseSpritePositionContainer. Three debris sprites are registered.
/// </summary>
public class ship_suna_corvette : Ship
{
	public ship_suna_corvette()
	{
		this.setupShipData();
	}
	public void setupShipData()
	{

		SetupShipAppearance ("Atlases/tileset_sunaship", "Ships/", "sunacorvette.tmx", "ship_suna_corvette");
		setupBaseStats(80, 20, 13, 8, 5, 2);
		this.cargoPods = 1;
		this.size = 1;
		this.race = "suna";
		this.showCrewOnDeath = true;
		this.scanTime = 30;
		this.scanTImeOG = scanTime;
		setAdjustedBaseSpritePositionContainer(112, 48);
		this.shipSaveName = "suna_corvette";

		this.addX = 20;
		this.detailScanString = "scan_detailed_sunacorv";
		this.oulineScanString = "scan_outline_sunacorv";
		this.cost = 22000;
		this.shipName = "Suna Corvette";
		this.unknownName = "Unknown corvette";
		this.debrisAmount = 16;
			this.description = "A light suna vessel grown around a strong shield emitter. Its thin hull does not forgive a shot that gets through.";
		this.statstring = "Energy: 13 -  Speed: class 5 - Armor: 20 - Shields: 80 - GUN SLOTS: 2";
		this.addDestructionGraphic ("shipdebris_suna_corvette1", new UnityEngine.Vector2(50,40));
		this.addDestructionGraphic ("shipdebris_suna_corvette2", new UnityEngine.Vector2(120,60));
		this.addDestructionGraphic ("shipdebris_suna_corvette3", new UnityEngine.Vector2(180,30));


		this.iconString = "icon_ship_suna_corvette";


		ShipEngineEffect eff3 = new ShipEngineEffect();
		eff3.goesInfront = false;
		eff3.SetAsSmall();
		eff3.x = this.adjX + 280;
		eff3.y = this.adjY - 10;
		this.engineeffects.Add(eff3);
	}
}
