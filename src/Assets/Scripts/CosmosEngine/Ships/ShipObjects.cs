/*
 * Builds two parts of the ship screen: a panel for one ship and a tile for one station. The ship
 * panel shows the ship's picture, its name cut to a fixed length, armor and shield meters, and a
 * list of crew rows that shows five at a time and can scroll. The station tile is built from an
 * inventory item. setData fills the panel once. After that, updateStats is meant to run every
 * frame: it refreshes the hover numbers, handles the mouse wheel and the arrow buttons, and turns
 * armor and shield values into meter frames in 5% steps. Until ranCharge turns true,
 * runMeterCharge animates both meters filling up, and only then do updateArmor and updateShields
 * set frames directly. Dragging crew between panels goes through checkForEntryGrab, addCrewEntry
 * and removeEntryFromList.
 */
using System.Collections.Generic;
using UnityEngine;


public class ShipScreenEntry : CRobject
{

	public int index;
	/// <summary>
	/// setData copies at most this many characters of the ship name into the title.
	/// </summary>
	int maxletters = 14;
	FLabel title;
	/// <summary>
	/// Index of the first visible crew row; the visible window is currentTop through currentTop +
	/// 4.
	/// </summary>
	int currentTop = 0;
	/// <summary>
	/// Passed to ShipManager.getShipByIndex and copied onto crew rows, so it must be set before
	/// setData or addCrewEntry run.
	/// </summary>
	public int fleetindex;
	FLabel armorLabel;
	FLabel shieldLabel;
	CRInfoObject armorMeter;
	CRInfoObject shieldMeter;
	CRTextInput textWriter;

	/// <summary>
	/// These start far above any real value, so the first updateArmor or updateShields call always
	/// sees a change and computes a frame.
	/// </summary>
	float currentArmor = 999999999;
	float currentShield =999999999;

	/// <summary>
	/// Stays false while the fill-up animation runs; the update methods only set meter frames
	/// directly once it is true.
	/// </summary>
	public bool ranCharge;
	/// <summary>
	/// Target meter frame: the current value as a percent of the original, divided by 5 and
	/// floored.
	/// </summary>
	int shieldPercent;
	int armorPercent;
	/// <summary>
	/// Next frame the charge animation will show for each meter; both counters climb from 0 toward
	/// their targets.
	/// </summary>
	int chargeShield;
	int chargeArmor;

	/// <summary>
	/// Timer for the charge animation; cooldownOG is the value it is reset to after each step.
	/// </summary>
	float cooldown = 0.5f;
	float cooldownOG = 0.5f;
	public int counter = 20;

	List<ShipCrewEntry> crewmen;

	CRobject upBTN;
	CRobject downBTN;

	/// <summary>
	/// Ship picture; it stays null until setData runs, which is why ClickedPicture checks it first.
	/// </summary>
	private FSprite sprite;
    

    /// <summary>
    /// Positions are worked out from the panel's own sprite size, so setSprite must run before
    /// width and height are read. The armor meter sits 11 units below the shield meter, and each
    /// label is right-aligned so that its right edge sits 2 units left of its meter's left edge.
    /// </summary>
    public ShipScreenEntry()
    {

		this.setSprite("shipfile");

		this.shieldMeter = new CRInfoObject();
		this.armorMeter = new CRInfoObject();

		this.shieldMeter.setSprite("shields0");
		this.armorMeter.setSprite("armor0");


		this.shieldMeter.x = 22;
		this.shieldMeter.y = (this.shieldMeter.height/4) + 9;

		this.armorMeter.x = this.shieldMeter.x;
		this.armorMeter.y = this.shieldMeter.y - 11;

		this.AddChild(this.armorMeter);
		this.AddChild(this.shieldMeter);

		this.crewmen = new List<ShipCrewEntry>();

		this.armorLabel = new FLabel("emulogic", "armor");
		this.shieldLabel = new FLabel("emulogic", "shields");


		this.armorLabel.alignment = FLabelAlignment.Right;
		this.shieldLabel.alignment = FLabelAlignment.Right;

		this.shieldLabel.x = this.shieldMeter.x - 2 - this.shieldMeter.width / 2;

		this.shieldLabel.y = this.shieldMeter.y;
		this.armorLabel.y = this.armorMeter.y;

		this.armorLabel.x = this.shieldLabel.x;


		this.AddChild(this.shieldLabel);
		this.AddChild(this.armorLabel);


		this.upBTN = new CRobject();
		this.upBTN.setSprite("upSM");
		this.upBTN.x = this.width/2 - this.upBTN.width - 4;
		this.upBTN.y = -this.upBTN.height - 10;

		this.AddChild(this.upBTN);

		this.downBTN = new CRobject();
		this.downBTN.setSprite("downSM");
		this.downBTN.x = this.upBTN.x;
		this.downBTN.y = -this.height/2 + this.downBTN.height + 4;

		this.AddChild(this.downBTN);


		// Hover text reads "0" until updateStats writes real values.
		this.armorMeter.hoverInfo = "0";
		this.shieldMeter.hoverInfo = "0";
	}

