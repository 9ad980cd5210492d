/*
 * Runs a draggable communications dialogue box that steps through a dialogue tree. The constructor
 * builds the window from a CommData and registers itself as the single static instance. Each frame
 * the static Update forwards to UpdateMethod, which types out the current node's text, then lists
 * the choices that pass their requirements and handles clicks on them. A clicked choice applies
 * its rewards and costs, then either moves to another node or closes the box through Clear,
 * sometimes tagging the NPC for a later game event.
 */
using System.Collections.Generic;
using UnityEngine;


public class UI_Comms : UIBoxEventComm
{
	/// <summary>
	/// Remembered window position, written every frame in UpdateMethod, so the next comms box opens
	/// where the last one was left.
	/// </summary>
	public static Vector2 lastSpot = Vector2.zero;

	/// <summary>
	/// Only one comms box exists at a time; the static Clear, Update, Hovering and Active members
	/// all work through this reference.
	/// </summary>
	private static UI_Comms instance;
	private CommData commData;
    /// <summary>
    /// Original actors, not the portrait clones: index 0 is the NPC and index 1 the player, as set
    /// by AddNPCS and relied on by the drop and finale handling.
    /// </summary>
    private List<CRactor> actors;
    private List<DialogueButton> choices;
    /// <summary>
    /// False while a node's text is still typing; updateDialogue builds the buttons only once the
    /// text completes.
    /// </summary>
    private bool showingChoices;
    private int currentNode;
    private Vector2 playerPos;
    private Vector2 othersPos;
    private FSprite lines;

	public UI_Comms(CommData comm)
	{
        uniqueMouse = true;
        actors = new List<CRactor>();
        choices = new List<DialogueButton>();
		// Runs before instance is reassigned, so any comms box already open is closed first.
		Clear();
		instance = this;

		commData = comm;
        if (commData.portrait != null) { portrait = comm.portrait; AddPortrait(portrait); }

        AddTitle("COMMUNICATIONS");
        textBox.NewMessage(commData.dialoguetree.getANodeByIndex(0).nodeText);

        if (commData.name != "" && commData.name != "") { portraitWindow.AddTitle(commData.name); }
        if (commData.music != "") { CRSoundManager.playMusics(commData.music, false); }
        // Scanline overlay on the portrait window, drawn at 10% alpha.
        lines = new FSprite("portrait_scanlines");
        portraitWindow.AddChild(lines);
        lines.alpha = 0.1f;
        lines.y -= 5;

		SetAsCurrentBox();
		CRSoundManager.playSoundEffect("ui_up");
        LoadCheck();
		PROTECTSORTZVALUE = true;

		initialMovement = true;
		// The box is placed at a different height and given lastSpot as its target, with
		// initialMovement set, so HandleInitialMovement can carry it into place.
		desiredPosition = lastSpot;

        Vector2 placeholderSpot = new Vector2(lastSpot.x, Futile.screen.halfHeight + ac.height / 2);
        SetPosition(placeholderSpot);
		origin = GetPosition();
	}

    /// <summary>
    /// Stores the real actors for later use and shows clones in the portrait window: the NPC clone
    /// 16 units plus its width to the right, facing left, and the player clone mirrored on the
    /// left, facing right.
    /// </summary>
    public void AddNPCS(CRactor npc, CRactor player)
    {
        actors.Clear();
        actors.Add(npc);
        actors.Add(player);

        CRactor one = CrewGenerator.CloneActor(npc);
        one.x = 16 + one.width;
        one.faceLeft();
        one.standanim();
        portraitWindow.AddChild(one);

        CRactor two = CrewGenerator.CloneActor(player);
        two.x = -16 - two.width;
        two.faceRight();
        two.standanim();
        portraitWindow.AddChild(two);
    }

    /// <summary>
    /// Detaches every button from the answer window before emptying the list.
    /// </summary>
    private void clearChoices()
    {
        foreach (DialogueButton dc in choices)
        {
            dc.RemoveAllChildren();
            dc.RemoveFromContainer();
        }
        choices.Clear();
    }

