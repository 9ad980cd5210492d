/*
 * A star system on the sector map, built either from an XML node or through manuallySetupSystem.
 * Both paths pick one hidden highlight sprite and add a selector, which showOverlay and
 * hideOverlay toggle together. getSSUIStarSystem copies the system's data into an SSUIstarsystem
 * for the station screen and hands over its drop zones. SSUIstarsystem fills its stock lists from
 * space-separated strings. dropZone is a labelled landing point that switches between a dim and a
 * highlighted sprite and hosts a cooldown. Trenzelore is one system defined entirely in code.
 */
using System;
using System.Collections.Generic;
using System.Xml;


[System.Serializable]
public class CRStarSystem : CRinteractable
{
	private bool starport;
	private bool land;
	public int startingZones;
	public List<dropZone> dropPoints;
	protected FSprite highlightSprite;
	public string name;
	public int sid;
	private string planetImageString;
	private string starportImageString;
	public Selector selector;
	public int mapLevel = 1;
	public bool rando;
	public string worldString = "world_dead";
	public BGStar bgstar;
	public string race = "human";
	private string shipsString = "";
	private string itemsToRestock = "";
	private string timeStampToRestock = "";
		
	public CRStarSystem()
	{
		this.instantHoverInfoPop = true;
		this.sortZ = 4.0f;
		// A new system starts hidden and at 0.1 alpha.
		this.isVisible = false;

		int dicer = UnityEngine.Random.Range (1, 100);
		this.alpha = 0.1f;
	}

	public void addItemToRestock(string str)
	{
		UnityEngine.Debug.Log ("adding " + str);

		// Restock items form one string with '=' before each entry. Adding "laser" and then
		// "=shield" gives "=laser=shield". str must be non-empty because its first character is
		// read.
		if (str [0] != '=') {
			itemsToRestock += '='+str;
		} else {
			itemsToRestock += str;
		}

	}

	public void setRestockTimeStamp(string str)
	{
		timeStampToRestock = str;
	}

	public string getRestockTimestamp()
	{
		return this.timeStampToRestock;
	}

	public void saveTradeData(List<string> restock)
	{
	}

	public string getRestockItems()
	{
		return this.itemsToRestock;
	}

	public SSUIstarsystem getSSUIStarSystem()
	{
		SSUIstarsystem ssui = new SSUIstarsystem ();

		ssui.startingZones = this.startingZones;

		// The stats manager's zone level can raise the starting zone count but never lower it.
		int stationlevel = StatsAndModiferManager.getPlanetZoneLevel (this.name);

		if (stationlevel > this.startingZones)
			ssui.startingZones = stationlevel;

		ssui.worldString = this.worldString;

		ssui.raceType = this.race;
		ssui.id = this.sid;
		ssui.canLand = this.land;
		ssui.hasStarport = this.starport;
		ssui.name = this.name;
		// Ships are parsed from shipsString only when the starport flag is set.
		if (this.starport) {
			ssui.parseStringForShips (this.shipsString);
			ssui.starportImage = this.starportImageString;
		}

		ssui.planetImage = this.planetImageString;

		// Each drop zone is detached from its current parent so the UI can re-parent it. The
		// snapshot receives the same list object, not a copy.
		if (this.dropPoints != null) {
			for (int i = 0; i < this.dropPoints.Count; i++)
				this.dropPoints [i].RemoveFromContainer ();
		}

		ssui.dropPoints = this.dropPoints;

		return ssui;
	}

	public void manuallySetupSystem(string theID,string theName,string starColor,string theplanetString,float xx,float yy, string detailStringg, int startingZonesAmount,List<dropZone> dropzoness, string starportImage, string starportRace)
	{
		this.id = theID;
		this.name = theName;
		this.spriteString = "stars_"+starColor;
		this.planetImageString = theplanetString;
		this.x = xx;
		this.y = yy;
		this.worldString = "world_blue";
		this.detailString = detailStringg;
		this.startingZones = startingZonesAmount;
		this.dropPoints = dropzoness;

		// A non-null list sets land even when it is empty.
		if (this.dropPoints != null)
			this.land = true;

		this.starportImageString = starportImage;
		this.race = starportRace;

		// Priority on this path: a non-empty starport image comes first, then a starting zone
		// count above zero, then the in-progress planet image. Anything else gets "sm_unknown".
		if (starportImage != "") {
			this.highlightSprite = new FSprite ("sm_starport");
			this.AddChild (this.highlightSprite);
			this.highlightSprite.isVisible = false;
			this.AddChild (this.highlightSprite);
		} else {
			if (startingZones > 0) {
				this.highlightSprite = new FSprite ("sm_land");
				this.AddChild (this.highlightSprite);
				this.highlightSprite.isVisible = false;
				this.AddChild (this.highlightSprite);
			} else {
				if (planetImageString == "planet_inprogress") {
					this.highlightSprite = new FSprite ("sm_dead");
					this.AddChild (this.highlightSprite);
					this.highlightSprite.isVisible = false;
					this.AddChild (this.highlightSprite);
				} else {
					this.highlightSprite = new FSprite ("sm_unknown");
					this.AddChild (this.highlightSprite);
					this.highlightSprite.isVisible = false;
					this.AddChild (this.highlightSprite);
				}
			}
		}


		// The selector must exist before showOverlay or hideOverlay runs, because both dereference
		// it and highlightSprite.
		this.AddSelector ();
	}