	/// <summary>
	/// Tests the mouse in this panel's local space against the picture's box. It returns false
	/// before setData has created the picture.
	/// </summary>
	public bool ClickedPicture()
    {
		if (this.sprite == null)
        {
			return false;
        }
		Rect r = GetShipBoundingBox();
		if (r.Contains(this.GetLocalMousePosition()))
        {
            return true;
        }
        return false;
    }

	public List<ShipCrewEntry> getALlCrew()
    {
		return this.crewmen;
    }

	/// <summary>
	/// The sprite is placed by its centre, so the Rect corner is moved half a width left and half a
	/// height down; e.g. a 40x30 sprite at (0,37) gives a corner at (-20,22).
	/// </summary>
	public Rect GetShipBoundingBox()
    {
        return new Rect(this.sprite.x - this.sprite.width / 2, this.sprite.y - this.sprite.height / 2, this.sprite.width, this.sprite.height);
    }

	/// <summary>
	/// Uses the mouse position in the sprite's container, the same space as sprite.x and sprite.y.
	/// Releasing the right button queues the ship's description and stat string on
	/// TextAlertManager's ship-screen slot. The colour check makes the hover sound play only once,
	/// on entry, and not every frame.
	/// </summary>
	public void HandleHover()
    {
		Rect r = GetShipBoundingBox();
		if (r.Contains(this.sprite.container.GetLocalMousePosition()))
        {
            MouseManager.attentionCursor();

			if (Input.GetMouseButtonUp(1))
            {
				TextAlertManager.newShipScreenString(ShipManager.getShipByIndex(this.fleetindex).description + " " + ShipManager.getShipByIndex(this.fleetindex).statstring);
            }

            if (this.sprite.color != HexToColor(DBlime()))
            {
				this.sprite.color = HexToColor(DBlime());
                CRSoundManager.playSoundEffect("hoveroption");
            }
        }
        else
        {
            if (this.sprite.color != Color.white)
            {
                this.sprite.color = Color.white;
            }
        }
    }

    public void setData(Ship ship, List<Crewmen> crew)
    {
		this.index = ship.currentIndex;

		this.sprite = new FSprite(ship.detailScanString);
		this.sprite.y = 37;
		this.AddChild(this.sprite);

		// Copies characters only while i is inside the name; e.g. a 20-letter name keeps its first
		// 14, and a 6-letter name is copied whole.
		string titleString = "";
		for (int i = 0; i < this.maxletters; i++)
        {
			if (i <= ship.shipName.Length - 1)
            {
				titleString += ship.shipName[i];
            }
        }

		this.title = new FLabel("emulogic", titleString);
		this.title.y = this.sprite.y + 25;
		this.AddChild(this.title);

		// Crew rows start at y = -17, and each row steps down by its height plus 2.
		float y = -17;

		for (int i = 0; i < crew.Count; i++)
        {
			ShipCrewEntry s = new ShipCrewEntry(crew[i]);
			s.x = -5;
			s.y = y;
			this.AddChild(s);
			y -= s.height + 2;
			this.crewmen.Add(s);
			s.fleetindex = this.fleetindex;

			// Rows from the sixth onward start hidden, which matches currentTop starting at 0.
			if (i >= 5)
            {
				s.isVisible = false;
            }
        }
    }

	/// <summary>
	/// Restacks only the rows inside the window, so the first visible row always lands at y = -17;
	/// e.g. with currentTop 2, rows 2 through 6 are shown.
	/// </summary>
	public void reDisplay()
    {
		float y = -17;

		for (int i = 0; i < this.crewmen.Count; i++)
        {

			if (i >= this.currentTop && i < this.currentTop + 5)
            {
				this.crewmen[i].y = y;
				y -= this.crewmen[i].height + 2;
				this.crewmen[i].isVisible = true;
            }
			else
            {
				this.crewmen[i].isVisible = false;
            }
        }
    }

	/// <summary>
	/// currentTop is clamped to at most crewmen.Count; e.g. with 7 rows, eight presses leave it at
	/// 7.
	/// </summary>
	public void scrollDOwn()
    {
		this.currentTop += 1;
		if (this.currentTop >= this.crewmen.Count)
        {
			this.currentTop = this.crewmen.Count;
        }
		reDisplay();
    }

