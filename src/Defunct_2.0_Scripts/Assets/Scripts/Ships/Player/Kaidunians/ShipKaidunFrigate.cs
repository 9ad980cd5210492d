/// <summary>
/// Sets up the kaidun frigate through setupShipData, which the constructor calls: a size 3 hull,
/// one cargo pod, five debris sprites, and two medium engine effects at the same x, at adjY - 30
/// and adjY + 30, both with goesInfront false. scanTImeOG takes scanTime's value when it is
/// assigned, so scanTime must be set first. The engine positions likewise depend on adjX and adjY
/// after setAdjustedBaseSpritePositionContainer. The statstring is a literal not derived from the
/// setupBaseStats arguments, so change both together.
/// </summary>
public class ship_kaidun_frigate : Ship
{
	public ship_kaidun_frigate()
	{
		this.setupShipData();
	}
	public void setupShipData()
	{

		SetupShipAppearance ("Atlases/tileset_kaidun", "Ships/", "kaidunfrigate.tmx", "ship_kaidun_frigate");
		setupBaseStats(0, 180, 16, 12, 5.5f, 4);
		this.cargoPods = 1;
		this.race = "kaidun";
		this.size = 3;
		this.secondspriteColor = DBwhite ();
		this.scanTime = 40;
		this.scanTImeOG = scanTime;
		setAdjustedBaseSpritePositionContainer (160, 80);
		this.addX = 25;
		this.shipSaveName = "kaidun_frigate";
		this.detailScanString = "scan_detailed_kaidunfrig";
		this.oulineScanString = "scan_outline_kaidunfrig";
		this.cost = 45000;
		this.shipName = "Kaidun Frigate";
		this.unknownName = "Unknown frigate";
		this.debrisAmount = 26;
			this.description = "The workhorse of the kaidun fleets. Slow to turn, heavily plated, and roomy enough for a full crew.";
		this.statstring = "Energy: 16 -  Speed: class 5.5 - Armor: 180 - Shields: 0 - GUN SLOTS: 4";
		addDestructionGraphic ("shipdebris_kaidun_frigate1", new UnityEngine.Vector2(60,40));
		addDestructionGraphic ("shipdebris_kaidun_frigate2", new UnityEngine.Vector2(150,110));
		addDestructionGraphic ("shipdebris_kaidun_frigate3", new UnityEngine.Vector2(230,60));
		addDestructionGraphic ("shipdebris_kaidun_frigate4", new UnityEngine.Vector2(290,25));
		addDestructionGraphic ("shipdebris_kaidun_frigate5", new UnityEngine.Vector2(170,20));
		this.iconString = "icon_ship_kaidun_frigate";
		ShipEngineEffect eff2 = new ShipEngineEffect();
		eff2.goesInfront = false;
		eff2.SetAsMedium();
		eff2.x = this.adjX + 370;
		eff2.y = this.adjY - 30;
		this.engineeffects.Add(eff2);

		ShipEngineEffect eff3 = new ShipEngineEffect();
		eff3.goesInfront = false;
		eff3.SetAsMedium();
		eff3.x = this.adjX + 370;
		eff3.y = this.adjY + 30;
		this.engineeffects.Add(eff3);
	}
}
