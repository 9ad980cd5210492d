/*
 * A draggable "LANDING ZONES" panel for the current star system. It shows the planet, an optional
 * starport, landing-zone markers and scan text, and it animates the lead ship's icon beside them.
 * Only one panel exists at a time: the constructor clears any earlier one, and static helpers
 * reach it through the shared instance. Each frame, UpdateMethod reloads or clears the system when
 * the starmap selection appears or disappears, and it handles clicks on zones. A click opens a
 * yes/no prompt, and Yes starts the landing. The ship then flies to the chosen zone and switches
 * to the planet scene when it arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UI_Space_Planetary : UIBox 
{
   

    /// <summary>
    /// Set by the constructor and nulled by Clear. Every static helper except Update checks it for
    /// null first.
    /// </summary>
    private static UI_Space_Planetary instance;

	/// <summary>
	/// Static, so the panel reopens where it last was. UpdateMethod saves it every frame and the
	/// constructor applies it.
	/// </summary>
	public static Vector2 lastSpot = Vector2.zero;
    /// <summary>
    /// Only refreshed while the panel is being dragged.
    /// </summary>
    private static Vector2 dragPosition;

    /// <summary>
    /// The ship icon's bobbing velocity. Only y is used, and it flips between 0.5 and -0.5.
    /// </summary>
    Vector2 start = Vector2.zero;

    SSUIstarsystem currentSystem;

    /// <summary>
    /// Index 0 is the planet and index 1, when present, is the starport. UpdateImages relies on
    /// this order.
    /// </summary>
    List<FSprite> systemImages;

    FSprite shipImage;

    /// <summary>
    /// Per-image vertical drift speeds, kept at the same length as systemImages.
    /// </summary>
    List<Vector2> addVect;

    UIBox textWindow;

    CRTextBox textBox;

    FContainer planetaryBox;

    /// <summary>
    /// Set when Yes is confirmed and cleared on touchdown. While set, UpdateMethod only flies the
    /// ship.
    /// </summary>
    public bool landing;

    public bool hasLevelSelected;
    public UI_Space_Planetary() : base()
    {
        planetaryBox = new FContainer();
        systemImages = new List<FSprite>();
        // Removes any panel that is already open before this one becomes the instance.
        Clear();
        instance = this;

        SetupUIBox(260, 310, false, true, true, false);
        AddTitle("LANDING ZONES");

        SetPosition(dragPosition);


        textWindow = new UIBox();
        // The text window takes the bottom two fifths of the panel and sits flush with its lower
        // edge.
        textWindow.SetupUIBox(width, height /5 * 2,false,false,false,false);
        AddChild(textWindow);
        textWindow.y = -(height / 2) + textWindow.height / 2;


        textBox = new CRTextBox(1,7,46,1*.1f,FLabelAlignment.Left,false);
        textBox.x = -(width / 2) + 5;
        textWindow.AddChild(textBox);
        textBox.top = textWindow.height / 2 - 9;


       
        AddChild(planetaryBox);
        // Shifts the planet area up by half the text window's height so it is centred in the space
        // above the text.
        planetaryBox.y += textWindow.height/2 - 5;

        float w2 = width - 8;
        float h2 = height - textWindow.height  - 10;
        WTPolygonSprite back = new WTPolygonSprite(new WTPolygonData(new Vector2[] { new Vector2(-w2 / 2, h2/2), new Vector2(w2 / 2, h2/2), new Vector2(w2 / 2, -h2/2), new Vector2(-w2 / 2, -h2/2) }));
        back.color = Color.black;
        planetaryBox.AddChild(back);


        if (StarmapManager.CurrentStarSystem  == null)
        {
            textBox.NewMessage("No Planets Found");
        }


        // LoadPlanet fills the panel only when a star system is selected. Otherwise the "No
        // Planets Found" text stays.
        ManualFirstLayer();
        LoadPlanet();
        SetAsCurrentBox();
        CRSoundManager.playSoundEffect("ui_up");
        // Overrides the earlier dragPosition placement with the last saved spot.
        SetPosition(lastSpot);

        LoadCheck();
        scaleY = 0;

    }

    public static bool Landing()
    {
        if(instance != null && instance.landing)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Runs every frame, so it also detects changes. It loads a system only when one is selected
    /// and none is loaded yet, and it clears the panel when the selection goes away.
    /// </summary>
    public void LoadPlanet()
    {

        if(StarmapManager.CurrentStarSystem != null && currentSystem == null)
        {
            currentSystem = StarmapManager.CurrentStarSystem.getSSUIStarSystem();

            // The list is emptied here, so UpdateImages sees a count mismatch and rolls new drift
            // speeds for the new images.
            if (addVect == null)
                addVect = new List<Vector2>();

            if (shipImage != null)
            {
                shipImage.RemoveFromContainer();
                shipImage = null;
            }

            addVect.Clear();


            StarmapManager.currentPlanet = currentSystem.name;
            systemImages.Add(new FSprite(currentSystem.planetImage));
            planetaryBox.AddChild(systemImages[0]);


            if (currentSystem.dropPoints != null)
            {
                if (currentSystem.dropPoints.Count > 0)
                {
                    // Shows at most min(startingZones, dropPoints.Count) zones. For example, 3
                    // starting zones with 5 drop points shows indices 0 to 2, each hidden at alpha
                    // 0 until checkForLandingSiteClick fades it in.
                    for(int i = 0; i < currentSystem.startingZones; i++)
                    {
                        if(i < currentSystem.dropPoints.Count)
                        {
                            planetaryBox.AddChild(currentSystem.dropPoints[i]);
                            currentSystem.dropPoints[i].alpha = 0;
                        }
                    }
                }
            }


            if (currentSystem.hasStarport)
            {
                systemImages.Add(new FSprite(currentSystem.starportImage));
                planetaryBox.AddChild(systemImages[1]);
                systemImages[1].SetPosition(systemImages[0].GetPosition());
            }

            updateAlertToNewSystem(currentSystem);

        }
        else if(currentSystem != null && StarmapManager.CurrentStarSystem == null)
        {
            clearSystemData();
        }

    }

    /// <summary>
    /// Removes every drop point, including ones never shown. It also unclicks each one so no
    /// selection carries over to a later visit.
    /// </summary>
    public void clearSystemData()
    {
        if (currentSystem.dropPoints != null)
        {
            foreach (dropZone dz in currentSystem.dropPoints)
            {
                dz.unclick();
                dz.RemoveFromContainer();
            }
        }

        foreach (FSprite sprite in systemImages)
        {
            sprite.RemoveFromContainer();
        }
        systemImages.Clear();
        currentSystem = null;

        textBox.NewMessage("No Planets Found");
    }

    public static bool Hovering()
    {
        if(instance != null)
        {
            if (instance.boundingBox().Contains(instance.container.GetLocalMousePosition()))
            {
                return true;
            }
        }
        return false;
    }

    public static bool Active()
    {
        if (instance != null)
        {
            return true;
        }
        return false;
    }
    public static void Update()
    {
        instance.UpdateMethod();
    }

    /// <summary>
    /// Static and usable with no panel open. It plays the close sound only when a panel really
    /// exists.
    /// </summary>
    public static void Clear()
    {

        if (instance != null)
        {
            CRSoundManager.playSoundEffect("ui_down");
            instance.RemoveAllChildren();
            instance.RemoveFromContainer();
            instance = null;
        }
    }

    /// <summary>
    /// Fades the ship icon out at 2 alpha per second when no system is selected. Otherwise it
    /// creates or reskins the icon for the lead ship (index 0), then bobs it and drifts it toward
    /// the planet.
    /// </summary>
    public void UpdateImages()
    {
        if (StarmapManager.CurrentStarSystem == null)
        {
            if(shipImage != null)
            {
                shipImage.alpha -= 2f *Time.deltaTime;
                if(shipImage.alpha <= 0)
                {
                    shipImage.RemoveFromContainer();
                    shipImage = null;
                }
            }
            return;
        }

        if (shipImage == null || shipImage.element.name != ShipManager.getShipByIndex(0).iconString + "_up")
        {
            if (shipImage == null)
            {
                // The icon starts just above the planet's top edge at the panel's right edge,
                // fully transparent and mirrored horizontally. It is not moved until the next
                // frame.
                shipImage = new FSprite(ShipManager.getShipByIndex(0).iconString + "_up");
                shipImage.y = systemImages[0].y + systemImages[0].height / 2 + 2;
                shipImage.x = width / 2 - shipImage.width / 2 - 6;
                shipImage.alpha = 0;
                shipImage.scaleX = -1;
                AddChild(shipImage);
                shipImage.sortZ = sortZ + 1;

                start = new Vector2(0, 0.5f);
            }
            else
            {
                shipImage.element = Futile.atlasManager.GetElementWithName(ShipManager.getShipByIndex(0).iconString + "_up");
            }
        }
        else
        {
            // While the tutorial is unfinished and at level 8 or below, a smoke puff appears about
            // once in 300 frames.
            if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() <= 8 && UnityEngine.Random.Range(0, 300) == 20)
            {
                SpecialFX.generateSmokePuff(shipImage.GetPosition(), new Vector2(shipImage.x, shipImage.y + 2), 0.5f, shipImage.container);
            }
            shipImage.y += start.y * Time.deltaTime;
            // The ship reverses between planet top + 4 and the negative of that value, moving 0.5
            // units per second.
            if (shipImage.y > systemImages[0].y + systemImages[0].height / 2 + 2 + 2)
            {
                start.y = -0.5f;
            }
            else if (shipImage.y < -(systemImages[0].y + systemImages[0].height / 2 + 2 + 2))
            {
                start.y = 0.5f;
            }

            

            // Moves left at half of modspeed per second until the ship's x reaches the planet's
            // right edge.
            if (shipImage.x > systemImages[0].x + systemImages[0].width / 2)
            {
                shipImage.x -= (SettingsManager.modspeed/2) * Time.deltaTime;
            }

            if(shipImage.alpha < 1)
            {
                shipImage.alpha += 2f * Time.deltaTime;
            }
        }


        bool addNew = false;

        if (addVect == null || addVect.Count != systemImages.Count)
        {
            addVect.Clear();
            addNew = true;
        }

        // Each image starts at a random speed in [-1, 1] per second. After hitting y = 2 or y = -2
        // it bounces at exactly 1 per second.
        for (int i = 0; i < systemImages.Count; i++)
        {
            if (addNew)
            {
                addVect.Add(Vector2.zero);
                Vector2 v2 = addVect[i];
                v2.y = UnityEngine.Random.Range(-1f, 1f);
                addVect[i] = v2;
            }
            systemImages[i].y += addVect[i].y * Time.deltaTime;
            if (systemImages[i].y > 2)
            {
                Vector2 v = new Vector2(0, -1f);
                addVect[i] = v;
            }
            else if (systemImages[i].y < -2)
            {
                Vector2 v = new Vector2(0, 1f);
                addVect[i] = v;
            }
        }

    }
    /// <summary>
    /// This is the per-frame entry point, reached through the static Update. The order matters.
    /// Landing flight returns early, the X button can close the panel, and the yes/no prompt is
    /// handled before system loading, animation and zone clicks.
    /// </summary>
    public void UpdateMethod()
    {
        UpdateScale();
        lastSpot = GetPosition();

        if (landing)
        {
            HandleDrag();

            // Converts the selected zone's position into the ship icon's container space so both
            // points share coordinates.
            Vector2 dropPoint = shipImage.container.OtherToLocal(currentSystem.dropPoints[currentSystem.selectedDropZone].container, currentSystem.dropPoints[currentSystem.selectedDropZone].GetPosition());

            float x1 = shipImage.x; // x1 = x of result (ship seeking)
            float y1 = shipImage.y; // y1 = y of result
            float x2 = dropPoint.x; // x2 = x of drop
            float y2 = dropPoint.y; // y2 = y of drop

            float dist = Mathf.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1)); //get the distance

            float spdX = 35 * (x2 - x1) / dist; //calculate the speed required for each axis based only on the distance, and therefore movement time
            float spdY = 35 * (y2 - y1) / dist;

            shipImage.x += spdX * Time.deltaTime;
            shipImage.y += spdY * Time.deltaTime;

            // Arrival is anything within 1 unit. The scene switch and UI teardown then run only if
            // a zone is still selected.
            if (Vector2.Distance(shipImage.GetPosition(),dropPoint) < 1)
            {
                dropZone selectedDropZone = currentSystem.getCurrentSelectedDropZone();
                if(selectedDropZone != null)
                {
                    SaveDataManager.tempSaveGame();
                    // Selects save slot 4 right after the temporary save and before the planet
                    // level is generated and its data loaded.
                    SaveDataManager.aSaveFileWasSelected(4);
                    PlanetMap newLevel = MasterItemGenerator.generatePlanetLevelByString(selectedDropZone.levelToGenerate);
                    PlanetManager.landOnPlanet(ShipManager.getShipByIndex(0), newLevel);
                    SaveDataManager.AttemptToLoadPlanetData(selectedDropZone.levelToGenerate);

                    SceneManager.switchToNewScene(PlanetManager.getInstance());

                    UI_Yesno.Clear();
                    ShipManager.ClearBullets();
                    EventsManager.ClearSurroundingEvents();
                    LoadingScreen.Display();
                    SpaceManager.clear();
                    UI_Space.ClearAll();
                    shipImage.scale = 0.8f;
                    landing = false;
                }
            }

            return;
        }
        else
        {
            if (XButtonClicked)
            {
                // In tutorial levels up to 8 the close button is ignored and its flag is reset so
                // it does not stay pending.
                if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() <= 8)
                {
                    XButtonClicked = false;
                }
                else
                {
                    Clear();
                    return;
                }
            }
        }

     

        // Only a prompt parented to this panel is handled here. Yes with a valid zone starts the
        // landing flight on the next frame.
        if (UI_Yesno.Active() && UI_Yesno.GetInstance().container == this)
        {
            UI_Yesno.Update();
            if(UI_Yesno.IsNo())
            { 
               UI_Yesno.Clear();
            }
            else if(UI_Yesno.IsYes())
            {
                dropZone selectedDropZone = currentSystem.getCurrentSelectedDropZone();
                UI_Yesno.Clear();

                if(selectedDropZone != null)
                {
                    landing = true;

                }
                
                return;
            }
        }

        HandleDrag();

        if (dragging)
        {
            dragPosition = GetPosition();
        }


        textBox.update();



        LoadPlanet();
        UpdateImages();

        ShipManager.getAllShips();

        // Zone clicks are ignored while the ship menu is open or the system cannot be landed on.
        if(!ShipMenu.active() && currentSystem != null && currentSystem.canLand)
        {
            checkForLandingSiteClick();

        }
       

    }


    /// <summary>
    /// Handles one left click in two steps. The first step drops any current selection and closes
    /// this panel's prompt, unless the click was inside that prompt. The loop then fades zones in,
    /// updates hover states and selects a clicked zone, opening a new prompt for it.
    /// </summary>
    void checkForLandingSiteClick()
    {
        if (StarmapManager.CurrentStarSystem == null || landing)
            return;

        if (MouseManager.useLeft())
        {
            if (boundingBox().Contains(container.GetLocalMousePosition()) && Clickable())
            {
                if (!UI_Yesno.Active() || UI_Yesno.GetInstance().container != this || !UI_Yesno.GetInstance().boundingBox().Contains(GetLocalMousePosition()))
                {
                    if (UI_Yesno.Active() && UI_Yesno.GetInstance().container == this)
                    {
                        
                        UI_Yesno.Clear();
                    }

                    // Resetting here lets the loop below select the zone under the same click.
                    // Once a zone is chosen, hasLevelSelected blocks later zones in that loop.
                    hasLevelSelected = false;
                    currentSystem.selectedDropZone = 99;
                }
            }
        }

        float lastalpha = 0;

        for (int i = 0; i < currentSystem.dropPoints.Count; i++)
        {
            // Fade-in is chained. A zone brightens only after the previous zone's alpha reaches
            // 0.5, and the first zone always may.
            if (i == 0)
                lastalpha = 0.5f;

            currentSystem.dropPoints[i].update();

            if (lastalpha >= 0.5f && currentSystem.dropPoints[i].alpha < 1)
            {
                currentSystem.dropPoints[i].alpha += 0.02f * SettingsManager.modspeed * Time.deltaTime;
            }



            lastalpha = currentSystem.dropPoints[i].alpha;


            // Zones that were never added to the panel have no container and are skipped.
            if (currentSystem.dropPoints[i].alpha  > 0 && currentSystem.dropPoints[i] != null && currentSystem.dropPoints[i].container != null)
            {
                Vector2 mousePos = currentSystem.dropPoints[i].container.GetLocalMousePosition();
                // The selected zone keeps its clicked look and is not changed by hover.
                if (currentSystem.selectedDropZone != i)
                {
                    if (currentSystem.dropPoints[i].boundingBox().Contains(mousePos))
                    {
                        currentSystem.dropPoints[i].Hover();
                    }
                    else
                    {
                        currentSystem.dropPoints[i].Unhover();
                    }
                }

                if (MouseManager.useLeft())
                {
                    if (boundingBox().Contains(container.GetLocalMousePosition()) && Clickable())
                    {
                        currentSystem.dropPoints[i].unclick();

                        if (currentSystem.dropPoints[i].boundingBox().Contains(mousePos) && !hasLevelSelected)
                        {
                            MouseManager.registerLeftUsed();
                            currentSystem.dropPoints[i].clicked();
                            currentSystem.selectedDropZone = i;
                            hasLevelSelected = true;

                            UI_Yesno dropYesno = new UI_Yesno("LANDING", "Land lead ship at " + currentSystem.dropPoints[i].name + "?", false);
                            AddChild(dropYesno);
                            // Places the prompt at the panel's right edge, resting just above the
                            // text window.
                            dropYesno.x = width / 2 - dropYesno.width / 2;
                            dropYesno.y = textWindow.y + textWindow.height / 2 + dropYesno.height/2 -5;
                            dropYesno.sortZ = 20;
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// Builds the scan log: the name, the scan start and the completion line. For landable systems
    /// it adds the atmosphere line and, after a blank "&gt;" line, the instruction to pick a site.
    /// </summary>
    public void updateAlertToNewSystem(SSUIstarsystem system)
    {

        List<string> list = new List<string>();
       
        bool canLand = false;
        string name = system.name;

        list.Add(name);


        string second = ">Commencing planetary scan..........";

        
        list.Add(second);

        if (system.canLand)
        {

            string landable = ">Planetary scan reveals a breathable atmosphere captain!";
            list.Add(landable);
            canLand = true;
        }

        string third = ">Planetary Scan Complete.";

        list.Add(third);


        if (canLand)
        {
            list.Add(">");

            string fourth = ">Select a landing site, and then press 'land'";

            list.Add(fourth);
        }

        textBox.NewMessageList(list);
    }


}