	public void scrollUp()
    {
		this.currentTop -= 1;
		if (this.currentTop < 0)
        {
			this.currentTop = 0;
        }
		reDisplay();
    }

	/// <summary>
	/// Does the same layout as reDisplay, but also writes this.index (the ship's currentIndex) into
	/// each row's fleetindex.
	/// </summary>
	public void resetDisplay()
    {
		float y = -17;

		for (int i = 0; i < this.crewmen.Count; i++)
        {
			if (i >= this.currentTop && i < this.currentTop + 5)
            {
				this.crewmen[i].y = y;
				y -= this.crewmen[i].height + 2;
				this.crewmen[i].isVisible = true;
            }
			else
            {
				this.crewmen[i].isVisible = false;
            }

			this.crewmen[i].fleetindex = this.index;
        }
    }

	/// <summary>
	/// Tells each crewman's data which ship and fleet slot it now belongs to.
	/// </summary>
	public void updateCrewShip(Ship ship)
    {
		foreach (ShipCrewEntry s in this.crewmen)
        {
			s.crewman.setCurrentShip(ship, this.fleetindex);
        }
    }

	/// <summary>
	/// Only removes the row from the list; it stays a child, and the other rows keep their
	/// positions until a redisplay.
	/// </summary>
	public void removeEntryFromList(ShipCrewEntry i)
    {
		this.crewmen.Remove(i);
    }

	/// <summary>
	/// Places the new row below the last row in the list, whether or not that row is visible; e.g.
	/// a last row at y -40 with height 10 puts the new row at -52. The row is then moved from its
	/// old container to this panel. setSnapData is called only after the final position is set. The
	/// row is hidden if its index falls past the visible window.
	/// </summary>
	public void addCrewEntry(ShipCrewEntry e)
    {
		e.x = -4;
		if (this.crewmen.Count > 0)
        {
			e.y = this.crewmen[this.crewmen.Count -1].y - (this.crewmen[this.crewmen.Count - 1].height + 2);
        }
        else
        {
			e.y = -17;
        }
		this.crewmen.Add(e);
		e.RemoveFromContainer();
		this.AddChild(e);

		e.setSnapData();
		e.fleetindex = this.fleetindex;
		int v = this.crewmen.IndexOf(e);
		if (v >= this.currentTop + 5)
        {
			e.isVisible = false;
        }
    }

	/// <summary>
	/// Empties the crew list, drops all children and detaches the panel from its parent.
	/// </summary>
	public void clear()
    {
		if (crewmen != null)
			this.crewmen.Clear();
		this.RemoveAllChildren();
		this.RemoveFromContainer();
    }

	/// <summary>
	/// Checks only visible rows, and the first row under the mouse wins. If the panel's ship has no
	/// armor left, it posts a message and returns null, so crew can't be dragged off a destroyed
	/// ship.
	/// </summary>
	public ShipCrewEntry checkForEntryGrab() {
		Vector2 v = this.GetLocalMousePosition();
		foreach (ShipCrewEntry s in this.crewmen)
        {
			if (s.isVisible)
            {
				if (s.boundingBox().Contains(v))
                {
					if (ShipManager.getShipByIndex(this.fleetindex).armor > 0)
                    {
						return s;

                    }
					else
                    {
						TextAlertManager.newShipScreenString("That ship has been destroyed");
						return null;
                    }
                }
            }
        }
		return null;
    }

	/// <summary>
	/// Approximates the label's width as 6 units per character and its height as 10; e.g. "armor"
	/// gives a 30x10 box starting 5 below label.y.
	/// </summary>
	public Rect getClickBoxForLabel(FLabel label)
    {
		return new Rect(label.x, label.y - 5, label.text.Length * 6, 10);
    }

