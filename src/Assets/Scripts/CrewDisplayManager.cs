/*
 * Shows a scrollable strip of crew name plates that can be collapsed to the left screen edge. It
 * also lets the player select crew by clicking a plate, by Shift or Ctrl number hotkeys, or by
 * scrolling the list with the mouse wheel or arrow buttons. Update drives everything each frame:
 * it builds the plates on first use, rebuilds them when the static Reset flag is raised, slides
 * the panel, and then routes input. A static instance field holds the one live manager, and each
 * new one detaches the previous one. Plates are created in crew order, so a plate's list position
 * doubles as its hotkey slot.
 */
using System.Collections.Generic;
using UnityEngine;

public class CrewDisplayManager : FContainer
{
    /// <summary>
    /// The live manager; the constructor tears down whatever panel was stored here before replacing
    /// it.
    /// </summary>
    public static CrewDisplayManager instance;

    /// <summary>
    /// Index of the first plate shown. UpdateDisplayIndex keeps it within 0..plates.Count-1, and it
    /// is 0 when the list is empty.
    /// </summary>
    private int displayIndex;
    /// <summary>
    /// Number of plate slots shown at once. SortEntries, CheckHover and the click loop in Update
    /// all walk only displayIndex..displayIndex+maxDisplay-1.
    /// </summary>
    private int maxDisplay;
    public bool horizontal;

    private List<CrewPlate> plates;

    public bool minimized = true;
    private CRInfoObject crewToggle;
    private float speed = 12f;

    /// <summary>
    /// Set from outside to ask the next Update to rebuild every plate while keeping the current
    /// scroll position; Update clears it.
    /// </summary>
    public static bool Reset;

    private UIButton upArrow;
    private UIButton downArrow;
    /// <summary>
    /// Horizontal offset of the first plate slot, set by SetHorizontal and used by SortEntries.
    /// </summary>
    private float starth;

    /// <summary>
    /// Resting position of the expanded panel. Vector2.zero means it has not been captured yet, and
    /// Update records it the first time it runs.
    /// </summary>
    private Vector2 startPos;

    public CrewDisplayManager()
    {
        // Detaching the old panel and its children first keeps two strips from drawing and
        // reacting to input at once.
        if (instance != null)
        {
            instance.RemoveAllChildren();
            instance.RemoveFromContainer();
            instance = null;
        }
        upArrow = new UIButton("ui_button_16x16");
        upArrow.AddUpArrow();

        // Places the up arrow with a 2-unit top margin. The down arrow starts 4 units below it and
        // is moved again by SetMaxDisplay once the slot count is known.
        upArrow.y = 2f + upArrow.height / 2f;

        upArrow.SetOriginalColor(HexToColor(DBnavy()));
        AddChild(upArrow);
        downArrow = new UIButton("ui_button_16x16");
        downArrow.AddDownArrow();
        downArrow.y = upArrow.y - 4f - upArrow.height;
        AddChild(downArrow);
        instance = this;
        crewToggle = new CRInfoObject();
        crewToggle.hoverInfo = "Crew Quick Select (Q)";
        crewToggle.setSprite("crewui_toggle");
        crewToggle.x = 30f;
        crewToggle.y = -16f;
        AddChild(crewToggle);
    }

    /// <summary>
    /// Turns the strip into a row across the given width. Both arrows are rotated -90 degrees and
    /// pushed to the two ends, and the panel is forced open with its toggle hidden, so Update no
    /// longer slides it.
    /// </summary>
    public void SetHorizontal(float wwidth)
    {
        horizontal = true;
        upArrow.rotation = -90;

        upArrow.y = 0f;

        upArrow.x = (-(wwidth / 2f)) + upArrow.width / 2 + 1f - 1f;
        downArrow.y = 0f;
        downArrow.rotation = -90f;
        downArrow.x = (wwidth / 2f) - upArrow.width / 2 - 1f;
        minimized = false;
        crewToggle.isVisible = false;
        // Example: wwidth 200 with 16-wide arrows gives starth = 100 - 16 - 16 = 68, so the first
        // plate sits at x = -68.
        starth = (wwidth / 2f) - downArrow.width - 16;
        // Slots are 32 units wide and fill the space left between the two arrows. Example: (200 -
        // 32) / 32 = 5.25 truncates to 5 plates.
        SetMaxDisplay((int)((wwidth - downArrow.width * 2) / 32f));
    }

