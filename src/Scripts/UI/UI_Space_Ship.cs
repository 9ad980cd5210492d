/*
 * Builds and runs one floating ship loadout panel: the panel lays out a ship layout view, six
 * weapon slots, stat labels with shield and armor meters, a paged crew grid and an editable ship
 * name for the ship picked by currentIndex. The constructor detaches any earlier panel, stacks the
 * sub-boxes, stores itself in the static instance and slides in from the active screen's button.
 * After that the static Update forwards each frame to UpdateMethod, which moves the panel and
 * handles renaming, station dragging, throttled stat refreshes, ship and crew paging and
 * weapon-slot syncing. Most static helpers dereference instance without a null check, so they may
 * run only while a panel is open.
 */
using System.Collections.Generic;
using UnityEngine;
public class UI_Space_Ship : UIBox
{
    private ShipTechnical technicalView;

    private UIBox weaponsBox;
    private UIBox statusBox;
    private UIBox shipBox;
    private UIBox crewbox;
    private bool destroyed;
    private int currentVisible;
    private int currentIndex;
    private string id = "";
    private FLabel nameLabel;

    public UI_Space_Ship()
    {
        // Only one panel is kept: an open one is detached and its children removed before this one
        // is built, and the static reference is replaced further down.
        if (instance != null)
        {
            instance.RemoveAllChildren();
            instance.RemoveFromContainer();
            instance = null;
        }

        // Must exist before LayoutEntries fills it near the end of the constructor.
        crewEntries = new List<ShipCrewEntry>();

        SetupUIBox(360, 300, false, true, true, false);

        AddTitle("SHIP LOADOUT");

        shipBox = new UIBox();
        shipBox.SetupUIBox(width, 170, false, true, false, false);
        // Each sub-box is stacked under the previous one by subtracting both half-heights from the
        // previous box's y, so shipBox's top edge sits 30 units below the panel's top edge.
        shipBox.y = height / 2f - shipBox.height / 2f - 30f;
        AddChild(shipBox);

        weaponsBox = new UIBox();
        weaponsBox.SetupUIBox(width, 50, false, true, false, false);
        weaponsBox.AddTitle("WEAPONS");
        AddChild(weaponsBox);

        weaponsBox.y = shipBox.y - shipBox.height / 2f - weaponsBox.height / 2f;

        weaponSlots = new UIItemSlot[6];
        guns = new ShipGun[weaponSlots.Length];

        // The box width minus 10 is split into six equal cells, starting half the total to the
        // left. With a width of 360, buffer = 350 / 6 ≈ 58.3 and startx = -175, so slot i is
        // centred at -175 + 58.3 * i + slotWidth / 2 + 5.
        float buffer = (weaponsBox.width - 10f) / weaponSlots.Length;
        float startx = -(buffer * weaponSlots.Length / 2);

        for (int i = 0; i < weaponSlots.Length; i++)
        {
            weaponSlots[i] = new UIItemSlot();
            weaponSlots[i].onlyOne = true;
            weaponSlots[i].requiresShipGun = true;
            weaponSlots[i].x = (startx + (i) * (buffer)) + weaponSlots[i].width / 2f + 5;
            weaponSlots[i].y = -3;

            weaponsBox.AddChild(weaponSlots[i]);
        }

        statusBox = new UIBox();
        statusBox.SetupUIBox(width, 35, false, true, false, false);
        statusBox.AddTitle("SHIP STATS");
        statusBox.y = weaponsBox.y - weaponsBox.height / 2f - statusBox.height / 2f;
        AddChild(statusBox);

        crewbox = new UIBox();
        crewbox.SetupUIBox(width, 55, false, true, false, false);
        crewbox.AddTitle("SHIP'S CREW");
        crewbox.y = statusBox.y - statusBox.height / 2f - crewbox.height / 2;
        AddChild(crewbox);

        nameLabel = new FLabel("emulogic", "NAME");
        nameLabel.color = HexToColor(DBcyan());
        nameLabel.y = height / 2f - 20;
        AddChild(nameLabel);

        ManualFirstLayer();

        instance = this;

        leftToggle = new UIButton("ui_button_16x16");
        leftToggle.hoverInfo = "Previous Ship";
        leftToggle.AddLeftArrow();
        rightToggle = new UIButton("ui_button_16x16");
        rightToggle.hoverInfo = "Next Ship";
        rightToggle.AddRightArrow();

        rightToggle.SetOriginalColor(HexToColor(DBnavy()));
        leftToggle.SetOriginalColor(HexToColor(DBnavy()));

        // The arrows sit 6 units in from each side on the name label's row; both use the same
        // 16x16 sprite, so using the other button's width gives the same result.
        leftToggle.x = -width / 2f + 6f + rightToggle.width / 2f;
        rightToggle.x = width / 2f - 6f - leftToggle.width / 2f;
        rightToggle.y = nameLabel.y;
        leftToggle.y = nameLabel.y;
        AddChild(leftToggle);
        AddChild(rightToggle);
        rightToggle.Update((int)sortZ);
        leftToggle.Update((int)sortZ);

        leftToggle.hoverInfo = "Previous Ship";
        rightToggle.hoverInfo = "Next Ship";

        crewleftToggle = new UIButton("ui_button_16x16");
        crewleftToggle.SetHoverInfo("Previous Crew");
        crewleftToggle.AddLeftArrow();
        crewrightToggle = new UIButton("ui_button_16x16");
        crewrightToggle.SetHoverInfo("Next Crew");
        crewrightToggle.AddRightArrow();
        crewleftToggle.hoverInfo = "Previous Crew";
        crewrightToggle.hoverInfo = "Next Crew";

        crewrightToggle.SetOriginalColor(HexToColor(DBnavy()));
        crewleftToggle.SetOriginalColor(HexToColor(DBnavy()));

        // Same inset as the ship arrows, but measured against crewbox, and added to crewbox so
        // they move with it.
        crewleftToggle.x = -crewbox.width / 2f + 6f + crewrightToggle.width / 2f;
        crewrightToggle.x = crewbox.width / 2f - 6f - crewleftToggle.width / 2f;
        crewbox.AddChild(crewleftToggle);
        crewbox.AddChild(crewrightToggle);
        crewrightToggle.Update((int)sortZ);
        crewleftToggle.Update((int)sortZ);

        

        energyLabel = new FLabel("emulogic", "ENERGY: 0");
        energyLabel.color = HexToColor(DBblue());
        energyLabel.alignment = FLabelAlignment.Left;
        energyLabel.x = -statusBox.width / 2f + 5f;
        energyLabel.y = statusBox.height / 2f - 26;
        statusBox.AddChild(energyLabel);

        // Horizontal step for the top stat row: (width - 24) / 5 - 1. With a width of 360 this is
        // 336 / 5 - 1 = 66.2. Each label then adds its own small offset (-6, -6, +13, +5) to fit
        // its text.
        float buffer2 = (statusBox.width - 24f) / 5f;
        buffer2--;


        speedLabel = new FLabel("emulogic", "SPEED: 0");
        speedLabel.color = HexToColor(DByellow());
        speedLabel.alignment = FLabelAlignment.Left;
        speedLabel.x = energyLabel.x + buffer2 - 6;
        speedLabel.y = energyLabel.y;
        statusBox.AddChild(speedLabel);

        accuracyLabel = new FLabel("emulogic", "ACCURACY: 0%");
        accuracyLabel.color = HexToColor(DBlime());
        accuracyLabel.alignment = FLabelAlignment.Left;
        accuracyLabel.x = speedLabel.x + buffer2 - 6;
        accuracyLabel.y = energyLabel.y;
        statusBox.AddChild(accuracyLabel);

        damageLabel = new FLabel("emulogic", "DAMAGE: +0%");
        damageLabel.color = HexToColor(DBred());
        damageLabel.alignment = FLabelAlignment.Left;
        damageLabel.x = accuracyLabel.x + buffer2 + 13f;
        damageLabel.y = energyLabel.y;
        statusBox.AddChild(damageLabel);

        repairLabel = new FLabel("emulogic", "AUTO REPAIR: 0");
        repairLabel.color = HexToColor(DBlightgrey());
        repairLabel.alignment = FLabelAlignment.Left;
        repairLabel.x = damageLabel.x + buffer2 + 5;
        repairLabel.y = energyLabel.y;
        statusBox.AddChild(repairLabel);

        shieldLabel = new FLabel("emulogic", "SHIELDS: 999");
        shieldLabel.color = HexToColor(DBcyan());
        shieldLabel.alignment = FLabelAlignment.Left;
        shieldLabel.x = -width / 2 + 5;
        // The shield and armor row uses an offset of 16 from the box's half-height, while the
        // energy row uses 26, so the two rows are 10 units apart.
        shieldLabel.y = statusBox.height / 2f - 16;
        statusBox.AddChild(shieldLabel);

        shieldMeter = new UI_Meter(76,8,10,HexToColor(DBcyan()),true);
        // The label is left-aligned, so the meter's left edge lands where the placeholder text
        // "SHIELDS: 999" ends. The meter is not moved again when the label text changes.
        shieldMeter.x = shieldLabel.x + shieldMeter.width / 2f + shieldLabel.textRect.width;
        shieldMeter.y = shieldLabel.y; 
        statusBox.AddChild(shieldMeter);

        armorLabel = new FLabel("emulogic", "ARMOR: 999");
        armorLabel.color = HexToColor(DBcyan());
        armorLabel.alignment = FLabelAlignment.Left;
        armorLabel.x = shieldMeter.x + shieldMeter.width / 2f + 10;
        armorLabel.y = shieldLabel.y;
        statusBox.AddChild(armorLabel);

        armorMeter = new UI_Meter(76, 8, 10, HexToColor(DBcyan()),true);
        // Same placement as the shield meter, measured from the armor placeholder text.
        armorMeter.x = armorLabel.x + armorMeter.width / 2f + armorLabel.textRect.width;
        armorMeter.y = shieldLabel.y;
        statusBox.AddChild(armorMeter);

        // The panel opens on ShipManager's current ship. Later changes to currentIndex only affect
        // this panel.
        currentIndex = ShipManager.getCurrentIndex();

        LayoutEntries();

        SetAsCurrentBox();
        CRSoundManager.playSoundEffect("ui_up");

        // lastSpot is static and keeps its value between openings. Zero means the panel has never
        // been placed, so it defaults to the left side of the screen, 16 units in from the edge,
        // at y = 16.
        if(lastSpot == Vector2.zero)
        {
            lastSpot.x = -Futile.screen.halfWidth + width / 2f - 16;
            lastSpot.y = (16);
        }
        

        LoadCheck();

        // The panel starts with zero vertical scale at the opening button of whichever screen is
        // active, with lastSpot as its desired position. UpdateScale and HandleInitialMovement run
        // every frame from UpdateMethod.
        scaleY = 0;
        initialMovement = true;

        desiredPosition = lastSpot;


        if(CrewmenManager.onPlanet)
        {
            SetPosition(UI_Planets.buttonPos);
        }
        else
        {
            SetPosition(UI_Space.buttonPos);
        }

        origin = GetPosition();
    }
    #region CREW ENTRIES