    /// <summary>
    /// Builds a button for each choice of the current node whose requirements are met, stacking
    /// them from the top of the answer window downward.
    /// </summary>
    private void showChoices()
    {
        if (choices.Count > 0) { clearChoices(); }
        // Example: an answer window 100 high starts the first button at y = 35; with 12-high
        // buttons the next goes at 35 - 12 - 2 = 21.
        float y = answerWindow.height / 2 - 15;
        foreach(DialogueChoice dc in commData.dialoguetree.responses[currentNode].choices)
        {
            if (dc.requiresPlanetComplete)
            {
                // A blank requirement or one that is a single space skips the completion check, so
                // the choice is shown.
                if (dc.requirement != "" && dc.requirement != " " && (StatsAndModiferManager.isPlanetComplete(dc.requirement) == false)) { continue; }
            }
            if (dc.requiresMapLevel)
            {
                // A map level of 0 accepts any current map level; otherwise the levels must match
                // exactly.
                if ((dc.maplevel != 0) && (dc.maplevel != StatsAndModiferManager.getMapLevel())) { continue; }
            }
            // The planet zone level must equal amount exactly. Because of the else, a choice that
            // passes this branch never has its item requirement checked here.
            if (dc.requiresPlanetLevel && dc.requirement != "" && dc.requirement != " ")
            {
                int amt = StatsAndModiferManager.getPlanetZoneLevel(dc.requirement);
                if (amt != dc.amount) { continue; }
            }
            else if (dc.requiresItem)
            {
                if (dc.requirement != "")
                {
                    bool has = false;
                    List<CRInventoryItem> items = null;
                    // Items are looked up in the ground inventory while on a planet and in the
                    // ship inventory otherwise.
                    if (CrewmenManager.onPlanet) { items = UI_Inventory.GetGroundItems(); }
                    else { items = UI_Inventory.GetItems(); }
                    foreach(CRInventoryItem item in items)
                    {
                        if (item.saveName == dc.requirement)
                        {
                            // One matching stack must hold at least amount items on its own;
                            // counts across several stacks are not added together.
                            if (item.numberInStack >= dc.amount) { has = true; break; }
                        }
                    }
                    if (has == false) { Debug.Log(dc.requirement); continue; }
                }
            }
            Color choiceColor = Color.white;
            if (dc.hexValue != "") { choiceColor = HexToColor(dc.hexValue); }
            // The button keeps the choice's index within the node's choice list.
            DialogueButton dialogueChoice = new DialogueButton(dc, choiceColor, commData.dialoguetree.responses[currentNode].choices.IndexOf(dc));
            dialogueChoice.x = -(answerWindow.width / 2) + 6;
            dialogueChoice.y = y;
            answerWindow.AddChild(dialogueChoice);
            choices.Add(dialogueChoice);
            y -= dialogueChoice.height + 2;
        }
        showingChoices = true;
    }