    /// <summary>
    /// Clamps the requested scroll position, re-lays out the plates, and then recolours the arrows.
    /// An arrow coloured red is one that Update refuses to act on when clicked.
    /// </summary>
    public void UpdateDisplayIndex(int i)
    {
        this.displayIndex = i;
        if (this.displayIndex < 0)
        {
            this.displayIndex = 0;
        }
        else if (this.displayIndex >= this.plates.Count)
        {
            this.displayIndex = Mathf.Max(0, this.plates.Count - 1);
        }
        this.SortEntries();
        if (this.displayIndex == 0)
        {
            this.upArrow.SetOriginalColor(HexToColor(DBred()));
        }
        else
        {
            this.upArrow.SetOriginalColor(HexToColor(DBnavy()));
        }
        if (this.displayIndex == CrewmenManager.getAllCrewmen().Count - 1)
        {
            this.downArrow.SetOriginalColor(HexToColor(DBred()));
        }
        else
        {
            this.downArrow.SetOriginalColor(HexToColor(DBnavy()));
        }
    }

    public void SetMaxDisplay(int i)
    {
        this.maxDisplay = i;
        if (!this.horizontal)
        {
            // In the vertical layout the down arrow goes just below the last slot, at 31 units per
            // slot. Example: maxDisplay 4 with a 16-high arrow gives y = -(2 + 124) - 8 = -134.
            this.downArrow.y = (float)(-(float)(2 + this.maxDisplay * 31) - this.downArrow.height / 2f);
        }
    }

    /// <summary>
    /// Hides plates scrolled past and those beyond the slot count, and packs the rest into
    /// consecutive slots. Example: with displayIndex 2, maxDisplay 4 and 8 plates, plates 2 to 5
    /// fill slots 0 to 3.
    /// </summary>
    public void SortEntries()
    {
        int num = 0;
        for (int i = 0; i < this.plates.Count; i++)
        {
            if (i < this.displayIndex || num >= this.maxDisplay)
            {
                this.plates[i].isVisible = false;
            }
            else
            {
                this.plates[i].isVisible = true;
                if (!horizontal)
                {
                    // Each slot is one plate height plus a 1-unit gap below the origin. Example:
                    // with 30-high plates, slot 2 is at -15 - 2 * 31 = -77.
                    this.plates[i].y = (float)(-((float)this.plates[i].height / 2f) - (float)num * (1f + (float)this.plates[i].height));
                }
                else
                {
                    this.plates[i].x = (float)(-starth + (float)num * (1f + (float)this.plates[i].width));
                }
                num++;
            }
        }
    }

