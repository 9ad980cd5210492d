/// <summary>
/// Configures the suna fighter directly in its constructor, with no setupShipData to rerun. Besides
/// appearance, stats, text and two debris sprites, it fills the loot list with one nano pod and the
/// repair plates entry twice, so the list holds two identical armorplates entries. Its single small
/// engine effect is placed from adjX and adjY after setAdjustedBaseSpritePositionContainer has run.
/// scanTImeOG, cargoPods and size are not set here.
/// </summary>
public class ship_suna_fighter : Ship
{
	public ship_suna_fighter()
	{
		SetupShipAppearance ("Atlases/tileset_sunaship", "Ships/", "sunafighter.tmx", "ship_suna_fighter");
		setupBaseStats(15, 5, 8, 8, 2, 1);
		this.race = "suna";
		this.iconString = "icon_ship_suna_fighter";

		showCrewOnDeath = true;
		this.detailScanString = "scan_detailed_sunafighter";
		this.oulineScanString = "scan_outline_sunafighter";
		this.cost = 5000;
		this.shipName = "Suna Pod";
		unknownName = "Unknown fighter";
		this.debrisAmount = 4;
			this.description = "A single suna seed pod, fitted with an engine and a gun. Cheap, shielded and very fragile.";
		this.statstring = "Energy: 8 -  Speed: class 2 - Armor: 5 - Shields: 15 - GUN SLOTS: 1";
		this.scanTime = 25;

		//ITEM LIST


		addItemToLootList("inventory_podone", "nano pod");


		addItemToLootList("armorplates", "repair plates");
		addItemToLootList("armorplates", "repair plates");


		setAdjustedBaseSpritePositionContainer(32, 24);
		this.baseAccuracy = 15;

		this.shipSaveName = "suna_fighter";

		this.addDestructionGraphic ("shipdebris_suna_fighter1", new UnityEngine.Vector2(20,30));
		this.addDestructionGraphic ("shipdebris_suna_fighter2", new UnityEngine.Vector2(50,20));

		ShipEngineEffect eff2 = new ShipEngineEffect();
		eff2.SetAsSmall();
		eff2.x = this.adjX + 250;
		eff2.y = this.adjY - 2;
		this.engineeffects.Add(eff2);
	}
}
