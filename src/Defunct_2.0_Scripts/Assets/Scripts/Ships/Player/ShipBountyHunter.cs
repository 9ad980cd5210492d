/// <summary>
/// Configures the experimental human ship. The constructor calls setupShipData, which assigns the
/// inherited Ship fields from literals, then adds three debris pieces and one medium engine effect.
/// </summary>
public class Ship_bountyhunter : Ship
{
	public Ship_bountyhunter()
	{
		this.setupShipData();
	}
	public void setupShipData()
	{

		SetupShipAppearance ("Atlases/tileset_human", "Ships/", "bountyship.tmx", "ship_bountyhunter");
		setupBaseStats(50, 50, 15, 12, 8, 2);
		this.cargoPods = 1;
		this.race = "human";
		this.size = 2;
		this.secondspriteColor = DBred ();
		this.scanTime = 35;
		this.scanTImeOG = scanTime;
		setAdjustedBaseSpritePositionContainer(63,41);
		this.addX = 30;
		this.shipSaveName = "ship_bountyhunter";
		this.detailScanString = "scan_detailed_bountyhunter";
		this.oulineScanString = "scan_outline_bountyhunter";

		this.cost = 70000;
		this.shipName = "Experimental Human Ship";
		this.debrisAmount = 25;
			this.description = "An experimental high speed human craft. The size of a corvette, but with the energy and speed of a frigate.";
		// This is typed text, not derived from setupBaseStats. Its shields, armor, energy and gun
		// slot figures repeat that call's first, second, third and last arguments (50, 50, 15, 2),
		// so edit both together.
		this.statstring = "Energy: 15 -  Speed: class 8 - Armor: 50 - Shields: 50 - GUN SLOTS: 2";


		this.addDestructionGraphic ("shipdebris_bountyhunter_debris1", new UnityEngine.Vector2(25,49));
		this.addDestructionGraphic ("shipdebris_bountyhunter_debris2", new UnityEngine.Vector2(100,30));
		this.addDestructionGraphic ("shipdebris_bountyhunter_debris3", new UnityEngine.Vector2(100,60));
		this.iconString = "icon_ship_human_bountyhunter";

		ShipEngineEffect eff2 = new ShipEngineEffect();
		eff2.SetAsMedium();
		// The position is fixed at adjX + 340 and adjY - 15 when this runs, so later changes to
		// adjX or adjY leave it in place.
		eff2.x = this.adjX + 340;
		eff2.y = this.adjY - 15;
		this.engineeffects.Add(eff2);
	}

}