    /// <summary>
    /// Throws away every existing plate and builds one plate per crewman. The ship crew list is
    /// used aboard ship and the planet crew list on a planet. The new plates are children of this
    /// container, and SortEntries must run afterwards to set visibility.
    /// </summary>
    public void SetUpNamePlates()
    {
        // Hotkey digit shown in each plate's hover text. It starts at 1 and wraps from 9 to 0 to
        // follow the 1..9,0 key row.
        int num = 1;
        List<Crewmen> crewmens;
        if (plates == null)
        {
            plates = new List<CrewPlate>();
        }
        else
        {
            for (int j = 0; j < plates.Count; j++)
            {
                plates[j].RemoveAllChildren();
                plates[j].RemoveFromContainer();
            }
            plates.Clear();
        }
        int num2;
        CrewPlate crewPlate;
        if (!CrewmenManager.onPlanet)
        {
            for (num2 = 0; num2 < CrewmenManager.getAllCrewmen().Count; ++num2)
            {
                crewPlate = new CrewPlate();
                crewPlate.SetCrewData(CrewmenManager.getCrewmanByIndex(num2));
                if (!horizontal)
                {
                    crewPlate.y = -(crewPlate.height / 2f) - num2 * (1f + crewPlate.height);
                }
                AddChild(crewPlate);
                plates.Add(crewPlate);
                // The first ten plates are labelled with Shift and later ones with Ctrl. Example:
                // plate 0 reads "(Shift + 1)", plate 9 "(Shift + 0)" and plate 10 "(Ctrl + 1)",
                // which matches the key mapping in HandleHotkeys.
                if (num2 < 10)
                {
                    crewPlate.hoverInfo = "(Shift + ";
                }
                else
                {
                    crewPlate.hoverInfo = "(Ctrl + ";
                }
                crewPlate.hoverInfo += num + ")";
                num++;
                if (num >= 10)
                {
                    num = 0;
                }
            }
            return;
        }
        // Planet plates get no hotkey hover text.
        crewmens = CrewmenManager.GetAllPlanetCrewmen();
        for (num2 = 0; num2 < CrewmenManager.GetAllPlanetCrewmen().Count; ++num2)
        {
            crewPlate = new CrewPlate();
            crewPlate.SetCrewData(crewmens[num2]);
            if (!horizontal)
            {
                crewPlate.y = -((float)crewPlate.height / 2f) - (float)num2 * (1f + (float)crewPlate.height);
            }
            AddChild(crewPlate);
            plates.Add(crewPlate);
        }
        return;
    }

    /// <summary>
    /// Tints the toggle or the plate under the mouse lime and the others back to their rest
    /// colours. The sound plays only when the colour actually changes, so it fires once on entering
    /// an item rather than every frame.
    /// </summary>
    public void CheckHover()
    {
        if (crewToggle.boundingBox().Contains(GetLocalMousePosition()))
        {
            HoverInfoManager.checkIfHovering(crewToggle, 100);
            if (crewToggle.currentColor() != HexToColor(DBlime()))
            {
                crewToggle.setColor(HexToColor(DBlime()));
                CRSoundManager.playSoundEffect("hoveroption");
            }
        }
        else if (crewToggle.currentColor() != Color.white)
        {
            crewToggle.setColor(Color.white);
        }
        if (!this.minimized && this.plates != null && this.plates.Count > 0)
        {
            // Only plates in the visible window are tested, so hidden plates never light up.
            for (int i = this.displayIndex; i < this.displayIndex + this.maxDisplay; i++)
            {
                if (i < this.plates.Count)
                {
                    if (this.plates[i].boundingBox().Contains(GetLocalMousePosition()))
                    {
                        HoverInfoManager.checkIfHovering(this.plates[i], 100);
                        if (this.plates[i].currentColor() != HexToColor(DBlime()))
                        {
                            this.plates[i].setColor(HexToColor(DBlime()));
                            CRSoundManager.playSoundEffect("hoveroption");
                        }
                    }
                    else if (this.plates[i].currentColor() != HexToColor(DBblack()))
                    {
                        this.plates[i].setColor(HexToColor(DBblack()));
                    }
                }
            }
        }
    }

    public static void UpdateInstance()
    {
        if (!CrewmenManager.onPlanet)
        {
            return;
        }
        if (CrewmenManager.onPlanet)
        {
            return;
        }
        if (!PauseManager.pause && instance != null && !UI_Events.Active() && !UI_Comms.Active() && !ShipMenu.active() && !UI_Log.Active())
        {
            instance.Update();
        }
    }

    public static bool IsActive()
    {
        return instance != null && !instance.minimized;
    }

    /// <summary>
    /// A 32-wide rectangle whose height grows by 32 per display slot plus 16. Example: 4 slots give
    /// a height of 144.
    /// </summary>
    public Rect BoundingBox()
    {
        return new Rect(this.x - 16f, this.y + 16f, 32f, (float)(16 + this.maxDisplay * 32));
    }

