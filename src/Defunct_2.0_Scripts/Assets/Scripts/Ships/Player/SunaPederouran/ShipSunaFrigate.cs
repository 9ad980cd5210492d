/// <summary>
/// Sets up the suna frigate through setupShipData, which the constructor calls: size 3, one cargo
/// pod, four debris sprites, and two small engine effects at the same x. One sits at adjY - 40 with
/// goesInfront false and the other at adjY + 20 with goesInfront true. scanTImeOG copies scanTime
/// when assigned, and the engine positions read adjX and adjY after
/// setAdjustedBaseSpritePositionContainer, so keep that order. The statstring literal repeats the
/// setupBaseStats figures by hand.
/// </summary>
public class ship_suna_frigate : Ship
{
	public ship_suna_frigate()
	{
		this.setupShipData();
	}
	public void setupShipData()
	{

		SetupShipAppearance ("Atlases/tileset_sunaship", "Ships/", "sunafrigate.tmx", "ship_suna_frigate");
		setupBaseStats(120, 25, 18, 12, 6, 2);
		this.cargoPods = 1;
		this.size = 3;
		this.race = "suna";
		this.showCrewOnDeath = true;
		this.scanTime = 40;
		this.scanTImeOG = scanTime;
		setAdjustedBaseSpritePositionContainer(152, 64);
		this.shipSaveName = "suna_frigate";

		this.addX = 25;
		this.detailScanString = "scan_detailed_sunafrig";
		this.oulineScanString = "scan_outline_sunafrig";
		this.cost = 48000;
		this.shipName = "Suna Frigate";
		this.unknownName = "Unknown frigate";
		this.debrisAmount = 22;
		this.description = "The suna frigate carries a colony's worth of suna between worlds, behind shields few ships can match.";
		this.statstring = "Energy: 18 -  Speed: class 6 - Armor: 25 - Shields: 120 - GUN SLOTS: 2";
		this.addDestructionGraphic ("shipdebris_suna_frigate1", new UnityEngine.Vector2(70,50));
		this.addDestructionGraphic ("shipdebris_suna_frigate2", new UnityEngine.Vector2(160,90));
		this.addDestructionGraphic ("shipdebris_suna_frigate3", new UnityEngine.Vector2(220,40));
		this.addDestructionGraphic ("shipdebris_suna_frigate4", new UnityEngine.Vector2(120,20));


		this.iconString = "icon_ship_suna_frigate";


		ShipEngineEffect eff3 = new ShipEngineEffect();
		eff3.goesInfront = false;
		eff3.SetAsSmall();
		eff3.x = this.adjX + 350;
		eff3.y = this.adjY - 40;
		this.engineeffects.Add(eff3);

		ShipEngineEffect eff4 = new ShipEngineEffect();
		eff4.goesInfront = true;
		eff4.SetAsSmall();
		eff4.x = this.adjX + 350;
		eff4.y = this.adjY + 20;
		this.engineeffects.Add(eff4);
	}
}