    /// <summary>
    /// Updates hover state for every button and acts on a choice only when the left mouse button is
    /// released over it.
    /// </summary>
    private void checkForChoiceClick()
    {
        if (!Clickable()) { return; }
        bool clicked = false;
        if (Input.GetMouseButtonUp(0)) { clicked = true; }
        Vector2 mouse = answerWindow.GetLocalMousePosition();

        for(int i=0; i< choices.Count; i++)
        {
            DialogueButton db = choices[i];
            DialogueChoice dc = db.choice;
            if (dc != null)
            {
                db.hovering(mouse);
                if (clicked && db.clicked(mouse))
                {
                    // Marks the left click as consumed.
                    MouseManager.registerLeftUsed();
                    if (dc.dropsItem && dc.itemToDrop != "")
                    {
                        DroppableItem dropped = MasterItemGenerator.generateDropItemByString(dc.itemToDrop);
                        if (dropped.givesQuestItem)
                        {
                            // A quest item already recorded with a value of 1 is not dropped
                            // again.
                            if ((StatsAndModiferManager.GetQuestItems()[dropped.questItem]) == 1) { dropped = null; }
                        }
                        if (dropped != null) 
                        {    
                            dropped.CancelExplode();
                            if (CrewmenManager.onPlanet)
                            {
                                // The drop is placed 16 units above the player actor and added to
                                // the current planet area's drop list and map.
                                dropped.x = actors[1].x;
                                dropped.y = actors[1].y + 16;
                                dropped.desiredPosition = dropped.GetPosition();
                                PlanetManager.getLevel().area.dropItems.Add(dropped);
                                PlanetManager.getLevel().area.map.AddChild(dropped);
                                dropped.sortZ = 3;
                            }
                        }
                    }
                    if (dc.givesQuestItem && dc.itemToDrop != "")
                    {
                        QuestItem item = new QuestItem();
                        item.logIndex = int.Parse(dc.itemToDrop);
                        StatsAndModiferManager.AddQuestItem(item, container);
                    }
                    if (dc.adjustsRep && dc.amount != 0)
                    {
                        // Only the first faction flag that is set receives the reputation change.
                        if (dc.adjustsAnoaRep) { StatsAndModiferManager.addAnoaRep(dc.amount); }
                        else if (dc.adjustsHumanRep) { StatsAndModiferManager.addHumanRep(dc.amount); }
                        else if (dc.adjustsKursahRep) { StatsAndModiferManager.addKurshaRep(dc.amount); }
                        else if (dc.adjustskaidunRep) { StatsAndModiferManager.addKaidunRep(dc.amount); }
                        else if (dc.adjustsSunaRep) { StatsAndModiferManager.addSunaRep(dc.amount); }
                        else if (dc.adjustsPirateRep) { StatsAndModiferManager.addPirateRep(dc.amount); }
                    }
                    if (dc.givesNewPlanetLevel && dc.planetToUpgrade != "")
                    {
                        int current = StatsAndModiferManager.getPlanetZoneLevel(dc.planetToUpgrade);
                        // The zone level is only ever raised to amountToGive, never lowered.
                        if (current < dc.amountToGive)
                        {
                            StatsAndModiferManager.adjustPlanetZoneLevel(dc.planetToUpgrade, dc.amountToGive);

                            if (dc.alert)
                            {
                                TextAlertManager.newHUDdetailstring("New drop point added");
                                UI_MinorUpdates.NewUpdate("New landing zone added");
                                UI_Alert.NewAlert("", "New plantary drop point added");
                                CRSoundManager.playSoundEffect("gotcoin");
                            }
                        }
                    }
                    // Consumes the required items on click: a stack holding exactly amount is
                    // removed and a larger one is reduced by amount.
                    if (dc.requiresItem && dc.requirement != "")
                    {
                        bool has = false;
                        List<CRInventoryItem> items = null;
                        if (CrewmenManager.onPlanet) { items = UI_Inventory.GetGroundItems(); }
                        else { items = UI_Inventory.GetItems(); }
                        foreach (CRInventoryItem item in items)
                        {
                            if (item.saveName == dc.requirement)
                            {
                                if (item.numberInStack >= dc.amount) 
                                {
                                    if (item.numberInStack <= dc.amount) { UI_Inventory.RemoveItemFromInventory(item); }
                                    else { item.updateStacks(-dc.amount); }
                                    has = true; 
                                    break; 
                                }
                            }
                        }
                        // With no matching stack, continue skips the money reward and the
                        // navigation below for this choice.
                        if (has == false) { Debug.Log(dc.requirement); continue; }
                    }
                    if (dc.givesMoney && dc.amount > 0) 
                    { 
                        StatsAndModiferManager.addDy(dc.amount);
                        if (CrewmenManager.onPlanet)
                        {
                            TextAlertManager.newHUDdetailstring("added $" + dc.amount + "dy");
                            UI_MinorUpdates.NewUpdate("added $" + dc.amount + "dy"); 
                            UI_Alert.NewAlert("", "added $" + dc.amount + "dy");
                            if (actors.Count > 0 && actors[0] != null)
                            {
                                TextFX fx = new TextFX("+$" + dc.amount, Vector2.zero, HexToColor(DBgreen()));
                                actors[0].AddChild(fx);
                                SpecialFX.runTextEffect(fx);
                            }
                        }
                        else 
                        { 
                            TextAlertManager.newSingleStringAlert("added $" + dc.amount + "dy"); 
                            UI_MinorUpdates.NewUpdate("added $" + dc.amount + "dy"); 
                            UI_Alert.NewAlert("", "added $" + dc.amount + "dy"); 
                        } 
                        // After paying out, the node text and the choice itself are altered in the
                        // shared CommData, so later clicks on this choice give nothing.
                        commData.dialoguetree.getANodeByIndex(currentNode).nodeText = "You've already claimed this";
                        dc.givesMoney = false;
                        dc.amount = 0;
                    }
                    // Values under 900 are node indices. The larger values are commands: 999
                    // closes the box, 989, 988 and 987 tag the NPC for a finale, mark the level as
                    // the last one and return, 990 tags the NPC for hiring, 991 turns the
                    // encounter hostile, and values above 9980 set a map level.
                    if (dc.indexToGoTo < 900) 
                    { 
                        currentNode = dc.indexToGoTo;
                        textBox.NewMessage(commData.dialoguetree.responses[currentNode].nodeText);
                        clearChoices();
                        // Resetting this lets the new node's text type out before its choices are
                        // built.
                        showingChoices = false;
                    }
                    else if (dc.indexToGoTo == 999) { textBox.NewMessage(""); Clear(); }
                    else if (dc.indexToGoTo == 989)
                    {
                        actors[0].user = "finale";
                        textBox.NewMessage("");
                        Clear();
                        PlanetManager.getLevel().isLastLevel = true;
                        // Returns at once because Clear has removed this box and its buttons.
                        return;
                    }
                    else if (dc.indexToGoTo == 988)
                    {
                        actors[0].user = "finale2";
                        textBox.NewMessage("");
                        PlanetManager.getLevel().isLastLevel = true;
                        Clear();
                        return;
                    }
                    else if (dc.indexToGoTo == 987)
                    {
                        actors[0].user = "finale4";
                        actors[0].id = "endtime";
                        textBox.NewMessage("");
                        PlanetManager.getLevel().isLastLevel = true;
                        Clear();
                        return;
                    }
                    else if (dc.indexToGoTo == 990)
                    {
                        actors[0].user = "hire";
                        textBox.NewMessage("");
                        Clear();
                    }
                    else if (dc.indexToGoTo > 9980)
                    {
                        // Example: 9983 becomes map level 3, applied only if it is higher than the
                        // saved map level.
                        int newLevel = choices[i].indexToGoTo - 9980;
                        if (newLevel > SaveDataManager.getMapLevel())
                        {
                            StatsAndModiferManager.updateMapLevel(newLevel);
                            TextAlertManager.newHUDdetailstring("Star map upgraded with new coordinates");
                            UI_MinorUpdates.NewUpdate("Star map upgraded with new coordinates");
                        }
                        textBox.NewMessage(""); Clear();
                    }
                    else if (dc.indexToGoTo == 991)
                    {
                        // In space the enemy ship becomes hostile; on a planet the NPC actor is
                        // tagged instead.
                        if (CrewmenManager.onPlanet == false) { EnemyShipManager.isHostile = true; }
                        else { actors[0].id = "hostile"; }
                        textBox.NewMessage("");
                        Clear();
                    }
                }
            }
        }
    }