    /// <summary>
    /// Adds one entry per crewman in manager index order, so page n of the crew grid shows crewmen
    /// n*12 to n*12+11.
    /// </summary>
    public void LayoutEntries()
    {
        for (int i = 0; i < CrewmenManager.getAllCrewmen().Count; i++)
        {
            ShipCrewEntry newEntry = new ShipCrewEntry(CrewmenManager.getCrewmanByIndex(i));
            crewbox.AddChild(newEntry);
            crewEntries.Add(newEntry);
        }

        SortEntries();
    }

    /// <summary>
    /// Shows one page of 12 entries, picked by currentVisible, as 4-high columns. The local width
    /// shadows the box's width field. col moves an entry down by one entry height, and row moves it
    /// right by entry width + 12. Example on page 1: index 17 is the sixth shown, so it gets col 1,
    /// row 1.
    /// </summary>
    public void SortEntries()
    {
        int width = 4;

        int col = 0;
        int row = 0;

        int lowerLimit = currentVisible * 12;
        int upperLimit = lowerLimit + 12;

        float startX = crewleftToggle.x + crewleftToggle.width / 2 + 10f;
        float startY = crewbox.height / 2f - 11f;

        for (int i = 0; i < crewEntries.Count; i++)
        {
            // Every entry is made visible first, so entries from the previous page are hidden
            // again by the two limit checks below.
            crewEntries[i].isVisible = true;

            if (i < lowerLimit)
            {
                crewEntries[i].isVisible = false;
                continue;
            }
            else if (i >= upperLimit)
            {
                crewEntries[i].isVisible = false;
                continue;
            }

            ShipCrewEntry e = crewEntries[i];

            e.x = (startX + e.width / 2) + (e.width + 12f) * row;
            e.y = (startY - e.height / 2) - (e.height * col);
            col++;
            if (col >= width)
            {
                col = 0;
                row++;
            }
        }
    }
    #endregion