	public void updateStats(Ship ship)
    {
		// Nothing below runs for a null ship or one with zero armor, so that panel stops updating.
		if (ship != null)
        {
            if (ship.armor > 0)
            {
                // Truncates the value to two decimals for display; e.g. 12.349 becomes 12.34.
                float val = Mathf.Floor(ship.armor * 100) / 100;

                if (this.armorMeter.hoverInfo != val.ToString())
                {
                    this.armorMeter.hoverInfo = val.ToString();
                }

                // Shield hover text is updated only for ships that have shields.
                if (ship.shieldOrig > 0)
                {
                    float shields = Mathf.Floor(ship.shields * 100) / 100;
                    if (this.shieldMeter.hoverInfo != shields.ToString())
                    {
                        this.shieldMeter.hoverInfo = (Mathf.Floor(ship.shields * 100) / 100).ToString();
                    }
                }

                Vector2 mousePos = GetLocalMousePosition();
                if (this.crewmen != null && this.crewmen.Count > 0)
                {
                    for (int i = 0; i < this.crewmen.Count; i++)
                    {
                        if (this.crewmen[i].boundingBox().Contains(mousePos))
                        {
                            MouseManager.grabberCursor();
                        }
                    }
                }

                if (container != null)
                {
                    // The wheel scrolls only while the mouse is over this panel. After scrolling,
                    // MouseManager.StealScroll is called.
                    if (this.boundingBox().Contains(this.container.GetLocalMousePosition()))
                    {
                        if (MouseManager.ScrollUP())
                        {
                            scrollUp();
                            MouseManager.StealScroll();
                        }
                        else if (MouseManager.ScrollDown())
                        {
                            scrollDOwn();
                            MouseManager.StealScroll();
                        }


                    }
                }

                if (Input.GetMouseButtonUp(0))
                {
                    if (this.upBTN.boundingBox().Contains(mousePos))
                    {
                        scrollUp();
                       
                    }
                    else if (this.downBTN.boundingBox().Contains(mousePos))
                    {
                        scrollDOwn();
                       
                    }
                }


                // Each array holds [current, original] in the form that updateArmor and
                // updateShields expect.
                float[] values = new float[2];
                values[0] = ship.armor;
                values[1] = ship.armorOrig;
                float[] values2 = new float[2];
                values2[0] = ship.shields;
                values2[1] = ship.shieldOrig;
                this.updateArmor(values);
                this.updateShields(values2);

                // The charge animation advances one call at a time until it sets ranCharge.
                if (!this.ranCharge)
                {
                    this.runMeterCharge();
                }
            }
        
        }

    }

	/// <summary>
	/// Runs only when the armor value has changed. Example: original 200 and current 150 give
	/// percent 2, actual 75, then 15 after dividing by 5, so frame "armor15". Before the charge
	/// ends, only the target is stored, and runMeterCharge draws the frames. If the original is 0,
	/// the meter shows frame 0.
	/// </summary>
	void updateArmor(float[] amount)
    {
		if (this.currentArmor != amount[0])
        {
			this.currentArmor = amount[0];
			if (amount[1] > 0)
            {
				float percent = amount[1] / 100;
				float actual = amount[0] / percent;
				actual /= 5;
				int c = (int)Mathf.Floor(actual);
				this.armorPercent = c;
				if (this.ranCharge)
                {
					this.armorMeter.setElement(Futile.atlasManager.GetElementWithName("armor" + c));
				}
				
                
            }
            else
            {
				this.armorMeter.setElement(Futile.atlasManager.GetElementWithName("armor0"));
            }
        }
    }

	/// <summary>
	/// The timer drops by 0.1 × modspeed × frame time. Each time it runs out, each meter still
	/// below its target moves up one frame, and the powerup sound plays if any meter moved.
	/// </summary>
	public void runMeterCharge()
    {
		this.cooldown -= (.1f) * SettingsManager.modspeed * Time.deltaTime;
		
		if (this.cooldown <= 0)
        {
			this.cooldown = this.cooldownOG;
			bool x = false;
			if (this.chargeArmor <= this.armorPercent && this.armorPercent > 0)
            {
				this.armorMeter.setElement(Futile.atlasManager.GetElementWithName("armor" + this.chargeArmor));
				this.chargeArmor += 1;
				x = true;
            } 

			if (this.chargeShield <= this.shieldPercent && this.shieldPercent > 0)
            {
				this.shieldMeter.setElement(Futile.atlasManager.GetElementWithName("shields" + this.chargeShield));
				this.chargeShield += 1;
				x = true;
            }
			if (x)
            {
				CRSoundManager.playSoundEffect("powerup");
            }

			// Ends once both counters reach their targets; targets of 0 end the animation on the
			// first tick.
			if (this.chargeArmor >= this.armorPercent && this.chargeShield >= this.shieldPercent)
            {
				this.ranCharge = true;
            }
        }
    }

	/// <summary>
	/// Same calculation as updateArmor, applied to shields and the "shields" frames.
	/// </summary>
	void updateShields(float[] amount)
    {
		if (this.currentShield != amount[0])
        {
			this.currentShield = amount[0];
			
			if (amount[1] > 0)
            {
				float percent = amount[1] / 100;
				float actual = amount[0] / percent;
				actual /= 5;

				int c = (int)Mathf.Floor(actual);
				this.shieldPercent = c;
				if (ranCharge)
                {
					this.shieldMeter.setElement(Futile.atlasManager.GetElementWithName("shields" + (int)Mathf.Floor(actual)));
				}
				
            }
            else
            {
				this.shieldMeter.setElement(Futile.atlasManager.GetElementWithName("shields0"));
            }
        }
    }
}

