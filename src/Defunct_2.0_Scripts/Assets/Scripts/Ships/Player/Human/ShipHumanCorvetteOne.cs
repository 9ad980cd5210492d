/// <summary>
/// Configures the Old Empire corvette. The constructor calls setupShipData, which sets the
/// inherited Ship fields from literals, including unknownName, then adds four debris pieces and one
/// medium engine effect; no value depends on input.
/// </summary>
public class Ship_human_corvette_one : Ship
{
	public Ship_human_corvette_one()
	{
		this.setupShipData();
	}
	public void setupShipData()
	{
		SetupShipAppearance ("Atlases/tileset_human", "Ships/", "humancorvette.tmx", "ship_human_corvette2");
		setupBaseStats(0, 100, 11, 8, 4.5f, 3);
		this.cargoPods = 1;
		this.race = "human";
		this.size = 1;
		this.scanTime = 25;
		this.scanTImeOG = scanTime;
		setAdjustedBaseSpritePositionContainer (156, 57);
		secondspriteColor = DBmedgrey ();
		this.shipSaveName = "human_corvette_one";

		this.iconString = "icon_ship_human_corvette1";

		this.detailScanString = "scan_detailed_milcorv";
		this.oulineScanString = "scan_outline_milcorv";
		this.cost = 17000;
		this.shipName = "Old Empire Corvette";
		this.unknownName = "Unknown Corvette";
		this.debrisAmount = 15;

		this.addDestructionGraphic ("shipdebris_human_corvette_mk1-2", new UnityEngine.Vector2(148,57));
		this.addDestructionGraphic ("shipdebris_human_corvette_mk1-1", new UnityEngine.Vector2(45,40));
		this.addDestructionGraphic ("shipdebris_human_corvette_mk1-3", new UnityEngine.Vector2(280,70));
		this.addDestructionGraphic ("shipdebris_human_corvette_mk1-4", new UnityEngine.Vector2(0,20));

		this.description = "The old Empire Corvette is commonly salvaged from old scrapyards and repaired for use in civilian deployments.";
		// This is fixed text, separate from setupBaseStats. Its shields, armor, energy and gun
		// slot figures repeat that call's first, second, third and last arguments (0, 100, 11, 3),
		// so edit both together.
		this.statstring = "Energy: 11 -  Speed: class 3 - Armor: 100 - Shields: 0 - GUN SLOTS: 3";

		ShipEngineEffect eff2 = new ShipEngineEffect();
		eff2.SetAsMedium();
		// The position is fixed at adjX + 316 and adjY - 18 at the moment this runs.
		eff2.x = this.adjX + 316;
		eff2.y = this.adjY - 18;
		this.engineeffects.Add(eff2);
	}
}
