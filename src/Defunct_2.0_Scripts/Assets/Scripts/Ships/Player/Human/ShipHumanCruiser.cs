/// <summary>
/// Configures the human cruiser. The constructor calls setupShipData, which sets the inherited Ship
/// fields from literals, adds five debris pieces and two medium engine effects, and assigns the
/// icon last.
/// </summary>
public class Ship_human_cruiser : Ship
{
	public Ship_human_cruiser()
	{
		this.setupShipData();
	}
	public void setupShipData()
	{

		SetupShipAppearance ("Atlases/tileset_human", "Ships/", "humancruiser.tmx", "ship_human_cruiser");
		setupBaseStats(50, 150, 22, 19, 7, 6);
		this.cargoPods = 1;
		this.race = "human";
		this.size = 5;
		this.scanTime = 80;
		// Copies the 80 assigned just above, so keep it after that line or it will copy an earlier
		// value.
		this.scanTImeOG = scanTime;
		setAdjustedBaseSpritePositionContainer (239, 91);
		this.addX = 30;
		this.secondspriteColor = DBblue ();
		this.shipSaveName = "human_cruiser";
		this.detailScanString = "scan_detailed_humancruise";
		this.oulineScanString = "scan_outline_humancruise";
		this.cost = 100000;
		this.shipName = "Human Cruiser";
		this.debrisAmount = 32;
			this.description = "The pinnacle of human technology, the only human ship designed soley for combat.";
		this.statstring = "Energy: 22 -  Speed: class 6 - Armor: 150 - Shields: 50 - GUN SLOTS: 6";
		addDestructionGraphic ("shipdebris_human_cruiser1", new UnityEngine.Vector2(155,47));
		addDestructionGraphic ("shipdebris_human_cruiser2", new UnityEngine.Vector2(76,47));
		addDestructionGraphic ("shipdebris_human_cruiser3", new UnityEngine.Vector2(220,100));
		addDestructionGraphic ("shipdebris_human_cruiser4", new UnityEngine.Vector2(399,63));
		addDestructionGraphic ("shipdebris_human_cruiser5", new UnityEngine.Vector2(255,136));
		ShipEngineEffect eff2 = new ShipEngineEffect();
		eff2.SetAsMedium();
		eff2.x = this.adjX + 350;
		eff2.y = this.adjY - 20;
		this.engineeffects.Add(eff2);

		// A second effect at the same x offset (350) as eff2, but with a y offset of -52 instead
		// of -20, so the two sit 32 units apart on y.
		ShipEngineEffect eff3 = new ShipEngineEffect();
		eff3.SetAsMedium();
		eff3.x = this.adjX + 350;
		eff3.y = this.adjY - 52;
		this.engineeffects.Add(eff3);
		this.iconString = "icon_ship_human_cruiser";
	}
}
