/*
 * Runs a real-time tactical battle inside a draggable box. The static beginCombat or LoadedCombat
 * builds the single instance and fills its field with nebula clouds, asteroids, player
 * TacticalObjects and enemy TacticalObjects; the caller then drives it every frame through
 * updateCombat. Each frame CombatUpdate runs the buttons, music and run countdown, then
 * playerUpdates, enemyUpdates and updateBullets. Those methods pair playerShips[i] with
 * ShipManager.getShipByIndex(i) and enemyShips[i] with EnemyShipManager.getEnemyByIndex(i), so the
 * lists must keep the same order. Targets are stored as indexes into the opposing list, with 999
 * meaning none. Fleeing ends in Clear, which ends combat and takes the box off the stage.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The in-game combat manager class. 
/// Handles AI and player combat.
/// </summary>
public class UI_Combat : UIBox
{
	/// <summary>
	/// Index of the commanded ship in playerShips, and by the same index in ShipManager's ships.
	/// The constructor seeds it from ShipManager.getCurrentIndex, and playerUpdates re-syncs it
	/// whenever ShipManager reports a different current ship; that re-sync treats 999 as none.
	/// </summary>
	public int currentFriendlyIndex = 999;
	/// <summary>
	/// The one live combat box. Many static members dereference it without a null check
	/// (GetAsteroids, getTheCurrentSelectedEnemyShip and updateCombat among them), so they may only
	/// be called while Active() returns true; Clear sets it back to null.
	/// </summary>
	private static UI_Combat instance;
	/// <summary>
	/// Enemy count, latched by the first CombatUpdate that finds EnemyShipManager holding ships and
	/// fixed after that, so later warp-ins do not raise it. With hits it decides the achievement
	/// given for beating more than one enemy.
	/// </summary>
	private int numEnemies;
	public bool replayMusic;
	/// <summary>
	/// Slot for a ship that joins the enemy side mid-battle. The next CombatUpdate that reaches its
	/// main block takes the ship, adds it to EnemyShipManager's fleet and to enemyShips, and sets
	/// the slot back to null, so the ship is added once.
	/// </summary>
	public static Ship warpedInEnemy;
	/// <summary>
	/// Flee request, raised by the flee button or the X key. playerUpdates turns it into a route
	/// that takes the leader toward the nearest field edge, or drops it while runCounter is above
	/// zero. CombatUpdate calls Clear once the leader reaches that edge.
	/// </summary>
	public bool pleaseFlee;
	/// <summary>
	/// Count of hostile bullets with positive attack power that struck a living player ship during
	/// this battle.
	/// </summary>
	private int hits = 0;
	/// <summary>
	/// Remembered screen position of the box, static so it carries over from one battle to the
	/// next. CombatUpdate writes it every frame. Vector2.zero means it was never set, and the
	/// constructor then computes a spot 16 units in from the right of the screen and 32 up from the
	/// bottom.
	/// </summary>
	public static Vector2 lastSpot = Vector2.zero;

	/// <summary>
	/// GETS THE INSTANCE OF THIS OBJECT!!!
	/// </summary>
	public static UI_Combat GetInstance()
    {
		return instance;
    }

	/// <summary>
	/// All the asteroids currently in play
	/// </summary>
	private List<TactCollidable> asteroids;
	/// <summary>
	/// All the nebula clouds currently in play
	/// </summary>
	private List<CRobject> nebula;
	/// <summary>
	/// The ships selected by the player.
	/// </summary>
	private List<int> selectedShips;
	/// <summary>
	/// If true, regardless of the countdown the player has to wait, will cause them to not be able to run from combat.
	/// </summary>
	private bool blockExit;
	/// <summary>
	/// True while the fog tiles are fully transparent because the fleet has a scanner.
	/// UpdateFoWByCRObject compares it with hasScanner, so the whole grid is rewritten only when
	/// that flag changes.
	/// </summary>
	public bool revealedFoW;
	/// <summary>
	/// The combined armor and shield of all ships.
	/// </summary>
	private float startHP;
	public static bool hasItemsPickedUp;
	/// <summary>
	/// Which ship is the current leader of the fleet.
	/// </summary>
	private int leader;
	/// <summary>
	/// The actual CRObject that houses the tactical area. 
	/// The fieldBox is static and the place where all the FoW tiles are located, while
	/// the field is an object together with the fieldBox and the dividers on the top and bottom.
	/// </summary>
	private CRobject field;
	/// <summary>
	/// The list of TactictalObjects that represents all the foes the players ships are trying to kill.
	/// </summary>
	private List<TacticalObject> enemyShips; 
	/// <summary>
	/// The list of all TactictalObjects that represents all the player's ships currently in combat
	/// </summary>
	private List<TacticalObject> playerShips; 
	/// <summary>
	/// All of the bullets currently in the air, regardless if they are hostile or friendly.
	/// </summary>
	private List<TactBullet> bullets;
	/// <summary>
	/// FoW version of the field
	/// </summary>
	private CRobject[,] fogOfWar;
	/// <summary>
	/// Has the game started the combat music already?
	/// </summary>
	bool startedCombatMusic;

	/// <summary>
	/// How long before the player can run from battle
	/// </summary>
	public float runCounter = 0f;

	/// <summary>
	/// Did we roll for how long the run counter lasts?
	/// </summary>
	private bool rolledForRunCounter;
	/// <summary>
	/// The navigation string that counts down
	/// </summary>
	FLabel runLabel;
	/// <summary>
	/// The another version of run counter -- a floored integer for display
	/// </summary>
	int runCounterDisplay;
	/// <summary>
	/// The message that is displayed if the player has not targeted a ship.
	/// </summary>
	FLabel needTarget;
	/// <summary>
	/// The button the player can use to flee battle. A variety of conditions prevent this.
	/// </summary>
	UIButton fleeButton;
	/// <summary>
	/// The Communications button, usable while the other side is not hostile.
	/// </summary>
	UIButton talkButton;
	/// <summary>
	/// The combat track that we play to start every battle.
	/// </summary>
	private string altCombatSound = "";
	/// <summary>
	/// The default transition track played before the combat music.
	/// </summary>
	private string combatSound = "combat_transitionone";
	/// <summary>
	/// Track played after the transition sound once hostile combat starts. generateEnemies may
	/// replace it with the tense, final-battle or second track. An empty value makes CombatUpdate
	/// pick PLAYLIST.getRandomCombatTheme instead.
	/// </summary>
	private string musicString = "combat_one";
	private UIBox fieldBox = new UIBox(); 

	/// <summary>
	/// Here we set the scene for combat, add our ships, set all the buttons and events up and then finally we enter combat.
	/// </summary>
	public UI_Combat() {
		instance = this;
		this.uniqueMouse = true;
		shouldSortByZ = true;
		SetupUIBox(240f, 184f, true, true, false, false);
		SwapHighlightToRed();
		currentFriendlyIndex = ShipManager.getCurrentIndex();
		// Corners of the black field rectangle: 4 units in from each side, plus 12 more at top and
		// bottom. For the 240 by 184 box set up above, it spans x from -116 to 116 and y from -76
		// to 76, which matches the field.width of 232 and field.height of 152 assigned below.
		// Every clamp in this class treats field.width/2 and field.height/2 as the field's edges.
		Vector2[] rectPoints = new Vector2[] { new Vector2(-width / 2 + 4, height / 2 - 4 - 12),
											   new Vector2(width / 2 - 4, height / 2 - 4 -12),
											   new Vector2(width / 2 -4, -height / 2 + 4 + 12),
											   new Vector2(-width / 2 + 4, -height / 2 + 4 + 12)};
		field = new CRobject();
		WTPolygonSprite rectangle = new WTPolygonSprite(new WTPolygonData(rectPoints));
		rectangle.color = HexToColor(DBblack());
		field.ReplaceSpriteWithAnotherSprite(rectangle);
		field.shouldSortByZ = true;
		field.AddChild(rectangle);
		AddChild(field);
		field.width = width - 8f;
		field.height = height - 8f - 24;
		field.sortZ = 0;
		field.MoveToBack();
		// Moves the field 12 units so it clears the 26-unit header strip, which is centred at
		// -height/2 + 13, that is -79 for this box.
		field.y += 12;
		fieldBox = new UIBox();
		fieldBox.SetupUIBox(width, height - 24 - 8, false, false, false, true);
		fieldBox.y = field.y;
		UIBox header = new UIBox();
		header.SetupUIBox(width, 26, false, false, false, true);
		AddChild(header);
		header.y = -height / 2 + header.height / 2;
		AddChild(fieldBox);
		fieldBox.MoveToBack();
		selectedShips = new List<int>();
		asteroids = new List<TactCollidable>();
		nebula = new List<CRobject>();
		enemyShips = new List<TacticalObject>();
		playerShips = new List<TacticalObject>();
		bullets = new List<TactBullet>();
		AddTitle("SHIP ENCOUNTER");
		runLabel = new FLabel("emulogic", "Running disabled! Can run in ");
		runLabel.color = HexToColor(DBred());
		runLabel.y = -fieldBox.height / 2;
		runLabel.y += 15;
		runLabel.alignment = FLabelAlignment.Right;
		runLabel.x = width / 2 - 6;
		runLabel.alpha = 0;
		runLabel.sortZ = 10;
		this.AddChild(runLabel);
		needTarget = new FLabel("emulogic", "No Target\nSelected");
		needTarget.color = HexToColor(DBred());
		needTarget.sortZ = 10;
		needTarget.y += 15;
		needTarget.isVisible = false;
		// Fog grid size: the field plus one 9-unit cell, split into 9-unit cells with integer
		// division. For the 232 by 152 field that gives 241 / 9 = 26 columns and 161 / 9 = 17
		// rows, 442 tiles in all.
		int arrayX = (int)(this.field.width + 9) / 9;
		int arrayY = (int)(this.field.height + 9) / 9;
		fogOfWar = new CRobject[arrayX, arrayY];
		for (int x = 0; x < arrayX; x++)
		{ 
			for (int y = 0; y < arrayY; y++)
			{
				CRobject cr;
				cr = new CRobject();
				cr.sortZ = 6f;
				cr.setSprite("mapTile");
				// Tiles start from the lower-left corner of an area one cell larger than the
				// field, shifted a further 2.25 along x. Each is moved in by half a tile, so the
				// first tile's centre sits inside that corner, and then stepped by the tile
				// sprite's own width and height. All tiles are children of field, so
				// UpdateFoWByCRObject can compare their positions with ship positions in the same
				// coordinates.
				cr.x -= (this.field.width + 9 - 4.5f) / 2;
				cr.y -= (this.field.height + 9) / 2;
				cr.x += cr.width / 2;
				cr.y += cr.height / 2;
				cr.x += x * cr.width;
				cr.y += y * cr.height;
				this.field.AddChild(cr);
				fogOfWar[x, y] = cr;
			}
		}
		talkButton = new UIButton("ui_button_16x16");
		talkButton.AddIcon("icon_comm");
		fleeButton = new UIButton("ui_button_16x16");
		fleeButton.overrideHoverinfo = true;
		talkButton.overrideHoverinfo = true;
		fleeButton.AddIcon("icon_x");
		// Both buttons sit along the -height/2 side of the box, 6 units in from its corner. The
		// communications button comes first and the flee button sits 2 units to its right.
		talkButton.y = -height / 2 + 6 + fleeButton.height / 2;
		talkButton.x = -width / 2 + 6 + fleeButton.width / 2;
		AddChild(talkButton);
		talkButton.SetOriginalColor(HexToColor(DBnavy()));
		talkButton.excludeIconColor = true;

		fleeButton.y = talkButton.y;
		fleeButton.x = talkButton.x + talkButton.width + 2;
		AddChild(fleeButton);
		fleeButton.SetOriginalColor(HexToColor(DBnavy()));
		fleeButton.excludeIconColor = true;
		fleeButton.SetHoverInfo("Leave Battle (X)");
		talkButton.SetHoverInfo("Open Communications");
		SetAsCurrentBox();
		CRSoundManager.playSoundEffect("ui_up");
		if (lastSpot == Vector2.zero)
		{
			lastSpot.x = Futile.screen.halfWidth - width / 2 - 16;
			lastSpot.y = -Futile.screen.halfHeight + height / 2 + 32;
		}
		LoadCheck();
		secondaryDragger = new CRobject();
		secondaryDragger.setSprite("tacticalUOVERLAY");
		secondaryDragger. AddShadow();
		secondaryDragger.y += 6f;
		AddChild(secondaryDragger);
		secondaryDragger.MoveToBack();

		// The box starts just past the bottom of the screen, at the remembered x. desiredPosition
		// is set to lastSpot, initialMovement is raised and origin records the start point.
		// HandleInitialMovement, which CombatUpdate calls every frame, works from these values.
		PROTECTSORTZVALUE = true;
		initialMovement = true;
		desiredPosition = lastSpot;
		Vector2 destroyedPosition = new Vector2(lastSpot.x, -Futile.screen.halfHeight - secondaryDragger.height / 2);
		SetPosition(destroyedPosition);
		origin = GetPosition();
    }

	/// <summary>
	/// Leaves combat and removes the combat box from the stage.
	/// </summary>
	public static void Clear()
    {
		
		// Order matters here. leaveCombat resets ship and event state while the box still exists;
		// the box is then detached and instance nulled, so Active() returns false and a second
		// Clear does nothing.
		if (instance != null)
		{
			CRSoundManager.playSoundEffect("ui_down");
			instance.leaveCombat();
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;
		}
    }

	/// <summary>
	/// Exposes if the player is hovering over the combat field.
	/// </summary>
	public static bool Hovering()
    {
		if (instance != null)
        {
			// Tests the mouse first against the field box, in its parent's coordinates, then
			// against the whole combat box. The second test is skipped while the box has no
			// container.
			if (instance.fieldBox.boundingBox().Contains(instance.fieldBox.container.GetLocalMousePosition()))
                {
					return true;
				}
				if (instance.container != null)
				{
					if (instance.boundingBox().Contains(instance.container.GetLocalMousePosition()))
					{
						return true;
					}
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

	/// <summary>
	/// The argument indexes playerShips. The result is the enemy Ship that this player ship
	/// targets, or null when its target index is 999.
	/// </summary>
	public static Ship getAShipsCurrentSelectedEnemyShip(int i)
	{
		return instance.getSShipsSelectedEnemyShip(i);
	}


	/// <summary>
	/// Clamps an object's centre so its whole extent stays inside the field, whose edges lie at
	/// plus and minus half the field's size. Example: with a field 232 wide and an object 10 wide
	/// at x = 120, the object's right side at 125 passes 116, so x becomes 116 - 5 = 111.
	/// </summary>
	public static void checkOutOfBoundsAndAdjust(CRobject ob) {
		if (ob.x + ob.width / 2 > instance.field.width / 2)
		{
			ob.x = instance.field.width / 2 - ob.width / 2;
		}
		if (ob.x - ob.width / 2 < -instance.field.width / 2)
		{
			ob.x = -instance.field.width / 2 + ob.width / 2;
		}
		if (ob.y + ob.height / 2 > instance.field.height / 2)
		{
			ob.y = instance.field.height / 2 - ob.height / 2;
		}
		if (ob.y - ob.height / 2 < -instance.field.height / 2)
		{
			ob.y = -instance.field.height / 2 + ob.height / 2;
		}
	}

	public static List<TactCollidable> GetAsteroids()
    {
		return instance.asteroids;
    }


	/// <summary>
	/// Returns null only when no combat exists; an index outside enemyShips still throws.
	/// </summary>
	public static TacticalObject GetEnemyByIndex(int i)
	{
		if (instance == null) { return null; }
		return instance.enemyShips[i];
	}

	public static TacticalObject GetPlayerByIndex(int i)
	{
		if (instance == null) { return null; }
		return instance.playerShips[i];
	}


	/// <summary>
	/// Leaves combat without removing the box from the stage
	/// </summary>
	public static void endCombat()
    {
		if (instance != null)
        {
			instance.leaveCombat();
        }
    }

	/// <summary>
	/// Shared by Clear and endCombat. It restores every player ship's scan timer and scan flags and
	/// reports an achievement for any ship whose armor lies strictly between 0 and 1 (0.4 counts, 0
	/// and 1 do not). It then clears EnemyShipManager, completes the current event, drops every
	/// ship's target and writes a temporary save. startHP is zeroed so the next battle builds its
	/// total afresh.
	/// </summary>
	public void leaveCombat()
    {
		startHP = 0;
		foreach (Ship s in ShipManager.getAllShips())
		{
			s.scanTime = s.scanTImeOG;
			s.beingScanned = false;
			s.isScanned = false;
			if (s.armor < 1 && s.armor > 0)
			{
				SteamConnector.SetAchievements("achievement_26");
			}
		}
		EnemyShipManager.clear();
		EventsManager.registerEventcomplete();
		foreach (Ship s in ShipManager.getAllShips())
		{
			s.hasTarget = false;
		}
		SaveDataManager.tempSaveGame();
	}

	bool isPlayinTransition(string sound)
    {
		return false;
    }

	/// <summary>
	/// selectedTargetIndex indexes enemyShips and EnemyShipManager's list alike, with 999 meaning
	/// no target, so the same number fetches the Ship behind the targeted TacticalObject.
	/// </summary>
	public Ship getSShipsSelectedEnemyShip(int i)
	{
		if (playerShips[i].selectedTargetIndex != 999)
		{
			return EnemyShipManager.getEnemyByIndex(playerShips[i].selectedTargetIndex);
		}
		return null;
	}

	public static Ship getTheCurrentSelectedEnemyShip()
    {
		return instance.getVisibleAndSelectedEnemyShip();
    }

	/// <summary>
	/// Same lookup as getSShipsSelectedEnemyShip, but for the commanded ship. currentFriendlyIndex
	/// must be a valid playerShips index here.
	/// </summary>
	public Ship getVisibleAndSelectedEnemyShip()
	{
		if (playerShips[currentFriendlyIndex].selectedTargetIndex != 999)
		{
			return EnemyShipManager.getEnemyByIndex(playerShips[currentFriendlyIndex].selectedTargetIndex);
		}
		return null;
	}

	public CRobject getField()
	{
		return field;
	}

	/// <summary>
	/// Builds one TacticalObject per player ship, in list order, so playerShips[i] matches
	/// ShipManager.getShipByIndex(i) throughout this class. startHP sums shields and armor: two
	/// ships with 10 + 20 and 5 + 15 give 50.
	/// </summary>
	public void generateplayers(List<Ship> players)
	{
		startHP = 0f;
		float size = players.Count * 10;
		for (int i = 0; i < players.Count; i++)
		{
			startHP += players[i].shields + players[i].armor;
			TacticalObject tac = new TacticalObject(players[i].iconString, players[i].oulineScanString, players[i].detailScanString, players[i].scanTime, players[i].shipName, players[i].unknownName, players[i].topSpeed, true);
			tac.sortZ = 8;
			tac.x = UnityEngine.Random.Range(-size / 2, size / 2);
			tac.hoverInfo = "friendly";
			tac.y = UnityEngine.Random.Range(-size / 2, size / 2);
			playerShips.Add(tac);
			field.AddChild(tac);
			tac.setScaleX(-1);
			// Final placement: x is set against the +width/2 edge (field.width/2 - tac.width/2 -
			// 1), or to 0 in tutorial levels below 3. y is rolled again across the full field
			// height after the tutorial override, so only x keeps the tutorial value.
			tac.x = field.width / 2 - tac.width / 2 - 1;
			if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() < 3)
			{
				tac.x = 0;
				tac.y = 0;
            }
			tac.y = UnityEngine.Random.Range(-field.height / 2 + tac.height / 2, field.height / 2 - tac.height / 2);
			// The ship at index 0 gets the flagship marker, offset by half the ship's size and
			// drawn behind it.
			if (i == 0)
			{
				FSprite fsp = new FSprite("tactflagship");
				fsp.x = tac.width / 2;
				fsp.y = -(tac.height / 2);
				tac.AddChild(fsp);
				fsp.MoveToBack();
			}
			if (i == ShipManager.getCurrentIndex())
			{
				tac.isSelected = true;
			}
			// Clouds must already exist for this check to hide anything, which is why beginCombat
			// runs generateAsteroids before generateplayers.
			CheckifShipIsInNebula(tac);
		}
	}


	/// <summary>
	/// Builds enemy ships from their string ids, may append a reinforcement cruiser, places the
	/// ships and chooses music, then hands shipList to EnemyShipManager.generateNewEncounter.
	/// TacticalObjects are made in shipList order, and the rest of this class relies on that order
	/// when it pairs enemyShips[i] with getEnemyByIndex(i).
	/// </summary>
	public void generateEnemies(List<string> enemies, bool hostile)
	{
		CrewmenManager.didCombatFlip = false;
		selectedShips.Clear();
		replayMusic = false;
		List<Ship> shipList = ShipGenerator.generateEnemiesShipbyString(enemies);
		if (shipList.Count > 0)
        {
			if (enemies[0] != "enemy_experiment")
            {
				if (ShipManager.GetShipLevel() >= 5)
                {
					// Reinforcement roll: Range(0, 100) returns 0 to 99 and only 81 to 99 pass, a
					// 19 in 100 chance. The roll happens only at ship level 5 or more and outside
					// the experiment encounter. The cruiser matches the first ship's race; races
					// other than the four listed get none.
					if (UnityEngine.Random.Range(0, 100) > 80)
                    {
						if (shipList[0].race == "human")
                        {
							shipList.Add(new Enemy_human_cruiser());
                        }
						else if (shipList[0].race == "kaidun")
                        {
							shipList.Add(new Enemy_kaidun_cruiser());
                        }
						else if (shipList[0].race == "kursha")
                        {
							shipList.Add(new Enemy_kursha_cruiser());
                        }
						else if (shipList[0].race == "suna")
                        {
							shipList.Add(new Enemy_suna_cruiser());
                        }
                    }
                }
            }
        }
		// Enemies enter at the -width/2 edge, with y rolled within half the field height (±76 for
		// a field 152 high). The position is then clamped so the whole sprite stays inside.
		float size = this.field.height / 2;
		foreach (Ship s in shipList)
		{
			s.setSprite(s.oulineScanString);
			TacticalObject tac = new TacticalObject(s.iconString, s.oulineScanString, s.detailScanString, s.scanTime, s.shipName, s.unknownName, s.topSpeed - 0.1f, true);
			s.isEnemy = true;
			tac.sortZ = 8;
			tac.hoverInfo = "friendly";
			tac.x = -field.width / 2 + tac.width/2 +1 ;
			tac.y = UnityEngine.Random.Range(-size, size);
			if(tac.x > field.width/2 - tac.width / 2)
            {
				tac.x = field.width / 2 - tac.width / 2;
            }else if(tac.x < -field.width / 2 + tac.width / 2)
            {
				tac.x = -field.width / 2 + tac.width / 2;
            }
			if(tac.y > field.height /2 - tac.height / 2)
            {
				tac.y = field.height / 2 - tac.height / 2;
            }else if(tac.y < -field.height / 2 + tac.height / 2)
            {
				tac.y = -field.height / 2 + tac.height / 2;
			}
            field.AddChild(tac);
			tac.setScaleX(-1);
			CheckifShipIsInNebula(tac);
			enemyShips.Add(tac);
		}
		// Compares the total size of the generated ships with the player fleet's. Only the first
		// enemies.Count entries of shipList are summed, so a cruiser appended above is left out,
		// and shipList must hold at least that many ships. A larger enemy total sets size1 to
		// 1000, which the next check reads as the signal for tense music.
		if (enemies.Count > 0)
		{
			int size1 = 0;
			int size2 = 0;

			for(int i = 0; i < enemies.Count; i++)
            {
				size1 += shipList[i].size;
			}
			for(int i = 0; i < ShipManager.getAllShips().Count; i++)
            {
				size2 += ShipManager.getShipByIndex(i).size;
            }
			if(size1 > size2)
            {
				size1 = 1000;
            }
			// The tense transition and music are chosen when the event already carries music, the
			// foe is the experiment, or the enemy outweighs the fleet; an event with no music gets
			// combat_tense written into it. The experiment replaces both with its final-battle
			// tracks. Otherwise the second track is chosen when Range(0, 100) exceeds 50, a 49 in
			// 100 chance.
			if (EventsManager.GetEventSAFE().musicString != "" || shipList[0].shipSaveName == "enemy_experiment" || size1 == 1000)
			{
				altCombatSound = "combat_transitiontense";
				if (EventsManager.getEvent().musicString == "")
				{
					EventsManager.getEvent().musicString = "combat_tense";

				}
				musicString = EventsManager.getEvent().musicString;
				if (shipList[0].shipSaveName == "enemy_experiment")
				{
					musicString = "combat_final battle_space";
					altCombatSound = "combat_transitionfinal";
				}
			}
			else
			{
				if (UnityEngine.Random.Range(0, 100) > 50)
				{
					musicString = "combat_two";
					combatSound = "combat_transitiontwo";
				}
				if (!hostile)
				{
					TextAlertManager.newSingleStringAlert("We've encountered an Unknown Vessel.");
					UI_MinorUpdates.NewUpdate("We've encountered an Unknown Vessel.");
				}
			}
		}

		// Hostility is set before the encounter is handed over. Stopping the music for a hostile
		// encounter leaves the start of battle music to CombatUpdate, which plays the chosen
		// transition and track once while startedCombatMusic is false.
		EnemyShipManager.isHostile = hostile;
		EnemyShipManager.generateNewEncounter(shipList);
		if (EnemyShipManager.isHostile)
		{

			CRSoundManager.stopMusic();
		}

		// The count check guards the read of enemies[0]. The experiment encounter is saved as soon
		// as it starts.
		if (shipList.Count > 0)
		{
			if (enemies[0] == "enemy_experiment")
			{
				SaveDataManager.tempSaveGame();
			}
		}
	}

	/// <summary>
	/// Fills the field with nebula clouds and asteroids, and does nothing during tutorial levels 6
	/// and 7 of an unfinished tutorial. Clouds go into nebula, which CheckifShipIsInNebula reads.
	/// Asteroids go into asteroids, which the update methods move, collide and remove.
	/// </summary>
	public void generateAsteroids()
	{
		if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() < 8 && TutorialManager.TutorialLevel() > 5)
		{
			return;
		}
		int numAsteroids = UnityEngine.Random.Range(0, (int)Mathf.Floor(field.height / 5));
		if (TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() <= 7)
        {
			// Clouds appear when the roll passes 95, which is 4 in 100 (96 to 99); a nebula field
			// adds 96, so the roll always passes. Normally 0 or 1 cloud is made. A nebula field
			// makes Range(floor(h/5), floor(h/2)) clouds, which is 30 to 75 for a field 152 high.
			int rolledNebulaChance = UnityEngine.Random.Range(0, 100);
			if (EventsManager.NebulaField)
			{
				rolledNebulaChance += 96;
			}
			if (rolledNebulaChance > 95)
			{
				int nebulaNum = UnityEngine.Random.Range(0, 2);
				if (EventsManager.NebulaField)
				{
					nebulaNum = UnityEngine.Random.Range((int)Mathf.Floor(field.height / 5), (int)Mathf.Floor(field.height / 2));
				}
				for (int i = 0; i < nebulaNum; i++)
				{
					CRobject nebu = new CRobject();
					nebu.sortZ = 3;
					// The cloud size selects sprite nebula1 to nebula4. A roll of 0 becomes 1, and
					// a 1 is rerolled over 1 to 4 when a second roll passes 20 (79 in 100). Size 1
					// can still come back, but less often.
					int rolledSize = UnityEngine.Random.Range(0, 5);
					if (rolledSize > 4)
					{
						rolledSize = 4;
					}
					if (rolledSize <= 0)
					{
						rolledSize = 1;
					}
					if (rolledSize <= 1)
					{
						if (UnityEngine.Random.Range(0, 100) > 20)
						{
							rolledSize = UnityEngine.Random.Range(1, 5); // Chance for size 1 has been limited as they were too common and kinda ruined the nebulas
							if (rolledSize > 4)
							{
								rolledSize = 4;
							}
						}
					}
					nebu.setSprite("nebula" + rolledSize);
					nebu.x = UnityEngine.Random.Range(-field.width / 2 + nebu.width / 2 + 1, field.width / 2 - nebu.width / 2 - 1);
					nebu.y = UnityEngine.Random.Range(-field.height / 2 + nebu.height / 2 + 1, field.height / 2 - nebu.height / 2 - 1);
					nebu.sortZ = 2;
					field.AddChild(nebu);
					nebula.Add(nebu);
				}
			}

		}
		// The asteroid count rolled earlier is replaced here. An asteroid field gives floor(h/5)
		// to floor(h/3) - 1, which is 30 to 49 for h = 152; otherwise the count is 0 to floor(h/6)
		// - 1, which is 0 to 24.
		if (EventsManager.AsteroidField)
		{
			numAsteroids = UnityEngine.Random.Range((int)Mathf.Floor(field.height / 5), (int)Mathf.Floor(field.height / 3));
		}
		else {
			numAsteroids = UnityEngine.Random.Range(0, (int)Mathf.Floor(field.height / 6));
		}
		for (int i = 0; i < numAsteroids; i++)
        {
			// Asteroid size runs from 1 to 6. A roll of 0 becomes 1, and sizes 1 to 3 are rerolled
			// to 4 to 6 when a second roll passes 20, so most asteroids come out in the larger
			// sizes.
			int rolledSize = UnityEngine.Random.Range(0, 7);
			if(rolledSize > 6)
            {
				rolledSize = 6;
            }
			if (rolledSize <= 0)
			{
				rolledSize = 1;
			}
			if (rolledSize < 4)
            {
				if (UnityEngine.Random.Range(0, 100) > 20)
				{
					rolledSize = UnityEngine.Random.Range(4, 7);
					if (rolledSize > 6)
					{
						rolledSize = 6;
					}
                }
            }
            // Each asteroid is placed fully inside the field, at least one unit from every edge.
            TactCollidable nebu = new TactCollidable(rolledSize);

            nebu.sortZ = 3;
            nebu.x = UnityEngine.Random.Range(-field.width / 2 + nebu.width / 2 + 1, field.width / 2 - nebu.width / 2 - 1);
			nebu.y = UnityEngine.Random.Range(-field.height / 2 + nebu.height / 2 + 1, field.height / 2 - nebu.height / 2 - 1);
			field.AddChild(nebu);
			asteroids.Add(nebu);
		}
	}

	/// <summary>
	/// Gets and adds the field -- used because you can't directly access the field object as it must be declared in the constructor otherwise we would.
	/// </summary>
	public static CRobject getAndAddField()
    {
		return instance.getField();
    }

	/// <summary>
	/// Starts a fresh battle. Clear runs first, so any earlier box ends its combat and leaves the
	/// stage. Clouds and asteroids are made before the ships, so the nebula checks in
	/// generateplayers and generateEnemies see the clouds. sortZ 1000 is the value CombatUpdate
	/// keeps enforcing.
	/// </summary>
	public static void beginCombat(List<string> enemyShips, bool hostile)
	{
		Clear();
		instance = new UI_Combat();
		EnemyShipManager.chatCheck = false;
		instance.generateAsteroids();
		instance.generateplayers(ShipManager.getAllShips());
		instance.generateEnemies(enemyShips, hostile);
		Futile.stage.AddChild(instance);
		instance.sortZ = 1000;
	}

	/// <summary>
	/// Re-parents saved bullets to the field and adopts the caller's list itself as bullets, so
	/// updateBullets then edits that same list.
	/// </summary>
	public static void LayoutBullets(List<TactBullet> bulletss) {
		foreach (TactBullet tb in bulletss)
        {
			instance.field.AddChild(tb);
        }
		instance.bullets = bulletss;
    }

	/// <summary>
	/// Rebuilds a battle from saved state. An empty enemy event is installed first, so the music
	/// check below reads that event's musicString. Saved asteroids are reused as given and no
	/// clouds are made. Player ships are regenerated and then moved to playerPos wherever an entry
	/// exists, and each enemy goes to positions[i], so positions needs one entry per enemy. Unlike
	/// beginCombat, this does not put the box on the stage; CombatUpdate moves it onto Futile.stage
	/// on its first frame.
	/// </summary>
	public static void LoadedCombat(List<Ship> enemyShipss, bool hostile, List<Vector2> positions, List<Vector2> playerPos, List<TactCollidable> asteroids)
	{
		CrewmenManager.didCombatFlip = false;
		CRevent e = new CRevent();
		List<string> sprs = new List<string>();
		e.setAsEnemyEvent(sprs, hostile);
		EventsManager.setEvent(e);
		instance = new UI_Combat();
		foreach (CRobject tc in asteroids)
		{
			instance.field.AddChild(tc);
		}
		instance.asteroids = asteroids;
		instance.generateplayers(ShipManager.getAllShips());
		for (int i = 0; i < instance.playerShips.Count; i++)
        {
			if (i < playerPos.Count)
			{
				instance.playerShips[i].SetPosition(playerPos[i]);
			}
        }
		CRSoundManager.stopMusic();
		for (int i = 0; i < enemyShipss.Count; i++)
		{
			Ship s = enemyShipss[i];
			s.setSprite(s.oulineScanString);
			TacticalObject tac = new TacticalObject(s.iconString, s.oulineScanString, s.detailScanString, s.scanTime, s.shipName, s.unknownName, s.topSpeed - 0.1f, true);
			tac.sortZ = 8;
			// A ship saved as scanned shows as scanned at once: its TacticalObject is flagged and
			// the ship's scan timer is set to 0.
			if (s.isScanned)
			{
				tac.scanned = true;
				s.scanTime = 0;
				s.beingScanned = true;
			}
			s.isEnemy = true;
			tac.x = positions[i].x;
			tac.y = positions[i].y;
			instance.field.AddChild(tac);
			tac.setScaleX(-1);
			instance.enemyShips.Add(tac);
		}
		if (enemyShipss.Count > 0)
		{

			// Music starts right here, unlike in generateEnemies. The event's track plays if it
			// has one; otherwise a non-hostile encounter gets combat_one on a roll of 51 to 99 and
			// combat_two on the rest. A hostile encounter without event music is left to
			// CombatUpdate's own start, which startedCombatMusic blocks only when it is set here.
			if (EventsManager.getEvent().musicString != "")
			{
				CRSoundManager.playMusics(EventsManager.getEvent().musicString, false);
				instance.startedCombatMusic = true;
			}
			else if (!hostile)
			{
				if (UnityEngine.Random.Range(0, 100) > 50)
				{
					CRSoundManager.playMusics("combat_one", true);
				}
				else
				{
					CRSoundManager.playMusics("combat_two", true);
				}
				TextAlertManager.newSingleStringAlert("We've encountered an Unknown Vessel.");
				UI_MinorUpdates.NewUpdate("We've encountered an Unknown Vessel.");
			}
		}

		EnemyShipManager.isHostile = hostile;
		EnemyShipManager.generateNewEncounter(enemyShipss);
		
		// The experiment encounter is always restored as hostile, with its chat already done.
		if (enemyShipss != null && enemyShipss.Count > 0)
		{
			if (enemyShipss[0].shipSaveName == "enemy_experiment")
			{
				EnemyShipManager.isHostile = true;
				EnemyShipManager.chatCheck = true;
			}
		}
	}

	public static void updateCombat()
	{
		instance.CombatUpdate();
	}

	/// <summary>
	/// Moves every asteroid and removes any whose centre has left the field. Removals are gathered
	/// first and applied after the loop, so the index loop over asteroids is not disturbed.
	/// </summary>
	public void UpdateAsteroids()
    {
		List<TactCollidable> removeThis = null;
		for(int i = 0; i < this.asteroids.Count; i++)
        {
			this.asteroids[i].update();
			if(this.asteroids[i].x > this.field.width / 2 || this.asteroids[i].x < - this.field.width / 2 || this.asteroids[i].y > this.field.height / 2 || this.asteroids[i].y < - this.field.height / 2)
            {
				if (removeThis == null)
				{
					removeThis = new List<TactCollidable>();
				}
				removeThis.Add(this.asteroids[i]);
			}
        }
		if(removeThis != null)
        {
			for(int i = 0; i < removeThis.Count; i++)
            {
				removeThis[i].RemoveAllChildren();
				removeThis[i].RemoveFromContainer();
				asteroids.Remove(removeThis[i]);
            }
			removeThis.Clear();
        }
    }

	/// <summary>
	/// Do calcs per update loop to determine the FoW sprites
	/// </summary>
	/// <param name="ob">The ship that clears the fog around it.</param>
	public void UpdateFoWByCRObject(CRobject ob)
	{
		// With a scanner, the whole grid is made transparent once; losing the scanner makes it
		// opaque again, also once. revealedFoW records which state was last applied.
		if (ShipManager.getInstance().hasScanner && !revealedFoW){
			revealedFoW = true;
			for (int i = 0; i < fogOfWar.GetLength(0); i++)
			{
				for (int j = 0; j < fogOfWar.GetLength(1); j++)
				{
					fogOfWar[i, j].setBaseAlpha(0f);                }
			}
		}
		else if (!ShipManager.getInstance().hasScanner && revealedFoW)
		{
			revealedFoW = false;
			for (int i = 0; i < fogOfWar.GetLength(0); i++)
			{
				for (int j = 0; j < fogOfWar.GetLength(1); j++)
				{
					fogOfWar[i, j].setBaseAlpha(1f);
				}
			}
		}
		// Without a scanner, tiles whose centre lies within three of this ship's widths fade by
		// 0.6 alpha per second. A ship 10 wide clears a radius of 30, and a fully opaque tile
		// needs about 1.7 seconds in range. playerUpdates calls this for each living player ship,
		// so ships that overlap fade the same tile faster.
		if (!revealedFoW) {
			for (int i = 0; i < fogOfWar.GetLength(0); i++)
			{
				for (int j = 0; j < fogOfWar.GetLength(1); j++)
				{
					if (fogOfWar[i, j].alpha > 0 && Vector2.Distance(ob.GetPosition(), fogOfWar[i, j].GetPosition()) < ob.width * 3)
					{
						fogOfWar[i, j].alpha -= 0.6f * Time.deltaTime;
					}
				}
			}
		}
    }

	/// <summary>
	/// Per-frame driver, reached through updateCombat. It keeps the box on the stage at sortZ 1000,
	/// records lastSpot, and stops early while a communications window is open. Otherwise it runs
	/// the buttons, warp-ins, asteroids, music, run countdown and the player, enemy and bullet
	/// updates. Last, it ends combat once a fleeing leader reaches the edge.
	/// </summary>
	public void CombatUpdate()
	{
		if (this.numEnemies <= 0)
		{
			this.numEnemies = EnemyShipManager.getAllShips().Count;
		}
		
		this.HandleInitialMovement();
		
		// Puts the box back on Futile.stage whenever anything else holds it, including after
		// LoadedCombat, which never adds it.
		if (this.container != Futile.stage)
		{
			this.RemoveFromContainer();
			Futile.stage.AddChild(this);
		}
		if (this.sortZ != 1000)
		{
			this.sortZ = 1000;
		}
		this.UpdateScale();
		lastSpot = GetPosition();
		// While communications are open, nothing below runs: no dragging, no ship, enemy or bullet
		// updates, and the run countdown does not move.
		if (UI_Comms.Active())
        {
			return;
        }
		this.HandleDrag();

		EnemyShipManager.update();
		if (EnemyShipManager.getAllShips() == null)
		{
			return;
		}
		// Until victory, the experiment encounter pins runCounter at 99 every frame, so fleeing
		// stays locked until it is beaten.
		if (!EnemyShipManager.HasVictory() && EnemyShipManager.getAllShips() != null && EnemyShipManager.getAllShips().Count > 0 && EnemyShipManager.getEnemyByIndex(0) != null && EnemyShipManager.getEnemyByIndex(0).shipSaveName != null && EnemyShipManager.getEnemyByIndex(0).shipSaveName == "enemy_experiment")
		{
			runCounter = 99;
		} 

		// Achievement condition: the fleet has won, the battle began with more than one enemy, and
		// no hostile hit has landed (hits is 0).
		if (EnemyShipManager.HasVictory() && numEnemies > 1 && hits <= 0)
		{
			SteamConnector.SetAchievements("achievement_28");
		}

		if (this.playerShips != null && playerShips.Count > 0 && this.enemyShips.Count > 0)
		{
			// Clicking talk cancels any pending flee and, if EnemyShipManager has dialogue, opens
			// a communications window above the box. With null data the click does nothing more.
			if (talkButton.Clicked())
			{
				pleaseFlee = false;
				CommData data = EnemyShipManager.getCurrentComms();
				if (data != null)
				{

					UI_Comms comms = new UI_Comms(data);

					container.AddChild(comms);
					comms.sortZ = 1000;
					comms.SetAsCurrentBox();
				}
			}
			else if (fleeButton.Clicked())
			{
				Debug.Log("its flee time! " + Time.timeSinceLevelLoad);
				pleaseFlee = true;
			}

			// The talk button works only while the encounter is non-hostile. Once hostile, it is
			// dimmed to alpha 0.1 and no longer updated.
			if (!EnemyShipManager.isHostile)
			{
				talkButton.Update((int)this.sortZ);
				HoverInfoManager.checkIfHovering(talkButton, (int)this.sortZ, this);
			}
			else
			{
				if (talkButton.alpha > 0.1f)
				{
					talkButton.alpha = 0.1f;
				}
			}
			// The flee button is updated and fully opaque only once runCounter has reached zero;
			// before that it is dimmed and skipped.
			if (runCounter <= 0)
            {
				fleeButton.Update((int)this.sortZ);
				HoverInfoManager.checkIfHovering(fleeButton, (int)this.sortZ, this);
				if (fleeButton.alpha < 1)
				{
					fleeButton.alpha = 1;
				}
			}
			else
			{
				if (fleeButton.alpha > 0.1f)
				{
					fleeButton.alpha = 0.1f;
				}
			}
			// Victory is read before the new ship joins, so a fleet that had already won gets its
			// battle music replayed. The newcomer is set up the way generateEnemies sets up
			// enemies: it enters at the -width/2 edge with y clamped inside, is flashed white and
			// gets a shield effect and alerts.
			if (warpedInEnemy != null)
			{
				bool victory = EnemyShipManager.HasVictory();
				Ship s = warpedInEnemy;
				s.setSprite(s.oulineScanString);
				warpedInEnemy = null;
				s.isEnemy = true;
				EnemyShipManager.AddShipToFleet(s);
				float size = this.field.height / 2;
				TacticalObject tac = new TacticalObject(s.iconString, s.oulineScanString, s.detailScanString, s.scanTime, s.shipName, s.unknownName, s.topSpeed - 0.1f, true);
				tac.sortZ = 8;
				tac.hoverInfo = "friendly";
				tac.x = -field.width / 2 + tac.width / 2 + 1;
				tac.y = UnityEngine.Random.Range(-size, size);
				if (tac.x > field.width / 2 - tac.width / 2)
				{
					tac.x = field.width / 2 - tac.width / 2;
				}
				else if (tac.x < -field.width / 2 + tac.width / 2)
				{
					tac.x = -field.width / 2 + tac.width / 2;
				}
				if (tac.y > field.height / 2 - tac.height / 2)
				{
					tac.y = field.height / 2 - tac.height / 2;
				}
				else if (tac.y < -field.height / 2 + tac.height / 2)
				{
					tac.y = -field.height / 2 + tac.height / 2;
				}
				field.AddChild(tac);
				tac.setScaleX(-1);
				CheckifShipIsInNebula(tac);
				enemyShips.Add(tac);
				SpecialFX.FlashObject(tac, HexToColor(DBwhite()), 3f);
				SpecialFX.FlashObject(tac.noScanSprite, HexToColor(DBwhite()), 3f);
				FXObject explod = new FXObject();
				explod.CallLittleShieldEffect();
				tac.AddChild(explod);
				SpecialFX.runSpecialEffect(explod);
				TextAlertManager.newSingleStringAlert("A new ship has warped in!");
				UI_MinorUpdates.NewUpdate("A new ship has arrived!");
				if (EnemyShipManager.isHostile)
				{
					if (victory == true)
					{
						replayMusic = true;
					}
				}
			}
			UpdateAsteroids();
			// The replay waits until no communications window is open. The flag is cleared first,
			// so the track starts once.
			if (!UI_Comms.Active() && replayMusic)
			{
				replayMusic = false;
				CRSoundManager.playMusics(musicString, true);
			}

			// Friendly background music starts whenever the encounter is non-hostile, first
			// contact is done and nothing is playing.
			if (!EnemyShipManager.isHostile && EnemyShipManager.chatCheck && !UI_Comms.Active() && !CRSoundManager.IsPlayingMusic())
			{
				CRSoundManager.playMusics("combat_friendly", false);
			}
			// Countdown before fleeing is allowed. Victory ends it, and while the game is not
			// paused it drops by 0.6 per second: three hostile ships start it at 36, so about 60
			// seconds pass before fleeing. The experiment, and the abductors during the tutorial,
			// reset it to 99 and set blockExit every frame, which makes the label show the
			// scrambled message.
			if (runCounter > 0)
			{
				if (EnemyShipManager.HasVictory())
				{
					runCounter = 0;
				}
				if (!PauseManager.tacticalPause && !PauseManager.pause)
				{
					runCounter -= 0.6f * Time.deltaTime;
					if (blockExit)
					{
						blockExit = false;
					}
				}

				// Range(0, 100) == 50 is a 1 in 100 chance per frame of an electric effect on a
				// random trail segment of the visible ship.
				if (UnityEngine.Random.Range(0, 100) == 50)
                {
					if (ShipManager.getCurrentlyVisibleShip().GetTrail() != null)
					{
						if (ShipManager.getCurrentlyVisibleShip().GetTrail().Count > 0)
						{
							int rolledIndex = UnityEngine.Random.Range(0, ShipManager.getCurrentlyVisibleShip().GetTrail().Count);
							FXObject explod = new FXObject();
							explod.CallElectricEffect();
							explod.x = ShipManager.getCurrentlyVisibleShip().GetTrail()[rolledIndex].x - ShipManager.getCurrentlyVisibleShip().GetTrail()[rolledIndex].width / 2;
							explod.y = ShipManager.getCurrentlyVisibleShip().GetTrail()[rolledIndex].y;
							ShipManager.getCurrentlyVisibleShip().AddChild(explod);
							SpecialFX.runSpecialEffect(explod);
						}

					}
				}
				if (!EnemyShipManager.HasVictory() && EnemyShipManager.getAllShips() != null && EnemyShipManager.getEnemyByIndex(0).shipSaveName == "enemy_experiment")
				{
					runCounter = 99;
					blockExit = true;
				} else if (!TutorialManager.TutorialComplete() && !EnemyShipManager.HasVictory() && EnemyShipManager.getAllShips() != null && EnemyShipManager.getEnemyByIndex(0).shipSaveName == "enemy_abductors")
				{
					runCounter = 99;
					blockExit = true;
				}
				// The label's alpha climbs by 0.01 * modspeed per second and wraps to 0 on
				// reaching 1, so the label keeps fading in and snapping out while the countdown
				// runs.
				if (runLabel.alpha < 1)
				{
					runLabel.alpha += 0.01f * SettingsManager.modspeed * Time.deltaTime;
					if (runLabel.alpha >= 1)
                    {
						runLabel.alpha = 0;
                    }
				}
				// The displayed seconds are floor + 1, so 0.3 shows 1 and 12.0 shows 13. The text
				// is rebuilt only when that integer changes.
				int intRun = (int)Mathf.Floor(runCounter);
				intRun += 1;
				if (intRun != this.runCounterDisplay)
				{
					this.runCounterDisplay = intRun;
					if (!blockExit)
					{
						runLabel.text = "FTL Navigation calculating: " + runCounterDisplay;
					}
					else
					{
						runLabel.text = "Exit coordinates scrambled!";
					}
					runLabel.MoveToFront();
				}
				

			}
			else if (runLabel.alpha != 0) {
				runLabel.alpha = 0;
			}
			// Rolled once per battle, as soon as a hostile enemy fleet exists. A roll of 2 or more
			// (98 in 100) sets the countdown to 12 per enemy ship, so 3 ships give 36; a roll of 0
			// or 1 leaves no countdown. The experiment forces a roll of 1, but its own pin at 99
			// applies anyway.
			if ((EnemyShipManager.getAllShips() != null && EnemyShipManager.getAllShips().Count > 0 && EnemyShipManager.isHostile) && rolledForRunCounter == false)
			{
				rolledForRunCounter = true;
				int randums = UnityEngine.Random.Range(0, 100);
				if (EnemyShipManager.getEnemyByIndex(0).shipSaveName == "enemy_experiment")
				{
					randums = 1;
				}
				if (randums >= 2)
				{
					runCounter = EnemyShipManager.getAllShips().Count * 12;
				}
			}
			// Battle music starts once per hostile battle: the alternate transition if
			// generateEnemies set one, else the default, followed by musicString or a random
			// theme. With music volume at 0 nothing plays, but startedCombatMusic is still set, so
			// the check is not repeated.
			if ((EnemyShipManager.getAllShips() != null && EnemyShipManager.getAllShips().Count > 0 && EnemyShipManager.isHostile) && !startedCombatMusic)
			{
				if (SettingsManager.getMusicVolume() > 0)
				{
					string combat_sound = "";
					string combat_music = "";
					if (altCombatSound == "")
					{
						combat_sound = combatSound;
					} else
                    {
						combat_sound = altCombatSound;
                    }
					if (musicString == "")
					{
						combat_music = PLAYLIST.getRandomCombatTheme();
					} else
                    {
						combat_music = musicString;
                    }
					CRSoundManager.PlaySoundEffectThenMusic(combat_sound, combat_music);
				}
				startedCombatMusic = true;
			}
			EnemyShipManager.update();
			playerUpdates();
			
			if (EnemyShipManager.isHostile)
			{
				FlashHighlight();
			}
			if (EnemyShipManager.active() && EnemyShipManager.getAllShips().Count > 0)
			{
				enemyUpdates();
			}
			if (this.bullets != null && bullets.Count > 0)
			{
				updateBullets();
			}

		}
		// Sits outside the ship-count guard, so a flight is finished here even when the block
		// above was skipped. The leader counts as out once its centre is within half its size of
		// any field edge, which is the same line the clamps hold ships to; Clear then ends combat.
		// A communications window that opens mid-flight cancels the flight and wipes its route.
		if (pleaseFlee)
		{
			if (playerShips[leader].x >= field.width / 2 - playerShips[leader].width / 2 || playerShips[leader].x <= -field.width / 2 + playerShips[leader].width / 2 || playerShips[leader].y >= field.height / 2 - playerShips[leader].height / 2 || playerShips[leader].y <= -field.height / 2 + playerShips[leader].height / 2)
			{
				Clear();
			} else if (UI_Comms.Active())
			{
				playerShips[leader].clearDots();
				playerShips[leader].hasDestination = false;
				playerShips[leader].isFleeing = false;
				this.pleaseFlee = false;
			}
		}
	}

	/// <summary>
	/// Plain Euclidean distance: (0,0) to (3,4) gives 5.
	/// </summary>
	public float getTrueDistanceBetweenPoints(Vector2 pa, Vector2 pb)
	{
		Vector2 p1 = pa;
		Vector2 p2 = pb;
		float x1 = p1.x;
		float y1 = p1.y;
		float x2 = p2.x;
		float y2 = p2.y;
		return Mathf.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
	}

	/// <summary>
	/// Tests only the object's centre point against each cloud's bounding box, both in field
	/// coordinates. With no clouds, isHidden keeps its old value. Otherwise it is reset and then
	/// set if any cloud contains the centre.
	/// </summary>
	public void CheckifShipIsInNebula(TacticalObject ob)
	{
		if (nebula.Count > 0)
		{
			ob.isHidden = false;
			for (int i = 0; i < nebula.Count; i++)
			{
				if (nebula[i].boundingBox().Contains(ob.GetPosition()))
				{
					ob.isHidden = true;
				}
			}
		}
	}


	/// <summary>
	/// Per-frame movement for one living enemy. It first clamps the ship inside the field and drops
	/// its route when it touches an edge. A hostile chase ship then re-routes toward its target,
	/// and a hostile run ship routes to a point mirrored away from it. If neither set a new route,
	/// a ship with no destination gets a random wander point, with its path dots hidden.
	/// </summary>
	private void HandleEnemyAI(TacticalObject enemy, int index)
	{

		if (enemy.x > field.width / 2 - enemy.width / 2)
		{
			enemy.x = field.width / 2 - enemy.width / 2;
			enemy.goal = enemy.GetPosition();
			enemy.clearDots();
		}
		else if (enemy.x < -field.width / 2 + enemy.width / 2)
		{
			enemy.x = -field.width / 2 + enemy.width / 2;
			enemy.goal = enemy.GetPosition();
			enemy.clearDots();
		}
		if (enemy.y > field.height / 2 - enemy.height / 2)
		{
			enemy.y = field.height / 2 - enemy.height / 2;
			enemy.goal = enemy.GetPosition();
			enemy.clearDots();
		}
		else if (enemy.y < -field.height / 2 + enemy.height / 2)
		{
			enemy.y = -field.height / 2 + enemy.height / 2;
			enemy.goal = enemy.GetPosition();
			enemy.clearDots();
		}
		if (EnemyShipManager.isHostile)
		{
			if (EnemyShipManager.getEnemyByIndex(index).chaseAI)
			{
				if (enemy.selectedTargetIndex < playerShips.Count && enemy.selectedTargetIndex >= 0)
				{
					// Chase re-plots when the ship has no route, or when its goal has drifted more
					// than 16 units from the target's current position. It returns, so the wander
					// step cannot override the new route.
					if (enemy.hasDestination == false || Vector2.Distance(enemy.goal, playerShips[enemy.selectedTargetIndex].GetPosition()) > 16)
					{
						enemy.hasDestination = false;
						enemy.clearDots();
						layoutRoute(playerShips[enemy.selectedTargetIndex].GetPosition(), enemy, false);
						return;
					}
				}
			}
			else if (EnemyShipManager.getEnemyByIndex(index).runAI)
			{
				if (enemy.selectedTargetIndex < playerShips.Count && enemy.selectedTargetIndex >= 0)
				{
					// Run AI re-plots only when its target has moved more than 16 units since
					// trackingPosition was recorded. The flee point adds width/4 + 16 to both
					// coordinates of the target, then negates them. With field width 232 that
					// offset is 74, so a target at (50, -20) gives (-124, -54), whose x is then
					// clamped to -116 + half the ship width.
					if (enemy.hasDestination == false || Vector2.Distance(enemy.goal, playerShips[enemy.selectedTargetIndex].GetPosition()) < field.width / 4 + 16)
					{
						if (Vector2.Distance(enemy.trackingPosition, playerShips[enemy.selectedTargetIndex].GetPosition()) > 16)
						{
							enemy.trackingPosition = playerShips[enemy.selectedTargetIndex].GetPosition();

							enemy.hasDestination = false;
							enemy.clearDots();
							Vector2 p = playerShips[enemy.selectedTargetIndex].GetPosition();
							p.x += field.width / 4 + 16;
							p.y += field.width / 4 + 16;
							p.x = p.x * -1;
							p.y = p.y * -1;

							if (p.x > field.width / 2 - enemy.width / 2)
							{
								p.x = field.width / 2 - enemy.width / 2;
							} 
							else if(p.x < -field.width / 2 + enemy.width / 2)
							{
								p.x = -field.width/2 + enemy.width / 2;
							}
							if(p.y > field.height / 2 - enemy.height / 2)
							{
								p.y = field.height / 2 - enemy.height / 2;
							}
							else if(p.y < -field.height / 2 + enemy.height / 2)
							{
								p.y = -field.height / 2 + enemy.height / 2;
							}
							layoutRoute(p, enemy, false);
							return;
						}
					}
				}
			}
		}

		// Fallback wander to a random point at least one unit inside the field. hideDots keeps
		// enemy routes out of sight.
		if (enemy.hasDestination == false)
		{
			float newX = UnityEngine.Random.Range(-field.width / 2 + enemy.width / 2 + 1, field.width / 2 - enemy.width / 2 - 1);
			float newY = UnityEngine.Random.Range(-field.height / 2 + enemy.height / 2 + 1, field.height / 2 - enemy.height / 2 - 1);
			layoutRoute(new Vector2(newX, newY), enemy, false);
			enemy.hideDots();
		}
	}

	/// <summary>
	/// Enemy side of each frame. Under tactical pause only hover info runs. Otherwise it first
	/// starts scripted or first-contact communications once. Then each enemy either has its death
	/// processed once, or runs scanning, speed, asteroid collisions, guns, cursor, targeting and
	/// AI. Last, a peaceful encounter may turn hostile.
	/// </summary>
	private void enemyUpdates()
	{
		
		if (!PauseManager.tacticalPause)
		{
			// Tutorial abductors, once per battle: chatCheck latches, fleeing is locked
			// (runCounter 99 and blockExit) and a scripted dialogue window opens on the stage.
			if (!EnemyShipManager.chatCheck && !TutorialManager.TutorialComplete() && !EnemyShipManager.HasVictory() && EnemyShipManager.getAllShips() != null && EnemyShipManager.getEnemyByIndex(0).shipSaveName == "enemy_abductors")
			{
				runCounter = 99;
				blockExit = true;
				EnemyShipManager.chatCheck = true;
				CommData data = new CommData();
				data.music = "diplo_mean";
				data.portrait = new Portrait();
				data.document = "Assets/Resources/TextFiles/commdialogue.xml";
				data.path = "//NPCS/talkers/dialogue[@id='";
				data.portrait.setupAnimations("portrait_abductor");
				data.dialoagueForId("tutabduct", data.document, data.path);
				UI_Comms comms = new UI_Comms(data);
				Futile.stage.AddChild(comms);
				comms.sortZ = 1000;
			}
			else if (!EnemyShipManager.isHostile && !EnemyShipManager.chatCheck && EnemyShipManager.getAllShips().Count > 0)
			{
				EnemyShipManager.chatCheck = true;
				int rolledDiops = UnityEngine.Random.Range(0, 100);
				bool hasDiplo = false;
				foreach (Crewmen crewmen in CrewmenManager.getAllCrewmen())
				{

					if (hasDiplo == false)
					{
						if (crewmen.IsDiplomat())
						{
							rolledDiops += 5;
							hasDiplo = true;
						} else if (UnityEngine.Random.Range(0, 10000) == 300)
                        {
							crewmen.addTrait(new Trait_diplomat());
							hasDiplo = true;
						}
					}
				}
				if (rolledDiops > 0)

				{
					CommData data = EnemyShipManager.getCurrentComms();
					if (data != null)
					{

						UI_Comms comms = new UI_Comms(data);

						Futile.stage.AddChild(comms);
						comms.sortZ = 1000;
					}
                    else
                    {
						CRSoundManager.playMusics("combat_friendly", false);
					}
				}
			}
			EnemyShipManager.update();
			bool setPossibleRepChange = false;
			if (EnemyShipManager.active() && EnemyShipManager.getAllShips().Count > 0)
			{
				

				for (int i = 0; i < enemyShips.Count; i++)
				{
					// An enemy that its manager reports dead, while its TacticalObject is not yet
					// marked dead, is handled once. Its debris moves onto the field at its
					// position, a Destroyed text appears and its health meter is removed. The
					// sprite dims to 0.1 with a destroyed marker, and reputation with its race
					// drops by 1. Marking the TacticalObject dead keeps this from repeating.
					if (EnemyShipManager.getEnemyByIndex(i).dead != enemyShips[i].dead)
					{
						if (EnemyShipManager.getEnemyByIndex(i).getDebris() != null)
						{
							foreach (CRDebris d in EnemyShipManager.getEnemyByIndex(i).getDebris())
							{
								d.RemoveFromContainer();
								enemyShips[i].container.AddChild(d);
								d.x = enemyShips[i].x;
								d.y = enemyShips[i].y;
							}
						}
						TextFX tex = new TextFX("Destroyed", enemyShips[i].GetPosition(), HexToColor(DBwhite()));
						enemyShips[i].container.AddChild(tex);
						tex.SetPosition(enemyShips[i].GetPosition());
						SpecialFX.runTextEffect(tex);
						if (enemyShips[i].hpMeter != null)
						{
							enemyShips[i].hpMeter.RemoveAllChildren();
							enemyShips[i].hpMeter.RemoveFromContainer();
							enemyShips[i].hpMeter = null;
						}
						enemyShips[i].dead = true;
						FSprite destroyedSprite = new FSprite("tactdestroyed");
						enemyShips[i].alpha = 0.1f;
						enemyShips[i].AddChild(destroyedSprite);
						enemyShips[i].scanned = false;
						if (EnemyShipManager.getEnemyByIndex(i).race == "human")
						{
							StatsAndModiferManager.addHumanRep(-1);
						}
						else if (EnemyShipManager.getEnemyByIndex(i).race == "kursha")
						{
							StatsAndModiferManager.addKurshaRep(-1);
						}
						else if (EnemyShipManager.getEnemyByIndex(i).race == "kaidun")
						{
							StatsAndModiferManager.addKaidunRep(-1);
						}
						else if (EnemyShipManager.getEnemyByIndex(i).race == "anoa")
						{
							StatsAndModiferManager.addAnoaRep(-1);
						}
						else if (EnemyShipManager.getEnemyByIndex(i).race == "pirate")
						{
							StatsAndModiferManager.addPirateRep(-1);
						}
                    }
					
					else
					{
						if (!enemyShips[i].dead)
						{
							HoverInfoManager.checkIfHovering(enemyShips[i], (int)(this.sortZ), field);
							// Hiding in a nebula clears the scan on both the TacticalObject and
							// the Ship. Outside a nebula, the TacticalObject follows the Ship's
							// isScanned.
							if (enemyShips[i].isHidden)
							{
								enemyShips[i].scanned = false;
								EnemyShipManager.getEnemyByIndex(i).isScanned = false;
							}
							else
							{

								if (!enemyShips[i].scanned && EnemyShipManager.getEnemyByIndex(i).isScanned)
								{
									enemyShips[i].scanned = true;
								}
								if (enemyShips[i].scanned && !EnemyShipManager.getEnemyByIndex(i).isScanned)
								{
									enemyShips[i].scanned = false;
								}
							}
							enemyShips[i].update(ShipManager.getInstance().hasScanner);
							// Speed is 80 percent of topSpeed, minus navNeg: topSpeed 5 with
							// navNeg 1 gives 5 / 10 * 8 - 1 = 3. EMP holds it at 0.
							float travelSpeed = ((EnemyShipManager.getEnemyByIndex(i).topSpeed / 10) * 8) - EnemyShipManager.getEnemyByIndex(i).navNeg;
							if (EnemyShipManager.getEnemyByIndex(i).EMP)
							{
								travelSpeed = 0;
							}
							enemyShips[i].updateSpeed(travelSpeed, EnemyShipManager.isHostile);
							enemyShips[i].UpdateMeter(EnemyShipManager.getEnemyByIndex(i).armor + EnemyShipManager.getEnemyByIndex(i).shields, EnemyShipManager.getEnemyByIndex(i).armorOrig + EnemyShipManager.getEnemyByIndex(i).shieldOrig);
							// An asteroid hits an enemy only if it is moving (maxSpeed at least
							// 0.05), did not last hit this ship, has no cooldown left and is not
							// already colliding. Damage is width / 8, divided by 4 while the
							// tutorial is unfinished or at level 8 or below, so a 16-wide asteroid
							// deals 2, or 0.5. The alert shows the value cut to two decimals.
							// CheckForCollision runs for every asteroid that did not last hit this
							// ship, at any speed.
							foreach (TactCollidable tc in asteroids)
							{
								if (enemyShips[i] != tc.lastCollision)
								{
									if (tc.maxSpeed >= 0.05f)
									{
										if (!tc.collide && tc.lastCollisionCountdown <= 0 && tc.boundingBox().CheckIntersect(enemyShips[i].boundingBox()))
										{
											int factor = 1;
											if (!TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() <= 8)
											{
												factor = 4;
											}
											EnemyShipManager.getEnemyByIndex(i).doDamageToShip(tc.width / 8 / factor);
											tc.collide = true;
											TextAlertManager.newSingleStringAlert("asteroid hit enemy for " + Mathf.Floor(tc.width / 8 * 100 / factor) / 100);
											UI_MinorUpdates.NewUpdate("Asteroid hit enemy " + EnemyShipManager.getEnemyByIndex(i).shipName + " for " + Mathf.Floor(tc.width / 8 * 100 / factor) / 100);
											EnemyShipManager.getEnemyByIndex(i).setAndRattleShip(tc.width / 8);
											if (EnemyShipManager.getEnemyByIndex(i).shields > 0)
											{
												FXObject shieldObject = new FXObject();
												shieldObject.CallLittleShieldEffect();
												enemyShips[i].AddChild(shieldObject);
												SpecialFX.runSpecialEffect(shieldObject);
											}
											else
											{
												FXObject smallExplosion = new FXObject();
												smallExplosion.CallTactExplodeMedium();
												enemyShips[i].AddChild(smallExplosion);
												SpecialFX.runSpecialEffect(smallExplosion);
											}
										}
									}
									tc.CheckForCollision(enemyShips[i]);
								}
							}
							// Nebula cover is only rechecked while the ship is moving.
							if (enemyShips[i].engineSpeed > 0)
							{
								CheckifShipIsInNebula(enemyShips[i]);

							}
							if (enemyShips[i].isHidden)
							{
								if (!enemyShips[i].hiddenSprite.isVisible)
								{
									enemyShips[i].hiddenSprite.isVisible = true;
								}
							}
							else
							{
								if (enemyShips[i].hiddenSprite.isVisible)
								{
									enemyShips[i].hiddenSprite.isVisible = false;
								}
							}
							handleEnemyGuns(EnemyShipManager.getEnemyByIndex(i), i);

							// Hovering a living enemy sets the attack or attention cursor. For a
							// hostile encounter, the hover text becomes hostile unless it already
							// begins with h.
							if (enemyShips[i].boundingBox().Contains(enemyShips[i].container.GetLocalMousePosition()))
							{
								if (EnemyShipManager.isHostile)
								{
									MouseManager.attackCursors();
								}
								else
								{
									MouseManager.attentionCursor();
								}
								if (EnemyShipManager.isHostile)
								{
									if (enemyShips[i] != null && enemyShips[i].hoverInfo != null && enemyShips[i].hoverInfo[0] != 'h')
									{
										enemyShips[i].hoverInfo = "hostile";
									}
								}
							}
							// With CyclesTarget and more than one player ship, a 1 in 500 chance
							// per frame forces a new target pick.
							float trackingModifier = 0;
							if (EnemyShipManager.CyclesTarget())
							{
								if (ShipManager.getAllShips().Count > 1)
								{
									if (UnityEngine.Random.Range(0, 500) == 197)
									{
										trackingModifier = 1;
									}
								}
							}
							// A hostile enemy with no target (999), or one forced to cycle, always
							// rolls high enough. It picks a random playerShips index and keeps it
							// only if that ship is not combatHide; otherwise it tries again on the
							// next frame. The chosen player ship is marked beingScanned.
							if (enemyShips[i].selectedTargetIndex == 999 || trackingModifier > 0)
							{
								int rolledNumber = UnityEngine.Random.Range(0, 100000);
								if (EnemyShipManager.isHostile)
								{
									rolledNumber = 1000000;
								}
								if (rolledNumber > 999990)
								{
									int trackingIndex = UnityEngine.Random.Range(0, playerShips.Count);
									if (ShipManager.getShipByIndex(trackingIndex) != null && ShipManager.getShipByIndex(trackingIndex).combatHide == false)
									{
										enemyShips[i].selectedTargetIndex = trackingIndex;
										ShipManager.getShipByIndex(trackingIndex).beingScanned = true;
										if (EnemyShipManager.isHostile == false && EnemyShipManager.friendlyTarget == false)
										{
											setPossibleRepChange = true;
										}

									}
								}
							}
							else if (playerShips[enemyShips[i].selectedTargetIndex].dead)
							{
								enemyShips[i].selectedTargetIndex = 999;
								EnemyShipManager.getEnemyByIndex(i).hasTarget = false;
							}
							else if (playerShips[enemyShips[i].selectedTargetIndex].scanned)
							{
								if (EnemyShipManager.getEnemyByIndex(i).hasTarget == false)
								{
									EnemyShipManager.getEnemyByIndex(i).hasTarget = true;
								}

							}
							// beingScanned on an enemy is cleared once no player ship has it as
							// selectedTargetIndex.
							if (EnemyShipManager.getAllShips()[i].beingScanned)
							{
								bool found = false;
								for (int e = 0; e < playerShips.Count; e++)
								{
									if (playerShips[e].selectedTargetIndex == i)
									{
										found = true;
										break;
									}
								}
								if (found == false)
								{
									EnemyShipManager.getAllShips()[i].beingScanned = false;
								}
							}
							HandleEnemyAI(enemyShips[i], i);
						}
					}
				}
				// Chance for a peaceful encounter to turn hostile: a roll of 0 to 99, plus 5 per
				// diplomat, must stay below 10. No diplomat gives 10 in 100, one gives 5 in 100,
				// and two or more never trigger it. friendlyTarget is set first, so later target
				// picks do not raise this again.
				if (setPossibleRepChange)
				{
					EnemyShipManager.friendlyTarget = true;
					int rolledValue = UnityEngine.Random.Range(0, 100);
					foreach (Crewmen crewmen in CrewmenManager.getAllCrewmen())
					{
						if (crewmen.IsDiplomat())
						{
							rolledValue += 5;
						}
					}
					if (rolledValue < 10)
					{
						if (!EnemyShipManager.isHostile)
						{
							EnemyShipManager.isHostile = true;
							TextAlertManager.newSingleStringAlert("The other ship is charging their weapons!");
							UI_MinorUpdates.NewUpdate("They are charging their weapons!");
						}
					}
				}
			}
		}
        else
        {
			for (int i = 0; i < enemyShips.Count; i++)
			{
				HoverInfoManager.checkIfHovering(enemyShips[i], (int)(this.sortZ), field);
			}

		}
	}

	/// <summary>
	/// Player side of each frame. It keeps a living leader, turns a flee request into a route and
	/// updates every player ship: death, targeting line, guns, fog, asteroids, speed, salvage and
	/// status icons. Then it syncs the commanded ship with ShipManager and handles mouse orders
	/// through checkForRoute.
	/// </summary>
	private void playerUpdates()
	{
		// When the leader is dead, the last living ship in list order becomes leader, because each
		// match overwrites the one before. With ship 0 dead and ships 1 and 2 alive, leader
		// becomes 2.
		if (playerShips[leader].dead && playerShips.Count > 0)
		{
			foreach (TacticalObject ob in playerShips)
			{
				if (ob.dead == false)
				{
					leader = playerShips.IndexOf(ob);
				}
			}
		}
		if (Input.GetKeyDown(KeyCode.X))
		{
			pleaseFlee = true;
		}
		if (pleaseFlee)
		{
			// A flight starts once per request, and not while tactically paused. Once the
			// countdown is done, the leader heads for the closest point on the nearest edge; a tie
			// between edges falls back to the top point. Example, on a 232 by 152 field with the
			// leader at (100, 10): top 66, bottom 86, left 216, right 16, so the goal is (116,
			// 10). With time still left, the request is dropped with a warning.
			if(playerShips[leader].isFleeing == false && !PauseManager.tacticalPause)
            {
				if (runCounter <= 0) { 
				playerShips[leader].isFleeing = true;
				if (playerShips[leader].pathsprite != null)
				{
					playerShips[leader].pathsprite.Clear();
					playerShips[leader].pathsprite.RemoveFromContainer();
				}
				MouseManager.registerLeftUsed();
				bool foundThatLeadsToAnything = false;
				Vector2 topFlee = new Vector2(playerShips[leader].x, field.height / 2);
				Vector2 botFlee = new Vector2(playerShips[leader].x, -field.height / 2);
				Vector2 leftFlee = new Vector2(-field.width / 2, playerShips[leader].y);
				Vector2 rightFlee = new Vector2(field.width / 2, playerShips[leader].y);
				Vector2 fleeto = Vector2.zero;
				float a = getTrueDistanceBetweenPoints(topFlee, playerShips[leader].GetPosition());
				float b = getTrueDistanceBetweenPoints(botFlee, playerShips[leader].GetPosition());
				float c = getTrueDistanceBetweenPoints(leftFlee, playerShips[leader].GetPosition());
				float d = getTrueDistanceBetweenPoints(rightFlee, playerShips[leader].GetPosition());
				if (a < b && a < c && a < d)
				{
					fleeto = topFlee;
					foundThatLeadsToAnything = true;
				}
				else if (b < a && b < c && b < d)
				{
					fleeto = botFlee;
					foundThatLeadsToAnything = true;
				}
				else if (d < b && d < c && d < a)
				{
					fleeto = rightFlee;
					foundThatLeadsToAnything = true;
				}
				else if (c < b && c < d && c < a)
				{
					fleeto = leftFlee;
					foundThatLeadsToAnything = true;
				}
				if (!foundThatLeadsToAnything)
				{
					fleeto = topFlee;
				}
				playerShips[leader].goal = fleeto;
				playerShips[leader].hasDestination = true;
				playerShips[leader].isFleeing = true;
				} else
                {
					pleaseFlee = false;
					TextAlertManager.newSingleStringAlert("The enemy has scrambled our subspace navigation!");
					UI_Alert.NewAlert("CAN'T FLEE", "Presence of hostile fleet is interfering with subspace navigation");
                }


			}
		}
		// While a flee is pending, every player ship's path dots are removed.
		for (int i = 0; i < playerShips.Count; i++)
		{
			if (pleaseFlee && playerShips[i].dots.Count > 0)
			{
				foreach (CRobject o in playerShips[i].dots)
				{
					o.RemoveFromContainer();
				}
				playerShips[i].dots.Clear();
			}
			if (playerShips[i].dead == false)
			{

				HoverInfoManager.checkIfHovering(playerShips[i], (int)(this.sortZ), field);

				if (ShipManager.getShipByIndex(i).crewCount <= 0)
				{
					if (playerShips[i].noCrewSprite.isVisible == false)
					{
						playerShips[i].noCrewSprite.isVisible = true;
					}
				}
				else
				{
					if (playerShips[i].noCrewSprite.isVisible == true)
					{
						playerShips[i].noCrewSprite.isVisible = false;
					}
				}
				// Runs once per ship, when ShipManager reports it dead. Debris moves to the field,
				// the status icons hide and an alert names the ship. The ship leaves the
				// selection, its target line and route are removed, and it ends at alpha 0.2.
				if (ShipManager.getShipByIndex(i).dead && playerShips[i].dead == false)
				{
					if (ShipManager.getShipByIndex(i).getDebris() != null)
					{
						foreach (CRDebris d in ShipManager.getShipByIndex(i).getDebris())
						{
							d.RemoveFromContainer();
							playerShips[i].container.AddChild(d);
							d.x = playerShips[i].x;
							d.y = playerShips[i].y;
						}
					}
					playerShips[i].leakSprite.isVisible = false;
					playerShips[i].fireSprite.isVisible = false;
					playerShips[i].noCrewSprite.isVisible = false;
					playerShips[i].dead = true;
					FSprite destroyedSprite = new FSprite("tactdestroyed");
					UI_Alert.NewAlert("Lost Ship", ShipManager.getShipByIndex(i).shipName + " has been destroyed");
					playerShips[i].alpha = 0.6f;
					playerShips[i].AddChild(destroyedSprite);
					if (playerShips[i].targetSprite != null)
					{
						playerShips[i].targetSprite.Clear();
						playerShips[i].targetSprite = null;
					}
					if (IsSelected(i))
					{
						for (int b = 0; b < selectedShips.Count; b++)
						{
							if (selectedShips[b] == i)
							{
								selectedShips.RemoveAt(b);
								break;
							}
						}
						playerShips[i].isSelected = false;
					}
					if (playerShips[i].isSelected && playerShips.Count > 0)
					{
						playerShips[i].isSelected = false;
						for (int b = 0; b < selectedShips.Count; b++)
						{
							if (selectedShips[b] == i)
							{
								selectedShips.RemoveAt(b);
								break;
							}
						}

					}
					playerShips[i].alpha = 0.2f;
					playerShips[i].clearDots();
					playerShips[i].goals.Clear();
					playerShips[i].hasDestination = false;
					if (playerShips[i].pathsprite != null)
					{
						playerShips[i].pathsprite.Clear();
						playerShips[i].pathsprite.RemoveFromContainer();
						playerShips[i].pathsprite = null;
					}
				}
				else
				{
					// Scanning follows the fleet scanner: a targeted enemy becomes scanned while
					// hasScanner is true, and loses the scan once the scanner is gone.
					if (playerShips[i].selectedTargetIndex != 999)
					{
						if (!enemyShips[playerShips[i].selectedTargetIndex].scanned && ShipManager.getInstance().hasScanner)
						{
							EnemyShipManager.getEnemyByIndex(playerShips[i].selectedTargetIndex).isScanned = true;
						}
						else if (enemyShips[playerShips[i].selectedTargetIndex].scanned && !ShipManager.getInstance().hasScanner)
						{
							EnemyShipManager.getEnemyByIndex(playerShips[i].selectedTargetIndex).isScanned = false;
						}
					}
					// The red targeting line is drawn only if the ship has a powered autoFire gun.
					// Once made, it is redrawn each frame from the ship to its target at alpha
					// 0.1, and removed when the target dies or is lost.
					if (ShipManager.getShipByIndex(i).hasTarget && playerShips[i].selectedTargetIndex != 999 && !enemyShips[playerShips[i].selectedTargetIndex].dead)
					{
						if (playerShips[i].targetSprite == null)
						{
							bool hasTargeter = false;
							for (int k = 0; k < ShipManager.getShipByIndex(i).getGuns().Length; k++)
							{
								if (ShipManager.getShipByIndex(i).getGuns()[k] != null && ShipManager.getShipByIndex(i).getGuns()[k].isPowered && ShipManager.getShipByIndex(i).getGuns()[k].autoFire)
								{
									hasTargeter = true;
									break;
								}
							}
							if (hasTargeter)
							{
								enemyShips[playerShips[i].selectedTargetIndex].FlashTargeted();
								FDrawingSprite drawer = new FDrawingSprite();
								drawer = new FDrawingSprite("16x16white");
								drawer.SetLineThickness(1f);
								drawer.SetLineColor(HexToColor(DBred()));
								drawer.SetLineCapStyle(FTDrawingCapStyle.ROUND);
								drawer.MoveTo(playerShips[i].x, playerShips[i].y);
								drawer.LineTo(enemyShips[playerShips[i].selectedTargetIndex].x, enemyShips[playerShips[i].selectedTargetIndex].y);
								drawer.sortZ = 1;
					
								field.AddChild(drawer);
								playerShips[i].targetSprite = drawer;
								playerShips[i].targetSprite.alpha = 0.1f;

							}
						}
						else
						{
							playerShips[i].targetSprite.Clear();
							playerShips[i].targetSprite.SetLineThickness(1f);
							playerShips[i].targetSprite.SetLineColor(HexToColor(DBred()));
							playerShips[i].targetSprite.MoveTo(playerShips[i].x, playerShips[i].y);
							playerShips[i].targetSprite.LineTo(enemyShips[playerShips[i].selectedTargetIndex].x, enemyShips[playerShips[i].selectedTargetIndex].y);
							playerShips[i].targetSprite.Flush();
							playerShips[i].targetSprite.alpha = 0.1f;
						}
					}
					else if (playerShips[i].targetSprite != null)
					{
						playerShips[i].targetSprite.Clear();
						playerShips[i].targetSprite.RemoveFromContainer();
						playerShips[i].targetSprite = null;
					}
					// Keeps the Ship's hasTarget equal to whether it has a living target.
					if (!ShipManager.getShipByIndex(i).hasTarget && playerShips[i].selectedTargetIndex != 999 && !enemyShips[playerShips[i].selectedTargetIndex].dead)
					{
						ShipManager.getShipByIndex(i).hasTarget = true;
					}
					else if (ShipManager.getShipByIndex(i).hasTarget && enemyShips[playerShips[i].selectedTargetIndex].dead)
					{
						ShipManager.getShipByIndex(i).hasTarget = false;
					}
					handlePlayerGuns(ShipManager.getShipByIndex(i), i);
					Rect bound = new Rect();
					bound = playerShips[i].boundingBox();
					if (bound.Contains(playerShips[i].container.GetLocalMousePosition()))
					{
						MouseManager.selectorCursor();
					}
					UpdateFoWByCRObject(playerShips[i]);
					// Player asteroid hits pass the same checks as enemy hits, but also record
					// lastCollision, so one asteroid cannot hit the same ship twice in a row.
					// Damage here is width / 7, with no tutorial reduction: a 14-wide asteroid
					// deals 2.
					foreach (TactCollidable tc in asteroids)
					{
						if (playerShips[i] != tc.lastCollision)
						{
							if (tc.maxSpeed >= 0.05f)
							{
								if (tc.lastCollisionCountdown <= 0 && tc.boundingBox().CheckIntersect(playerShips[i].boundingBox()))
								{
									if (!tc.collide)
									{
										tc.collide = true;
										tc.lastCollision = playerShips[i];

										ShipManager.getShipByIndex(i).doDamageToShip(tc.width / 7);
										TextAlertManager.newSingleStringAlert("asteroid hit " + ShipManager.getShipByIndex(i).shipName + " for " + Mathf.Floor(tc.width / 8 * 100) / 100);
										UI_MinorUpdates.NewUpdate("Asteroid hit " + ShipManager.getShipByIndex(i).shipName + " for " + Mathf.Floor(tc.width / 8 * 100) / 100);
										ShipManager.getShipByIndex(i).setAndRattleShip(tc.width / 8);

										if (ShipManager.getShipByIndex(i).shields > 0)
										{
											FXObject shieldObject = new FXObject();
											shieldObject.CallLittleShieldEffect();
											playerShips[i].AddChild(shieldObject);
											SpecialFX.runSpecialEffect(shieldObject);
										}
										else
										{
											FXObject smallExplosion = new FXObject();
											smallExplosion.CallTactExplodeMedium();
											playerShips[i].AddChild(smallExplosion);
											SpecialFX.runSpecialEffect(smallExplosion);
										}
									}
								}
							}
							tc.CheckForCollision(playerShips[i]);

						}
					}
					// Engine speed is (travel speed + fleet bonus) * 0.04, so (4 + 1) * 0.04 =
					// 0.2. A ship with no crew gets 0.
					if (ShipManager.getShipByIndex(i).crewCount > 0)
					{
						playerShips[i].engineSpeed = (ShipManager.getShipByIndex(i).GetTravelSpeed() + ShipManager.GetFleetWideSpeedBonus()) * 0.04f;
					}
					else
					{
						if (playerShips[i].engineSpeed > 0)
						{
							playerShips[i].engineSpeed = 0;
						}
					}
					if (playerShips[i].engineSpeed < 0)
					{
						playerShips[i].engineSpeed = 0;
					}
					// While a Shift-plotted course is still being drawn and the game is not
					// paused, the ship is pointed at its first goal, and its engine speed is then
					// set to 0 for this frame.
					if (playerShips[i].isSettingMultiCourse)
					{
						if (!PauseManager.tacticalPause)
						{
							if (playerShips[i].goalCount() > 0)
							{
								playerShips[i].goal = playerShips[i].getFirstGoal();
								playerShips[i].goTowardsGoal(true);
							}
							playerShips[i].engineSpeed = 0;
						}
					}
					// Every living player ship checks the debris of both fleets for hover and
					// salvage clicks, passing itself as the ship that salvages.
					foreach (Ship e in EnemyShipManager.getAllShips())
					{
						if (e.getDebris() != null)
						{
							foreach (CRDebris d in e.getDebris())
							{
								HoverInfoManager.checkIfHovering(d, (int)(this.sortZ));
								e.checkForSalvageClick(d, playerShips[i]);

							}
						}
					}
					foreach (Ship e in ShipManager.getAllShips())
					{
						if (e.getDebris() != null)
						{
							foreach (CRDebris d in e.getDebris())
							{
								HoverInfoManager.checkIfHovering(d, (int)(this.sortZ), field);
								e.checkForSalvageClick(d, playerShips[i]);

							}
						}
					}
					if (PauseManager.tacticalPause)
					{
						playerShips[i].engineSpeed = 0;
					}
					// The No Target label shows for the commanded ship when a hostile fight gives
					// it no target, or its target's armor is 0 or less. A valid target hides the
					// label.
					if (i == currentFriendlyIndex && EnemyShipManager.isHostile && playerShips[i].selectedTargetIndex == 999)
					{
						if (needTarget.isVisible == false)
						{
							needTarget.isVisible = true;
						}
					}
					else if (i == currentFriendlyIndex && playerShips[i].selectedTargetIndex != 999)
					{
						if (EnemyShipManager.getEnemyByIndex(playerShips[i].selectedTargetIndex) != null && EnemyShipManager.getEnemyByIndex(playerShips[i].selectedTargetIndex).armor <= 0)
						{
							if (needTarget.isVisible == false)
							{
								needTarget.isVisible = true;
							}
						}
						else
						{
								if (needTarget.isVisible == true)
								{
									needTarget.isVisible = false;
								}
						}
					}
					if (playerShips[i].dead == false && playerShips[i].scanned == false && ShipManager.getShipByIndex(i).isScanned == true)
					{
						playerShips[i].scanned = true;
					}
					playerShips[i].update(true);
					// While the commanded ship hides in a nebula, each frame has a 24 in 100
					// chance (a roll of 76 to 99) to set the field's alpha to a random value from
					// 0 to 1, which makes it flicker. Otherwise the field returns to full alpha.
					if (playerShips[i].isHidden && ShipManager.getCurrentIndex() == i)
					{
						float rolled = UnityEngine.Random.Range(0, 100);
						if (rolled > 75)
						{
							rolled = UnityEngine.Random.Range(0f, 1f);
							field.alpha = rolled;
						}
					}
					else
					{
						if (field.alpha < 1f)
						{
							field.alpha = 1;
						}
					}
					if (playerShips[i].engineSpeed > 0)
					{
						CheckifShipIsInNebula(playerShips[i]);

					}
					if (Clickable())
					{
						bool overShip = false;
						if (i != currentFriendlyIndex)
						{
							bound = playerShips[i].boundingBox();
							if (bound.Contains(GetLocalMousePosition()))
							{
								MouseManager.selectorCursor();
								overShip = true;
							}
						}
						if (!overShip && field.container != null)
						{
							bound = field.boundingBox();
							if (bound.Contains(field.container.GetLocalMousePosition()))
							{
								MouseManager.targetCrossHair();
							}
						}

					}
					if (ShipManager.getAllShips()[i].leaks != null && ShipManager.getAllShips()[i].leaks.Count > 0)
					{
						playerShips[i].blinkLeak();
					}
					else
					{
						if (playerShips[i].leakSprite.isVisible)
						{
							playerShips[i].leakSprite.isVisible = false;
						}
					}
					if (ShipManager.getAllShips()[i].fires != null && ShipManager.getAllShips()[i].fires.Count > 0)
					{
						playerShips[i].blinkFire();
					}
					else
					{
						if (playerShips[i].fireSprite.isVisible)
						{
							playerShips[i].fireSprite.isVisible = false;
						}
					}
					if (ShipManager.getAllShips()[i].stationDamaged)
					{
						playerShips[i].blinkRepair();
					}
					else
					{
						if (playerShips[i].repairSprite.isVisible = true)
						{
							playerShips[i].repairSprite.isVisible = false;
						}
					}
					if (playerShips[i].isHidden)
					{
						if (!playerShips[i].hiddenSprite.isVisible)
						{
							playerShips[i].hiddenSprite.isVisible = true;
						}
					}
					else
					{
						if (playerShips[i].hiddenSprite.isVisible)
						{
							playerShips[i].hiddenSprite.isVisible = false;
						}
					}
				}
			}
		}
		// When ShipManager's current ship differs from currentFriendlyIndex, the old ship loses
		// its selection, dots and target marker. The new one is selected and flashed, and its dots
		// and target are shown.
		if (currentFriendlyIndex != ShipManager.getCurrentIndex())
		{
			if (currentFriendlyIndex != 999)
			{
				playerShips[currentFriendlyIndex].isSelected = false;
				playerShips[currentFriendlyIndex].hideDots();
				if (playerShips[currentFriendlyIndex].selectedTargetIndex != 999)
				{
					enemyShips[playerShips[currentFriendlyIndex].selectedTargetIndex].hideTarget();
				}
			}
			currentFriendlyIndex = ShipManager.getCurrentIndex();
			playerShips[currentFriendlyIndex].isSelected = true;
			playerShips[currentFriendlyIndex].FlashTargeted();
			playerShips[currentFriendlyIndex].unhideDots();
			if(playerShips[currentFriendlyIndex].selectedTargetIndex != 999)
            {
				enemyShips[playerShips[currentFriendlyIndex].selectedTargetIndex].showTarget();
			}
		}
		checkForRoute();
	}

	/// <summary>
	/// Picks an explosion size from attack power: above 50 is nuke, between 10 and 50 huge, exactly
	/// 10 big, between 1 and 10 medium, and 1 or less small. So 60 gives nuke, 10 big, 5 medium and
	/// 0.5 small.
	/// </summary>
	public void SetFxObjectByPower(FXObject ob, float power)
	{
		if (power > 50)
		{
			ob.CallTactExplodeNuke();
		}
		else if (power < 50 && power > 10)
		{
			ob.CallTactExplodeHuge();
		}
		else if (power == 10)
		{
			ob.CallTactExplodeBig();
		}
		else if (power < 10 && power > 1)
		{
			ob.CallTactExplodeMedium();
		}
		else if (power <= 1)
		{
			ob.CallTactExplodeSmall();
		}
	}

	public static List<TacticalObject> GetAllEnemySHips()
    {
		return instance.enemyShips;
    }

	/// <summary>
	/// Moves bullets and resolves what they hit, in this order: field edge, asteroids, debris of
	/// either fleet, then ships of the side the bullet did not come from. Finished bullets are
	/// collected and cleaned up after the loop. Nothing moves during tactical pause.
	/// </summary>
	private void updateBullets()
	{
		if (!PauseManager.tacticalPause)
		{
			List<TactBullet> removeThis = null;
			for (int i = 0; i < bullets.Count; i++)
			{
				bullets[i].update();

				if (bullets[i].x > field.width / 2 - bullets[i].width / 2 || bullets[i].x < -field.width / 2 + bullets[i].width / 2 || bullets[i].y > field.height / 2 - bullets[i].height / 2
				 || bullets[i].y < -field.height / 2 + bullets[i].height / 2)
				{
					bullets[i].complete = true;
				}
				// An asteroid stops a normal bullet. A pass-through bullet is advanced three steps
				// and its damage halved three times, an eighth overall, so 8 becomes 1.
				for (int j = 0; j < asteroids.Count; j++)
				{
					if (asteroids[j].boundingBox().Contains(bullets[i].GetPosition()))
					{
						SpecialFX.FlashObject(asteroids[j], HexToColor(DBwhite()), 2f);
						FXObject explo = new FXObject();
						explo.x = UnityEngine.Random.Range(-(asteroids[j].width / 2), (asteroids[j].width /2));
						explo.y = UnityEngine.Random.Range(-(asteroids[j].height / 2), (asteroids[j].height / 2));
						SetFxObjectByPower(explo, bullets[i].gun.attackpower);
						asteroids[j].AddChild(explo);
						SpecialFX.runSpecialEffect(explo);
						if (!bullets[i].gun.passesThrough)
						{
							bullets[i].complete = true;
						}
						else
						{
							for (int w = 0; w < 3; w++) {
								bullets[i].update();
								bullets[i].damage = bullets[i].damage / 2;
							}
						}
					}
				}
				//DEBRIS COLLISIONS
				if (bullets[i].complete == false)
				{
					for (int j = 0; j < enemyShips.Count; j++)
					{
						int index = enemyShips.IndexOf(enemyShips[j]);
						if (EnemyShipManager.getEnemyByIndex(index).debris != null)
						{
							// A bullet from either side destroys the first non-invulnerable piece
							// of debris on the field that it touches. The foreach breaks right
							// after removing that piece from the debris list, so enumeration does
							// not go on over a changed list. A pass-through bullet loses half its
							// damage here and moves three steps.
							foreach (CRDebris d in EnemyShipManager.getEnemyByIndex(index).debris)
							{
								if (!d.invulnerable)
								{
									if (d.container == field)
									{
										if (d.boundingBox().Contains(bullets[i].GetPosition()))
										{
											SpecialFX.FlashObject(d, HexToColor(DBred()), 2f);
											d.salvaged = true;
											d.RemoveFromContainer();
											d.RemoveAllChildren();
											EnemyShipManager.getEnemyByIndex(index).debris.Remove(d);
											if (!bullets[i].gun.passesThrough)
											{
												bullets[i].complete = true;
												bullets[i].RemoveFromContainer();
											}
											else
											{
												bullets[i].damage = bullets[i].damage / 2;
												for (int w = 0; w < 3; w++)
												{
													bullets[i].update();
												}
											}
											FXObject explo = new FXObject();
											explo.x = UnityEngine.Random.Range(-(d.width / 2), (d.width / 2));
											explo.y = UnityEngine.Random.Range(-(d.height / 2), (d.height / 2));
											explo.x += d.x;
											explo.y += d.y;
											SetFxObjectByPower(explo, bullets[i].gun.attackpower);
											field.AddChild(explo);
											SpecialFX.runSpecialEffect(explo);
											break;
										}
									}
								}
							}
						}
					}
					for (int j = 0; j < playerShips.Count; j++)
					{
						int index = playerShips.IndexOf(playerShips[j]);
						if (ShipManager.getShipByIndex(index).debris != null)
						{
							foreach (CRDebris d in ShipManager.getShipByIndex(index).debris)
							{
								if (!d.invulnerable)
								{
									if (d.container == field)
									{
										if (d.boundingBox().Contains(bullets[i].GetPosition()))
										{
											SpecialFX.FlashObject(d, HexToColor(DBred()), 2f);
											d.salvaged = true;
											d.RemoveFromContainer();
											d.RemoveAllChildren();
											ShipManager.getShipByIndex(index).debris.Remove(d);
											if (!bullets[i].gun.passesThrough)
											{
												bullets[i].complete = true;
												bullets[i].RemoveFromContainer();
											}
											else
											{
												bullets[i].damage = bullets[i].damage / 2;
												for (int w = 0; w < 3; w++)
												{
													bullets[i].update();
												}
											}
											FXObject explo = new FXObject();
											explo.x = UnityEngine.Random.Range(-(d.width / 2), (d.width / 2));
											explo.y = UnityEngine.Random.Range(-(d.height / 2), (d.height / 2));
											explo.x += d.x;
											explo.y += d.y;
											SetFxObjectByPower(explo, bullets[i].gun.attackpower);
											field.AddChild(explo);
											SpecialFX.runSpecialEffect(explo);
											break;
										}
									}
								}
							}
						}
					}

					if (!bullets[i].hostile)
					{
						for (int j = 0; j < enemyShips.Count; j++)
						{
							int index = enemyShips.IndexOf(enemyShips[j]);
							if (!enemyShips[j].dead)
							{
								if (enemyShips[j].boundingBox().Contains(bullets[i].GetPosition()))
								{
									if (!bullets[i].complete)
									{
										if (!bullets[i].gun.passesThrough)
										{
											bullets[i].complete = true;
										}
										else
										{
											bullets[i].damage = bullets[i].damage / 2;
											for (int w = 0; w < 3; w++)
											{
												bullets[i].update();
											}
										}

										// Damage dealt is the bullet's damage raised by a
										// percentage: the firing ship's tactAMT plus the fleet
										// damageBonus plus the crew modifier. Damage 10 with 5, 10
										// and 5 gives 10 + 10 / 100 * 20 = 12. The number shown is
										// the actual drop in armor plus shields, cut to two
										// decimals.
										float hpstart = EnemyShipManager.getAllShips()[index].armor + EnemyShipManager.getAllShips()[index].shields;
										EnemyShipManager.getAllShips()[index].doDamageToShip(bullets[i].damage + (bullets[i].damage / 100 * ((ShipManager.getShipByIndex(bullets[i].shipIndex).tactAMT /** mastery bonus*/) + ShipManager.getInstance().damageBonus /** + fleetwide bonus*/ + CrewmenManager.GetDamageMod())));
										EnemyShipManager.getAllShips()[index].setAndRattleShip(bullets[i].damage + (bullets[i].damage / 100 * ((ShipManager.getShipByIndex(bullets[i].shipIndex).tactAMT /** mastery bonus*/) + ShipManager.getInstance().damageBonus /** + fleetwide bonus*/ + CrewmenManager.GetDamageMod())));
										float hpnow = EnemyShipManager.getAllShips()[index].armor + EnemyShipManager.getAllShips()[index].shields;
										float difference = Mathf.Abs(hpstart - hpnow);
										if (hpstart != hpnow)
										{
											difference = Mathf.Floor(difference * 100);
											difference = difference / 100;
											TextFX tex = new TextFX("-" + difference, Vector2.zero, HexToColor(DBred()));
											enemyShips[j].AddChild(tex);
											SpecialFX.runTextEffect(tex);
											enemyShips[j].FlashGotHit();
										}
										if (bullets[i].gun.hasCondition)
										{
											EnemyShipManager.passConditionToShip(EnemyShipManager.getAllShips()[index], bullets[i].gun.condition);
										}
										if (bullets[i].damage > 0)
										{
											TextAlertManager.newSingleStringAlert("Damaged enemy ship for " + difference);
											UI_MinorUpdates.NewUpdate("Hit hostile " + EnemyShipManager.getAllShips()[index].shipName + " for " + difference);
										}
										Vector2 location = new Vector2(0, 0);
										bullets[i].gun.effect.reset();
										EnemyShipManager.getAllShips()[index].AddChild(bullets[i].gun.effect);
										SpecialFX.runSpecialEffect(bullets[i].gun.effect);
										// When shields exceed the gun's attack power, shield
										// effects play instead of explosions, and the impact uses
										// the small shield effect.
										bool noShield = false;
										if (EnemyShipManager.getAllShips()[index].shields <= bullets[i].gun.attackpower)
										{
											SpecialFX.generateExplosions(location, EnemyShipManager.getAllShips()[index], bullets[i].damage / 2, 10);
										}
										else
										{
											FXObject destroyedShield = new FXObject();
											destroyedShield.CallShieldEffect();
											EnemyShipManager.getAllShips()[index].AddChild(destroyedShield);
											SpecialFX.runSpecialEffect(destroyedShield);
											noShield = true;
										}
										FXObject impact = new FXObject();
										impact.x = UnityEngine.Random.Range(-(enemyShips[j].width / 2), (enemyShips[j].width / 2));
										impact.y = UnityEngine.Random.Range(-(enemyShips[j].height / 2), (enemyShips[j].height / 2));
										if (!noShield)
										{
											SetFxObjectByPower(impact, bullets[i].gun.attackpower);
										}
										else
										{
											impact.CallLittleShieldEffect();
										}
										enemyShips[j].AddChild(impact);
										
										SpecialFX.runSpecialEffect(impact);
									}
								}
							}
						}
					}
					else
					{
						// Here a hostile bullet only shows the hit: the hits count, an impact
						// effect and the damage text cut to two decimals. The damage itself
						// travels with the Spacebullet handed to ShipManager.addBulletToGame. Only
						// a gun with an onScreenString takes that path and marks the bullet
						// complete.
						for (int j = 0; j < playerShips.Count; j++)
						{
							int index = playerShips.IndexOf(playerShips[j]);
							if (!playerShips[j].dead)
							{
								
								if (playerShips[j].boundingBox().Contains(bullets[i].GetPosition()))
								{
									if (!bullets[i].complete)
									{

										if (bullets[i].gun.attackpower > 0)
										{
											this.hits += 1;
										}
										FXObject impact = new FXObject();
										impact.x = UnityEngine.Random.Range(-(playerShips[j].width / 2), (playerShips[j].width / 2));
										impact.y = UnityEngine.Random.Range(-(playerShips[j].height / 2), (playerShips[j].height / 2));

										if (ShipManager.getShipByIndex(playerShips.IndexOf(playerShips[j])) != null && ShipManager.getShipByIndex(playerShips.IndexOf(playerShips[j])).shields <= bullets[i].gun.attackpower)
										{
											SetFxObjectByPower(impact, bullets[i].gun.attackpower);
										} else {
											impact.CallLittleShieldEffect();
										}
										playerShips[j].AddChild(impact);
										SpecialFX.runSpecialEffect(impact);
										float hiteemount = Mathf.Floor(bullets[i].damage * 100);
										hiteemount = hiteemount / 100;
										TextFX tex = new TextFX("-" + hiteemount, Vector2.zero, HexToColor(DBred()));
										playerShips[j].AddChild(tex);
										SpecialFX.runTextEffect(tex);
										playerShips[j].FlashGotHit();
										if (bullets[i].gun.onScreenString != "")
										{
											Spacebullet spaceBullet = new Spacebullet();
											spaceBullet.targetIndex = playerShips.IndexOf(playerShips[j]);
											bullets[i].complete = true;
											spaceBullet.bullet = bullets[i];
											spaceBullet.damage = bullets[i].damage;

											spaceBullet.setupByString(bullets[i].gun.onScreenString);
											ShipManager.addBulletToGame(playerShips[j].GetPosition(), bullets[i].GetPosition(), spaceBullet);
										}

									}
								}
							}
						}
					}
				}
				if (bullets[i].complete == true)
				{
					if (removeThis == null)
					{
						removeThis = new List<TactBullet>();
					}
					removeThis.Add(bullets[i]);
				}
			}
			if (removeThis != null)
			{
				foreach (TactBullet r in removeThis)
				{
					r.cleanup();
					bullets.Remove(r);
				}
				removeThis.Clear();
			}
		}
	}
	/// <summary>
	/// Bullets join both the list and the field. sortZ 4 is the default; player bullets are raised
	/// to 7 after this.
	/// </summary>
	private void addBullet(TactBullet b)
	{
		b.sortZ = 4;
		bullets.Add(b);
		field.AddChild(b);
	}

	/// <summary>
	/// Skips duplicates, so a volley of many shots plays each gun sound once.
	/// </summary>
	public void addSoundStringToList(List<string> sounds, string newsound)
	{
		for (int i = 0; i < sounds.Count; i++)
		{
			if (sounds[i] == newsound)
			{
				return;
			}
		}
		sounds.Add(newsound);
	}
	public void playSounds(List<string> sounds)
	{
		for (int i = 0; i < sounds.Count; i++)
		{
			CRSoundManager.playSoundEffect(sounds[i]);
		}
	}
	/// <summary>
	/// Turns each fired gun slot, of six, into shotNumber bullets aimed at where the target is when
	/// the gun fires. The fired flag is cleared, so each shot is used once. Against a target hidden
	/// in a nebula, accuracy drops by 20, floored at 0: 15 becomes 0 and 30 becomes 10. A firing
	/// gun needs a valid selectedTargetIndex.
	/// </summary>
	private void handleEnemyGuns(Ship ship, int index)
	{
		List<string> sounds = new List<string>();
		for (int i = 0; i < 6; i++)
		{
			if (ship.getGuns() != null && ship.getGuns()[i] != null)
			{
				if (ship.getGuns()[i].fired)
				{
					ship.getGuns()[i].fired = false;
					int shotNumber = ship.getGuns()[i].shotNumber;
					for (int j = 0; j < shotNumber; j++)
					{
						float difference = ship.GetAccuracy();
						if (enemyShips[index].selectedTargetIndex < playerShips.Count)
						{
							if (playerShips[enemyShips[index].selectedTargetIndex].isHidden)
							{
								difference -= 20;
								if (difference < 0)
								{
									difference = 0;
								}
							}

						}
						TactBullet b = new TactBullet("tact" + ship.getGuns()[i].type);
						b.setData(enemyShips[index].GetPosition(), playerShips[enemyShips[index].selectedTargetIndex].GetPosition(), ship.getGuns()[i].bulletSpeed, ship.getGuns()[i], true, difference, index);
						addBullet(b);
						addSoundStringToList(sounds, ship.getGuns()[i].getSoundEffect());

					}
				}
			}
		}
		if (sounds.Count > 0)
		{
			playSounds(sounds);
		}
	}

	public static List<TactBullet> GetActiveBullets()
    {
		return instance.bullets;
    }

	/// <summary>
	/// Works like handleEnemyGuns, for a player ship, with the fleet accuracyBonus added before the
	/// nebula penalty. Any player shot turns a peaceful encounter hostile. Guns with an
	/// onScreenString also launch Spacebullets from the ship.
	/// </summary>
	private void handlePlayerGuns(Ship ship, int index)
	{
		List<string> sounds = new List<string>();
		for (int i = 0; i < 6; i++)
		{
			if (ship.getGuns()[i] != null)
			{
				if (ship.getGuns()[i].fired)
				{
					if (!EnemyShipManager.isHostile)
					{
						EnemyShipManager.isHostile = true;
						TextAlertManager.newSingleStringAlert("The other ship is charging their weapons!");
						UI_MinorUpdates.NewUpdate("They are charging their weapons");
					}
					ship.getGuns()[i].fired = false;
					int shotNumber = ship.getGuns()[i].shotNumber;
					for (int j = 0; j < shotNumber; j++)
					{
						float difference = ship.GetAccuracy();
						difference += ShipManager.getInstance().accuracyBonus;
						if (playerShips[index].selectedTargetIndex < enemyShips.Count)
						{
							if (enemyShips[playerShips[index].selectedTargetIndex].isHidden)
							{
								difference -= 20;
								if (difference < 0)
								{
									difference = 0;
								}

							}
						}
						TactBullet playerbullet = new TactBullet("tact" + ship.getGuns()[i].type);
						playerbullet.setData(playerShips[index].GetPosition(), enemyShips[playerShips[index].selectedTargetIndex].GetPosition(), ship.getGuns()[i].bulletSpeed, ship.getGuns()[i], false, difference, index);
						addBullet(playerbullet);
						playerbullet.sortZ = 7;
						// This sits inside the per-shot loop, so a gun with shotNumber 3 queues 3
						// * 3 = 9 Spacebullets. Each gets a goal half a screen away on each axis
						// toward the target's side, 0 on an axis where the two positions are
						// equal. Bullet g starts g / 24 of that offset further back, 20 units per
						// step when halfWidth is 480.
						if (playerbullet.gun.onScreenString != "")
						{
							int numSent = 1;
							numSent = playerbullet.gun.shotNumber;
							for (int g = 0; g < numSent; g++)
							{
								Spacebullet spaceBullet = new Spacebullet();
								spaceBullet.damage = playerbullet.damage;
								spaceBullet.friendly = true;
								spaceBullet.setupByString(playerbullet.gun.onScreenString);
								ShipManager.addBulletToGame(playerShips[index].GetPosition(), playerShips[index].GetPosition(), spaceBullet);
								TacticalObject enemyShipToTarget = enemyShips[playerShips[index].selectedTargetIndex];
								TacticalObject playerShip = playerShips[index];
								Vector2 distance = Vector2.zero;
								if (enemyShipToTarget.y > playerShip.y)
								{
									distance.y = Futile.screen.halfHeight;
								}
								else if (enemyShipToTarget.y < playerShip.y)
								{
									distance.y = -Futile.screen.halfHeight;
								}
								if (enemyShipToTarget.x > playerShip.x)
								{
									distance.x = Futile.screen.halfWidth;
								}
								else if (enemyShipToTarget.x < playerShip.x)
								{
									distance.x = -Futile.screen.halfWidth;
								}
								spaceBullet.SetPosition(ship.ADJboundingBox().center);
								if (g > 0)
								{
									spaceBullet.x -= (distance.x / 24) * g;
									spaceBullet.y -= (distance.y / 24) * g;
								}
								spaceBullet.sortZ = ship.sortZ - 1;
								spaceBullet.speed = 2;
								spaceBullet.goal = distance;
							}
						}
						addSoundStringToList(sounds, ship.getGuns()[i].getSoundEffect());
					}
				}
			}
		}
		if (sounds.Count > 0)
		{
			playSounds(sounds);
		}
	}


	/// <summary>
	/// resets all ships
	/// </summary>
	public void ClearSelectedShips()
	{
		for (int i = 0; i < playerShips.Count; i++)
		{
			if (playerShips[i].isSelected && currentFriendlyIndex != i)
			{
				playerShips[i].isSelected = false;
			}
		}
		selectedShips.Clear();
	}

	/// <summary>
	/// Static access point for checking which ships are selected by the player.
	/// </summary>
	/// <param name="selector">The drag selection box.</param>
	public static void CheckForShipSelectsion(DragSelectBox selector)
    {
		if (instance == null) { return; }
		instance.CheckForSelections(selector);
    }

	/// <summary>
	/// Lets the player directly access new ships as the player. Will revert the old ship to non-commandered status.
	/// </summary>
	/// <param name="i">Index of the new commanded ship.</param>
	public void ManualShipChange(int i)
    {
		playerShips[currentFriendlyIndex].isSelected = false;
		currentFriendlyIndex = i;
		selectedShips.Clear();
	}

	/// <summary>
	/// Drag selection treats the first ship of a group select as the new player ship.
	/// </summary>
	/// <param name="selector">The drag selection box.</param>
	public void CheckForSelections(DragSelectBox selector)
	{
		ClearSelectedShips();
		for (int i = 0; i < playerShips.Count; i++)
		{
			Vector2 convert = field.LocalToOther(playerShips[i].GetPosition(), selector.container);
			if (selector.boundingBox().Contains(convert))
			{
				playerShips[i].isSelected = true;
				playerShips[i].FlashTargeted();
				selectedShips.Add(i);
			}
		}
		if (selectedShips.Count == 1)
		{
			if (selectedShips[0] == currentFriendlyIndex)
			{
				selectedShips.Clear();
				return;
			}
			playerShips[currentFriendlyIndex].isSelected = false;
			currentFriendlyIndex = selectedShips[0];
			ShipManager.changeCurrentShip(currentFriendlyIndex, false, false);
			selectedShips.Clear();
		}
		else if (selectedShips.Count > 1)
		{
			for (int i = 0; i < selectedShips.Count; i++)
			{
				if (selectedShips[i] == currentFriendlyIndex)
				{
					return;
				}
			}
			playerShips[currentFriendlyIndex].isSelected = false;
			currentFriendlyIndex = selectedShips[0];
			ShipManager.changeCurrentShip(currentFriendlyIndex, false, false);
		}
	}
	/// <summary>
	/// Returns if a ship is selected for targeting purposes
	/// </summary>
	/// <param name="index">Index of the player ship.</param>
	public bool IsSelected(int index)
	{
		if (index == currentFriendlyIndex)
		{
			return true;
		}
		if (selectedShips.Count > 0)
		{
			for (int i = 0; i < selectedShips.Count; i++)
			{
				if (selectedShips[i] == index)
				{
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Mouse orders, in priority order. Left-clicking a living enemy targets it for the commanded
	/// ship and the group, then returns. Left-clicking empty field clears the group. Left-clicking
	/// a living own ship makes it commanded, then returns. A commanded ship with no armor takes no
	/// further orders. Right-clicking the field plots a route if engines and navigation allow.
	/// Last, releasing Shift commits a course plotted with multicourse.
	/// </summary>
	private void checkForRoute()
	{
		if(this.field.container == null) { return; }
		Vector2 clickPosition = field.GetLocalMousePosition();
		int pickOneShip = 99999;
		if (MouseManager.useLeft())
		{
			for (int i = 0; i < enemyShips.Count; i++)
			{
				if (!enemyShips[i].dead)
				{
					Rect bound = new Rect();
					bound = enemyShips[i].boundingBox();
					if (bound.Contains(clickPosition) && MouseManager.useLeft())
					{
						pickOneShip = i;
						enemyShips[i].FlashTargeted();
						enemyShips[i].showTarget();
						MouseManager.registerLeftUsed();
						foreach(int r in selectedShips)
                        {
							playerShips[r].selectedTargetIndex = i;
							ShipManager.getShipByIndex(r).hasTarget = true;
                        }
						playerShips[currentFriendlyIndex].selectedTargetIndex = i;
						ShipManager.getShipByIndex(currentFriendlyIndex).hasTarget = true;
						break;
					}
				}
			}
			if (pickOneShip != 99999)
			{
				for (int i = 0; i < enemyShips.Count; i++)
				{
					if (i != pickOneShip)
					{
						enemyShips[i].hideTarget();
					}
				}
				return;
			}
		}
		if (this.Clickable())
		{
			Rect bound = field.boundingBox();
			if (bound.Contains(field.container.GetLocalMousePosition()) && MouseManager.useLeft())
			{
				this.ClearSelectedShips();
			}
		}
		for (int i = 0; i < playerShips.Count; i++)
		{
			if (playerShips[i].dead == false)
			{
				Rect bound = new Rect();
				bound = playerShips[i].boundingBox();
				if (bound.Contains(clickPosition) && this.Clickable() && MouseManager.useLeft())
				{
					if (ShipManager.getAllShips().Count > 1)
					{
						ShipManager.changeCurrentShip(i, false, true);
					}
					MouseManager.registerLeftUsed();
					return;
				}
			}
		}
		if (ShipManager.getShipByIndex(currentFriendlyIndex).armor <= 0)
		{
			return;
		}
		if (MouseManager.useRight() && this.Clickable())
		{
			Rect bound = field.boundingBox();
			if (bound.Contains(field.container.GetLocalMousePosition()))
			{
				if (ShipManager.getShipByIndex(currentFriendlyIndex).engineEnergy <= 0)
				{
					TextAlertManager.newSingleStringAlert("This ship cannot move without powering its engines");
					UI_MinorUpdates.NewUpdate("This ship cannot move without powering its engines");
					return;
				}
				if (!ShipManager.getShipByIndex(currentFriendlyIndex).hasNavigation)
				{
					TextAlertManager.newSingleStringAlert("This ship requires navigation to move");
					UI_MinorUpdates.NewUpdate("This ship requires navigation to move");
					return;
				}
				layoutRoute(clickPosition, this.playerShips[currentFriendlyIndex], true);
				playerShips[currentFriendlyIndex].isFleeing = false;
				pleaseFlee = false;
				foreach (int i in selectedShips)
				{
					layoutRoute(clickPosition, this.playerShips[i], true);
					playerShips[i].isFleeing = false;
				}
				MouseManager.registerRightUsed();
			}
		}
		if (playerShips[currentFriendlyIndex].isSettingMultiCourse)
		{
			if (ShipManager.getShipByIndex(currentFriendlyIndex).engineEnergy <= 0)
			{
				TextAlertManager.newSingleStringAlert("This ship cannot move without powering its engines");
				UI_MinorUpdates.NewUpdate("This ship cannot move without powering its engines");
				return;
			}
			// Releasing Shift commits the plotted course. The last waypoint dot becomes a goal
			// marker in the field's container, which drops 15 units into place; the goal becomes
			// the first entry in goals, and the path line is redrawn through every goal. Each
			// grouped ship gets the same treatment.
			if (!Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift))
			{
				playerShips[currentFriendlyIndex].isSettingMultiCourse = false;

				if (playerShips[currentFriendlyIndex].dots.Count > 0)
				{
					playerShips[currentFriendlyIndex].dots[playerShips[currentFriendlyIndex].dots.Count - 1].RemoveFromContainer();
					Vector2 v = playerShips[currentFriendlyIndex].dots[playerShips[currentFriendlyIndex].dots.Count - 1].GetPosition();
					playerShips[currentFriendlyIndex].dots.RemoveAt(playerShips[currentFriendlyIndex].dots.Count - 1);
					CRobject d = new CRobject();
					d.setSprite("tactgoal");
					d.x = v.x;
					d.y = v.y;
					d.y += d.height / 2;
					Vector2 tempv = d.GetPosition();
					d.y += 15;
					playerShips[currentFriendlyIndex].dots.Add(d);
					d.SetPosition(field.container.OtherToLocal(field, d.GetPosition()));
					field.container.AddChild(d);
					tempv = field.container.OtherToLocal(field, tempv);
					d.sortZ = 99;
					SpecialFX.TweenMovement(d, tempv, 2.5f);
					d.MoveToBack();
					playerShips[currentFriendlyIndex].hasDestination = true;
					playerShips[currentFriendlyIndex].goal = playerShips[currentFriendlyIndex].goals[0];
					if (playerShips[currentFriendlyIndex].pathsprite != null)
					{
						playerShips[currentFriendlyIndex].pathsprite.RemoveFromContainer();
						playerShips[currentFriendlyIndex].pathsprite.Clear();
					}
					FDrawingSprite drawPath = new FDrawingSprite();
					drawPath = new FDrawingSprite("16x16white");
					drawPath.SetLineThickness(1f);
					drawPath.SetLineColor(HexToColor(DBcyan()));
					drawPath.sortZ = 1;
					drawPath.SetLineCapStyle(FTDrawingCapStyle.ROUND);
					drawPath.MoveTo(playerShips[currentFriendlyIndex].x, playerShips[currentFriendlyIndex].y);
					for (int g = 0; g < playerShips[currentFriendlyIndex].goals.Count; g++)
					{
						drawPath.LineTo(playerShips[currentFriendlyIndex].goals[g].x, playerShips[currentFriendlyIndex].goals[g].y);
					}
					field.AddChild(drawPath);
					playerShips[currentFriendlyIndex].pathsprite = drawPath;
				}
				foreach (int i in selectedShips)
				{
					playerShips[i].isSettingMultiCourse = false;

					if (playerShips[i].dots.Count > 0)
					{
						playerShips[i].dots[playerShips[i].dots.Count - 1].RemoveFromContainer();
						Vector2 v = playerShips[i].dots[playerShips[i].dots.Count - 1].GetPosition();
						playerShips[i].dots.RemoveAt(playerShips[i].dots.Count - 1);
						CRobject d = new CRobject();
						d.setSprite("tactgoal");
						d.x = v.x;
						d.y = v.y;
						d.y += d.height / 2;
						Vector2 tempv = d.GetPosition();
						d.y += 15;
						playerShips[i].dots.Add(d);
						d.SetPosition(field.container.OtherToLocal(field, d.GetPosition()));
						field.container.AddChild(d);
						tempv = field.container.OtherToLocal(field, tempv);
						d.sortZ = 99;
						SpecialFX.TweenMovement(d, tempv, 2.5f);
						d.MoveToBack();
						playerShips[i].hasDestination = true;
						playerShips[i].goal = playerShips[i].goals[0];
						if (playerShips[i].pathsprite != null)
						{
							playerShips[i].pathsprite.RemoveFromContainer();
							playerShips[i].pathsprite.Clear();
						}
						FDrawingSprite drawPath = new FDrawingSprite();
						drawPath = new FDrawingSprite("16x16white");
						drawPath.SetLineThickness(1f);
						drawPath.SetLineColor(HexToColor(DBcyan()));
						drawPath.sortZ = 1;
						drawPath.SetLineCapStyle(FTDrawingCapStyle.ROUND);
						drawPath.MoveTo(playerShips[i].x, playerShips[i].y);
						for (int g = 0; g < playerShips[i].goals.Count; g++)
						{
							drawPath.LineTo(playerShips[i].goals[g].x, playerShips[i].goals[g].y);
						}
						field.AddChild(drawPath);
						playerShips[i].pathsprite = drawPath;
					}
				}
			}
		}
	}

	/// <summary>
	/// Appends one leg to a Shift-plotted course. The first leg seeds a dot at the ship and raises
	/// isSettingMultiCourse. Dots are spaced every 20 units, floor(distance / 20) of them: (0,0) to
	/// (100,0) gives 5 dots at x = 20 to 100. A waypoint marker then goes at v, and v joins goals.
	/// Only the first leg gets a path line here; checkForRoute redraws the full path when the
	/// course is committed.
	/// </summary>
	private void multicourse(Vector2 v, TacticalObject ob)
	{
		if (field.boundingBox().Contains(v))
		{
			if (ob.dots.Count <= 0)
			{
				ob.isSettingMultiCourse = true;
				CRobject dotte = new CRobject();
				dotte.setSprite("dot");
				dotte.x = ob.x;
				dotte.y = ob.y;
				ob.dots.Add(dotte);
				field.AddChild(dotte);
				dotte.MoveToBack();
			}
			int index = ob.dots.Count - 1;
			float x1 = ob.dots[index].x;
			float x2 = v.x;
			float y1 = ob.dots[index].y;
			float y2 = v.y;
			int amt = (int)(Mathf.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1) ) / 20);

			float xi = 0;
			float yi = 0;
			xi = (x1 - x2) / amt * -1; 
			yi = (y1 - y2) / amt * -1;
			for (int i = 0; i < amt; i++)
			{

				x1 += xi;
				y1 += yi;
				CRobject dotte = new CRobject();
				dotte.setSprite("dot");
				dotte.x = x1;
				dotte.y = y1;
				ob.dots.Add(dotte);
			}
			CRobject watppoint = new CRobject();
			watppoint.setSprite("waypaint");
			watppoint.x = v.x;
			watppoint.y = v.y;
			ob.dots.Add(watppoint);
			ob.goals.Add(v);
			if (ob.pathsprite == null)
			{
				FDrawingSprite drawPath = new FDrawingSprite();
				drawPath = new FDrawingSprite("16x16white");
				drawPath.SetLineThickness(1f);
				drawPath.SetLineColor(HexToColor(DBcyan()));
				drawPath.SetLineCapStyle(FTDrawingCapStyle.ROUND);
				drawPath.MoveTo(ob.x, ob.y);
				drawPath.LineTo(v.x, v.y);
				drawPath.sortZ = 1;
				field.AddChild(drawPath);
				ob.pathsprite = drawPath;
			}
		}
	}

	/// <summary>
	/// Removes every asteroid from the display and empties the list. Does nothing if the list was
	/// never made.
	/// </summary>
	public void ClearAsteroids()
    {
		if(asteroids != null)
        {
			for(int i = 0; i < asteroids.Count; i++)
            {
				asteroids[i].RemoveAllChildren();
				asteroids[i].RemoveFromContainer();
            }
			asteroids.Clear();
        }
    }

	/// <summary>
	/// Gives an object a route to v. With Shift held, it extends a multi-leg course instead,
	/// starting a fresh one if none is in progress. Otherwise it replaces any route with a straight
	/// path and one goal marker. For friendly ships the path joins the field and the marker drops
	/// 15 units into place in the field's container; for enemies, neither is put on display here. A
	/// new route given to the leader cancels its flight.
	/// </summary>
	public void layoutRoute(Vector2 v, TacticalObject ob, bool friendly)
	{
		if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
		{
			if (!ob.isSettingMultiCourse)
			{
				ob.clearDots();
				ob.goals.Clear();
			}
			multicourse(v, ob);
			return;
		}
		ob.clearDots();
		if (ob.pathsprite != null)
		{
			ob.pathsprite.RemoveFromContainer();
			ob.pathsprite = null;
		}
		FDrawingSprite drawPath = new FDrawingSprite();
		drawPath = new FDrawingSprite("16x16white");
		drawPath.SetLineThickness(1f);
		drawPath.SetLineColor(HexToColor(DBcyan()));
		drawPath.sortZ = 1;
		drawPath.SetLineCapStyle(FTDrawingCapStyle.ROUND);
		drawPath.MoveTo(ob.x, ob.y);
		drawPath.LineTo(v.x, v.y);
		ob.pathsprite = drawPath;

		CRobject dota = new CRobject();
		dota.setSprite("tactgoal");
		dota.x = v.x;
		dota.y = v.y;
		dota.y += dota.height / 2;
		Vector2 tempv = dota.GetPosition();
		dota.y += 15;
		ob.dots.Add(dota);
		if (friendly)
		{
			field.AddChild(drawPath);
			drawPath.sortZ = 0;
			dota.SetPosition(field.container.OtherToLocal(field, dota.GetPosition()));
			field.container.AddChild(dota);
			tempv = field.container.OtherToLocal(field, tempv);
			dota.sortZ = 99;
		}
		SpecialFX.TweenMovement(dota, tempv, 2.5f);
		ob.goals.Clear();
		ob.goal = v;
		ob.goals.Add(v);
		ob.hasDestination = true;
		if (playerShips[leader] == ob)
		{
			ob.isFleeing = false;
		}
	}
}