	/// <summary>
	/// Detaches the open box and drops the static reference, and does nothing when no box is open.
	/// If the combat UI is still active and the enemy is not hostile, friendly combat music
	/// resumes.
	/// </summary>
	public static void Clear()
	{
		if (instance != null)
		{
			CRSoundManager.playSoundEffect("ui_down");
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;
            if (UI_Combat.Active() && !EnemyShipManager.isHostile)
            {
                CRSoundManager.playMusics("combat_friendly", true);
            }
		}
	}

    public static bool Hovering()
    {
        if(instance != null)
        {
            // The mouse is taken in the parent container's local space, the same space as the
            // box's bounding box.
            if(instance.boundingBox().Contains(instance.container.GetLocalMousePosition())) { return true; }
        }
        return false;
    }

	/// <summary>
	/// Reads instance without a null check, so callers must only call this while Active() is true.
	/// </summary>
	public static void Update()
	{
		instance.UpdateMethod();
	}

	public static bool Active()
	{
		if (instance != null) { return true; }
		return false;
	}

	/// <summary>
	/// Runs the window's movement, scaling and dragging, then keeps the conversation going.
	/// </summary>
	public void UpdateMethod()
	{
		HandleInitialMovement();
		UpdateScale();
		lastSpot = GetPosition();
		HandleDrag();

        if (actors != null && actors.Count > 0) 
        { 
            // Sets the stored actors' speeds to zero and marks them grounded each frame, so they
            // stay still during the conversation.
            foreach (CRactor a in actors) 
            { 
                a.xspeed = 0;
                a.yspeed = 0;
                a.onGround = true;
            } 
        }

        if (commData != null) 
        {
			if(commData.portrait != null) { commData.portrait.animate(); }
            updateDialogue(); 
        }
    }

    private void updateDialogue()
    {
        textBox.update();
        // Choices are built once per node, when the text finishes and none are showing yet, and
        // from then on each frame checks them for clicks.
        if (textBox.Completed() && showingChoices == false) 
        {
            showChoices();
        }
        if (showingChoices) { checkForChoiceClick(); }
    }
}