/// <summary>
/// A tile for one station, made from an inventory item through MasterItemGenerator. If the station
/// has no icon string, it draws white squares by footprint: one for 16x16 or smaller, two stacked
/// for up to 16x32, two side by side for up to 32x16, four for up to 32x32. It then halves the
/// size, so 32x16 becomes 16x8. Otherwise it uses the station's icon sprite and trims 2 from the
/// width. It adds a crew-type icon and a hidden damaged overlay.
/// </summary>
public class StationEntry : CRInfoObject
{

	CRInventoryItem item;
	public Stations currentStation;
	public FSprite damaged;

	CrewIcon icon;

	public bool intersectsWall;
	 public bool foundSpot;

    public StationEntry(CRInventoryItem i)
    {
		this.item = i;
		Stations s = MasterItemGenerator.GenerateStationByString(i.stringForItem());

		if (s.iconString == "")
        {
            if (s.width <= 16 && s.height <= 16)
            {
                CRobject spot = new CRobject();
                spot.setSprite("8x8white");
                this.width = 16;
                this.height = 16;
                this.AddChild(spot);
            }
            else if (s.width <= 16 && s.height <= 32)
            {
                CRobject spot = new CRobject();
                spot.setSprite("8x8white");
                spot.y -= 4;
                CRobject spot2 = new CRobject();
                spot2.setSprite("8x8white");
                spot2.y += 4;
                this.width = 16;
                this.height = 32;
                this.AddChild(spot);
                this.AddChild(spot2);
            }
            else if (s.width <= 32 && s.height <= 16)
            {
                CRobject spot = new CRobject();
                spot.setSprite("8x8white");
                spot.x -= 4;
                CRobject spot2 = new CRobject();
                spot2.setSprite("8x8white");
                spot2.x += 4;
                this.width = 32;
                this.height = 16;
                this.AddChild(spot);
                this.AddChild(spot2);
            }
            else if (s.width <= 32 && s.height <= 32)
            {
                CRobject spot = new CRobject();
                spot.setSprite("8x8white");
                spot.x -= 4;
                spot.y += 4;

                CRobject spot2 = new CRobject();
                spot2.setSprite("8x8white");
                spot2.x += 4;
                spot2.y += 4;

                CRobject spot3 = new CRobject();
                spot3.setSprite("8x8white");
                spot3.x -= 4;
                spot3.y -= 4;

                CRobject spot4 = new CRobject();
                spot4.setSprite("8x8white");
                spot4.x += 4;
                spot4.y -= 4;
                this.width = 32;
                this.height = 32;
                this.AddChild(spot);
                this.AddChild(spot2);
                this.AddChild(spot3);
                this.AddChild(spot4);
            }
			this.width /= 2;
			this.height /= 2;

        }
        else
        {
			this.setSprite(s.iconString);
            this.width -= 2;

        }

        this.SetIcon(s);
        

        this.hoverInfo = s.hoverInfo;


        this.currentStation = s;

        this.damaged = new FSprite("tactdestroyed");
		this.AddChild(this.damaged);
		this.damaged.isVisible = false;

    }

    public CRInventoryItem GetItem()
    {
        return this.item;
    }

	/// <summary>
	/// Reuses the icon if one exists and adds it as a child. The first matching station flag,
	/// checked in the order shown, picks the icon; the icon is then brought to the front with sortZ
	/// 5.
	/// </summary>
	private void SetIcon(Stations s)
    {
		if (this.icon == null)
        {
			this.icon = new CrewIcon();
        }
		this.icon.isVisible = true;
        this.AddChild(this.icon);

		if (s.isTactical)
        {
			this.icon.SetAsTact();
        }
		else if (s.isNavigation)
        {
			this.icon.SetAsNav();
        }
		else if (s.isScanner)
        {
			this.icon.SetAsScan();
        }
		else if (s.isEngineering)
        {
			this.icon.SetAsEng();
        }
		else if (s.isFood)
        {
			this.icon.SetAsFood();
        }
		else if (s.isMedical)
        {
			this.icon.SetAsMed();
        }
		else if (s.isSleep)
        {
			this.icon.SetAsSleep();
        }
		else if (s.isEntertainment)
        {
			this.icon.SetAsEntertainment();
        }
		this.icon.MoveToFront();
		this.icon.sortZ = 5;

    }
}
