/// <summary>
/// Gives the human freighter its fixed data. The constructor delegates to the public setupShipData,
/// which fills the inherited Ship fields with literal stats, strings and price, then adds four
/// debris pieces and one medium engine effect.
/// </summary>
public class Ship_human_Freighter : Ship
{
	public Ship_human_Freighter()
	{
		this.setupShipData();
	}
	/// <summary>
	/// Each run appends to engineeffects, so calling this again on the same object leaves a second
	/// engine effect in the list.
	/// </summary>
	public void setupShipData()
	{
		SetupShipAppearance ("Atlases/tileset_human", "Ships/", "humanfreighter.tmx", "ship_human_freighter");
		setupBaseStats(0, 150, 14, 12, 5.5f, 3);
		this.cargoPods = 1;
		this.race = "human";
		this.size = 3;
		this.secondspriteColor = DBmedgrey ();
		this.scanTime = 30;
		// This must follow the scanTime line so it copies 30 rather than whatever scanTime held
		// before.
		this.scanTImeOG = scanTime;
		setAdjustedBaseSpritePositionContainer (200, 86);
		this.addX = 25;
		this.shipSaveName = "human_freighter";
		this.detailScanString = "scan_detailed_humanfreighter";
		this.oulineScanString = "scan_outline_humanfreighter";
		this.cost = 28000;
		this.shipName = "Human Freighter";
		this.debrisAmount = 25;
			this.description = "The original human frigates were converted into freighters after the war. They support impressive armor and internal space";
		this.statstring = "Energy: 14 -  Speed: class 5 - Armor: 150 - Shields: 0 - GUN SLOTS: 3";
		addDestructionGraphic ("shipdebris_human_freighter1", new UnityEngine.Vector2(250,48));
		addDestructionGraphic ("shipdebris_human_freighter2", new UnityEngine.Vector2(188,119));
		addDestructionGraphic ("shipdebris_human_freighter3", new UnityEngine.Vector2(36,30));
		addDestructionGraphic ("shipdebris_human_freighter4", new UnityEngine.Vector2(200,182));
		this.iconString = "icon_ship_human_freighter";
		ShipEngineEffect eff2 = new ShipEngineEffect();
		eff2.SetAsMedium();
		eff2.x = this.adjX + 370;
		eff2.y = this.adjY - 40;
		this.engineeffects.Add(eff2);
	}

}
