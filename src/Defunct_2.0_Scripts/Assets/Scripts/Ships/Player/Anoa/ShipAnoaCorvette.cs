/// <summary>
/// Gives the Anoa corvette its fixed data. The constructor only calls setupShipData, which fills
/// the inherited Ship fields with literal values for appearance, base stats, scan strings, price,
/// debris pieces and one engine effect.
/// </summary>
public class Ship_anoa_corvette : Ship
{
	public Ship_anoa_corvette()
	{
		this.setupShipData();
	}
	public void setupShipData()
	{

	SetupShipAppearance("Atlases/tileset_anoaship", "Ships/", "anoacorvette.tmx", "ship_anoa_corvette");
		setupBaseStats(0, 125, 10, 8, 4, 2);
		this.cargoPods = 1;
		this.race = "anoa";
		this.size = 1;
		this.scanTime = 40;
		// Copies the value just assigned to scanTime, so this line must stay after that assignment
		// to hold 40 rather than an earlier value.
		this.scanTImeOG = scanTime;
		setAdjustedBaseSpritePositionContainer(109,24);

		this.addX = 40;

		this.shipSaveName = "anoa_corvette";

		this.oulineScanString = "scan_outline_anoacorv";
        this.secondspriteColor = DBlightgrey();

        this.detailScanString = "scan_detailed_anoacorv";

		this.cost = 18000;
		this.shipName = "Anoa Corvette";

		this.debrisAmount = 13;
		this.addDestructionGraphic ("shipdebris_anoa_corvette2", new UnityEngine.Vector2(148,40));
		this.addDestructionGraphic ("shipdebris_anoa_corvette1", new UnityEngine.Vector2(148,80));
		this.addDestructionGraphic ("shipdebris_anoa_corvette3", new UnityEngine.Vector2(280,40));
		this.addDestructionGraphic ("shipdebris_anoa_corvette4", new UnityEngine.Vector2(0,40));

		this.description = "The anoa corvette is the largest vessel the Anoa deploy. It is inferior in every way, except its cheap price.";
	this.statstring = "Energy: 10 -  Speed: class 3 - Armor: 125 - Shields: 0 - GUN SLOTS: 2";

	this.iconString = "icon_ship_anoa_corvette";

		ShipEngineEffect eff2 = new ShipEngineEffect();
		eff2.SetAsMedium();
		// The position is fixed at adjX + 400 and adjY + 15 when this line runs, so later changes
		// to adjX or adjY do not move this effect.
		eff2.x = this.adjX + 400;
		eff2.y = this.adjY + 15;
		this.engineeffects.Add(eff2);

	}

}