    /// <summary>
    /// Selects a crewman on key release. Shift with 1..9 or 0 picks plates 0 to 9 and Ctrl with the
    /// same keys picks plates 10 to 19, and a key is ignored when that plate does not exist. Each
    /// pick replaces the selection, may switch the visible ship and scrolls the picked plate to the
    /// top.
    /// </summary>
    public void HandleHotkeys()
    {
        // Skipped while a text field is focused, so typing digits does not change the selection.
        if (CRTextInput.Active())
        {
            return;
        }
        if (this.plates != null && this.plates.Count > 0)
        {
            // Shift is tested before Control, so holding both uses the Shift mapping.
            if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
            {
                if (Input.GetKeyUp(KeyCode.Alpha1))
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[0].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[0], 0);
                    this.UpdateDisplayIndex(0);
                    return;
                }
                if (Input.GetKeyUp(KeyCode.Alpha2) && this.plates.Count > 1)
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[1].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[1], 1);
                    this.UpdateDisplayIndex(1);
                    return;
                }
                if (Input.GetKeyUp(KeyCode.Alpha3) && this.plates.Count > 2)
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[2].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[2], 2);
                    this.UpdateDisplayIndex(2);
                    return;
                }
                if (Input.GetKeyUp(KeyCode.Alpha4) && this.plates.Count > 3)
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[3].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[3], 3);
                    this.UpdateDisplayIndex(3);
                    return;
                }
                if (Input.GetKeyUp(KeyCode.Alpha5) && this.plates.Count > 4)
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[4].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[4], 4);
                    this.UpdateDisplayIndex(4);
                    return;
                }
                if (Input.GetKeyUp(KeyCode.Alpha6) && this.plates.Count > 5)
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[5].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[5], 5);
                    this.UpdateDisplayIndex(5);
                    return;
                }
                if (Input.GetKeyUp(KeyCode.Alpha7) && this.plates.Count > 6)
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[6].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[6], 6);
                    this.UpdateDisplayIndex(6);
                    return;
                }
                if (Input.GetKeyUp(KeyCode.Alpha8) && this.plates.Count > 7)
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[7].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[7], 7);
                    this.UpdateDisplayIndex(7);
                    return;
                }
                if (Input.GetKeyUp(KeyCode.Alpha9) && this.plates.Count > 8)
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[8].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[8], 8);
                    this.UpdateDisplayIndex(8);
                    return;
                }
                if (Input.GetKeyUp(KeyCode.Alpha0) && this.plates.Count > 9)
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[9].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[9], 9);
                    this.UpdateDisplayIndex(9);
                    return;
                }
            }
            else if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
            {
                if (Input.GetKeyUp(KeyCode.Alpha1) && this.plates.Count > 10)
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[10].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[10], 10);
                    this.UpdateDisplayIndex(10);
                    return;
                }
                if (Input.GetKeyUp(KeyCode.Alpha2) && this.plates.Count > 11)
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[11].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[11], 11);
                    this.UpdateDisplayIndex(11);
                    return;
                }
                if (Input.GetKeyUp(KeyCode.Alpha3) && this.plates.Count > 12)
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[12].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[12], 12);
                    this.UpdateDisplayIndex(12);
                    return;
                }
                if (Input.GetKeyUp(KeyCode.Alpha4) && this.plates.Count > 13)
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[13].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[13], 13);
                    this.UpdateDisplayIndex(13);
                    return;
                }
                if (Input.GetKeyUp(KeyCode.Alpha5) && this.plates.Count > 14)
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[14].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[14], 14);
                    this.UpdateDisplayIndex(14);
                    return;
                }
                if (Input.GetKeyUp(KeyCode.Alpha6) && this.plates.Count > 15)
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[15].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[15], 15);
                    this.UpdateDisplayIndex(15);
                    return;
                }
                if (Input.GetKeyUp(KeyCode.Alpha7) && this.plates.Count > 16)
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[16].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[16], 16);
                    this.UpdateDisplayIndex(16);
                    return;
                }
                if (Input.GetKeyUp(KeyCode.Alpha8) && this.plates.Count > 17)
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[17].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[17], 17);
                    this.UpdateDisplayIndex(17);
                    return;
                }
                if (Input.GetKeyUp(KeyCode.Alpha9) && this.plates.Count > 18)
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[18].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[18], 18);
                    this.UpdateDisplayIndex(18);
                    return;
                }
                if (Input.GetKeyUp(KeyCode.Alpha0) && this.plates.Count > 19)
                {
                    CrewmenManager.clearSelection();
                    CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[19].GetIndex()));
                    this.CenterOnPlateCrewmen(this.plates[19], 19);
                    this.UpdateDisplayIndex(19);
                }
            }
        }
    }

    /// <summary>
    /// Scrolls one plate per wheel notch, but only while the panel is open and no pause or overlay
    /// menu is showing. StealScroll consumes the wheel event so other handlers do not react to it
    /// too.
    /// </summary>
    private void HandleScroll()
    {
        if (IsActive())
        {
            if (PauseManager.pause || UI_Log.Active() || ShipMenu.active() || UI_Comms.Active() || UI_Events.Active())
            {
                return;
            }
            if (CrewmenManager.onPlanet)
            {
                return;
            }
            if (MouseManager.ScrollUP())
            {
                UpdateDisplayIndex(displayIndex - 1);
                MouseManager.StealScroll();
                return;
            }
            if (MouseManager.ScrollDown())
            {
                UpdateDisplayIndex(displayIndex + 1);
                MouseManager.StealScroll();
            }
        }
    }

    /// <summary>
    /// On a planet this hands the plate's crew index to the planet level and sets avoidDefollow to
    /// 60. Aboard ship it switches the visible ship when exactly one crewman is selected and that
    /// crewman is on another ship, telling an active combat screen about the change.
    /// </summary>
    public void CenterOnPlateCrewmen(CrewPlate plate, int i)
    {
        if (CrewmenManager.onPlanet)
        {
            PlanetManager.currentSelections = plate.GetIndex();
                        PlanetManager.getLevel().avoidDefollow = 60;
            return;
        }
        if ((CrewmenManager.getSelectedCrewmen() != null && (CrewmenManager.getSelectedCrewmen().Count == 1) && (ShipManager.getShipByIndex(CrewmenManager.getCrewmanByIndex(i).getCurrentShipIndex())
             != ShipManager.getCurrentlyVisibleShip())))
        {
            ShipManager.changeCurrentShip(CrewmenManager.getCrewmanByIndex(i).getCurrentShipIndex(), false, false);
            if (UI_Combat.Active())
            {
                UI_Combat.GetInstance().ManualShipChange(CrewmenManager.getCrewmanByIndex(i).getCurrentShipIndex());
            }
        }
    }

    /// <summary>
    /// Per-frame driver. Hotkeys run even while the panel is hidden. Scrolling, setup, sliding and
    /// mouse input run only while it is visible, and a Q toggle ends the frame early.
    /// </summary>
    public void Update()
    {
        if (CrewmenManager.getAllCrewmen() == null || CrewmenManager.getAllCrewmen().Count <= 0)
        {
            return;
        }
        HandleHotkeys();
        if (!isVisible)
        {
            return;
        }
        HandleScroll();
        // Hides the panel until the tutorial is finished or has reached level 3.
        if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() < 3)
        {
            isVisible = false;
        }
        if (this.startPos == Vector2.zero)
        {
            startPos = this.GetPosition();
        }
        if (this.plates == null)
        {
            // The first build aboard ship fixes four vertical slots. The planet build keeps the
            // current maxDisplay.
            if (!CrewmenManager.onPlanet)
            {
                SetUpNamePlates();
                SetMaxDisplay(4);
                UpdateDisplayIndex(0);
            }
            else
            {
                SetUpNamePlates();
                UpdateDisplayIndex(0);
            }
        }
        else if (Reset)
        {
            Reset = false;
            SetUpNamePlates();
            UpdateDisplayIndex(displayIndex);
        }
        // Slides toward the left edge or back to startPos at 12 units per second scaled by the
        // game speed setting. On arrival the position snaps and the toggle sprite is mirrored so
        // it points the way the next toggle will move.
        if (startPos != Vector2.zero && crewToggle.isVisible)
        {
            if (minimized && x > -Futile.screen.halfWidth - 16f)
            {
                x -= speed * SettingsManager.modspeed * Time.deltaTime;
                if (x < -Futile.screen.halfWidth - 16f)
                {
                    x = -Futile.screen.halfWidth - 16f;
                    crewToggle.setScaleX(1);
                }
            }
            else if (!minimized && x < startPos.x)
            {
                x += speed * SettingsManager.modspeed * Time.deltaTime;
                if (x > startPos.x)
                {
                    x = startPos.x;
                    crewToggle.setScaleX(-1);
                }
            }
        }
        // The Q toggle wins the frame: hover, arrow and click handling are skipped until the next
        // Update.
        if (crewToggle.isVisible && Input.GetKeyUp(KeyCode.Q))
        {
            if (minimized)
            {
                minimized = false;
                return;
            }
            else if (!this.minimized)
            {
                this.minimized = true;
                return;
            }
        }
        else
        {
            this.CheckHover();
            // A red arrow marks the end of the list, so clicking it does nothing.
            if (this.upArrow.Clicked() && this.upArrow.GetOriginalColor() != HexToColor(DBred()))
            {
                this.UpdateDisplayIndex(this.displayIndex - 1);
                MouseManager.registerLeftUsed();
            }
            else if (this.downArrow.Clicked() && this.downArrow.GetOriginalColor() != HexToColor(DBred()))
            {
                this.UpdateDisplayIndex(this.displayIndex + 1);
                MouseManager.registerLeftUsed();
            }
            this.upArrow.Update(10);
            this.downArrow.Update(10);
            if (MouseManager.useLeft())
            {
                if (this.crewToggle.isVisible && this.crewToggle.boundingBox().Contains(this.GetLocalMousePosition()))
                {
                    if (this.minimized)
                    {
                        this.minimized = false;
                    }
                    else if (!this.minimized)
                    {
                        this.minimized = true;
                    }
                }
                if (!this.minimized)
                {
                    for (int i = this.displayIndex; i < this.displayIndex + this.maxDisplay; i++)
                    {
                        // A click counts only on a visible-window plate whose crewman can be
                        // clicked. It is consumed so the world beneath does not also receive it.
                        if (i < this.plates.Count && this.plates[i].boundingBox().Contains(this.GetLocalMousePosition()) && CrewmenManager.getCrewmanByIndex(this.plates[i].GetIndex()).canBeClicked)
                        {
                            MouseManager.registerLeftUsed();
                            // Records whether this crewman was already selected before this click
                            // changes the selection; the planet branch uses it to detect a repeat
                            // click.
                            bool flag = CrewmenManager.getCrewmanByIndex(this.plates[i].GetIndex()).isSelected;
                            // Holding Shift adds the crewman to the selection instead of replacing
                            // it.
                            if (!Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift))
                            {
                                CrewmenManager.clearSelection();
                            }
                            CrewmenManager.registerCrewmenSelected(CrewmenManager.getCrewmanByIndex(this.plates[i].GetIndex()));
                            if (CrewmenManager.onPlanet)
                            {
                                // On a planet a click on an already selected crewman also hands
                                // its index to the planet level, with a shorter avoidDefollow than
                                // the hotkey path.
                                if (flag)
                                {
                                    PlanetManager.currentSelections = this.plates[i].GetIndex();
                         
                                    PlanetManager.getLevel().avoidDefollow = 10;
                                    return;
                                }
                                break;
                            }
                            else
                            {
                                if (CrewmenManager.getSelectedCrewmen() == null || CrewmenManager.getSelectedCrewmen().Count != 1 || ShipManager.getShipByIndex(CrewmenManager.getCrewmanByIndex(i).getCurrentShipIndex()) == ShipManager.getCurrentlyVisibleShip())
                                {
                                    break;
                                }
                                ShipManager.changeCurrentShip(CrewmenManager.getCrewmanByIndex(i).getCurrentShipIndex(), false, false);
                                if (UI_Combat.Active())
                                {
                                    UI_Combat.GetInstance().ManualShipChange(CrewmenManager.getCrewmanByIndex(i).getCurrentShipIndex());
                                    return;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