    /// <summary>
    /// Drags station entries inside the layout view. Nothing happens once the current ship's armor
    /// is 0 or less. While the left button is held over a clickable panel, the entry follows the
    /// mouse; on release it is either placed or sent back.
    /// </summary>
    public void HandleEntry()
    {
        if(ShipManager.getShipByIndex(currentIndex).armor <= 0)
        {
            return;
        }

        if (Input.GetMouseButton(0) && Clickable())
        {
            #region handle grabbing entry

            // CheckForEntryGrab may pick up an entry under the mouse. The held entry is then read
            // back through GetEntry.
            technicalView.CheckForEntryGrab();

            if (technicalView.GetEntry() != null)
            {
                MouseManager.registerLeftUsed();

                //if its not in the stage then put it in there
                if (technicalView.GetEntry().container != Futile.stage)
                {
                    technicalView.GetEntry().RemoveFromContainer();
                    Futile.stage.AddChild(technicalView.GetEntry());

                    technicalView.GetEntry().sortZ = 1000;
                }

                // Over shipBox the entry is snapped to the tile grid, which also sets foundSpot.
                // Elsewhere it simply follows the mouse.
                if (HOveringTechView())
                {
                    technicalView.alignStationToTilesandCheckintersect(technicalView.GetEntry());
                }
                else
                    technicalView.GetEntry().SetPosition(Futile.stage.GetLocalMousePosition());
                return;
            }

            #endregion
        }
        else
        {
            if (technicalView.GetEntry() != null)
            {
                #region handle dropping the entry
                // There is no valid spot, so the entry goes back into the layout view at its
                // lastSpot with sortZ 5, and the ship's station list is left unchanged.
                if (!technicalView.GetEntry().foundSpot)
                {
                    technicalView.GetEntry().RemoveFromContainer();
                    technicalView.GetEntry().sortZ = (5);
                    technicalView.AddChild(technicalView.GetEntry());
                    technicalView.GetEntry().SetPosition(technicalView.lastSpot);
                }
                else
                {
                    #region remove the entry from the ships main container first
                    // The station is first taken off the ship's list. Then InstallStation adds it
                    // again at the new place and the held entry is cleared.
                    ShipManager.getShipByIndex(currentIndex).RemoveStationFromlist(technicalView.GetEntry().currentStation);
                    #endregion
                    technicalView.InstallStation(technicalView.GetEntry(),ShipManager.getShipByIndex(currentIndex));
                    technicalView.ClearEntry();
                }
                #endregion
            }
        }
    }

