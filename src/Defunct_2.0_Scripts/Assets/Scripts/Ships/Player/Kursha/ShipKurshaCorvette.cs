/// <summary>
/// Configures the Kursha corvette. The constructor calls setupShipData, which assigns the inherited
/// Ship fields from literals, adds four debris pieces, and then adds four small engine effects at x
/// offsets of 380 or 382.
/// </summary>
public class Ship_kursha_corvette : Ship
{
	public Ship_kursha_corvette()
	{
		this.setupShipData();
	}
	public void setupShipData()
	{

		SetupShipAppearance ("Atlases/tileset_kurshaship", "Ships/", "kurshacorvette.tmx", "ship_kursha_corvette");
		setupBaseStats(25, 75, 15, 8, 5, 2);
		this.cargoPods = 1;
		this.race = "kursha";
		this.size = 1;
		this.secondspriteColor = DBred();
		this.scanTime = 29;
		// Copies the 29 set just above, so it has to stay after the scanTime assignment.
		this.scanTImeOG = scanTime;
		setAdjustedBaseSpritePositionContainer(121, 45);
		this.shipSaveName = "kursha_corvette";
		this.addX = 30;
		this.detailScanString = "scan_detailed_kurshacorv";
		this.oulineScanString = "scan_outline_kurshacorv";
		this.cost = 26000;
		this.shipName = "Kursha Corvette";
		this.debrisAmount = 18;
			this.description = "Considered the most advanced corvette class vessel, the kursha corvette has recently seen many deployments.";
		// This is typed text, not built from setupBaseStats. Its shields, armor, energy and gun
		// slot figures repeat that call's first, second, third and last arguments (25, 75, 15, 2),
		// so edit both together.
		this.statstring = "Energy: 15 -  Speed: class 4 - Armor: 75 - Shields: 25 - GUN SLOTS: 2";
		this.addDestructionGraphic ("shipdebris_kursha_corvette1", new UnityEngine.Vector2(40,22));
		this.addDestructionGraphic ("shipdebris_kursha_corvette2", new UnityEngine.Vector2(104,62));
		this.addDestructionGraphic ("shipdebris_kursha_corvette3", new UnityEngine.Vector2(181,54));
		this.addDestructionGraphic ("shipdebris_kursha_corvette4", new UnityEngine.Vector2(170,18));

		this.iconString = "icon_ship_kursha_corvette";
		ShipEngineEffect eff2 = new ShipEngineEffect();
		eff2.SetAsSmall();
		eff2.x = this.adjX + 380;
		eff2.y = this.adjY - 18;
		this.engineeffects.Add(eff2);

		ShipEngineEffect eff3 = new ShipEngineEffect();
		eff3.SetAsSmall();
		eff3.x = this.adjX + 382;
		eff3.y = this.adjY + 5;
		this.engineeffects.Add(eff3);

		ShipEngineEffect eff4 = new ShipEngineEffect();
		eff4.SetAsSmall();
		eff4.x = this.adjX + 382;
		eff4.y = this.adjY + 21;
		this.engineeffects.Add(eff4);

		ShipEngineEffect eff5 = new ShipEngineEffect();
		eff5.SetAsSmall();
		eff5.x = this.adjX + 380;
		// adjY + -34 equals adjY - 34. With eff2 to eff4, the y offsets are -18, 5, 21 and -34,
		// spanning 55 units.
		eff5.y = this.adjY + -34;
		this.engineeffects.Add(eff5);
	}
}
