/// <summary>
/// Configures the human frigate MKII. The constructor calls setupShipData, which assigns the
/// inherited Ship fields from literals, then adds six debris pieces and one medium engine effect.
/// </summary>
public class ship_human_frigate_two : Ship
{
	public ship_human_frigate_two()
	{
		this.setupShipData();
	}
	public void setupShipData()
	{
		SetupShipAppearance ("Atlases/tileset_human", "Ships/", "humanfrigatetwo.tmx", "ship_human_frigate");
		setupBaseStats(30, 120, 17, 12, 6, 3);
		this.cargoPods = 1;
		this.race = "human";
		this.size = 3;
		this.secondspriteColor = DBblue ();
		this.scanTime = 35;
		this.scanTImeOG = scanTime;
		setAdjustedBaseSpritePositionContainer(207,54);
		this.addX = 30;
		this.shipSaveName = "human_frigate_two";
		this.detailScanString = "scan_detailed_milfrig2";
		this.oulineScanString = "scan_outline_milfrig2";
		this.cost = 40000;
		this.shipName = "Human Frigate MKII";
		this.debrisAmount = 25;
		this.description = "The current Human standard. Sports advanced generators and light alien shielding.";
		// This is plain text, not derived from setupBaseStats. Its shields, armor, energy and gun
		// slot figures repeat that call's first, second, third and last arguments (30, 120, 17,
		// 3), so both need changing together.
		this.statstring = "Energy: 17 -  Speed: class 5 - Armor: 120 - Shields: 30 - GUN SLOTS: 3";
		// Debris names are passed out of numeric order (2, 3, 4, 1, 5, 6), and the call order is
		// the order in which they are added.
		this.addDestructionGraphic ("shipdebris_human_frigate_mk2-2", new UnityEngine.Vector2(88,40));
		this.addDestructionGraphic ("shipdebris_human_frigate_mk2-3", new UnityEngine.Vector2(68,55));
		this.addDestructionGraphic ("shipdebris_human_frigate_mk2-4", new UnityEngine.Vector2(220,61));
		this.addDestructionGraphic ("shipdebris_human_frigate_mk2-1", new UnityEngine.Vector2(344,40));
		this.addDestructionGraphic ("shipdebris_human_frigate_mk2-5", new UnityEngine.Vector2(236,44));
		this.addDestructionGraphic ("shipdebris_human_frigate_mk2-6", new UnityEngine.Vector2(270,44));



		this.iconString = "icon_ship_human_frigate2";
		ShipEngineEffect eff2 = new ShipEngineEffect();
		eff2.SetAsMedium();
		eff2.x = this.adjX + 340;
		eff2.y = this.adjY - 15;
		this.engineeffects.Add(eff2);
	}
}
