/// <summary>
/// Configures the Suna cruiser. The constructor calls setupShipData, which assigns the inherited
/// Ship fields from literals, turns on showCrewOnDeath, adds six debris pieces, and then adds two
/// small engine effects, one with goesInfront false and one with it true.
/// </summary>
public class Ship_suna_cruiser : Ship
{
	public Ship_suna_cruiser()
	{
		this.setupShipData();
	}
	public void setupShipData()
	{

		SetupShipAppearance ("Atlases/tileset_sunaship", "Ships/", "sunacruiser.tmx", "ship_suna_cruiser");
		setupBaseStats(170, 30, 24, 20, 7, 3);
		this.cargoPods = 1;
		this.size = 5;
		this.race = "suna";
		this.showCrewOnDeath = true;
		this.scanTime = 75;
		// Copies the 75 set just above, so it has to follow the scanTime line.
		this.scanTImeOG = scanTime;
		setAdjustedBaseSpritePositionContainer(181, 86);
		this.shipSaveName = "suna_cruiser";

		this.addX = 25;
		this.detailScanString = "scan_detailed_sunacruise";
		this.oulineScanString = "scan_outline_sunacruise";
		this.cost = 75000;
		this.shipName = "Suna Cruiser";
		this.debrisAmount = 28;
			this.description = "The Suna cruiser is design to send suna en-mass to colonize worlds.";
		// This is plain text, not built from setupBaseStats. Its shields, armor, energy and gun
		// slot figures repeat that call's first, second, third and last arguments (170, 30, 24,
		// 3), so both need changing together.
		this.statstring = "Energy: 24 -  Speed: class 6 - Armor: 30 - Shields: 170 - GUN SLOTS: 3";
		this.addDestructionGraphic ("shipdebris_suna_cruiser1", new UnityEngine.Vector2(262,83));
		this.addDestructionGraphic ("shipdebris_suna_cruiser2", new UnityEngine.Vector2(287,27));
		this.addDestructionGraphic ("shipdebris_suna_cruiser3", new UnityEngine.Vector2(78,27));
		this.addDestructionGraphic ("shipdebris_suna_cruiser4", new UnityEngine.Vector2(169,91));
		this.addDestructionGraphic ("shipdebris_suna_cruiser5", new UnityEngine.Vector2(222,83));
		this.addDestructionGraphic ("shipdebris_suna_cruiser6", new UnityEngine.Vector2(215,122));


		this.iconString = "icon_ship_suna_cruiser";


		ShipEngineEffect eff3 = new ShipEngineEffect();
		eff3.goesInfront = false;
		eff3.SetAsSmall();
		eff3.x = this.adjX + 416;
		eff3.y = this.adjY - 66;
		this.engineeffects.Add(eff3);

		ShipEngineEffect eff4 = new ShipEngineEffect();
		eff4.goesInfront = true;
		eff4.SetAsSmall();
		// An x offset of 210 against eff3's 416, with the same y offset of -66, puts the two
		// effects 206 units apart on x.
		eff4.x = this.adjX + 210;
		eff4.y = this.adjY - 66;
		this.engineeffects.Add(eff4);
	}
}