    /// <summary>
    /// Removes the held entry from the layout view's stations and from the current ship, then tears
    /// down its visuals. It needs an open panel and a held entry.
    /// </summary>
    public static void TookEntry()
    {
        instance.technicalView.stations.Remove(instance.technicalView.GetEntry());
        ShipManager.getShipByIndex(instance.currentIndex).RemoveStation(instance.technicalView.GetEntry().currentStation);
        instance.technicalView.GetEntry().RemoveAllChildren();
        instance.technicalView.GetEntry().RemoveFromContainer();
        instance.technicalView.ClearEntry();
    }

    /// <summary>
    /// Called every frame while the panel is open. With no instance it throws
    /// NullReferenceException.
    /// </summary>
    public static void Update()
    {
        instance.UpdateMethod();
    }

    /// <summary>
    /// Closing is refused while an item slot holds an entry or item, so a drag is not cut off. This
    /// also applies to closing with the X button.
    /// </summary>
    public static void Clear()
    {
        if(UIItemSlot.HasEntry() || UIItemSlot.GetHeldItem() != null)
        {
            return;
        }

        if(instance != null)
        {
            CRSoundManager.playSoundEffect("ui_down");
            instance.RemoveAllChildren();
            instance.RemoveFromContainer();
            instance = null;
        }
    }

    /// <summary>
    /// The mouse is tested in the container's local space because the bounding box is in that
    /// space.
    /// </summary>
    public static bool Hovering()
    {
        if (instance != null)
        {
            if (instance.boundingBox().Contains(instance.container.GetLocalMousePosition()))
                return true;
        }

        return false;
    }

