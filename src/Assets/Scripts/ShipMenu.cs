/*
 * Runs the fleet screen overlay: display() builds a single static instance holding one entry per
 * ship (up to five), and the static update() drives it each frame through updateMenu().
 * updateMenu() slides the panel down into place, then handles the ship-name editor, the technical
 * view of the chosen ship and its six weapon slots, dragging crew entries between ships, and the
 * repair and sell selection modes. hide() slides the panel back up over several frames and tears
 * it down once it is off screen. Static flags such as pleaseSortAllCrewmen and pleaseReset are
 * raised here for other code to act on after a drag or sale.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShipMenu : CRobject {


    //If the intro animation is skipped, this will be true
    public static bool skipIntro = false;

    /// <summary>
    /// The one live menu. Every static method goes through it, and it is null once hide() has
    /// finished or before the first display().
    /// </summary>
    private static ShipMenu instance;

    /// <summary>
    /// Set true each frame the rename input is open and false otherwise; hide() also clears it.
    /// </summary>
    public static bool usingWriter = false;

    /// <summary>
    /// Message panel fed from TextAlertManager's ship-screen queue in textUpdates().
    /// </summary>
    private CRTextBox textBox;

    /// <summary>
    /// Blocks selecting a ship by clicking its picture on one mouse release; it is cleared after
    /// every release that is handled.
    /// </summary>
    private bool skipClick = false;


	private int currentIndex;

    //This shows what is onboard the ship in more detail
	private ShipTechnical techView;


	/// <summary>
	/// Ship-name input box. It is non-null only while a rename is in progress, and during that time
	/// updateMenu returns early every frame.
	/// </summary>
	public CRTextInput textWriter;

	/// <summary>
	/// Entries for fleet positions 0 to 4, filled by display(). Slots past the fleet size stay
	/// null, which is why every loop checks for null.
	/// </summary>
	public ShipScreenEntry[] ships;


    /// <summary>
    /// Gun being dragged in from the inventory. While it is non-null, weapon slots do not fade out.
    /// </summary>
    public CRInventoryItem grabbedGun;

    /// <summary>
    /// Set on the first hide() call; updateMenu then keeps calling hide() each frame until the
    /// slide-out completes.
    /// </summary>
    public bool finishedHIde = false;

    /// <summary>
    /// When non-null, it keeps the technical view's outline shown, just as a held station entry
    /// does.
    /// </summary>
    private StationEntry abstactItem = null;

	//Right and Left arrows on the screen to switch ships
	private CRobject leftArrow;
	private CRobject rightArrow;

	/// <summary>
	/// Entire 4x4 grid containing guns and stations
	/// </summary>
	private CRobject grid;

    //This is called when a drag event happens with a crew entry, and the parent class will 
    //manually sort all crewemn entries after the next update
    public static bool pleaseSortAllCrewmen = false;
    public static bool pleaseDisplay = false;

	/// <summary>
	/// Holds the crew entry being dragged. Only index 0 is read, and it is added only while
	/// grabbedAnEntry is false, so it holds at most one entry.
	/// </summary>
	private List<ShipCrewEntry> grabbedEntry;

    /// <summary>
    /// Gun items sitting in the six weapon slots, index-aligned with gunSpots. DisplayGuns replaces
    /// this array with the technical view's own gun array.
    /// </summary>
    private CRInventoryItem[] equippedGuns;

	private List<CRobject> gunSpots;

    private FLabel gunLabel;

    /// <summary>
    /// Repair panel placed just below the menu's bottom edge. It is hidden until repairScreen()
    /// makes it visible.
    /// </summary>
    private SMrepairOptions repair;


    /// <summary>
    /// True from the frame a crew entry is picked up until the mouse is released. While true, no
    /// new grab is attempted.
    /// </summary>
    private bool grabbedAnEntry = false;

    private bool isReparing;
    private bool isSelling;

    /// <summary>
    /// Lets handleSelectionOptions react to hover and clicks; it is set only by the sell and repair
    /// entry points.
    /// </summary>
    private bool needsSelection = false;

    /// <summary>
    /// Index of the ship picked in sell or repair mode, with 99 meaning none.
    /// </summary>
    private int selectedVessel = 99;

    /// <summary>
    /// Index of the ship shown in the technical view and name label. Scroll, arrow and picture
    /// clicks change it, wrapping between 0 and the fleet size minus 1.
    /// </summary>
    private int currentShipIndex;

    public static bool pleaseReset = false;
    private FLabel current;

    public ShipMenu()
    {
        gunSpots = new List<CRobject>();

        equippedGuns = new CRInventoryItem[6];

        setSprite("shipUI");

        // Starts with y at half its height plus half the screen height. updateMenu slides it down
        // from there, and hide() removes it once it climbs back past this height.
        y = height / 2 + Futile.screen.halfHeight;

        leftArrow = new CRobject();
		rightArrow = new CRobject();

		leftArrow.setSprite (CrewmenManager.onPlanet?"leftFileBTN":"SPACEleftFileBTN");
		rightArrow.setSprite (CrewmenManager.onPlanet?"rightFileBTN":"SPACErightFileBTN");

        currentShipIndex = ShipManager.getCurrentIndex();

        // Dimming backdrop, scaled up and 70 percent opaque, pushed behind every other child.
        FSprite foggySprite = new FSprite("Atlases/blackScreen1080");
        AddChild(foggySprite);
        foggySprite.MoveToBack();
        foggySprite.scale = 2;
        foggySprite.alpha = .7f;



        textBox = new CRTextBox(1, 8, 27, .2f, FLabelAlignment.Left, false);
        textBox.x = -(width / 2) + 9;
        textBox.top = (height / 2) - 36;
        AddChild(textBox);

        current = new FLabel("emulogic", "Flagship");
        current.alignment = FLabelAlignment.Left;
        current.y = (height / 2) - (current.textRect.height/4) - 6;
        current.x = -(width / 2) + 16;
        AddChild(current);

        // With a single ship the arrows are tinted red, and arrow clicks are ignored later in
        // updateMenu because they need more than one ship.
        if (ShipManager.getAllShips().Count<=1)
        {
            leftArrow.setColor(HexToColor(DBred()));
            rightArrow.setColor(HexToColor(DBred()));
        }

        leftArrow.y = current.y;
        leftArrow.x = current.x - 4;

        rightArrow.y = leftArrow.y;
        // The right arrow sits a fixed 153 units right of the left one, bracketing the name label.
        rightArrow.x = leftArrow.x + 153;

        AddChild(rightArrow);
        AddChild(leftArrow);


		grabbedEntry = new List<ShipCrewEntry>();

        repair = new SMrepairOptions();
        repair.x = -6;
        // Puts the panel's top edge at the menu's bottom edge. updateMenu raises the menu by the
        // panel height plus 30 while repairing, so the panel comes into view.
        repair.y = -(repair.height/2) - (height/2);
        AddChild(repair);

        repair.isVisible = false;

        BackButton close = new BackButton();
        close.x = (width / 2)+(close.width/2);
        close.y = -(height / 2) + (close.height / 2);
        AddChild(close);

        grid = new CRobject();
        grid.setSprite("shipGrid");
        grid.x = 94;
        grid.y = 90 + 7.5f;
        AddChild(grid);

        // Grid goes back first and the backdrop second, so the backdrop ends up behind the grid.
        grid.MoveToBack();
        foggySprite.MoveToBack();

        instance = this;

        currentShipIndex = ShipManager.getCurrentIndex();

        float currentY = 1.5f;
        float currentX = 36;

        // Lays out six weapon slots in a row starting at x 36, each one the slot width plus 4
        // units to the right of the previous one.
        for (int a = 0; a < 6; a++)
        {
            CRobject gunSpot = new CRobject();
            gunSpot.setSprite("32x32hollowyellow");
            gunSpot.x = currentX;
            gunSpot.y = currentY;
            currentX += 4 + gunSpot.width;
            gunSpots.Add(gunSpot);
            AddChild(gunSpot);
        }

        gunLabel = new FLabel("emulogic", "WEAPON SLOTS");
        gunLabel.alignment = FLabelAlignment.Left;
        gunLabel.x = (width / 2) - 96;
        gunLabel.y = 27;
        AddChild(gunLabel);

    }

    private void HandleSignalRelease(FButton button)
    {
        hide();
    }

    public static bool active()
    {
        if (instance != null && instance.isVisible)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Scrolling up moves to the next ship and scrolling down to the previous one, wrapping at both
    /// ends. With three ships, scrolling up from index 2 gives 0 and scrolling down from 0 gives 2.
    /// Both directions call StealScroll after handling the scroll.
    /// </summary>
    public void HandleScroll()
    {
        if(MouseManager.ScrollUP()){
            currentShipIndex++;
            MouseManager.StealScroll();
            if(currentShipIndex>=ShipManager.getAllShips().Count){
                currentShipIndex = 0;
            }  
        }
        else if (MouseManager.ScrollDown())
        {
            currentShipIndex--;
            MouseManager.StealScroll();
            if (currentShipIndex < 0)
            {
                currentShipIndex = ShipManager.getAllShips().Count - 1;
            }

        }
    }

    //This function checks to see if its time to delete the entry from the entry list, 
    //and changed the ship it is parented to
    private void handleItemFromTechViewSwap()
    {
        if(techView != null) {
            if(techView.GetEntry() != null) {
                // A station entry lifted out of the technical view is reparented to the menu so it
                // can follow the mouse over the whole screen. After that it snaps to tiles and is
                // checked for overlap on every frame.
                if (techView.GetEntry().container != this)
                {
                    techView.GetEntry().RemoveFromContainer();
                    AddChild(techView.GetEntry());
                }
                techView.GetEntry().x = GetLocalMousePosition().x;
                techView.GetEntry().y = GetLocalMousePosition().y;
                techView.alignStationToTilesandCheckintersect(techView.GetEntry());
            }

        }
    }

    /// <summary>
    /// Reparents each equipped gun back onto its slot's position and makes that slot fully visible.
    /// This is used to put guns back after a drag.
    /// </summary>
    public void ResetGuns()
    {
        for(int a = 0; a < 6; a++)
        {
           if(equippedGuns[a] != null)
            {

                CRInventoryItem item = equippedGuns[a];

                item.RemoveFromContainer();

                item.SetPosition(gunSpots[a].GetPosition());

                gunSpots[a].alpha = 1;

                AddChild(item);
            }
        }
    }


    private void handleItemFromInventorySwap()
    {
        // While the inventory gun is held down it follows the mouse, and every slot the current
        // ship can use is kept fully visible as a drop target.
        if(grabbedGun != null && Input.GetMouseButton(0))
        {
            grabbedGun.x = GetLocalMousePosition().x;
            grabbedGun.y = GetLocalMousePosition().y;

            for(int a = 0; a < ShipManager.getShipByIndex(currentShipIndex).getMaxGunSlots();a++)
            {
                gunSpots[a].alpha = 1;
            }
        }
    }

    //This function manually removes all crewmen from the map, and sorts them by their current ship. (when a station is removed, 
    //the crewmen in it are dumped in space, and need to be sortered again)
    public static void manuallySortCrewToShipsBasedOnContainer()
    {
        // Works in the opposite direction to sortCrewToShips: each crewman's assigned ship is
        // taken from the ship map it is physically inside, then its actions and station use are
        // cleared. Crewmen inside no ship map are left untouched.
        foreach (Ship s in ShipManager.getAllShips())
        {
            for (int a = 0; a < CrewmenManager.getAllCrewmen().Count; a++)
            {
                if(CrewmenManager.getCrewmanByIndex(a).container != null)
                 if(CrewmenManager.getCrewmanByIndex(a).container == s.map)
                    {
                        CrewmenManager.getCrewmanByIndex(a).setCurrentShip(s,s.currentIndex);
                        CrewmenManager.getCrewmanByIndex(a).stopAll();
                        CrewmenManager.getCrewmanByIndex(a).clearUsing();
                    }
            }
        }
    }

    public static void sortCrewToShips(List<Ship> ships)
    {
        // A crewman whose ship index no longer resolves is assigned to ships[0], but it is not
        // moved in this pass. Any other crewman not already inside its ship's map is moved into
        // that map at (32, 32) with its actions cleared.
        foreach (Crewmen crew in CrewmenManager.getAllCrewmen())
        {
            if (ShipManager.getShipByIndex(crew.getCurrentShipIndex()) == null)
            {
                crew.setCurrentShip(ships[0], 0);
            }
            else if (crew.container != ships[crew.getCurrentShipIndex()].map)
            {
                    crew.RemoveFromContainer();
                    crew.desiredPosition.x = 32;
                    crew.desiredPosition.y = 32;
                    crew.x = 32;
                    crew.y = 32;
                    crew.stopAll();
                    crew.clearUsing();
                    ships[crew.getCurrentShipIndex()].map.AddChild(crew);
            }

        }
    }

    /// <summary>
    /// Needs a live instance. Each non-null entry is rebound to the ship at the same position
    /// before crew are moved, so the entry count must not exceed the fleet size.
    /// </summary>
    public static void sortEntriesToShips()
    {
        List<Ship> ships = ShipManager.getAllShips();

        for(int a = 0; a < 5 ; a++)
        {
            if(instance.ships[ a] != null)
            {
                instance.ships[ a].updateCrewShip(ships[a]);
            }
        }
        sortCrewToShips(ships);
    }

    /// <summary>
    /// Enters sell mode with nothing selected. The prompt only appears once a hovered ship is
    /// clicked.
    /// </summary>
    public static void sellScreen()
    {
        instance.isSelling = true;
        instance.needsSelection = true;
        instance.selectedVessel = 99;
    }

    public static bool inSellMode()
    {
        return instance.isSelling;
    }


    /// <summary>
    /// Same as sell mode, but it also reveals the repair panel with its options cleared.
    /// </summary>
    public static void repairScreen()
    {
        instance.isReparing = true;
        instance.needsSelection = true;
        instance.selectedVessel = 99;
        instance.showRepair();
    }


    /// <summary>
    /// Hover turns an entry yellow and moving away turns it white, while blue (selected) is left
    /// alone. Clicking a yellow entry selects it and opens repair options or the sell prompt.
    /// Clicking outside both the entry and the repair panel deselects a blue entry. Clicks are
    /// processed before hover colouring in the same frame.
    /// </summary>
    private void handleSelectionOptions(ShipScreenEntry ship,Vector2 v)
    {
        if (needsSelection)
        {

            if (Input.GetMouseButton(0))
            {
                if (ship.currentColor() == Color.yellow)
                {
                    selectedVessel = ship.index;

                        ship.setColor(Color.blue);

                    if (isReparing)
                    {

                        repair.showOptions(ShipManager.getShipByIndex(ship.index));
                    }

                    else if (isSelling)
                    {
                            // Selling needs at least two ships. The price shown is cost minus a
                            // quarter of it, computed as cost / 100 * 25; for a cost of 1000 that
                            // is 1000 - 250 = 750.
                            if (ShipManager.getAllShips().Count>1)
                        {
                        YesNoPrompt.show(this);
                            YesNoPrompt.newMessages("Sell " + ShipManager.getShipByIndex(ship.fleetindex).shipName + "  for $" + ((ShipManager.getShipByIndex(ship.fleetindex).cost - (ShipManager.getShipByIndex(ship.fleetindex).cost / 100 * 25))) + "?");
                        }
                            else
                        {
                            TextAlertManager.newShipScreenString("you can't sell your last ship");
                            UI_MinorUpdates.NewUpdate("you can't sell your last ship");
                            // Refusing the sale clears the selection, so the next click starts
                            // over.
                            selectedVessel = 99;
                            ship.setColor(Color.white);
                        }
                    }
                }

                //This lets the player reclick on the ship to deselect it
                else if (ship.currentColor() == Color.blue)
                {
                        // A blue entry is deselected only when the click misses both this entry
                        // and the repair panel, so clicks on repair options keep the selection.
                        if (!ship.boundingBox().Contains(v))
                        {
                            if (!repair.boundingBox().Contains(v))
                            {
                                // The repair options close only if this entry was the recorded
                                // selection; any blue entry is still turned white.
                                if (selectedVessel == ship.index)
                                {
                                    selectedVessel = 99;
                                    repair.hideOptions();
                                }

                                ship.setColor(Color.white);
                            }
                        }
                }

            }

            if (ship.boundingBox().Contains(v)&& ship.currentColor()!=Color.yellow&& ship.currentColor()!= Color.blue)
            {
                ship.setColor(Color.yellow);
            }
            else if (!ship.boundingBox().Contains(v)&& ship.currentColor()!=Color.white&&ship.currentColor()!=Color.blue)
            {
                    ship.setColor(Color.white);
            }
        }
    }

    /// <summary>
    /// Called only while the Yes/No prompt is open in sell mode. On yes, the sold ship's crew
    /// entries move to ship 0, or to ship 1 when ship 0 is sold. The ship is flagged for removal,
    /// the sale amount is credited through addDy, and reset and crew-sort flags are raised. On no,
    /// the selection is cleared.
    /// </summary>
    public void handleSell()
    {
        if (YesNoPrompt.isYes)
        {        
            //Add all the crewmen from the deleted entry to index , unless its deleted index is 0
            //IN which case set it as index 1
            int targetIndex = 0;

            if(selectedVessel == 0)
            {
                targetIndex = 1;
            }

            // The crew list is copied first because removeEntryFromList changes the list that
            // getALlCrew returns during the move loop.
            List<ShipCrewEntry> entries = new List<ShipCrewEntry>();
            foreach (ShipCrewEntry en in ships[selectedVessel].getALlCrew())
            {
                entries.Add(en);
            }
            foreach (ShipCrewEntry en in entries)
            {
                ships[targetIndex].addCrewEntry(en);
                ships[selectedVessel].removeEntryFromList(en);
            }

            pleaseReset = true;
            pleaseSortAllCrewmen = true;
            ShipManager.getShipByIndex(selectedVessel).pleaseRemove = true;
            // Credits the same amount the prompt showed, cost less a quarter of it.
            StatsAndModiferManager.addDy(ShipManager.getShipByIndex(selectedVessel).cost - ((ShipManager.getShipByIndex(selectedVessel).cost / 100) * 25));
            CRSoundManager.playSoundEffect("sell");
            YesNoPrompt.hide();
        }
        else if (YesNoPrompt.isNo)
        {
            YesNoPrompt.hide();
            ships[selectedVessel].setColor(Color.white);
            selectedVessel = 99;
        }
    }

    public static void showSell()
    {
        instance.showwSell();
    }

    /// <summary>
    /// Slots beyond the current ship's gun capacity are hidden at once. A hovered usable slot is
    /// fully opaque and shows the grab cursor if it holds a gun. Other usable slots fade at 0.1 per
    /// modspeed-scaled second, unless a gun is being dragged.
    /// </summary>
    public void CheckHover(){
        for(int a = 0; a < gunSpots.Count; a++)
        {
            if(a < ShipManager.getShipByIndex(currentShipIndex).getMaxGunSlots()) {
                if (gunSpots[a].boundingBox().Contains(GetLocalMousePosition()))
                {
                    gunSpots[a].alpha = 1;
                    if (equippedGuns != null && equippedGuns[a] != null)
                    {
                        MouseManager.grabberCursor();
                    }
                }
                else
                {
                    if (grabbedGun == null)
                        gunSpots[a].alpha -= .1f*SettingsManager.modspeed*Time.deltaTime;
                }
            }
            else
            {
                if(gunSpots[a].alpha > 0)
                {
                    gunSpots[a].alpha = 0;
                }
            }
        }
    }

    //Mouse events for a specific ship
    private void handleMouseEvents()
    {
        // Mouse position in menu space, shared by hover, selection and drop checks below.
        Vector2 v = GetLocalMousePosition();

        for (int a = 0; a < 5; a++)
        {
            if (ships[a] != null){

                // Stats are refreshed from ShipManager every frame, using the entry's position as
                // the ship index.
                ships[a].HandleHover();

                ships[a].updateStats(ShipManager.getShipByIndex(a));

                handleSelectionOptions(ships[a], v);

            }
        }
        if (Input.GetMouseButton(0))
        {
            // Picking up crew is blocked while repairing or selling, so those clicks only select
            // ships.
            if (!grabbedAnEntry && !isReparing && !isSelling)
            {
                for (int a = 0; a < 5; a++)
                {
                    if (ships[a] != null)
                    {
                        if (grabbedAnEntry == false)
                        {
                            ShipCrewEntry grab = ships[a].checkForEntryGrab();
                            if (grab != null)
                            {
                                // During combat the crewman at index 0 cannot be dragged off. The
                                // method returns before anything is grabbed, so the entry stays in
                                // place.
                                if(UI_Combat.Active() && CrewmenManager.getCrewmanByIndex(0) == grab.crewman)
                                {
                                    TextAlertManager.newShipScreenString("Your captain must stay on his ship during combat");
                                    return;
                                }

                                pleaseSortAllCrewmen = true;

                                // Records where the entry came from, so snap() can put it back if
                                // the drop is rejected.
                                grab.setSnapData();

                                grabbedAnEntry = true;

                                grabbedEntry.Add(grab);
                                // Reparented to the menu so it can be drawn and moved anywhere
                                // over the screen while dragged.
                                grab.RemoveFromContainer();
                                grabbedEntry[0].x = v.x;
                                grabbedEntry[0].y = v.y;
                                AddChild(grab);
                            }
                        }

                    }
                }
            }
            else
            {
                if (grabbedEntry != null && grabbedEntry.Count > 0)
                {
                    grabbedEntry[0].x = v.x;
                    grabbedEntry[0].y = v.y;
                    // Shows the grab cursor only while the pointer is still over the dragged
                    // entry.
                    if (grabbedEntry[0].boundingBox().Contains(grabbedEntry[0].container.GetLocalMousePosition())){
                        MouseManager.grabberCursor();
                    }
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            // On release, a drop onto a different ship with armor above 0 moves the entry there
            // and refreshes the source display. A drop on a ship with no armor is rejected with a
            // message. A drop on the same ship or outside any entry ends with the snap back after
            // the loop.
            if (grabbedAnEntry)
            {
                for (int a = 0; a < 5; a++)
                {
                    if (ships[a] != null)
                    {
                        if (ships[a].boundingBox().Contains(GetLocalMousePosition()))
                        {
                            if (ShipManager.getShipByIndex(ships[a].fleetindex).armor > 0)
                            {
                                // The entry's fleetindex is its source ship; a drop back on that
                                // same entry falls through to the snap after the loop.
                                int origIndex = grabbedEntry[0].fleetindex;

                                if (origIndex != a)
                                {
                                    ships[a].addCrewEntry(grabbedEntry[0]);
                                    ships[origIndex].removeEntryFromList(grabbedEntry[0]);
                                    grabbedEntry[0].snap();
                                    grabbedAnEntry = false;
                                    grabbedEntry.Clear();
                                    ships[origIndex].resetDisplay();
                                    pleaseSortAllCrewmen = true;
                                    return;
                                }
                            }
                            else
                            {
                                TextAlertManager.newShipScreenString("That ship has been destroyed");
                                grabbedEntry[0].snap();
                                grabbedAnEntry = false;
                                grabbedEntry.Clear();

                                pleaseSortAllCrewmen = true;
                                return;
                            }
                        }
                    }
                }

                // Reached when the drop hit no ship or hit its own ship: the entry returns to
                // where setSnapData recorded.
                grabbedEntry[0].snap();
                grabbedAnEntry = false;
                grabbedEntry.Clear();

            }
        }
    }

    //Standard update function for ship menu
    public void updateMenu()
    {

        // Frames where instance is not this menu skip straight to HandleScroll.
        if (instance == this)
        {

            if (finishedHIde)
            {
                hide();
                return;
            }

            // Resting height is 0, or raised by the repair panel height plus 30 while repairing,
            // so the panel below stays on screen.
            float finalScrollPosition = 0;

            if (isReparing)
            {
                finalScrollPosition += repair.height + 30;
            }

            // While not at rest the menu slides down 15 units per modspeed-scaled second and
            // clamps at the resting height. Nothing else is processed until it arrives.
            if (y != finalScrollPosition)
            {
                // skipIntro jumps straight to the resting height and builds the technical view,
                // guns and name label immediately. It is a one-shot flag and is cleared here.
                if (skipIntro)
                {
                    y = finalScrollPosition;
                    techView = new ShipTechnical(ShipManager.getShipByIndex(currentShipIndex));
                    DisplayGuns();
                    current.text = ShipManager.getShipByIndex(currentShipIndex).shipName;
                    grid.AddChild(techView);
                    techView.alpha = 1;
                    skipIntro = false;
                }

                y -= 15*SettingsManager.modspeed*Time.deltaTime;
                if (y < finalScrollPosition) { y = finalScrollPosition; }
                return;
            }
            else
            {
                CheckHover();

                if (techView != null)
                {
                    techView.Update();
                }

                //The thing naming your ships is open
                if (textWriter != null)
                {
                    usingWriter = true;

                    // A click outside the menu, or Escape, closes the editor without saving. The
                    // label still shows the old name because opening the editor copied it in.
                    if (Input.GetMouseButtonUp(0))
                    {
                        if (!boundingBox().Contains(container.GetLocalMousePosition()))
                        {
                            textWriter.RemoveAllChildren();
                            textWriter.RemoveFromContainer();
                            textWriter = null;
                            return;
                        }
                    }
                    if (Input.GetKeyUp(KeyCode.Escape))
                    {
                        textWriter.RemoveAllChildren();
                        textWriter.RemoveFromContainer();
                        textWriter = null;
                        return;
                    }

                    textWriter.Update();

                    // Enter saves the typed text as the ship's name and label. The sound only
                    // plays when the name actually changed.
                    if (Input.GetKeyUp(KeyCode.KeypadEnter) || Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp("enter"))
                    {
                        if(ShipManager.getShipByIndex(currentShipIndex).shipName != textWriter.GetString())
                        {
                            CRSoundManager.playSoundEffect("courseset");
                        }
                        ShipManager.getShipByIndex(currentShipIndex).shipName = textWriter.GetString();
                        current.text = textWriter.GetString();
                        textWriter.RemoveAllChildren();
                        textWriter.RemoveFromContainer();
                        textWriter = null;

                        return;
                    }

                    // While the editor is open, the rest of the menu is frozen for this frame.
                    return;
                }
                else
                {
                    usingWriter = false;
                }

                //Checks if you clicked to rename the shipName
                if (getClickBoxForLabel(current).Contains(current.container.GetLocalMousePosition()))
                {

                    if (current.color != HexToColor(DBlime()))
                    {
                        current.color = HexToColor(DBlime());
                        CRSoundManager.playSoundEffect("hoveroption");
                    }

                    MouseManager.TypeCursor();

                    if (Input.GetMouseButtonUp(0))
                    {
                        textWriter = new CRTextInput(20, FLabelAlignment.Left, HexToColor(DBcyan()), "Ship Name", Color.white);

                        textWriter.x = current.x + (textWriter.width / 2) - 2;
                        textWriter.y = current.y + (1);
                        textWriter.sortZ = 20;

                        textWriter.SetString(current.text);

                        current.text = textWriter.GetString();

                        AddChild(textWriter);
                        return;
                    }
                }
                else if (current.color != Color.white)
                {
                    current.color = Color.white;
                }

                //Special reset case for the destruction of a ship
                if (techView != null && techView.reset == true)
                {
                    // The technical view is rebuilt from the same ship index when it raises reset,
                    // and the guns are redisplayed from the new view.
                    techView.RemoveAllChildren();
                    techView.RemoveFromContainer();
                    techView = null;

                    techView = new ShipTechnical(ShipManager.getShipByIndex(currentShipIndex));
                    techView.alpha = 1;

                    DisplayGuns();
                    grid.AddChild(techView);
                }

                //Fade in the technical if it just got built
                if (techView != null)
                {
                    if (techView.alpha < 1)
                    {
                        // Fades in at 0.05 per modspeed-scaled second after a rebuild.
                        techView.alpha += .05f*SettingsManager.modspeed*Time.deltaTime;
                    }
                    techView.Hover();

                    // The outline stays shown only while something that could be placed (a gun, a
                    // station entry or abstactItem) is in play.
                    if(techView.showOutline && grabbedGun==null && techView.GetEntry() == null)
                    {
                        techView.HideOutline();
                    }
                    if(!techView.showOutline &&(techView.GetEntry()!= null || abstactItem != null))
                    {
                        techView.ShowOutline();
                    }
                }


                // Dragging guns and stations is only available while not on a planet.
                if (!CrewmenManager.onPlanet)
                {
                    handleItemFromInventorySwap();
                    handleItemFromTechViewSwap();

                }

                if(currentIndex >= ShipManager.getAllShips().Count)
                {
                    currentIndex = 0;
                }
                else if(currentIndex < 0)
                {
                    currentIndex = ShipManager.getAllShips().Count - 1;
                }

                //Refresh the technical view if it has changed id, or if its null
                if (techView == null || techView.id != ShipManager.getShipByIndex(currentShipIndex).id)
                {
                    if (techView != null)
                    {
                        techView.RemoveAllChildren();
                        techView.RemoveFromContainer();
                        techView = null;
                    }


                    techView = new ShipTechnical(ShipManager.getShipByIndex(currentShipIndex));

                    DisplayGuns();
                    current.text = ShipManager.getShipByIndex(currentShipIndex).shipName;
                    grid.AddChild(techView);
                }

                textBox.update();

                //Don't update this junk if the yesNoPrompt is open
                if (!YesNoPrompt.active())
                {
                    handleMouseEvents();
                    instance.textUpdates();

                    //Reparing of ships is different
                    if (repair.isVisible)
                    {
                        repair.update();

                        // Repair points are applied once and then zeroed, capped at the ship's
                        // original armor. With armor 40, a repair of 30 and an original of 60, the
                        // result is 70, which is clamped to 60.
                        if (repair.currentIndex != 99 && repair.repairedArmor > 0)
                        {
                            ShipManager.getShipByIndex(repair.currentIndex).armor += repair.repairedArmor;
                            if (ShipManager.getShipByIndex(repair.currentIndex).armor > ShipManager.getShipByIndex(repair.currentIndex).armorOrig)
                            {
                                ShipManager.getShipByIndex(repair.currentIndex).armor = ShipManager.getShipByIndex(repair.currentIndex).armorOrig;
                            }

                            repair.showOptions(ShipManager.getShipByIndex(repair.currentIndex));
                            repair.repairedArmor = 0;
                        }
                    }
                }
                else if (isSelling)
                {
                    handleSell();
                }
                // With more than one ship, a release on an arrow steps the ship index. Otherwise,
                // off a planet, a release on a ship picture jumps to that ship. The index then
                // wraps into range.
                if (Input.GetMouseButtonUp(0) && ShipManager.getAllShips().Count>1)
                {
                    if (leftArrow.boundingBox().Contains(GetLocalMousePosition()))
                    {
                        currentShipIndex--;
                    }
                    else if (rightArrow.boundingBox().Contains(GetLocalMousePosition()))
                    {
                        currentShipIndex++;
                    }
                    else if (!skipClick && !CrewmenManager.onPlanet)
                    {
                        foreach (ShipScreenEntry se in ships)
                        {
                            if (se != null && se.ClickedPicture())
                            {
                                currentShipIndex = se.fleetindex;
                                    break;
                            }
                        }
                    }
                    if(currentShipIndex >= ShipManager.getAllShips().Count)
                    {
                        currentShipIndex = 0;
                    }
                    else if(currentShipIndex < 0)
                    {
                        currentShipIndex = ShipManager.getAllShips().Count - 1;
                    }
                    skipClick = false;
                }
            }

        }

        // Runs even when this object is no longer the live instance.
        HandleScroll();
    }

    //Self explanitory name
    public Rect getClickBoxForLabel(FLabel label)
    {
        // Hit box estimated from character count, 6 units per character and 10 units tall centred
        // on the label's y. For example, "Flagship" gives a box 48 wide.
        return new Rect(label.x, label.y - 5, label.text.Length * 6, 10);
    }

    public static void update()
    {
        if(instance!=null)
        instance.updateMenu();
    }

    /// <summary>
    /// Does nothing without a technical view. Otherwise it detaches the old gun items, takes the
    /// technical view's gun array as the slot contents and places each gun on its slot. The array
    /// must have at least six elements.
    /// </summary>
    public void DisplayGuns()
    {

        if (techView != null)
        {
            for (int a = 0; a < 6; a++)
            {
                if (equippedGuns[a] != null)
                {
                    equippedGuns[a].RemoveAllChildren();
                    equippedGuns[a].RemoveFromContainer();
                    equippedGuns[a] = null;
                }
            }

            equippedGuns = techView.guns;

            for (int a = 0; a < 6; a++)
            {
                if (equippedGuns[a] != null)
                {

                    CRInventoryItem item = equippedGuns[a];

                    item.RemoveFromContainer();

                    item.SetPosition(gunSpots[a].GetPosition());

                    gunSpots[a].alpha = 1;

                    AddChild(item);
                }
            }
        }


    }

    //self explanitatory
    public void textUpdates()
    {
        // Takes at most one queued message per frame.
        if (TextAlertManager.hasAShipMenuString() == true)
        {
            textBox.NewMessage(TextAlertManager.takeShipScreenString());
        }

    }


    public static FContainer getShipMenu()
    {
        return instance;
    }



    public void showRepair()
    {
        repair.isVisible = true;
        repair.hideOptions();
        TextAlertManager.newHUDdetailstring("Select a ship to repair");
    }

    /// <summary>
    /// Unlike sellScreen, this leaves selectedVessel as it was.
    /// </summary>
    public void showwSell()
    {
        isSelling = true;
        needsSelection = true;

    }

    //before closing, start the close animation
    public static void hide()
    {
        if(instance!=null){
            if (!instance.finishedHIde)
            {
                instance.finishedHIde = true;
                CRSoundManager.playSoundEffect("ui_down");
            }

            if (instance.y > instance.height / 2 + Futile.screen.halfHeight)
            {
                PauseManager.softPause = false;
                usingWriter = false;
                PauseManager.softPause = false;

                if (instance != null && instance.ships != null)
                {
                    foreach (ShipScreenEntry sde in instance.ships)
                    {
                        if (sde != null)
                        {
                            sde.clear();
                        }
                    }
                }

                instance.RemoveAllChildren();
                instance.RemoveFromContainer();
                instance.isVisible = false;
                instance = null;
            }
            else
            {
                instance.y += 15*SettingsManager.modspeed*Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Any existing menu is torn down and replaced, and the game is soft-paused. One entry is
    /// created for each of the first five ships, each holding the crewmen whose current ship index
    /// matches its position. Entries are laid out left to right along the bottom with 1 unit gaps.
    /// </summary>
    public static void display()
    {
        List<Ship> ships = ShipManager.getAllShips();
        CRSoundManager.playSoundEffect("ui_up");
        PauseManager.softPause = true;
        if (instance != null)
        {
            instance.RemoveAllChildren();
            instance.RemoveFromContainer();
            instance = null;
        }
        instance = new ShipMenu();
        instance.ships = new ShipScreenEntry[5];

        float currentX = -(instance.width / 2) + 5;

        // Only the first five ships get entries, since the array holds five.
        int len = (ships.Count<=5)? ships.Count: 5;

        for (int a = 0; a < len; a++)
        {
            List<Crewmen> crew = new List<Crewmen>();

            for (int b = 0; b < CrewmenManager.getAllCrewmen().Count; b++)
            {
                if (CrewmenManager.getAllCrewmen()[b].getCurrentShipIndex() == a)
                {
                    crew.Add(CrewmenManager.getAllCrewmen()[b]);
                }
            }

            ShipScreenEntry entry = new ShipScreenEntry();
            entry.fleetindex = a;
            entry.setData(ships[a], crew);
            entry.index = a;
            entry.x = currentX + (entry.width / 2);
            currentX += entry.width + 1;
            entry.y = -(instance.height / 2) + (entry.height / 2) + 4;
            instance.AddChild(entry);
            instance.ships[a] = entry;

            instance.x = -10;
            PauseManager.softPause = true;

        }
        // The crew-drag hint is added only when there is more than one ship to drag to.
        if (ShipManager.getAllShips().Count>1){
            TextAlertManager.newShipScreenString("Drag stations from the inventory below to the ship on the right to install stations. drag crewmen to swap them from ship to ship");
        }
        else
        {
            TextAlertManager.newShipScreenString("Drag stations from the inventory below to the ship on the right to install stations.");
        }
    }
    }
