/// <summary>
/// Configures the human space shuttle entirely in its constructor: sprite atlas and map, base
/// stats, scan sprites, price, names, text, three debris sprites with offsets, and one medium
/// engine effect. The statstring is a literal that nothing links to setupBaseStats, so its figures
/// have to be edited by hand alongside it. The engine position reads adjX and adjY after
/// setAdjustedBaseSpritePositionContainer has run. cargoPods, size, addX and scanTImeOG are not set
/// here.
/// </summary>
public class ship_spaceshuttle : Ship
{
	public ship_spaceshuttle()
	{
		SetupShipAppearance ("Atlases/tileset_human", "Ships/", "spaceshuttle.tmx", "ship_spaceshuttle");
		setupBaseStats(0, 30, 6, 8, 3, 1);
		this.secondspriteColor = DBlightgrey ();
		this.race = "human";
		this.iconString = "icon_ship_spaceshuttle";

		showCrewOnDeath = true;
		this.detailScanString = "scan_detailed_spaceshuttle";
		this.oulineScanString = "scan_outline_spaceshuttle";
		this.cost = 4000;
		this.shipName = "Space Shuttle";
		unknownName = "Unknown fighter";
		this.debrisAmount = 8;
		this.description = "An ancient orbiter from Earth's first days in space. Against all odds it still flies, if slowly.";
		this.statstring = "Energy: 6 -  Speed: class 3 - Armor: 30 - Shields: 0 - GUN SLOTS: 1";
		this.scanTime = 23;

		setAdjustedBaseSpritePositionContainer(64, 24);
		this.baseAccuracy = 15;

		this.shipSaveName = "spaceshuttle";

		this.addDestructionGraphic ("shipdebris_spaceshuttle1", new UnityEngine.Vector2(30,30));
		this.addDestructionGraphic ("shipdebris_spaceshuttle2", new UnityEngine.Vector2(80,20));
		this.addDestructionGraphic ("shipdebris_spaceshuttle3", new UnityEngine.Vector2(110,35));

		ShipEngineEffect eff2 = new ShipEngineEffect();
		eff2.SetAsMedium();
		eff2.x = this.adjX + 270;
		eff2.y = this.adjY - 4;
		this.engineeffects.Add(eff2);
	}
}