	public void AddSelector()
	{
		this.selector = new Selector ();
		this.selector.ShowLeftClick ();
		// Places the selector above the system by its own height plus the system's height plus 4.
		this.selector.y = 4.0f + this.selector.height + this.height;
		this.AddChild (this.selector);
		this.selector.isVisible = false;
	}

	public void showOverlay()
	{
		if (!this.highlightSprite.isVisible)
		this.highlightSprite.isVisible = true;

		if (!this.selector.isVisible) {
			this.selector.isVisible = true;
		}

		// Calls animate on every showOverlay call, not only when the overlay first becomes
		// visible.
		this.selector.animate ();
	}

	public void hideOverlay()
	{
		// The selector is hidden only together with a visible highlight; showOverlay always shows
		// both, so they stay in step.
		if (this.highlightSprite.isVisible) {
			this.highlightSprite.isVisible = false;
			this.selector.isVisible = false;
		}
	}

	public void setupSystemFromNode(XmlNode node)
	{
		string starcolor = "";

		// Reads each recognised child tag and ignores the rest. Int32.Parse throws on non-numeric
		// text. Floats are parsed with InvariantCulture, so "1.5" reads the same in any locale.
		foreach (XmlNode childNode3 in node) {
			if (childNode3.Name == "id") {
				sid = Int32.Parse (childNode3.InnerText);
			} else if (childNode3.Name == "maplevel") {
				mapLevel = Int32.Parse (childNode3.InnerText);
			} else if (childNode3.Name == "name") {
				name = childNode3.InnerText;
				// The name also becomes the hover text.
				this.hoverInfo = childNode3.InnerText;
			} else if (childNode3.Name == "starcolor") {
				this.spriteString = "stars_"+childNode3.InnerText;
				starcolor = childNode3.InnerText;
			} else if (childNode3.Name == "planetimage") {
				planetImageString = childNode3.InnerText;
			} else if (childNode3.Name == "x") {
				x = float.Parse (childNode3.InnerText, System.Globalization.CultureInfo.InvariantCulture);
			} else if (childNode3.Name == "y") {
				y = float.Parse (childNode3.InnerText, System.Globalization.CultureInfo.InvariantCulture);
			} else if (childNode3.Name == "details") {
				detailString = childNode3.InnerText;
			} else if (childNode3.Name == "startingZones") {
				startingZones = Int32.Parse (childNode3.InnerText);
			} else if (childNode3.Name == "worldimage") {
				worldString = childNode3.InnerText;
			} else if (childNode3.Name == "levelData") {
				// Every levelData entry adds a drop zone, even one without a levelToLoad.
				dropZone dz = new dropZone ();
				dz.setSprite ("dropzone");

				if (dropPoints == null)
					dropPoints = new List<dropZone> ();

				dropPoints.Add (dz);

				foreach (System.Xml.XmlNode childNode4 in childNode3.ChildNodes) {
					if(childNode4.Name == "levelToLoad")
					{
						if (childNode4.InnerText != null && childNode4.InnerText != "") {
							// Only a non-empty levelToLoad marks the system as landable.
							this.land = true;
							dz.levelToGenerate = childNode4.InnerText;
						}
					}
					else if(childNode4.Name == "title")
					{
						dz.setLabel (childNode4.InnerText);
					}
					else if(childNode4.Name == "x")
					{
						dz.x = float.Parse (childNode4.InnerText, System.Globalization.CultureInfo.InvariantCulture);
					}
					else if(childNode4.Name == "y")
					{
						dz.y = float.Parse (childNode4.InnerText, System.Globalization.CultureInfo.InvariantCulture);
					}
				}
			}
			else if(childNode3.Name == "starportimage" && childNode3.InnerText != "")
			{
				this.starportImageString = childNode3.InnerText;
				this.starport = true;
			}
		}

		// Priority on this path: landable comes first, then starport, then the in-progress planet
		// image. Anything else gets "sm_unknown".
		if (this.land) {
			this.highlightSprite = new FSprite ("sm_land");
			this.AddChild (this.highlightSprite);
			this.highlightSprite.isVisible = false;
			this.AddChild (this.highlightSprite);
		} else {
			if (this.starport) {
				this.highlightSprite = new FSprite ("sm_starport");
				this.AddChild (this.highlightSprite);
				this.highlightSprite.isVisible = false;
				this.AddChild (this.highlightSprite);
			} else {
				if (planetImageString == "planet_inprogress") {
					this.highlightSprite = new FSprite ("sm_dead");
					this.AddChild (this.highlightSprite);
					this.highlightSprite.isVisible = false;
					this.AddChild (this.highlightSprite);
				} else {
					this.highlightSprite = new FSprite ("sm_unknown");
					this.AddChild (this.highlightSprite);
					this.highlightSprite.isVisible = false;
					this.AddChild (this.highlightSprite);
				}
			}
		}

		this.bgstar = new BGStar ();
		// A starcolor of "red" gives the sprite "stars_red" and the background star
		// "stars_bigred"; without a starcolor, the background star keeps its default sprite.
		if (starcolor != "")
			this.bgstar.setSprite ("stars_big" + starcolor);

		this.AddSelector ();
	}
}