    public static bool Active()
    {
        if(instance != null)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// These armor getters, HealShipForAmount, InstallStation and ToggleDataRecieved all need an
    /// open panel.
    /// </summary>
    public static float GetShipArmor()
    {
        return ShipManager.getShipByIndex(instance.currentIndex).armor;
    }

    public static float GetShipArmorOriginal()
    {
        return ShipManager.getShipByIndex(instance.currentIndex).armorOrig;
    }

    /// <summary>
    /// Adds amt to armor and then clamps it to armorOrig. Example: armor 80, armorOrig 100 and amt
    /// 30 give 110, which is clamped to 100. Random.Range with int bounds excludes the maximum, so
    /// 2 to 5 heal effects appear on random tiles.
    /// </summary>
    public static void HealShipForAmount(float amt)
    {
        CRSoundManager.playSoundEffect("heal");
        ShipManager.getShipByIndex(instance.currentIndex).armor += amt;

        int amount = UnityEngine.Random.Range(2, 6);
        for (int i = 0; i < amount; i++)
        {
            FXObject object1 = new FXObject();
            object1.callHealEffect();
            instance.technicalView.GetRandomTileSpot().AddChild(object1);
            SpecialFX.runSpecialEffect(object1);
        }

        if (ShipManager.getShipByIndex(instance.currentIndex).armor > ShipManager.getShipByIndex(instance.currentIndex).armorOrig)
        {
            ShipManager.getShipByIndex(instance.currentIndex).armor = ShipManager.getShipByIndex(instance.currentIndex).armorOrig;
        }
    }

    /// <summary>
    /// Same test as CanAdjust but without the ship and armor checks, so it is also true over a
    /// destroyed ship.
    /// </summary>
    public static bool HOveringTechView()
    {
        if (instance != null)
        {
            if (instance.shipBox.boundingBox().Contains(instance.shipBox.container.GetLocalMousePosition()))
                return true;
        }

        return false;
    }

    public static bool CanAdjust()
    {
        if(instance != null && ShipManager.getShipByIndex(instance.currentIndex) != null && ShipManager.getShipByIndex(instance.currentIndex).armor > 0)
        {
            if (instance.shipBox.boundingBox().Contains(instance.shipBox.container.GetLocalMousePosition()))
                return true;
        }

        return false;
    }

    public static void InstallStation(StationEntry e)
    {
        instance.technicalView.InstallStation(e, ShipManager.getShipByIndex(instance.currentIndex));
    }

    /// <summary>
    /// The only static accessor here that returns null instead of throwing when no panel is open.
    /// </summary>
    public static StationEntry GetEntry()
    {
        if(instance != null)
        {
            return instance.technicalView.GetEntry();
        }
        return null;
    }

    /// <summary>
    /// Updated every frame from the panel's position, so reopening puts the panel back where it was
    /// last dragged.
    /// </summary>
    public static Vector2 lastSpot = Vector2.zero;

    public void UpdateMethod()
    {
        UpdateScale();
        HandleInitialMovement();

        #region handle moving THIS
        // Saved before the close check, so a panel closed this frame still leaves its final
        // position.
        lastSpot = GetPosition();
        #endregion

        // Returns even when Clear refuses to close, so that frame skips all other handling.
        if (XButtonClicked)
        {
            Clear();
            return;
        }

        // shipBox flashes while the held item is space-only and heals. UpdateHighlight runs every
        // frame either way.
        if(UIItemSlot.GetHeldItem() != null && UIItemSlot.GetHeldItem().isSpaceOnly() && UIItemSlot.GetHeldItem().heals)
        {
            shipBox.FlashHighlight();
        }
        shipBox.UpdateHighlight();

        HandleDrag();

        #region handle textwriter

        // While the name input is open, this branch returns early, so dragging, stat refreshes,
        // ship and crew paging and weapon syncing all wait until the input closes. Escape discards
        // the input without renaming.
        if(textWriter != null)
        {

            textWriter.Update();

            if(Input.GetKeyUp(KeyCode.Escape))
            {
                textWriter.RemoveFromContainer();
                textWriter.RemoveAllChildren();
                textWriter = null;
            }

            // The "DESTROYED" label is only set from inside this input branch, and destroyed is
            // reset when the ship changes.
            if(!destroyed)
            {
                if(ShipManager.getShipByIndex(currentIndex).armor <= 0)
                {
                    destroyed = true;
                    nameLabel.text = "DESTROYED";
                }
            }

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                // A new name is kept only if it is not empty, not a single space and not the same
                // as the old name. The label is reset to the ship's name in every case.
                if (textWriter.GetString() != "" && textWriter.GetString() != " " && textWriter.GetString() != ShipManager.getShipByIndex(currentIndex).shipName)
                {
                    ShipManager.getShipByIndex(currentIndex).shipName = textWriter.GetString();
                }

                textWriter.RemoveAllChildren();
                textWriter.RemoveFromContainer();
                textWriter = null;

                nameLabel.text = ShipManager.getShipByIndex(currentIndex).shipName;
            }

            return;
        }
        else
        {
            // The name can be edited when the mouse is over it but not over either arrow. Hovering
            // turns it lime and shows the type cursor, and a click opens the text input in the
            // label's place.
            if (nameLabel.BoundingBox().Contains(nameLabel.container.GetLocalMousePosition())
                && !leftToggle.boundingBox().Contains(leftToggle.container.GetLocalMousePosition())
                && !rightToggle.boundingBox().Contains(rightToggle.container.GetLocalMousePosition()))
            {
                if (nameLabel.color != HexToColor(DBlime()))
                {
                    nameLabel.color = HexToColor(DBlime());
                }

                MouseManager.TypeCursor();

                if (MouseManager.useLeft() && Clickable())
                {
                    textWriter = new CRTextInput(20, FLabelAlignment.Left, HexToColor(DBwhite()), "SHIP NAME",HexToColor(DBwhite()));
                    textWriter.SetPosition(nameLabel.GetPosition());
                    nameLabel.container.AddChild(textWriter);
                    MouseManager.registerLeftUsed();
                }
            }
            else
            {
                if (nameLabel.color != HexToColor(DBcyan()))
                {
                    nameLabel.color = HexToColor(DBcyan());
                }
            }
        }

        #endregion

        // The layout view is rebuilt when it is missing or when dataReceived was cleared by
        // HandleToggle or ToggleDataRecieved.
        if (technicalView == null || !dataReceived)
        {
            UpdateData();
        }
        else
        {
            technicalView.Update();
            #region handle moving entry
            // An entry dragged from an item slot is snapped to the tiles here. Otherwise the
            // panel's own drag handling runs.
            if (UIItemSlot.HasEntry())
            {
                technicalView.alignStationToTilesandCheckintersect(UIItemSlot.GetEntry());
            }
            else
                HandleEntry();
            #endregion

            // Stats refresh at most every 0.3 seconds. updateamt starts at 0, so the first refresh
            // comes on the first frame after the view is built.
            if (updateamt <= 0)
            {
                updateamt = updateamtOG;
                UpdateStats();
            }
            else
                updateamt -= Time.deltaTime;
        }

        // The meters update every frame, unlike the throttled labels.
        shieldMeter.Update(ShipManager.getShipByIndex(currentIndex).shields, ShipManager.getShipByIndex(currentIndex).shieldOrig);
        armorMeter.Update(ShipManager.getShipByIndex(currentIndex).armor, ShipManager.getShipByIndex(currentIndex).armorOrig);

        // Ship arrows work only when there are several ships. After a switch the frame ends, and
        // the new ship's view is built next frame because HandleToggle cleared dataReceived.
        if (ShipManager.getAllShips().Count > 1)
        {
            if (leftToggle.Clicked())
            {
                HandleToggle(-1);
                
                leftToggle.Update((int)sortZ);
                rightToggle.Update((int)sortZ);
                destroyed = false;
                return;
            }
            else if (rightToggle.Clicked())
            {
                HandleToggle(1);
                
                leftToggle.Update((int)sortZ);
                destroyed = false;
                rightToggle.Update((int)sortZ);
                return;
            }
            else
            {
                leftToggle.Update((int)sortZ);
                rightToggle.Update((int)sortZ);
            }
        }

        // Crew arrows are active only when there is more than one page of 12.
        if (crewEntries.Count > 12)
        {
            if (crewleftToggle.Clicked())
            {
                HandleCrewToggle(-1);
            }
            else if (crewrightToggle.Clicked())
            {
                HandleCrewToggle(1);
            }

            crewrightToggle.Update((int)sortZ);
            crewleftToggle.Update((int)sortZ);
        }

        CheckForCrewSwap();

        HoverInfoManager.checkIfHovering(armorMeter, (int)sortZ);
        HoverInfoManager.checkIfHovering(shieldMeter, (int)sortZ);
        HoverInfoManager.checkIfHovering(leftToggle, (int)sortZ);
        HoverInfoManager.checkIfHovering(rightToggle, (int)sortZ);
        HoverInfoManager.checkIfHovering(crewleftToggle, (int)sortZ);
        HoverInfoManager.checkIfHovering(crewrightToggle, (int)sortZ);

        // Read once so all six slots use the same answer this frame.
        bool canInteract = Clickable();

        //weapon stuff
        ShipGun[] guns = ShipManager.getShipByIndex(currentIndex).getGuns();
        // Keeps each slot's item and the gun array from getGuns in step. The local guns shadows
        // the field. An item whose gun differs (including a null gun over a ship gun) takes over
        // the array entry. An item with no gun and an empty entry has its gun built from its item
        // string. An empty slot clears the entry. Each change resets charge and autoFire and sets
        // prevWeaponEnergy to 9999. A slot is updated only on frames when it did not change.
        for (int i = 0; i < weaponSlots.Length; i++)
        {
            if (weaponSlots[i].item != null && weaponSlots[i].item.gun != guns[i])
            {
                guns[i] = weaponSlots[i].item.gun;

                if(guns[i] != null)
                {
                    //after that, acknowledge its current state
                    guns[i].currentCharge = 0;
                    ShipManager.getShipByIndex(currentIndex).prevWeaponEnergy = 9999;
                    guns[i].autoFire = false;
                }
            }
            else if (weaponSlots[i].item != null && weaponSlots[i].item.gun == null)
            {
                if(weaponSlots[i].item.gun == null)
                {
                    weaponSlots[i].item.gun = MasterItemGenerator.generateShipGunByString(weaponSlots[i].item.stringForItem());
                }

                guns[i] = weaponSlots[i].item.gun;
                //after that, acknowledge its current state
                guns[i].currentCharge = 0;
                ShipManager.getShipByIndex(currentIndex).prevWeaponEnergy = 9999;
                guns[i].autoFire = false;
            }
            else
            {
                //if its weapon slot ship gun doesnt, but this one is empty
                if(weaponSlots[i].item == null && guns[i] != null)
                {
                    ShipManager.getShipByIndex(currentIndex).prevWeaponEnergy = 9999;
                    guns[i] = null;
                }

                weaponSlots[i].Update(canInteract);
                if (weaponSlots[i].item != null && !weaponSlots[i].Snagged())
                {
                    HoverInfoManager.checkIfHovering(weaponSlots[i].item, (int)sortZ);
                }
            }
        }
    }

