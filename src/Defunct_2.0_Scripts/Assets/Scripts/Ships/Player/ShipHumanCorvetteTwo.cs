/// <summary>
/// Configures the human corvette MKII. The constructor calls setupShipData, which assigns the
/// inherited Ship fields from literals, then adds four debris pieces and one medium engine effect.
/// </summary>
public class ship_human_corvette_two : Ship
{
	public ship_human_corvette_two()
	{
		this.setupShipData();
	}
	public void setupShipData()
	{
		SetupShipAppearance ("Atlases/tileset_human", "Ships/", "humancorvettetwo.tmx", "ship_human_corvette1");
		// The arguments 15, 80, 11 and 2 reappear in statstring as shields, armor, energy and gun
		// slots. The 5.5f is a float literal, so that parameter takes fractional values.
		setupBaseStats(15, 80, 11, 8, 5.5f, 2);
		this.cargoPods = 1;
		this.race = "human";
		this.size = 1;
		this.scanTime = 27;
		// Copies the 27 set just above, so it must stay after that assignment.
		this.scanTImeOG = scanTime;
		setAdjustedBaseSpritePositionContainer(156,57);
		this.shipSaveName = "human_corvette_two";
	this.secondspriteColor = DBblue ();
		this.detailScanString = "scan_detailed_milcorv2";
		this.oulineScanString = "scan_outline_milcorv2";
		this.cost = 20000;
		this.shipName = "Human Corvette MKII";
		this.description = "The human's first foray into ship design. It takes cues from old empire designs, but sports modern and alien technology.";
		this.statstring = "Energy: 11 -  Speed: class 4.5 - Armor: 80 - Shields: 15 - GUN SLOTS: 2";
		this.debrisAmount = 17;
		this.addDestructionGraphic ("shipdebris_human_corvette_mk2-2", new UnityEngine.Vector2(135,90));
		this.addDestructionGraphic ("shipdebris_human_corvette_mk2-3", new UnityEngine.Vector2(35,42));
		this.addDestructionGraphic ("shipdebris_human_corvette_mk2-4", new UnityEngine.Vector2(120,60));
		this.addDestructionGraphic ("shipdebris_human_corvette_mk2-1", new UnityEngine.Vector2(240,40));
		this.iconString = "icon_ship_human_corvette2";
		ShipEngineEffect eff2 = new ShipEngineEffect();
		eff2.SetAsMedium();
		eff2.x = this.adjX + 315;
		eff2.y = this.adjY - 17;
		this.engineeffects.Add(eff2);
	}
}