[System.Serializable]
public class SSUIstarsystem : FNode
{
	public bool canLand;
	public bool hasStarport;
	public bool canHire;
	public bool canTrade;
	public bool canShipyard;
	public bool canRepair;
	public int id;
	public string name;
	public int startingZones;
	public string planetImage;
	public string starportImage;
	public List<CRInventoryItem> stationsItems;
	public List<Ship> stationsShips;
	public List<dropZone> dropPoints;
	/// <summary>
	/// 99 means no drop zone is selected. Any other value must be a valid index into dropPoints.
	/// </summary>
	public int selectedDropZone = 99;
	public string currentItemsInStock;
	public string maxItemsInStock;
	public string maxShipsInStock;
	public string worldString = "world_dead";
	public string raceType = "human";
	public SSUIstarsystem()
	{
		this.stationsItems = new List<CRInventoryItem>();
		this.stationsShips = new List<Ship>();
	}

	public void getCurrentInventory()
	{

	}

	public dropZone getCurrentSelectedDropZone()
	{
		if (this.selectedDropZone == 99)
			return null;

		return this.dropPoints [selectedDropZone];
	}

	/// <summary>
	/// maxItemsInStock keeps the full list. Tokens that generate no item are dropped. The first
	/// item whose roll is above 50 (a 49% chance) is skipped, and no more are skipped after that.
	/// For "a b c", if a is skipped then currentItemsInStock becomes "b c ".
	/// </summary>
	public void parseStringForInventoryItems(string strr)
	{
		this.maxItemsInStock = strr;
		this.currentItemsInStock = "";

		string[] stringies = strr.Split (' ');
		bool weapon = false;
		foreach (string str in stringies) {
			CRInventoryItem i = MasterItemGenerator.GenerateInventoryItemByString (str);

			if (i != null) {
				
				if (!weapon && UnityEngine.Random.Range (0, 100) > 50) {
					weapon = true;
					continue;
				}

				this.currentItemsInStock += str + " ";
				this.stationsItems.Add (i);
			}
		}
	}

	public void parseStringForShips(string strr)
	{
		// Every space-separated token produces one ship; maxShipsInStock keeps the full string.
		this.maxShipsInStock = strr;
		string[] stringies = strr.Split (' ');
		foreach (string str in stringies) {
			Ship s = ShipGenerator.generateShipByString (str);
			this.stationsShips.Add (s);
		}
	}
}

[System.Serializable]
public class dropZone : CRobject
{
	public string levelToGenerate;
	public string name;
	private FLabel label;
	public PlanetCooldown cooldown;
	private FAtlasElement hightlight;
	private FAtlasElement dim;
	public dropZone()
	{
		// Both atlas elements are looked up once here, and the hover and click handlers switch
		// between them.
		this.hightlight = Futile.atlasManager.GetElementWithName ("dropzoneh");
		this.dim = Futile.atlasManager.GetElementWithName ("dropzone");
	}

	public void clicked()
	{
		this.setColor (this.HexToColor (this.DByellow ()));
		// The tint always applies, but the sprite switches to the highlight only when a label
		// exists.
		if (this.label != null) {
			this.label.color = this.HexToColor (this.DByellow ());
			this.setElement (hightlight);
		}
	}