    /// <summary>
    /// Keeps the page between 0 and (count - 1) / 12. Example: 25 entries give pages 0 to 2, and
    /// page 2 shows only index 24. C# integer division truncates toward zero, so 0 entries give a
    /// limit of 0.
    /// </summary>
    private void HandleCrewToggle(int i)
    {
        currentVisible += i;
        if (currentVisible < 0)
        {
            currentVisible = 0;
        }
        else if (currentVisible > (crewEntries.Count - 1) / 12)
        {
            currentVisible = ((crewEntries.Count - 1) / 12);
        }
        SortEntries();
    }

    /// <summary>
    /// Makes the next UpdateMethod rebuild the layout view and weapon slots for the current ship.
    /// </summary>
    public static void ToggleDataRecieved()
    {
        instance.dataReceived = false;
    }

    /// <summary>
    /// Only visible entries are updated, and they are given the current ship index. Any click
    /// re-lays out the page once, after all entries are updated.
    /// </summary>
    public void CheckForCrewSwap()
    {
        bool b = false;
        for (int i = 0; i < crewEntries.Count; i++)
        {
            if (crewEntries[i].isVisible)
            {
                crewEntries[i].UpdateCrewbutton(currentIndex);

                if (crewEntries[i].Clicked())
                {
                    b = true;
                }
            }
        }

        if (b)
        {
            SortEntries();
        }
    }

