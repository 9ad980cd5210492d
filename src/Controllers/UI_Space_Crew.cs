/*
 * Implements the crew files window: a single UIBox that shows one crewman at a time and writes the
 * player's edits back to that crewman. It shows the name, stats, needs, armor, gun, carried item,
 * augments, traits and combat station. The constructor only lays out the boxes. The first
 * UpdateMethod call sees dataReceived false and runs UpdateData, which rebuilds the equipment
 * boxes and slots and fills them from the crewman at currentIndex. After that, UpdateMethod runs
 * each frame: it lets the slots take drag-and-drop input, then copies their contents back onto the
 * crewman through HandleEquipmentImages, the augment count check and the item list sync. Switching
 * crewman only clears dataReceived, so the rebuild happens on the next frame, and the static
 * helpers reach the open window through the shared instance field, which Clear sets back to null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Space_Crew : UIBox {

    /// <summary>
    /// The one open window. Every static helper below checks it for null, and Clear nulls it when
    /// the window closes.
    /// </summary>
    private static UI_Space_Crew instance;
    /// <summary>
    /// Last on-screen position of the window. UpdateMethod saves it every frame, and the next
    /// window uses it as desiredPosition, so it reopens where the player left it. It is static so
    /// it outlives the instance.
    /// </summary>
    public static Vector2 lastSpot = Vector2.zero;

    // EQUIPMENT
    private UIBox equipBox;
    /// <summary>
    /// equipBox holds the body outline and the three armor slots, while weaponBox and itemBox hold
    /// the gun and carried-item slots. SetupEquipBoxes recreates all of these together with the
    /// outline.
    /// </summary>
    private UIBox weaponBox;
    private UIBox itemBox;
    private UIBox augmentsBox;
    private UIBox traitsBox;
    private UIBox infoBox;
    private UIBox statusBox;
    /// <summary>
    /// Body sprite inside equipBox. The armor slot rectangles, the head, torso and legs glows, the
    /// status overlays and the krill and brainSlug markers are all placed relative to it.
    /// </summary>
    private CRobject outline;
    private FLabel nameLabel;
    private UIItemSlot itemSlot;
    /// <summary>
    /// Number of filled augment slots. UpdateMethod recounts it from zero every frame and compares
    /// it with the crewman's upgrade count.
    /// </summary>
    private int augmentAMT;

    /// <summary>
    /// Invisible drop targets placed over the outline by helmetRect, chestRect and legsRect. What
    /// the player sees is the matching equipImages overlay.
    /// </summary>
    private UIItemSlot headSlot;
    private UIItemSlot chestSlot;
    private UIItemSlot legsSlot;

    private UIButton setCaptain;

    // combat stations
    private FLabel combatstation;
    private int currentCombatStation;
    /// <summary>
    /// Cycles the shown crewman's autoStation value from 0 to 5, and the combatstation label names
    /// the current value.
    /// </summary>
    public UIButton nextStation;

    // renaming
    private int renamePhase;
    /// <summary>
    /// renamePhase is 0 when no rename is running, 1 while the first name is typed and 2 while the
    /// last name is typed. textWriter is the active input box and is null outside a rename;
    /// UpdateMethod tests that null to decide whether to route input to it.
    /// </summary>
    private CRTextInput textWriter;

    // toggles
    private int currentTrait;
    /// <summary>
    /// currentTrait is the index of the first trait icon shown. currentIndex is the shown crewman's
    /// position in CrewmenManager's list.
    /// </summary>
    private int currentIndex;
    /// <summary>
    /// When false, the next UpdateMethod call runs UpdateData. It starts false, and HandleToggle
    /// clears it when the crewman changes.
    /// </summary>
    private bool dataReceived;

    // EQUIPMENT IMAGES
    private CRInfoObject[] equipImages;
    /// <summary>
    /// equipImages holds one status overlay per armor slot: 0 head, 1 chest, 2 legs. The four
    /// highlight sprites start at alpha 0; HandleHighlights raises a glow while the mouse is on its
    /// slot and fades it otherwise.
    /// </summary>
    public CRobject headhighlight;
    public CRobject torsohighlight;
    public CRobject legshighlight;
    public CRobject gunhighlight; // highlight

    /// <summary>
    /// Can be null after HandleEquipmentImages destroys it; DisplayCrewGun recreates it.
    /// </summary>
    private CRInfoObject gunSprite;

    /// <summary>
    /// One icon per trait of the shown crewman, of which SortTraits shows at most six. The four
    /// augment slots follow.
    /// </summary>
    private List<CRInfoObject> traits;
    private UIItemSlot[] augments;


    // TOGGLES
    private UIButton leftToggle;
    /// <summary>
    /// Arrows on the name row that step to the previous or next crewman.
    /// </summary>
    private UIButton rightToggle;

    /// <summary>
    /// Arrows in the traits box that scroll the trait strip.
    /// </summary>
    private UIButton traitleftToggle;
    private UIButton traitrightToggle;

    // CREW LABELS
    private FLabel statsLabel;

    private CRInventoryItem heldItem;

    private FLabel hpLabel;
    private FLabel armorLabel;
    private FLabel hungerLabel;
    private FLabel sleepLabel;
    private FLabel entertainmentLabel;


    // WEAPON SLOT

    private UIItemSlot weaponSlot;
    /// <summary>
    /// The weapon slot item most recently applied to the crewman. HandleEquipmentImages swaps guns
    /// only when the slot's item differs from it.
    /// </summary>
    private CRInventoryItem lastWeapon;

    // LAST LABEL VALUES
    private int lastHP;
    /// <summary>
    /// The floored values last written to the status labels. updateLabels rewrites a label only
    /// when its value moves away from this cache.
    /// </summary>
    private int lastHunger;
    private int lastSleep;
    private int lastEntertainment;
    private int lastArmor;


    /// <summary>
    /// Closes any open crew window, then registers this object as the instance before building the
    /// layout. Crewman data is not loaded here; it waits for the first UpdateMethod call.
    /// </summary>
    public UI_Space_Crew() {

        // Closes a previously open crew window and stores its carried item on its crewman. This
        // does nothing while UIItemSlot reports an entry or a held item.
        Clear();

        traits = new List<CRInfoObject>();

        instance = this;

        // The window is 252 by 245. Every child placement below reads these width and height
        // values.
        SetupUIBox(252, 245, false, true, true, false);
        ManualFirstLayer();
        AddTitle("CREW FILES");

        // Must run before the augments box, the highlights and the slots, because their positions
        // and parents use the equipBox, weaponBox and outline made here.
        SetupEquipBoxes();

        augmentsBox = new UIBox();
        augmentsBox.SetupUIBox(188, 50, false, true, false, false);
        augmentsBox.AddTitle("AUGMENTS");

        // Puts the augments box's left edge on equipBox's right edge and its top on weaponBox's
        // bottom. With width 252, equipBox.x is −126 + 32 = −94, so augmentsBox.x is −94 + 32 + 94
        // = 32 and the box spans from −62 to the window's right edge at 126.
        augmentsBox.x = equipBox.x + equipBox.width / 2 + augmentsBox.width / 2;
        augmentsBox.y = weaponBox.y - weaponBox.height / 2 - augmentsBox.height / 2;
        AddChild(augmentsBox);

        traitsBox = new UIBox();
        traitsBox.SetupUIBox(188, 38, false, true, false, false);
        traitsBox.AddTitle("TRAITS");

        // Stacked directly under the augments box at the same x.
        traitsBox.y = augmentsBox.y - augmentsBox.height / 2 - traitsBox.height / 2;
        traitsBox.x = augmentsBox.x;
        AddChild(traitsBox);

        nameLabel = new FLabel("emulogic", "First Name Last Name");
        nameLabel.color = HexToColor(DBcyan());
        // 20 below the window's top edge: 122.5 − 20 = 102.5.
        nameLabel.y = height / 2 - 20;
        AddChild(nameLabel);

        // equipment highlights


        headhighlight = new CRobject();
        // The body-part glows are children of the outline so they line up with the body sprite.
        // The gun glow is parented to weaponBox instead.
        headhighlight.setSprite("sh-head");
        outline.AddChild(headhighlight);

        torsohighlight = new CRobject();
        torsohighlight.setSprite("sh-torso");
        outline.AddChild(torsohighlight);
        
        legshighlight = new CRobject();
        legshighlight.setSprite("sh-legs");
        outline.AddChild(legshighlight);
        
        gunhighlight = new CRobject();
        gunhighlight.setSprite("sh-gun");
        gunhighlight.y -= 4;
        gunhighlight.sortZ = 1.5f;
        weaponBox.AddChild(gunhighlight);

        // All glows start hidden; HandleHighlights fades them in and out.
        gunhighlight.alpha = 0;
        headhighlight.alpha = 0;
        torsohighlight.alpha = 0;
        legshighlight.alpha = 0;


        gunSprite = new CRInfoObject();
        weaponBox.AddChild(gunSprite);
        // 2.5 below the weapon box centre, the same offset DisplayCrewGun uses when it re-adds the
        // sprite.
        gunSprite.y -= 2.5f;
        // Three empty overlay entries; updateEquipment fills them.
        equipImages = new CRInfoObject[3];




        // status box
        infoBox = new UIBox();
        infoBox.SetupUIBox(90, 85, false, true, false, false);
        infoBox.AddTitle("INFO");
        // Anchors the info box to the window's bottom-left corner. For example, x = −126 + 45 =
        // −81.
        infoBox.x = -width / 2 + infoBox.width / 2;
        infoBox.y = -height / 2 + infoBox.height / 2;
        AddChild(infoBox);

        statsLabel = new FLabel("emulogic", "RACE: N/A\nNOVICE\nNAVIGATION: 0\nTACTICAL: 0\nSCANNING: 0\nENGINEERING: 0\nREPAIR: 0");
        statsLabel.alignment = FLabelAlignment.Left;
        statsLabel.color = HexToColor(DBcyan());
        statsLabel.x = -infoBox.width / 2 + 5;
        // Places the label's centre half its text height below a point 10 under the info box top,
        // so the multi-line text hangs down from that point.
        statsLabel.y = infoBox.height / 2 - 10 - statsLabel.textRect.height / 2;
        infoBox.AddChild(statsLabel);


        // new status box
        statusBox = new UIBox();
        // Fills the width left beside the info box: 252 − 90 − 5 = 157. Its top lines up with the
        // info box top, and its right edge sits 5 in from the window edge, which gives x = 126 −
        // 78.5 − 5 = 42.5.
        statusBox.SetupUIBox(width - infoBox.width - 5, 50, false, true, false, false);
        statusBox.AddTitle("STATUS");
        statusBox.y = infoBox.y + infoBox.height / 2 - statusBox.height / 2;
        statusBox.x = width / 2 - statusBox.width / 2 - 5;
        AddChild(statusBox);

        hpLabel = new FLabel("emulogic", "HP: 000/000");
        hpLabel.alignment = FLabelAlignment.Left;
        hpLabel.x = -statusBox.width / 2 + 5;
        hpLabel.y = statusBox.height / 2 - 15;
        hpLabel.color = HexToColor(DBcyan());
        statusBox.AddChild(hpLabel);

        armorLabel = new FLabel("emulogic", "ARMOR: 000");
        armorLabel.color = HexToColor(DBcyan());
        // Sits 90 to the right of the HP text on the same row. Unlike the other status labels, it
        // keeps the label's default alignment.
        armorLabel.x = hpLabel.x + 90;
        armorLabel.y = hpLabel.y;
        statusBox.AddChild(armorLabel);

        hungerLabel = new FLabel("emulogic", "HUNGER: 0/0");
        hungerLabel.color = HexToColor(DBcyan());
        hungerLabel.alignment = FLabelAlignment.Left;
        // Hunger, sleep and entertainment each sit one row of 9 below the row above.
        hungerLabel.y = hpLabel.y - 9;
        hungerLabel.x = hpLabel.x;
        statusBox.AddChild(hungerLabel);

        sleepLabel = new FLabel("emulogic", "SLEEP: 0/0");
        sleepLabel.color = HexToColor(DBcyan());
        sleepLabel.alignment = FLabelAlignment.Left;
        sleepLabel.y = hungerLabel.y - 9;
        sleepLabel.x = hpLabel.x;
        statusBox.AddChild(sleepLabel);

        entertainmentLabel = new FLabel("emulogic", "ENTERTAINMENT: 0/0");
        entertainmentLabel.color = HexToColor(DBcyan());
        entertainmentLabel.alignment = FLabelAlignment.Left;
        entertainmentLabel.y = sleepLabel.y - 9;
        entertainmentLabel.x = hpLabel.x;
        statusBox.AddChild(entertainmentLabel);




        // Crewman togglers
        leftToggle = new UIButton("ui_button_16x16");
        leftToggle.AddLeftArrow();
        rightToggle = new UIButton("ui_button_16x16");
        rightToggle.AddRightArrow();
        rightToggle.SetOriginalColor(HexToColor(DBnavy()));
        leftToggle.SetOriginalColor(HexToColor(DBnavy()));

        // Both crew arrows sit 6 in from the side edges of the window, on the name row.
        leftToggle.x = -width / 2 + 6 + rightToggle.width / 2;
        rightToggle.x = width / 2 - 6 - leftToggle.width / 2;
        rightToggle.y = nameLabel.y;
        leftToggle.y = nameLabel.y;

        AddChild(leftToggle);
        AddChild(rightToggle);

        //Trait togglers

        traitleftToggle = new UIButton("ui_button_16x16");
        traitleftToggle.AddLeftArrow();
        traitrightToggle = new UIButton("ui_button_16x16");
        traitrightToggle.AddRightArrow();
        traitrightToggle.SetOriginalColor(HexToColor(DBnavy()));
        traitleftToggle.SetOriginalColor(HexToColor(DBnavy()));

        traitrightToggle.setColor(HexToColor(DBnavy()));
        traitleftToggle.setColor(HexToColor(DBnavy()));
        // Trait arrows sit 6 in from the traits box edges; SortTraits lays the icons out between
        // them.
        traitleftToggle.x = -traitsBox.width / 2 + 6 + traitrightToggle.width / 2;
        traitrightToggle.x = traitsBox.width / 2 - 6 - traitleftToggle.width / 2;
        traitleftToggle.y -= 2;
        traitrightToggle.y -= 2;

        traitsBox.AddChild(traitleftToggle);
        traitsBox.AddChild(traitrightToggle);


        rightToggle.SetHoverInfo("Next Crewman");
        leftToggle.SetHoverInfo("Previous Crewman");
        traitleftToggle.SetHoverInfo("previous Trait");
        traitrightToggle.SetHoverInfo("Next Trait");



        // Opens on the selected crewman only when exactly one crewman is selected; otherwise
        // currentIndex stays 0, the first in the list.
        if (CrewmenManager.hasSelectedACrewman() == true && CrewmenManager.getSelectedCrewmen() != null && CrewmenManager.getSelectedCrewmen().Count == 1) {
            currentIndex = CrewmenManager.getCrewmansIndex(CrewmenManager.getSelectedCrewmen()[0]);
        }

        // combat stations
        combatstation = new FLabel("emulogic", "COMBAT STATION: None");
        combatstation.alignment = FLabelAlignment.Left;
        // The station label sits 30 above the window's bottom edge, shifted 30 to the left.
        combatstation.y = -height / 2 + 30;
        combatstation.color = HexToColor(DBcyan());
        combatstation.x -= 30;
        AddChild(combatstation);

        nextStation = new UIButton("ui_button_16x16");
        nextStation.AddRightArrow();
        nextStation.SetOriginalColor(HexToColor(DBnavy()));

        // 16 below the station label, at the right edge of the window.
        nextStation.y = combatstation.y - 16;
        nextStation.x = width / 2 - nextStation.width / 2 - 6;

        AddChild(nextStation);

        setCaptain = new UIButton("ui_button_70x10");
        setCaptain.AddLabel("Set Captain");
        setCaptain.SetOriginalColor(HexToColor(DBnavy()));


        // Placed just below the station label, with its left edge on the label's x.
        setCaptain.y = combatstation.y - 12 - setCaptain.height / 2;
        setCaptain.x = combatstation.x + setCaptain.width / 2;
        AddChild(setCaptain);


        // Needs the equip boxes and augmentsBox built above, and it is also what adds itemBox to
        // the window.
        SetupAllitemSlots();


        SetAsCurrentBox();
        CRSoundManager.playSoundEffect("ui_up");

        LoadCheck();
        // The window opens collapsed vertically. UpdateScale and HandleInitialMovement run each
        // frame from UpdateMethod.
        scaleY = 0;

        initialMovement = true;
        desiredPosition = lastSpot;

        // The start point is UI_Planets.buttonPos or UI_Space.buttonPos, chosen by
        // CrewmenManager.onPlanet. The window then moves toward desiredPosition, and origin
        // records where it started.
        if (CrewmenManager.onPlanet) {
            SetPosition(UI_Planets.buttonPos);
        } else {
            SetPosition(UI_Space.buttonPos);
        }

        origin = GetPosition();
    }


    /// <summary>
    /// Tears down and recreates the equipment, weapon and item boxes and the body outline; it is
    /// called by the constructor and by every UpdateData. Removing children first detaches the
    /// slots, overlays and markers placed in them. itemBox is positioned here but not added;
    /// SetupAllitemSlots adds it, so the two must run in that order.
    /// </summary>
    private void SetupEquipBoxes() {
        if (equipBox != null) {
            equipBox.RemoveAllChildren();
            equipBox.RemoveFromContainer();
            equipBox = null;
        }

        if (outline != null) {
            outline.RemoveAllChildren();
            outline.RemoveFromContainer();
            outline = null;
        }

        if (weaponBox != null) {
            weaponBox.RemoveAllChildren();
            weaponBox.RemoveFromContainer();
            weaponBox = null;
        }

        if (itemBox != null) {
            itemBox.RemoveAllChildren();
            itemBox.RemoveFromContainer();
            itemBox = null;
        }

        equipBox = new UIBox();
        equipBox.SetupUIBox(64, 130, false, true, false, false);
        equipBox.AddTitle("EQUIPMENT");

        outline = new CRobject();
        outline.setSprite("characterStatus");
        outline.y -= 5;
        equipBox.AddChild(outline);

        // The top of equipBox sits 30 below the window top, and its left edge is on the window's
        // left edge.
        equipBox.y = height / 2 - 30 - equipBox.height / 2;
        equipBox.x = -width / 2 + equipBox.width / 2;
        AddChild(equipBox);

        weaponBox = new UIBox();
        weaponBox.SetupUIBox(84, 42, false, true, false, false);
        weaponBox.AddTitle("WEAPON");
        weaponBox.y = equipBox.y + equipBox.height / 2 - weaponBox.height / 2;
        // Top aligned with equipBox, with a 12 gap to its right. For example, x = −94 + 32 + 42 +
        // 12 = −8.
        weaponBox.x = equipBox.x + equipBox.width / 2 + weaponBox.width / 2 + 12;
        AddChild(weaponBox);

        itemBox = new UIBox();
        itemBox.SetupUIBox(42, 42, false, true, false, false);
        itemBox.AddTitle("ITEM");
        // Another 12 gap to the right of weaponBox: x = −8 + 42 + 21 + 12 = 67.
        itemBox.x = weaponBox.x + weaponBox.width / 2 + itemBox.width / 2 + 12;
        itemBox.y = weaponBox.y;
    }

    /// <summary>
    /// Destroys any previous slots, then creates the item, weapon, three armor and four augment
    /// slots. The isCrewSlot and requires flags are read by UIItemSlot when deciding what each slot
    /// accepts. The weapon and armor slots are hidden; the gun sprite and the armor overlays are
    /// drawn instead.
    /// </summary>
    private void SetupAllitemSlots() {
        if (itemSlot != null) {
            itemSlot.ClearStatusSprite();
            itemSlot.RemoveAllChildren();
            itemSlot.RemoveFromContainer();
            itemSlot = null;
        }

        if (weaponSlot != null) {
            weaponSlot.ClearStatusSprite();
            weaponSlot.RemoveAllChildren();
            weaponSlot.RemoveFromContainer();
            weaponSlot = null;
        }

        if (headSlot != null) {
            headSlot.ClearStatusSprite();
            headSlot.RemoveAllChildren();
            headSlot.RemoveFromContainer();
            headSlot = null;
        }

        if (chestSlot != null) {
            chestSlot.ClearStatusSprite();
            chestSlot.RemoveAllChildren();
            chestSlot.RemoveFromContainer();
            chestSlot = null;
        }

        if (legsSlot != null) {
            legsSlot.ClearStatusSprite();
            legsSlot.RemoveAllChildren();
            legsSlot.RemoveFromContainer();
            legsSlot = null;
        }
        if (augments != null) {
            for (int k = 0; k < augments.Length; k++) {
                augments[k].ClearStatusSprite();
                augments[k].RemoveAllChildren();
                augments[k].RemoveFromContainer();
                augments[k] = null;
            }
            augments = null;
        }

        itemSlot = new UIItemSlot();
        itemSlot.isCrewSlot = true;
        itemBox.AddChild(itemSlot);
        itemSlot.y -= 3;
        itemSlot.HideBox();
        AddChild(itemBox);

        weaponSlot = new UIItemSlot();
        weaponSlot.isCrewSlot = true;
        weaponBox.AddChild(weaponSlot);
        weaponSlot.requiresPlayerGun = true;
        weaponSlot.y -= 3;
        weaponSlot.HideBox();
        weaponSlot.isVisible = false;

        headSlot = new UIItemSlot();
        headSlot.isCrewSlot = true;
        headSlot.requiresHelmetArmor = true;
        // Each armor slot is centred on its rectangle, in equipBox coordinates, which are the same
        // coordinates the outline uses.
        headSlot.SetPosition(helmetRect().center);
        equipBox.AddChild(headSlot);

        chestSlot = new UIItemSlot();
        chestSlot.isCrewSlot = true;
        chestSlot.requiresChestArmor = true;
        chestSlot.SetPosition(chestRect().center);
        equipBox.AddChild(chestSlot);

        legsSlot = new UIItemSlot();
        legsSlot.isCrewSlot = true;
        legsSlot.requiresLegArmor = true;
        legsSlot.SetPosition(legsRect().center);
        equipBox.AddChild(legsSlot);



        augments = new UIItemSlot[4];
        for (int i = 0; i < augments.Length; i++) {
            augments[i] = new UIItemSlot();
            augments[i].isCrewSlot = true;
            // Slots run left to right starting 5 in from the box's left edge (−94 for width 188),
            // one slot width plus 1 apart. Slot i's centre is −89 + w/2 + i × (w + 1).
            augments[i].x = -augmentsBox.width / 2 + 5 + augments[i].width/2;
            augments[i].x += (augments[i].width + 1) * i;
            augments[i].y -= 3;
            augmentsBox.AddChild(augments[i]);
            augments[i].requiresAugment = true;
            augments[i].noGrabbing = true;
        }

        headSlot.isVisible = false;
        chestSlot.isVisible = false;
        legsSlot.isVisible = false;
    }

    public void HighlightGun() {
        weaponBox.FlashHighlight();
    }

    /// <summary>
    /// Rect takes the lower-left corner and a size, so each slot's centre is the corner plus half
    /// the size. All three rectangles share centre x = outline.x + 0.5, since −w/2 + 10.5 + (w −
    /// 20)/2 = 0.5. The helmet centre y is outline.y + 3h/8.
    /// </summary>
    public Rect helmetRect() {
        return new Rect(outline.x - outline.width / 2 + 10.5f, outline.y + outline.height / 4, outline.width - 20, outline.height / 4);
    }

    /// <summary>
    /// The chest centre y works out to outline.y − h/8 + 15 + h/8 − 5.5 = outline.y + 9.5, whatever
    /// the outline's height.
    /// </summary>
    public Rect chestRect() {
        return new Rect(outline.x - outline.width / 2 + 10.5f, outline.y - outline.height / 8 + 15, outline.width - 20, outline.height / 4 - 11);
    }

    /// <summary>
    /// The legs centre y is outline.y − h/4 + h/8 − 11.5 = outline.y − h/8 − 11.5.
    /// </summary>
    public Rect legsRect() {
        return new Rect(outline.x - outline.width / 2 + 10.5f, outline.y - outline.height / 4, outline.width - 20, outline.height / 4 - 23);
    }

    /// <summary>
    /// Adds f to the shown crewman's current health through setHealth, plays a sound and runs the
    /// heal effect parented to the outline, so it plays over the body image. Does nothing when no
    /// window is open.
    /// </summary>
    public static void HealCrewmanForAmount(float f) {
        if (instance != null) {
            CrewmenManager.getCrewmanByIndex(instance.currentIndex).setHealth(CrewmenManager.getCrewmanByIndex(instance.currentIndex).getHealth() + f);
            CRSoundManager.playSoundEffect("heal");
            FXObject fx = new FXObject();
            fx.callHealEffectINVSTATUS();
            instance.outline.AddChild(fx);
            SpecialFX.runSpecialEffect(fx);
        }
    }

    public static bool IsHoveringCrewArmorBox() {
        if (instance != null) {
            // The mouse is measured in equipBox's parent coordinates, which is the space its
            // bounding box is given in. Returns false when closed.
            if (instance.equipBox.boundingBox().Contains(instance.equipBox.container.GetLocalMousePosition())) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Only drops the slot's reference. The item sync near the end of the next UpdateMethod then
    /// clears the crewman's items list, because the slot is empty.
    /// </summary>
    public static void ClearCurrentItem() {
        if (instance != null) {
            instance.itemSlot.item = null;
        }
    }

    // If The Player holds an item and goes away before the ui box refreshes, they will lose the item
    public void DoubleCheckHeldItem() {
        Crewmen cm = CrewmenManager.getCrewmanByIndex(instance.currentIndex);
        if (cm != null) {
            if (cm.items.Count <= 0 && instance.itemSlot.item != null) {
                cm.items.Add(instance.itemSlot.item);
            } else if (cm.items.Count > 0 && cm.items[0] != instance.itemSlot.item) {
                if (instance.itemSlot.item == null) {
                    cm.items.Clear();
                } else {
                    cm.items.Clear();
                    cm.items.Add(instance.itemSlot.item);
                }
            }
        }
    }

    public static void Clear() {
        // The window stays open while an item is being dragged, so the drag never loses its
        // source.
        if (UIItemSlot.HasEntry() || UIItemSlot.GetHeldItem() != null)
            return;


        if (instance != null) {
            // Saves the carried item onto the crewman before the slots are destroyed.
            instance.DoubleCheckHeldItem();
            CRSoundManager.playSoundEffect("ui_down");
            instance.RemoveAllChildren();
            instance.RemoveFromContainer();
            instance = null;
        }
    }

    /// <summary>
    /// Null when no window is open.
    /// </summary>
    public static Crewmen GetCurrentCrewman() {
        if (instance != null) {
            return CrewmenManager.getCrewmanByIndex(instance.currentIndex);
        }

        return null;
    }


    /// <summary>
    /// Per-frame refresh of the status labels. Each label is rewritten and recoloured only when its
    /// floored current value differs from the cached value, so a change in the maximum alone is not
    /// shown until SetCrewLabels runs. For example, health falling from 47.9 to 47.2 stays 47 and
    /// causes no rewrite. Armor is never recoloured.
    /// </summary>
    public void updateLabels() {
        Crewmen cm = CrewmenManager.getCrewmanByIndex(currentIndex);

        int iHP = (int)Mathf.Floor(cm.getHealth());
        if (iHP != lastHP) {
            lastHP = iHP;
            hpLabel.text = "HP: " + iHP + "/" + (int)Mathf.Floor(cm.GetHpOriginal());
            ColorLabelByPercent(cm.getHealth(), cm.GetHpOriginal(), hpLabel);
        }

        // ------
        int iArm = (int)Mathf.Floor(cm.getCurrentArmor());
        if (lastArmor != iArm) {
            lastArmor = iArm;
            armorLabel.text = "ARMOR: " + iArm;
        }

        // --------
        int iHunger = (int)Mathf.Floor(cm.GetCurrentHungerLevel());
        if (iHunger != lastHunger) {
            lastHunger = iHunger;
            hungerLabel.text = "HUNGER: " + iHunger + "/" + (int)Mathf.Floor(cm.GetMaxHunger());
            ColorLabelByPercent(cm.GetCurrentHungerLevel(), cm.GetMaxHunger(), hungerLabel);
        }

        // --------
        int iSleep = (int)Mathf.Floor(cm.GetCurrentSleepLevel());
        if (iSleep != lastSleep) {
            lastSleep = iSleep;
            sleepLabel.text = "SLEEP: " + iSleep + "/" + (int)Mathf.Floor(cm.GetMaxSleep());
            ColorLabelByPercent(cm.GetCurrentSleepLevel(), cm.GetMaxSleep(), sleepLabel);
        }

        // ---------
        int iEntertain = (int)Mathf.Floor(cm.GetCurrentBoredLevel());
        if (iEntertain != lastEntertainment) {
            lastEntertainment = iEntertain;
            entertainmentLabel.text = "ENTERTAINMENT: " + iEntertain + "/" + (int)Mathf.Floor(cm.GetMaxBored());
            ColorLabelByPercent(cm.GetCurrentBoredLevel(), cm.GetMaxBored(), entertainmentLabel);
        }
    }

    /// <summary>
    /// Per-frame entry point used from outside; does nothing while closed.
    /// </summary>
    public static void Update() {
        if (instance != null) {
            instance.UpdateMethod();
        }
    }

    /// <summary>
    /// Full rebuild for the crewman at currentIndex. It creates new boxes and slots and clears the
    /// lockouts and overlays. It then loads the gun, armor, item, labels, augments, station and
    /// traits in that order, and finally sets up the captain button and the lockouts.
    /// </summary>
    public void UpdateData() {
        SetupEquipBoxes();
        SetupAllitemSlots();

        headSlot.ClearLockout();
        chestSlot.ClearLockout();
        legsSlot.ClearLockout();
        itemSlot.ClearLockout();
        weaponSlot.ClearLockout();

        foreach (UIItemSlot slot in augments) {
            slot.ClearLockout();
        }

        foreach (CRInfoObject image in equipImages) {
            if (image != null) {
                image.RemoveAllChildren();
                image.RemoveFromContainer();
            }
        }

        // Nulled so that updateEquipment creates fresh overlay objects for the new equipBox.
        equipImages[0] = null;
        equipImages[1] = null;
        equipImages[2] = null;

        // The trait strip restarts at the first trait for every rebuild.
        currentTrait = 0;


        Crewmen cm = CrewmenManager.getCrewmanByIndex(currentIndex);
        // Set before loading, so UpdateMethod does not rebuild again on the next frame.
        dataReceived = true;
        DisplayCrewGun(cm);
        updateEquipment(cm);

        DisplayCrewItem(cm);
        SetCrewLabels(cm);

        SetAugments(cm);

        SetCombatStationLevel(cm.autoStation);

        SetTraits();

        // The captain button is dimmed and unclickable at index 0. Pressing it for any other
        // crewman sets currentIndex to 0 in UpdateMethod.
        if (currentIndex == 0) {
            setCaptain.alpha = 0.2f;
            setCaptain.SwitchToNoClick();
        } else {
            setCaptain.alpha = 1f;
            setCaptain.SwitchToOkToClick();
        }

        itemSlot.ClearLockout();

        // A crewman who cannot wear armor or carry guns gets those slots locked, so nothing can be
        // dropped in them.
        if (!cm.canEquipArmor) {
            headSlot.LockOut();
            chestSlot.LockOut();
            legsSlot.LockOut();
        }

        if (!cm.canEquipGuns) {
            weaponSlot.LockOut();
        }
    }

    /// <summary>
    /// Writes every label unconditionally and seeds the cached values, so updateLabels reacts only
    /// to later changes.
    /// </summary>
    public void SetCrewLabels(Crewmen crewman) {
        nameLabel.text = crewman.firstName + " " + crewman.lastName;
        // Seven lines: race, rank text, then the five skill levels, matching the placeholder the
        // constructor used to size the label.
        statsLabel.text = "RACE: " + crewman.race + "\n" + crewman.rankString + "\nNAVIGATION: " + crewman.getNavigationLevel() + "\nTACTICAL: " + crewman.getTacticalLevel() + "\nSCANNING: " + crewman.getScannerLevel() + "\nENGINEERING: " + crewman.getEngineeringLevel() + "\nREPAIR: " + crewman.getRepairLevel();

        // ---
        int iHP = (int)Mathf.Floor(crewman.getHealth());
        lastHP = iHP;
        hpLabel.text = "HP: " + iHP + "/" + (int)Mathf.Floor(crewman.GetHpOriginal());
        ColorLabelByPercent(crewman.getHealth(), crewman.GetHpOriginal(), hpLabel);

        // ------
        int iArm = (int)Mathf.Floor(crewman.getCurrentArmor());
        lastArmor = iArm;
        armorLabel.text = "ARMOR: " + iArm;

        // --------
        int iHunger = (int)Mathf.Floor(crewman.GetCurrentHungerLevel());
        lastHunger = iHunger;
        hungerLabel.text = "HUNGER: " + iHunger + "/" + (int)Mathf.Floor(crewman.GetMaxHunger());
        ColorLabelByPercent(crewman.GetCurrentHungerLevel(), crewman.GetMaxHunger(), hungerLabel);

        // --------
        int iSleep = (int)Mathf.Floor(crewman.GetCurrentSleepLevel());
        lastSleep = iSleep;
        sleepLabel.text = "SLEEP: " + iSleep + "/" + (int)Mathf.Floor(crewman.GetMaxSleep());
        ColorLabelByPercent(crewman.GetCurrentSleepLevel(), crewman.GetMaxSleep(), sleepLabel);

        // ---------
        int iEntertain = (int)Mathf.Floor(crewman.GetCurrentBoredLevel());
        lastEntertainment = iEntertain;
        entertainmentLabel.text = "ENTERTAINMENT: " + iEntertain + "/" + (int)Mathf.Floor(crewman.GetMaxBored());
        ColorLabelByPercent(crewman.GetCurrentBoredLevel(), crewman.GetMaxBored(), entertainmentLabel);


    }

    /// <summary>
    /// Refills the augment slots from the crewman's upgrades. Each upgrade's inventoryString
    /// becomes an item. Each placed item keeps a reference to its upgrade, and UpdateMethod
    /// compares that reference to tell existing augments from newly dropped ones.
    /// </summary>
    public void SetAugments(Crewmen crewman) {
        ClearAugments();
        List<CrewmanUpgrade> cupg = crewman.GetAllUpgrades();

        for (int i = 0; i < cupg.Count; i++) {
            CRInventoryItem ci = MasterItemGenerator.GenerateInventoryItemByString(cupg[i].inventoryString);
            // Only the first four upgrades, one per slot, are placed. Items generated for later
            // upgrades are not used.
            if (i < augments.Length) {
                ci.hoverInfo = ci.detailString;
                augments[i].SetItem(ci);
                ci.upgrade = cupg[i];
            }
        }
    }

    /// <summary>
    /// Detaches every augment item and empties its slot. The upgrades on the crewman are untouched.
    /// </summary>
    public void ClearAugments() {
        augmentAMT = 0;
        for (int i = 0; i < augments.Length; i++) {
            if (augments[i].item != null) {
                augments[i].item.RemoveAllChildren();
                augments[i].item.RemoveFromContainer();
                augments[i].ClearItem();
            }
        }
    }

    /// <summary>
    /// Rebuilds the trait icons from getAllTraits. Each icon shows the trait's imageString and
    /// hovers "name - description". Icons go on the arrow row, and SortTraits sets their x and
    /// visibility. A null trait list yields no icons.
    /// </summary>
    public void SetTraits() {
        for (int i = 0; i < traits.Count; i++) {
            traits[i].RemoveAllChildren();
            traits[i].RemoveFromContainer();
        }

        traits.Clear();

        List<Trait> tratis = CrewmenManager.getCrewmanByIndex(currentIndex).getAllTraits();

        if (tratis != null) {
            for (int i = 0; i < tratis.Count; i++) {
                CRInfoObject cro = new CRInfoObject();
                cro.setSprite(tratis[i].imageString);
                cro.hoverInfo = tratis[i].name + " - " + tratis[i].description;
                traits.Add(cro);
                cro.y = traitleftToggle.y;
                traitsBox.AddChild(cro);
            }
        }

        SortTraits();
    }

    /// <summary>
    /// Clamps currentTrait into 0 to Count − 1 (0 when there are no traits) and shows up to six
    /// icons starting there. They are laid left to right from 9.5 past the left arrow's edge, each
    /// icon width plus 3 apart. For example, with 8 traits and currentTrait 5, icons 5, 6 and 7
    /// show; pressing right keeps raising it until the clamp holds it at 7, showing a single icon.
    /// </summary>
    public void SortTraits() {

        if (currentTrait >= traits.Count) {
            currentTrait = traits.Count - 1;
        }
        if (currentTrait < 0) {
            currentTrait = 0;
        }

        if (traits != null) {
            float startX = traitleftToggle.x + traitleftToggle.width / 2 + 9.5f;
            int visCount = 0;
            for (int i = 0; i < traits.Count; i++) {
                if (i >= currentTrait && i < currentTrait + 6) {
                    traits[i].isVisible = true;
                    traits[i].x = startX;
                    traits[i].x += visCount * (traits[i].width + 3);
                    visCount++;
                } else {

                    traits[i].isVisible = false;
                }
            }
        }
    }

    /// <summary>
    /// Colours a label by amount as a floored percentage of max: under 20 is red, under 50 is
    /// yellow, anything else is cyan. For example, 15 of 80 gives 100/80 = 1.25, and 15 × 1.25 =
    /// 18.75, which floors to 18, so red; 40 of 80 gives 50, so cyan. The colour is assigned only
    /// when it differs.
    /// </summary>
    private void ColorLabelByPercent(float amount, float max, FLabel label) {
        float percent = 100 / max;
        int finalVal = (int)Mathf.Floor(amount * percent);
        if (finalVal < 20) {
            if (label.color != HexToColor(DBred())) {
                label.color = HexToColor(DBred());
            }
        } else if (finalVal < 50) {
            if (label.color != HexToColor(DByellow())) {
                label.color = HexToColor(DByellow());
            }
        } else {
            if (label.color != HexToColor(DBcyan())) {
                label.color = HexToColor(DBcyan());
            }
        }
    }


    /// <summary>
    /// Loads the crewman's armor into the three armor slots and overlays after detaching the old
    /// slot items. For each index (0 head, 1 chest, 2 legs), an overlay object is ensured. When
    /// that piece exists and isEquipped, an inventory item is built from the piece's inventory
    /// string, linked back to the piece through .armor, and put in the slot.
    /// </summary>
    public void updateEquipment(Crewmen crewman) {
        if (legsSlot.item != null) {
            legsSlot.item.RemoveAllChildren();
            legsSlot.item.RemoveFromContainer();
            legsSlot.ClearItem();
        }
        if (chestSlot.item != null) {
            chestSlot.item.RemoveAllChildren();
            chestSlot.item.RemoveFromContainer();
            chestSlot.ClearItem();
        }
        if (headSlot.item != null) {
            headSlot.item.RemoveAllChildren();
            headSlot.item.RemoveFromContainer();
            headSlot.ClearItem();
        }

        for (int i = 0; i < 3; i++) {
            if (equipImages[i] != null) {
                equipImages[i].RemoveAllChildren();
                RemoveChild(equipImages[i]);
            }
            else {
                equipImages[i] = new CRInfoObject();
            }

            string file = "";
            if (i == 2 && crewman.leggings != null && crewman.leggings.isEquipped == true) {
                file = crewman.leggings.getStatusImageString();
                equipImages[2].hoverInfo = crewman.leggings.name;
                CRInventoryItem ri = MasterItemGenerator.GenerateInventoryItemByString(crewman.leggings.getINventoryItemString());
                ri.armor = crewman.leggings;
                legsSlot.SetItem(ri);
            } else if (i == 1 && crewman.chestpeice != null && crewman.chestpeice.isEquipped == true) {
                file = crewman.chestpeice.getStatusImageString();
                equipImages[1].hoverInfo = crewman.chestpeice.name;
                CRInventoryItem ri = MasterItemGenerator.GenerateInventoryItemByString(crewman.chestpeice.getINventoryItemString());
                ri.armor = crewman.chestpeice;
                chestSlot.SetItem(ri);
            } else if (i == 0 && crewman.headpeice != null && crewman.headpeice.isEquipped == true) {
                file = crewman.headpeice.getStatusImageString();

                if (equipImages[0] == null) {
                    equipImages[0] = new CRInfoObject();
                }

                equipImages[0].hoverInfo = crewman.headpeice.name;
                CRInventoryItem ri = MasterItemGenerator.GenerateInventoryItemByString(crewman.headpeice.getINventoryItemString());
                ri.armor = crewman.headpeice;
                headSlot.SetItem(ri);
            }

            // A non-empty status image is drawn over the outline at sortZ 2. An empty image string
            // leaves the overlay unparented, but the slot still holds the item.
            if (file != "") {
                equipImages[i].setSprite(file);
                equipImages[i].x = outline.x;
                equipImages[i].y = outline.y;
                equipImages[i].sortZ = 2;
                equipBox.AddChild(equipImages[i]);
                equipImages[i].isVisible = true;
            }
            
        }

        // Extra markers go on the outline at sortZ 6, above the armor overlays. They are outline
        // children, so the next SetupEquipBoxes removes them with it.
        if (crewman.krill != null) {
            CRobject bonus = new CRobject();
            bonus.setSprite("srill-statusimage");
            bonus.sortZ = 6;
            outline.AddChild(bonus);
        }

        if (crewman.brainSlug != null) {
            CRobject bonus = new CRobject();
            bonus.setSprite("brainslug-statusimage");
            bonus.sortZ = 6;
            outline.AddChild(bonus);
        }

        if (!crewman.canEquipArmor) {
            headSlot.LockOut();
            chestSlot.LockOut();
            legsSlot.LockOut();
        }

        if (!crewman.canEquipGuns) {
            weaponSlot.LockOut();
        }
    }

    /// <summary>
    /// Shows the crewman's gun, first recreating gunSprite if HandleEquipmentImages destroyed it. A
    /// gun counts only if its saveString and statusSprite are both non-empty. Without one, the
    /// sprite's children are removed and hasImage is reset, so the next gun goes through setSprite.
    /// </summary>
    public void DisplayCrewGun(Crewmen crewman) {
        if (gunSprite == null) {
            gunSprite = new CRInfoObject();
            weaponBox.AddChild(gunSprite);
            gunSprite.y -= 2.5f;
        }

        if (crewman.getGun() != null && crewman.getGun().saveString != "" && crewman.getGun().statusSprite != "") {

            // The item is looked up as "inventory_" plus the gun's saveString. It is linked to the
            // gun object through playergun and replaces whatever the weapon slot held.
            CRInventoryItem gunitm = MasterItemGenerator.GenerateInventoryItemByString("inventory_" + crewman.getGun().saveString);
            if (gunitm != null) {
                gunitm.playergun = crewman.getGun();
                if (weaponSlot.item != null) {
                    weaponSlot.item.RemoveAllChildren();
                    weaponSlot.item.RemoveFromContainer();
                    weaponSlot.item = null;
                }
                weaponSlot.SetItem(gunitm);
            }

            // The first image uses setSprite; after that, only the atlas element is swapped on the
            // existing sprite.
            if (gunSprite.hasImage == false) {
                gunSprite.setSprite(crewman.getGun().statusSprite);
            } else {
                gunSprite.setElement(Futile.atlasManager.GetElementWithName(crewman.getGun().statusSprite));
            }

            gunSprite.hoverInfo = crewman.getGun().name;

            gunSprite.isVisible = true;
            // Re-parenting puts the sprite back in the weapon box even if it had been detached.
            weaponBox.AddChild(gunSprite);
            gunSprite.y = -2.5f;
        } else {
            gunSprite.RemoveAllChildren();
            gunSprite.hasImage = false;
        }
    }

    /// <summary>
    /// Shows only the crewman's first item. That item is detached from its current container before
    /// the slot takes it.
    /// </summary>
    public void DisplayCrewItem(Crewmen crewman) {
        if (itemSlot.item != null) {
            itemSlot.item.RemoveFromContainer();
            itemSlot.item = null;
        }

        if (crewman.items.Count > 0) {
            crewman.items[0].RemoveFromContainer();
            itemSlot.SetItem(crewman.items[0]);
        }
    }

    /// <summary>
    /// Per-frame hover handling: the name label works as a rename button, slot items and visible
    /// traits get hover info, and the body-part glows fade. Items held by the cursor (Snagged) get
    /// no hover info.
    /// </summary>
    public void HandleHighlights() {
        // The name counts as hovered only when the mouse is not also over an arrow, because the
        // arrows share its row.
        if (nameLabel.BoundingBox().Contains(nameLabel.container.GetLocalMousePosition())
            && !leftToggle.boundingBox().Contains(nameLabel.container.GetLocalMousePosition()) && !rightToggle.boundingBox().Contains(nameLabel.container.GetLocalMousePosition())) {
            MouseManager.TypeCursor();
            if (nameLabel.color != HexToColor(DBlime())) {
                nameLabel.color = HexToColor(DBlime());
            }

            // A click opens a text input over the name for the first name; from then on,
            // UpdateMethod routes input to it.
            if (Input.GetMouseButtonDown(0)) {
                renamePhase = 1;
                textWriter = new CRTextInput(20, FLabelAlignment.Left, HexToColor(DBwhite()), "FIRST NAME", HexToColor(DBcyan()));
                nameLabel.container.AddChild(textWriter);
                textWriter.SetPosition(nameLabel.GetPosition());
            }
        } else {
            if (nameLabel.color != HexToColor(DBcyan())) {
                nameLabel.color = HexToColor(DBcyan());
            }
        }

        if (weaponSlot.item != null && !weaponSlot.Snagged()) {
            HoverInfoManager.checkIfHovering(weaponSlot.item, (int)sortZ);
        }

        if (itemSlot.item != null && !itemSlot.Snagged()) {
            HoverInfoManager.checkIfHovering(itemSlot.item, (int)sortZ);
        }

        for (int i = 0; i < traits.Count; i++) {
            if (traits[i].isVisible == true) {
                HoverInfoManager.checkIfHovering(traits[i], (int)sortZ);
            }
        }

        // Every glow fades at 2 per second each frame, and hovering a slot adds 4 per second, so
        // the hovered part rises at a net 2 per second. For example, 0.25 s over the chest raises
        // the torso glow by 0.5. The else-if chain lets only one part brighten at a time.
        if (legshighlight.alpha > 0) {
            legshighlight.alpha -= 2 * Time.deltaTime;
        }
        if (torsohighlight.alpha > 0) {
            torsohighlight.alpha -= 2 * Time.deltaTime;
        }
        if (headhighlight.alpha > 0) {
            headhighlight.alpha -= 2 * Time.deltaTime;
        }

        // Glows and armor hover info apply only when this is the main window and the mouse is
        // inside it.
        if (IsMainWindow()) {
            if (boundingBox().Contains(container.GetLocalMousePosition())) {
                if (legsSlot.boundingBox().Contains(legsSlot.container.GetLocalMousePosition())) {
                    legshighlight.alpha += 4 * Time.deltaTime;

                    if (equipImages[2] != null) {
                        HoverInfoManager.checkIfHovering(equipImages[2], (int)sortZ);
                    }
                } else if (chestSlot.boundingBox().Contains(chestSlot.container.GetLocalMousePosition())) {
                    torsohighlight.alpha += 4 * Time.deltaTime;

                    if (equipImages[1] != null) {
                        HoverInfoManager.checkIfHovering(equipImages[1], (int)sortZ);
                    }
                } else if (headSlot.boundingBox().Contains(headSlot.container.GetLocalMousePosition())) {
                    headhighlight.alpha += 4 * Time.deltaTime;

                    if (equipImages[0] != null) {
                        HoverInfoManager.checkIfHovering(equipImages[0], (int)sortZ);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Pushes armor and gun changes made by drag-and-drop onto the crewman each frame. An empty
    /// armor slot removes its overlay and clears the crewman's piece. A slot item whose saveName
    /// differs from the worn piece's inventory string, or any item when nothing is worn, becomes
    /// new armor that is removed from the inventory, put on the crewman and drawn. An item with the
    /// same inventory string as the worn piece counts as unchanged.
    /// </summary>
    public void HandleEquipmentImages() {
        Crewmen mammy = CrewmenManager.getCrewmanByIndex(currentIndex);

        if (headSlot.item == null) {
            if (equipImages[0] != null) {
                equipImages[0].RemoveAllChildren();
                equipImages[0].RemoveFromContainer();
                equipImages[0] = null;
            }
            if (mammy.headpeice != null) {
                mammy.ClearArmor(mammy.headpeice);
            }
        } else {
            if (mammy.headpeice == null || mammy.headpeice.getINventoryItemString() != headSlot.item.saveName) {
                mammy.hasheadpeice = true;
                if (mammy.headpeice != null) {
                    mammy.ClearArmor(mammy.headpeice);
                }

                // The armor is generated fresh from the item string. If the item carries a linked
                // piece in .armor, that piece's armorValue is copied onto the new armor, replacing
                // the generated value.
                CrewArmor ca = MasterItemGenerator.generateArmorByString(headSlot.item.stringForItem(), 0);
                UI_Inventory.RemoveItemFromInventory(headSlot.item);
                mammy.swapHelmet(ca);

                if (headSlot.item.armor != null) {
                    CrewArmor cInArmor = headSlot.item.armor;
                    ca.armorValue = cInArmor.armorValue;
                }


                if (equipImages[0] != null) {
                    equipImages[0].RemoveAllChildren();
                    equipImages[0].RemoveFromContainer();
                    equipImages[0] = null;
                }
                // Read back from the crewman after the swap, so the overlay shows what the crewman
                // now wears.
                string file = mammy.headpeice.getStatusImageString();


                if (equipImages[0] == null) {
                    equipImages[0] = new CRInfoObject();
                }

                equipImages[0].hoverInfo = mammy.headpeice.name;

                if (file != "") {
                    equipImages[0].setSprite(file);
                    equipImages[0].x = outline.x;
                    equipImages[0].y = outline.y;
                    equipImages[0].sortZ = 2;
                    equipBox.AddChild(equipImages[0]);
                    equipImages[0].isVisible = true;
                }
            }
        }

        // The chest slot follows the same steps as the head, using overlay 1.
        if (chestSlot.item == null) {
            if (equipImages[1] != null) {
                equipImages[1].RemoveAllChildren();
                equipImages[1].RemoveFromContainer();
                equipImages[1] = null;
            }
            if (mammy.chestpeice != null) {
                mammy.ClearArmor(mammy.chestpeice);
            }
        } else {
            if (mammy.chestpeice == null || mammy.chestpeice.getINventoryItemString() != chestSlot.item.saveName) {
                mammy.hasChestpeice = true;
                if (mammy.chestpeice != null) {
                    mammy.ClearArmor(mammy.chestpeice);
                }


                CrewArmor ca = MasterItemGenerator.generateArmorByString(chestSlot.item.stringForItem(), 0);
                UI_Inventory.RemoveItemFromInventory(chestSlot.item);

                mammy.swapChestpeice(ca);

                if (chestSlot.item.armor != null) {
                    CrewArmor cInArmor = chestSlot.item.armor;
                    ca.armorValue = cInArmor.armorValue;
                }


                if (equipImages[1] != null) {
                    equipImages[1].RemoveAllChildren();
                    equipImages[1].RemoveFromContainer();
                    equipImages[1] = null;
                }
                string file = mammy.chestpeice.getStatusImageString();

                if (equipImages[1] == null) {
                    equipImages[1] = new CRInfoObject();
                }

                equipImages[1].hoverInfo = mammy.chestpeice.name;

                if (file != "") {
                    equipImages[1].setSprite(file);
                    equipImages[1].x = outline.x;
                    equipImages[1].y = outline.y;
                    equipImages[1].sortZ = 2;
                    equipBox.AddChild(equipImages[1]);
                    equipImages[1].isVisible = true;
                }
            }
        }

        // The legs slot follows the same steps, using overlay 2.
        if (legsSlot.item == null) {
            if (equipImages[2] != null) {
                equipImages[2].RemoveAllChildren();
                equipImages[2].RemoveFromContainer();
                equipImages[2] = null;
            }
            if (mammy.leggings != null) {
                mammy.ClearArmor(mammy.leggings);
            }
        } else {
            if (mammy.leggings == null || mammy.leggings.getINventoryItemString() != legsSlot.item.saveName) {
                mammy.hasLeggings = true;
                if (mammy.leggings != null) {
                    mammy.ClearArmor(mammy.leggings);
                }


                CrewArmor ca = MasterItemGenerator.generateArmorByString(legsSlot.item.stringForItem(), 0);
                UI_Inventory.RemoveItemFromInventory(legsSlot.item);

                mammy.swapLeggings(ca);

                if (legsSlot.item.armor != null) {
                    CrewArmor cInArmor = legsSlot.item.armor;
                    ca.armorValue = cInArmor.armorValue;
                }


                if (equipImages[2] != null) {
                    equipImages[2].RemoveAllChildren();
                    equipImages[2].RemoveFromContainer();
                    equipImages[2] = null;
                }
                string file = mammy.leggings.getStatusImageString();

                if (equipImages[2] == null) {
                    equipImages[2] = new CRInfoObject();
                }

                equipImages[2].hoverInfo = mammy.leggings.name;

                if (file != "") {
                    equipImages[2].setSprite(file);
                    equipImages[2].x = outline.x;
                    equipImages[2].y = outline.y;
                    equipImages[2].sortZ = 2;
                    equipBox.AddChild(equipImages[2]);
                    equipImages[2].isVisible = true;
                }
            }
        }

        // WEAPON //
        if (weaponSlot.item != null && weaponSlot.item == UIItemSlot.GetHeldItem()) {
            if (gunSprite != null && gunSprite.isVisible) {
                gunSprite.isVisible = false;
            }
        } else {
            // Otherwise the first matching branch wins: show a hidden sprite for an item back in
            // the slot, destroy the sprite when the slot has emptied, apply a newly dropped gun,
            // or, once the sprite is already gone, take the gun off the crewman. An emptied slot
            // therefore takes two frames: first the sprite goes, then removeGun runs.
            if (gunSprite != null && !gunSprite.isVisible && weaponSlot.item != null && weaponSlot.item != UIItemSlot.GetHeldItem()) {
                gunSprite.isVisible = true;
            } else if (weaponSlot.item == null && gunSprite != null) {
                gunSprite.RemoveAllChildren();
                gunSprite.RemoveFromContainer();
                gunSprite = null;
            } else if (weaponSlot.item != null) {
                // Comparing with lastWeapon stops the same item from being applied every frame.
                // The item DisplayCrewGun created in UpdateData is a new object, so it is swapped
                // onto the crewman once, through its playergun.
                if (weaponSlot.item != lastWeapon) {
                    if (weaponSlot.item.playergun != null) {
                        CrewmenManager.getCrewmanByIndex(currentIndex).swapGun(weaponSlot.item.playergun);
                        UI_Inventory.RemoveItemFromInventory(weaponSlot.item);

                    } else {
                        // A gun item without a linked gun gets a gun generated from its item
                        // string, and it is not removed from the inventory here.
                        PlayerGun pg = MasterItemGenerator.generatePlayerGunByInt(weaponSlot.item.stringForItem());
                        CrewmenManager.getCrewmanByIndex(currentIndex).swapGun(pg);

                    }

                    DisplayCrewGun(CrewmenManager.getCrewmanByIndex(currentIndex));

                    if (weaponSlot.item != null) {
                        gunSprite.isVisible = true;
                    }
                    lastWeapon = weaponSlot.item;
                }
            } else if (weaponSlot.item == null && CrewmenManager.getCrewmanByIndex(currentIndex).getGun() != null) {
                if (gunSprite != null) {
                    gunSprite.RemoveAllChildren();
                    gunSprite.RemoveFromContainer();
                    gunSprite = null;
                }
                mammy.removeGun();
                lastWeapon = null;
            }
        }
    }

    /// <summary>
    /// Drives the yes/no dialog while it is deciding an augment; either answer closes the dialog.
    /// UpdateMethod returns right after this, so nothing else in the window responds until an
    /// answer is given.
    /// </summary>
    private void HandleYesNo() {
        Debug.Log("going");
        UI_Yesno.Update();
        if (UI_Yesno.IsNo()) {
            UI_Yesno.ClearItemToDecide();
            UI_Yesno.Clear();
            Debug.Log("is no");
        } else if (UI_Yesno.IsYes()) {
            UI_Yesno.SetItemToNewSlot();
            UI_Yesno.Clear();
            Debug.Log("is yes");
        }

    }

    /// <summary>
    /// Null when no window is open.
    /// </summary>
    public static UI_Space_Crew GetInstance() {
        return instance;
    }

    /// <summary>
    /// Per-frame body of the window, in a fixed order: movement and scale, position save, close
    /// button, box highlights, dragging, a pending rebuild, then three early-return cases (augment
    /// dialog, rename, crew switch). After those come the labels, traits, hover, slots, equipment
    /// sync, station, augments, item sync and captain button.
    /// </summary>
    public void UpdateMethod() {
        HandleInitialMovement();
        UpdateScale();

        // Saved every frame so the next window opens at the same spot.
        lastSpot = GetPosition();

        // Clear can refuse while an item is being dragged; the frame ends here either way.
        if (XButtonClicked == true) {
            Clear();
            return;
        }

        equipBox.UpdateHighlight();
        weaponBox.UpdateHighlight();

        // A held item that is not space-only makes the matching box flash. Armor and healing items
        // flash the equipment box, and a player gun flashes the weapon box unless the weapon slot
        // is locked.
        if (UIItemSlot.GetHeldItem() != null && !UIItemSlot.GetHeldItem().isSpaceOnly()) {
            if (UIItemSlot.GetHeldItem().getIsArmor() || UIItemSlot.GetHeldItem().heals) {
                equipBox.FlashHighlight();
            } else if (UIItemSlot.GetHeldItem().isPlayerGun && !weaponSlot.lockOut) {
                weaponBox.FlashHighlight();
            }
        }

        HandleDrag();

        // The rebuild happens after HandleDrag, using the currentIndex set by HandleToggle on an
        // earlier frame.
        if (dataReceived == false) {
            UpdateData();
        }

        if ((UI_Yesno.Active() && UI_Yesno.IsDecidingAugment())) {
            HandleYesNo();
            return;
        }

        // While renaming, only the text input updates and the method returns afterwards, so slots,
        // labels and buttons are frozen.
        if (textWriter != null) {
            textWriter.Update();

            // Escape cancels at either phase. A first name already accepted in phase 1 stays.
            if (Input.GetKeyUp(KeyCode.Escape)) {
                textWriter.RemoveFromContainer();
                textWriter.RemoveAllChildren();
                renamePhase = 0;
                textWriter = null;
            }

            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) {
                if (renamePhase == 1) {
                    // An empty entry, a single space or the current first name leaves the name
                    // unchanged, but the phase still moves on to the last name.
                    if (textWriter.GetString() != "" && textWriter.GetString() != " " && textWriter.GetString() != CrewmenManager.getCrewmanByIndex(currentIndex).firstName) {
                        CrewmenManager.getCrewmanByIndex(currentIndex).firstName = textWriter.GetString();
                    }
                    renamePhase = 2;
                    textWriter.RemoveAllChildren();
                    textWriter.RemoveFromContainer();
                    textWriter = new CRTextInput(20, FLabelAlignment.Left, HexToColor(DBwhite()), "LAST NAME", HexToColor(DBcyan()));
                    nameLabel.container.AddChild(textWriter);
                    textWriter.SetPosition(nameLabel.GetPosition());

                    nameLabel.text = CrewmenManager.getCrewmanByIndex(currentIndex).firstName + " " + CrewmenManager.getCrewmanByIndex(currentIndex).lastName;


                } else if (renamePhase > 1) {
                    // The last name is accepted by the same rule, and then the rename ends and the
                    // name label is rewritten.
                    if (textWriter.GetString() != "" && textWriter.GetString() != " " && textWriter.GetString() != CrewmenManager.getCrewmanByIndex(currentIndex).lastName) {
                        CrewmenManager.getCrewmanByIndex(currentIndex).lastName = textWriter.GetString();
                    }
                    textWriter.RemoveFromContainer();
                    textWriter.RemoveAllChildren();
                    renamePhase = 0;
                    textWriter = null;
                    nameLabel.text = CrewmenManager.getCrewmanByIndex(currentIndex).firstName + " " + CrewmenManager.getCrewmanByIndex(currentIndex).lastName;
                }
            }


            return;
        }

        updateLabels();

        // PORTRAIT TOGGLING
        if (CrewmenManager.getAllCrewmen().Count > 1 && Clickable()) {
            if (leftToggle.Clicked()) {
                HandleToggle(-1);

                leftToggle.Update((int)sortZ);
                return;
            } else if (rightToggle.Clicked()) {
                HandleToggle(1);

                rightToggle.Update((int)sortZ);
                return;
            } else {
                leftToggle.Update((int)sortZ);
                rightToggle.Update((int)sortZ);
            }
        }

        // The trait arrows work only while the crewman has traits. Stepping past either end is
        // undone by SortTraits' clamp.
        if (CrewmenManager.getCrewmanByIndex(currentIndex).getAllTraits().Count > 0 && Clickable()) {
            if (traitleftToggle.Clicked()) {
                currentTrait--;
                SortTraits();
            } else if (traitrightToggle.Clicked()) {
                currentTrait++;
                SortTraits();
            }
            traitleftToggle.Update((int)sortZ);
            traitrightToggle.Update((int)sortZ);
        }


        // Hover Info
        HandleHighlights();

        // EQUIPPING

        bool clickable = Clickable();

        // Slots take their input first, so HandleEquipmentImages sees the result in the same
        // frame.
        itemSlot.Update(clickable);
        weaponSlot.Update(clickable);
        chestSlot.Update(clickable);
        legsSlot.Update(clickable);
        headSlot.Update(clickable);

        HandleEquipmentImages();






        // COMBAT STATION

        if (nextStation.Clicked() && Clickable()) {
            // Steps through stations 0 to 5 and wraps 5 back to 0 (None).
            int level = CrewmenManager.getCrewmanByIndex(currentIndex).autoStation + 1;
            if (level > 5) {
                level = 0;
            }

            CrewmenManager.getCrewmanByIndex(currentIndex).autoStation = level;
            SetCombatStationLevel(level);
        }
        nextStation.Update((int)sortZ);

        // SETTING AUGMENTS

        augmentAMT = 0;
        for (int i = 0; i < augments.Length; i++) {
            augments[i].Update(clickable);
            HoverInfoManager.checkIfHovering(augments[i].item, (int)sortZ);
            if (augments[i].item != null) {
                augmentAMT++;
            }
        }

        if (augmentAMT != CrewmenManager.getCrewmanByIndex(currentIndex).GetAllUpgrades().Count) {

            // Only an increase adds upgrades. Each slotted item whose upgrade reference is not
            // among the crewman's upgrades becomes a new upgrade from its item string; it is added
            // and linked, so the next frame counts it as existing.
            if (augmentAMT > CrewmenManager.getCrewmanByIndex(currentIndex).GetAllUpgrades().Count) {
                for (int i = 0; i < augments.Length; i++) {
                    if (augments[i].item != null) {
                        bool alreadyHas = false;
                        foreach (CrewmanUpgrade clup in CrewmenManager.getCrewmanByIndex(currentIndex).GetAllUpgrades()) {
                            if (clup == augments[i].item.upgrade) {
                                alreadyHas = true;
                                break;
                            }
                        }

                        if (alreadyHas == false) {
                            CrewmanUpgrade cmu = MasterItemGenerator.GenerateUpgradeByString(augments[i].item.stringForItem());

                            if (cmu != null) {
                                CrewmenManager.getCrewmanByIndex(currentIndex).addUpgrade(cmu);
                                augments[i].item.upgrade = cmu;
                            }
                        }
                    }
                }
            }


            // In either case the slots are rebuilt from the crewman's upgrade list, which refills
            // any slot that lost its augment, and the stat labels are re-read.
            SetAugments(CrewmenManager.getCrewmanByIndex(currentIndex));
            SetCrewLabels(CrewmenManager.getCrewmanByIndex(currentIndex));
        }

        // Keeps the items list in step with the item slot when one of them is empty. Replacing one
        // item with another is handled by DoubleCheckHeldItem.
        if (itemSlot.item == null && CrewmenManager.getCrewmanByIndex(currentIndex).items.Count > 0) {
            CrewmenManager.getCrewmanByIndex(currentIndex).items.Clear();
        } else if (CrewmenManager.getCrewmanByIndex(currentIndex).items.Count <= 0 && itemSlot.item != null) {
            CrewmenManager.getCrewmanByIndex(currentIndex).items.Add(itemSlot.item);
        }

        // Makes the shown crewman captain and moves the view index to 0.
        if (setCaptain.Clicked()) {
            CrewmenManager.setACrewmanAsCaptain(CrewmenManager.getCrewmanByIndex(currentIndex));
            currentIndex = 0;
        }
        setCaptain.Update((int)sortZ);
    }

    /// <summary>
    /// Maps 0 to None, 1 to Navigation, 2 to Tactical, 3 to Scanner, 4 to Engineering and 5 to
    /// Repairs. Any other value shows None.
    /// </summary>
    public void SetCombatStationLevel(int i) {
        combatstation.text = "COMBAT STATION: None";
        if (i == 0) {
            combatstation.text = "COMBAT STATION: None";
        } else if (i == 1) {
            combatstation.text = "COMBAT STATION: Navigation";
        } else if (i == 2) {
            combatstation.text = "COMBAT STATION: Tactical";
        } else if (i == 3) {
            combatstation.text = "COMBAT STATION: Scanner";
        } else if (i == 4) {
            combatstation.text = "COMBAT STATION: Engineering";
        } else if (i == 5) {
            combatstation.text = "COMBAT STATION: Repairs";
        }
    }

    /// <summary>
    /// Steps currentIndex by i (−1 or 1 from the arrows) and wraps at both ends. With 3 crewmen, 2
    /// + 1 becomes 0 and 0 − 1 becomes 2. The carried item is saved onto the old crewman first.
    /// </summary>
    public void HandleToggle(int i) {
        DoubleCheckHeldItem();
        int indx = currentIndex;
        currentIndex += i;
        int bup = i;
        if (currentIndex < 0) {
            currentIndex = CrewmenManager.getAllCrewmen().Count - 1;
        } else if (currentIndex >= CrewmenManager.getAllCrewmen().Count) {
            currentIndex = 0;
        }

        // On a planet, it keeps stepping in the same direction, wrapping as needed, until it
        // reaches a crewman whose container is the ship's map or the current level's area map. For
        // example, with 4 crewmen, starting at 1 and going right, if crewman 2 is elsewhere and 3
        // is on the map, it lands on 3.
        if (CrewmenManager.onPlanet == true) {
            int finalize = -99;
            while (finalize == -99) {
                if (bup > 0 && currentIndex >= CrewmenManager.getAllCrewmen().Count) {
                    currentIndex = 0;
                } else if (bup < 0 && currentIndex < 0) {
                    currentIndex = CrewmenManager.getAllCrewmen().Count - 1;
                }

                if (CrewmenManager.getCrewmanByIndex(currentIndex).container == PlanetManager.getship().map ||
                    CrewmenManager.getCrewmanByIndex(currentIndex).container == PlanetManager.getLevel().area.map) {
                    finalize = currentIndex;
                } else {
                    currentIndex += bup;
                }
            }
        }

        // Only a real change empties the weapon slot and schedules a rebuild. When the starting
        // crewman is the only eligible one, the view is left untouched.
        if (currentIndex != indx) {
            if (weaponSlot.item != null) {
                weaponSlot.item.RemoveAllChildren();
                weaponSlot.item.RemoveFromContainer();
                weaponSlot.ClearItem();
            }
            dataReceived = false;
        }
    }


    /// <summary>
    /// Hides the inherited Hovering. Returns true only while a window is open, attached to a
    /// container, and under the mouse.
    /// </summary>
    public new static bool Hovering() {
        if (instance != null && instance.container != null) {
            if (instance.boundingBox().Contains(instance.container.GetLocalMousePosition())) {
                return true;
            }
        }

        return false;
    }

    // IS ACTIVE
    public static bool Active() {
        if (instance != null) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Reads instance without a null check, so call it only while a window is open.
    /// </summary>
    public static UIItemSlot GetHeldItemSlot() {
        return instance.itemSlot;
    }
}
