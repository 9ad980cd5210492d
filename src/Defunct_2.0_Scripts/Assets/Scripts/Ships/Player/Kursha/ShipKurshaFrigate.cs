/// <summary>
/// Configures the Kursha frigate. The constructor calls setupShipData, which assigns the inherited
/// Ship fields from literals, then adds five debris pieces and one medium engine effect; no value
/// depends on input.
/// </summary>
public class Ship_kursha_frigate : Ship
{
	public Ship_kursha_frigate()
	{
		this.setupShipData();
	}
	public void setupShipData()
	{

		SetupShipAppearance ("Atlases/tileset_kurshaship", "Ships/", "kurshafrigate.tmx", "ship_kursha_frigate");
		setupBaseStats(75, 75, 18, 12, 5.5f, 4);
		this.cargoPods = 1;
		this.size = 3;
		this.race = "kursha";
		this.secondspriteColor = DBred();
		this.scanTime = 38;
		// Copies the 38 assigned just above, so this line must stay after the scanTime line.
		this.scanTImeOG = scanTime;
		setAdjustedBaseSpritePositionContainer(168, 72);
		this.shipSaveName = "kursha_frigate";

		this.addX = 25;
		this.detailScanString = "scan_detailed_kurshafrig";
		this.oulineScanString = "scan_outline_kurshafrig";

		this.cost = 60000;
		this.shipName = "Kursha Frigate";
		this.unknownName = "Unknown corvette";
		this.debrisAmount = 28;
			this.description = "The kursha prefer deploying larger vessels in combat, making this frigate their main ship.";
		// This is fixed text. Its shields, armor, energy and gun slot figures repeat
		// setupBaseStats' first, second, third and last arguments (75, 75, 18, 4), so a stat
		// change needs a matching edit here.
		this.statstring = "Energy: 18-  Speed: class 4 - Armor: 75 - Shields: 75 - GUN SLOTS: 4";
		this.addDestructionGraphic ("shipdebris_kursha_frigate1", new UnityEngine.Vector2(200,110));
		this.addDestructionGraphic ("shipdebris_kursha_frigate2", new UnityEngine.Vector2(40,45));
		this.addDestructionGraphic ("shipdebris_kursha_frigate3", new UnityEngine.Vector2(300,15));
		this.addDestructionGraphic ("shipdebris_kursha_frigate4", new UnityEngine.Vector2(305,50));
		this.addDestructionGraphic ("shipdebris_kursha_frigate5", new UnityEngine.Vector2(155,50));

		this.iconString = "icon_ship_kursha_frigate";
		ShipEngineEffect eff2 = new ShipEngineEffect();
		eff2.SetAsMedium();
		eff2.x = this.adjX + 456;
		eff2.y = this.adjY - 31;
		this.engineeffects.Add(eff2);
	}
}