    /// <summary>
    /// The ship index wraps: stepping -1 from 0 goes to the last ship, and stepping +1 from Count -
    /// 1 goes to 0. Example with 3 ships: index 2 + 1 = 3, which wraps to 0. A rebuild is flagged
    /// only if the index really changed.
    /// </summary>
    public void HandleToggle(int i)
    {
        int startVisible = this.currentIndex;
        this.currentIndex += i;
        if (this.currentIndex < 0)
        {
            this.currentIndex = (ShipManager.getAllShips().Count - 1);
        }
        else if (this.currentIndex >= ShipManager.getAllShips().Count)
        {
            this.currentIndex = 0;
        }

        if (this.currentIndex != startVisible)
        {
            dataReceived = false;
        }
    }

    /// <summary>
    /// Each label is rewritten only when its cached value differs. sheilds and armor start at
    /// -1000, so the first call always writes them.
    /// </summary>
    public void UpdateStats()
    {
        Ship e = ShipManager.getShipByIndex(this.currentIndex);

        if (sheilds != e.shields)
        {
            sheilds = e.shields;
            // Mathf.Floor on value * 10 cuts to one decimal, so 12.37 shows as 12.3.
            shieldLabel.text = "SHIELDS: " + (Mathf.Floor(sheilds * 10f) / 10f);

            // Colour comes from the percentage of the original value: above 50 is cyan, above 20
            // is yellow, and anything else is red. Example: shields 30 of 120 is 25%, which gives
            // yellow.
            float multPer = 100f / e.shieldOrig;
            float per = e.shields * multPer;

            if(per > 50)
            {
                shieldLabel.color = HexToColor(DBcyan());
            }
            else if(per > 20)
            {
                shieldLabel.color = HexToColor(DByellow());
            }
            else
            {
                shieldLabel.color = HexToColor(DBred());
            }
        }
        if (armor != e.armor)
        {
            armor = e.armor;
            armorLabel.text = "ARMOR: " + (Mathf.Floor(armor * 10f) / 10f);

            float multPer = 100f / e.armorOrig;
            float per = e.armor * multPer;

            if (per > 50)
            {
                armorLabel.color = HexToColor(DBcyan());
            }
            else if (per > 20)
            {
                armorLabel.color = HexToColor(DByellow());
            }
            else
            {
                armorLabel.color = HexToColor(DBred());
            }
        }

        if (energy != e.currentEnergy)
        {
            energy = e.currentEnergy;
            energyLabel.text = "ENERGY: " + energy;
        }

        float s = 0f;
        if (e.hasNavigation)
        {
            // Net effect is Floor((speed + navBonus * 0.001) * 100) / 100, which cuts to two
            // decimals. Example: 1.2345 becomes 123.45, then 123, then 1.23. Speed is 0 without
            // navigation.
            s = (e.GetTravelSpeed() + ShipManager.getInstance().navBonus * 0.001f) * 0.01f;
            s *= 100f;
            s *= 100f;
            s = Mathf.Floor(s);
            s /= 100f;
        }
        if (s != this.speed)
        {
            this.speed = s;
            this.speedLabel.text = "SPEED: " + this.speed;
        }
        float num3 = 0f;
        if (e.hasTactical)
        {
            num3 = 100f;
            // Shown as a total percentage when the ship has tactical. Example: tactAMT 10,
            // damageBonus 5 and a crew mod of 0 give "DAMAGE: +115%". Without tactical the value
            // is 0.
            num3 = num3 + (e.tactAMT + ShipManager.getInstance().damageBonus) + CrewmenManager.GetDamageMod();
        }
        if (num3 != this.damage)
        {
            this.damage = num3;
            this.damageLabel.text = "DAMAGE: +" + this.damage + "%";
        }
        float num4 = e.GetAccuracy() + ShipManager.getInstance().accuracyBonus;
        
        // Accuracy with the manager bonus is capped at 100.
        if(num4 > 100)
        {
            num4 = 100;
        }
        
        if (num4 != this.accuracy)
        {
            this.accuracy = num4;
            this.accuracyLabel.text = "ACCURACY: " + this.accuracy + "%";
        }
        float num5 = e.engAMT;
        if (this.repair != num5)
        {
            this.repair = num5;
            this.repairLabel.text = "AUTO REPAIR: " + num5;
        }
    }