	public void setLabel(string str)
	{
		this.name = str;
		this.label = new FLabel ("emulogic", str);
		// Places the label just above the zone, overlapping it by 4 units.
		this.label.y += this.height/2 + this.label.textRect.height/2 - 4.0f;

		FLabel topShadowLabel = new FLabel ("emulogic", str);
		FLabel bottomShadowLabel = new FLabel ("emulogic", str);
		FLabel leftShadowLabel = new FLabel ("emulogic", str);
		FLabel rightShadowLabel = new FLabel ("emulogic", str);

		topShadowLabel.color = UnityEngine.Color.black;
		bottomShadowLabel.color = UnityEngine.Color.black;
		leftShadowLabel.color = UnityEngine.Color.black;
		rightShadowLabel.color = UnityEngine.Color.black;

		topShadowLabel.y = label.y;
		bottomShadowLabel.y = label.y;
		leftShadowLabel.y = label.y;
		rightShadowLabel.y = label.y;

		// Four black copies offset by one unit up, down, left and right, added before the main
		// label, form an outline behind it.
		topShadowLabel.y += 1.0f;
		bottomShadowLabel.y -= 1.0f;
		leftShadowLabel.x += 1.0f;
		rightShadowLabel.x -= 1.0f;


		this.AddChild (topShadowLabel);
		this.AddChild (bottomShadowLabel);
		this.AddChild (leftShadowLabel);
		this.AddChild (rightShadowLabel);

		this.AddChild (this.label);
		this.label.color = this.HexToColor (this.DBdarkgrey ());
	}

	public void update()
	{
		if (this.cooldown != null) {
			if (this.cooldown.complete) {
				this.cooldown.RemoveFromContainer ();
				this.cooldown.RemoveAllChildren ();
				this.cooldown = null;
			} else {
				// The cooldown is attached as a child on its first update and placed just to the
				// right of the zone. Once complete, it is detached and cleared.
				if (this.cooldown.container != this) {
					this.AddChild (this.cooldown);
					cooldown.x = width / 2 + cooldown.width / 2;
				}
				this.cooldown.Update ();
			}
		}
	}

	public void Hover()
	{
		// Comparing colours makes the sound play only when the zone first turns yellow. Hover and
		// Unhover need setLabel to have run because they use the label directly.
		if (this.currentColor () != this.HexToColor (this.DByellow ())) {
			CRSoundManager.playSoundEffect ("hoveroption");
			this.setColor (this.HexToColor (this.DByellow ()));
			this.label.color = this.HexToColor (this.DByellow ());
			this.setElement (hightlight);
		}
			
	}
	public void Unhover()
	{
		if (this.currentColor () != UnityEngine.Color.white) {
			this.setColor (UnityEngine.Color.white);
			this.label.color = this.HexToColor (this.DBdarkgrey ());
			this.setElement (dim);
		}
	}

	public void unclick()
	{
		this.setColor (UnityEngine.Color.white);
		if (this.label != null) {
			this.label.color = this.HexToColor (this.DBdarkgrey ());
			this.setElement (dim);
		}
	}
}

[System.Serializable]
public class Trenzelore : CRStarSystem
{
	public Trenzelore()
	{
		// manuallySetupSystem does not set hover text, so it is set here.
		this.hoverInfo = "Trenzalore";

		dropZone dz = new dropZone();
		dz.setSprite ("dropzone");
		dz.name = "Crash Landing";
		dz.setLabel ("Crash Landing");
		dz.levelToGenerate = "tutorialLevel";
		dz.x = 0.0f;
		dz.y = 0.0f;
		List<dropZone> dropzones = new List<dropZone> ();
		dropzones.Add (dz);
		// The position and highlight set by this call are then overridden: y becomes 20, and
		// highlightSprite points to a new "sm_unknown" sprite. The "sm_land" sprite added by the
		// call stays a hidden child.
		this.manuallySetupSystem("0x0", "Trenzalore", "blue", "planet_barren_trenzalore", -20.0f, 5.0f, "Trenzalore - This system is unpopulated and generally not included in most starmaps", 1,dropzones, "", "");
		
		this.dropPoints = dropzones;
		this.setSprite ("stars_blue");
		this.x = -20.0f;
		this.y = 20.0f;

		this.highlightSprite = new FSprite ("sm_unknown");
		this.AddChild (this.highlightSprite);
		this.highlightSprite.isVisible = false;
		this.AddChild (this.highlightSprite);

		this.bgstar = new BGStar ();
		this.bgstar.setSprite ("stars_bigblue");
	}
}