    /// <summary>
    /// dataReceived is set first so the rebuild runs once per request. The old view is torn down
    /// before the view for currentIndex is added under shipBox. id ends up holding the id from
    /// getCurrentlyVisibleShip.
    /// </summary>
    public void UpdateData()
    {
        dataReceived = true;
        if (technicalView != null)
        {
            technicalView.RemoveAllChildren();
            technicalView.RemoveFromContainer();
            technicalView = null;
        }

        id = ShipManager.getShipByIndex(currentIndex).id;
        technicalView = new ShipTechnical(ShipManager.getShipByIndex(currentIndex));

        id = ShipManager.getCurrentlyVisibleShip().id;

        shipBox.AddChild(technicalView);

        nameLabel.text = ShipManager.getShipByIndex(currentIndex).shipName;

        SortGuns();
    }

    /// <summary>
    /// Rebuilds the weapon slots from the current ship. The first pass destroys every slot item.
    /// The second pass clears lockouts, locks slots at or above getMaxGunSlots (a maximum of 4
    /// locks slots 4 and 5), and links a new item and its gun to each gun in range.
    /// </summary>
    public void SortGuns()
    {
        ShipGun[] guns = ShipManager.getShipByIndex(currentIndex).getGuns();
        for(int i = 0; i < weaponSlots.Length; i++)
        {
            if(weaponSlots[i].item != null)
            {
                weaponSlots[i].item.RemoveAllChildren();
                weaponSlots[i].item.RemoveFromContainer();
                weaponSlots[i].item = null;
            }
        }
        for (int i = 0; i < weaponSlots.Length; i++)
        {
            weaponSlots[i].ClearLockout();
            this.guns[i] = null;
            if (i >= ShipManager.getShipByIndex(currentIndex).getMaxGunSlots())
            {
                weaponSlots[i].LockOut();
            }

            if (weaponSlots[i].item != null)
            {
                weaponSlots[i].item.RemoveAllChildren();
                weaponSlots[i].item.RemoveFromContainer();
                weaponSlots[i].item = null;
            }
            if (i < guns.Length && guns[i] != null)
            {
                CRInventoryItem it = MasterItemGenerator.GenerateInventoryItemByString(guns[i].inventoryString);
                // If the gun's inventoryString gives no item, the slot stays empty and
                // this.guns[i] stays null.
                if (it != null)
                {
                    weaponSlots[i].SetItem(it);
                    this.guns[i] = guns[i];
                    it.gun = guns[i];
                }
            }
        }
    }

    /// <summary>
    /// Non-null only while the ship name is being edited.
    /// </summary>
    private CRTextInput textWriter;

    /// <summary>
    /// Stat refresh interval in seconds, which updateamt counts down by Time.deltaTime.
    /// </summary>
    private float updateamtOG = 0.3f;
    private float updateamt;

    /// <summary>
    /// Cached values of the last shown stats. The -1000 starting values make sure the first refresh
    /// writes shields and armor.
    /// </summary>
    private float sheilds = -1000f;
    private float speed;
    private float energy;
    private float accuracy;
    private float damage;
    private float repair;
    private float armor = -1000f;

    private FLabel energyLabel;
    private FLabel speedLabel;
    private FLabel accuracyLabel;
    private FLabel damageLabel;
    private FLabel repairLabel;
    private FLabel armorLabel;
    private FLabel shieldLabel;

    private UI_Meter armorMeter;

    private UI_Meter shieldMeter;

    private UIButton leftToggle;
    private UIButton rightToggle;
    private UIButton crewleftToggle;
    private UIButton crewrightToggle;
    /// <summary>
    /// Listed in crewman index order, which fixes the paging.
    /// </summary>
    private List<ShipCrewEntry> crewEntries;

    private UIItemSlot[] weaponSlots;
    /// <summary>
    /// Written only by SortGuns. UpdateMethod works on the array from getGuns instead.
    /// </summary>
    ShipGun[] guns;

    /// <summary>
    /// False until UpdateData runs for the current ship.
    /// </summary>
    bool dataReceived = false;

    /// <summary>
    /// Set by the constructor and nulled by Clear.
    /// </summary>
    private static UI_Space_Ship instance;
}
