/*
 * Runs the planet-surface phase through one static instance. landOnPlanet tears down any previous
 * instance, swaps texture atlases and builds a new manager, whose constructor registers update as
 * its per-frame callback. update reads global hotkeys and calls UpdateMethod once, or twice under
 * fast forward. UpdateMethod waits for atlases and the map, calls Initilize once, and then drives
 * landing, tutorial steps, objectives, camera, crew and enemies. Takeoff moves from takeOff to
 * confirmedTakeoff to handleTakeoff; when the scene has faded it sets loadSpacePhase, and the next
 * UpdateMethod calls returnToSpace, which saves crew and world state and switches to a new
 * SpaceManager scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CorgiTools;
using UnityEngine;

/// <summary>
/// The whole planet scene (UI, level, fade sprites) hangs under this container. The static fields
/// level and instance are shared by every static helper, so only one planet phase is live at a
/// time.
/// </summary>
public class PlanetManager : FContainer{
	/// <summary>
	/// Order matters here. The old instance's children and its update listener are removed before
	/// the new manager is created; otherwise the old callback would keep running against the
	/// replaced static level. The constructor only stores the ship and map, and the real setup
	/// waits for Initilize once the atlases have loaded.
	/// </summary>
	public static void landOnPlanet(Ship ship, PlanetMap map){
		SpaceManager.dead = false;
		ShipManager.changeCurrentShip(0,false,false);
		if(UI_Comms.Active()){
			UI_Comms.Clear();
		}
		AStar.ClearPaths();
		TileManager.ClearTiles ();
		UI_Log.pleaseDisplay = false;
		// instance is null on the first landing of a session, so there is no old scene to tear
		// down then.
		if(instance != null){
			instance.RemoveAllChildren();
			level.RemoveAllChildren();
			level.area.map.RemoveAllChildren();
			instance.RemoveListenForUpdate();
		}

		// Three alien ship tilesets are dropped for the surface. The "finale" map reloads them
		// below, together with the other ship atlases.
		AtlasLoader.RemoveAnAtlas("tileset_anoaship");
		AtlasLoader.RemoveAnAtlas("tileset_kaidunship");
		AtlasLoader.RemoveAnAtlas("tileset_sunaship");

		// The map whose saveString is "finale" needs all starship images and ship tilesets on the
		// surface, so they are loaded in addition to the planet UI and portraits.
		if(map.saveString == "finale"){
			AtlasLoader.LoadAnAtlas("Atlases/", "images_starships");
			AtlasLoader.LoadAnAtlas("Atlases/", "tileset_humanship");
			AtlasLoader.LoadAnAtlas("Atlases/", "tileset_anoaship");
			AtlasLoader.LoadAnAtlas("Atlases/", "tileset_kaidunship");
			AtlasLoader.LoadAnAtlas("Atlases/", "tileset_kurshaship");
			AtlasLoader.LoadAnAtlas("Atlases/", "tileset_sunaship");
		}

		AtlasLoader.LoadAnAtlas("Atlases/", "ui_planet");
		AtlasLoader.LoadAnAtlas("Atlases/", "images_portraits");

		// Assigning instance here makes getInstance, TakingOff and getship point at the new scene
		// before it is initialised. getship returns null until Initilize copies shipp into ship.
		instance = new PlanetManager(ship, map);
		PauseManager.tacticalPause = false;
		PauseManager.pause = false;
		PauseManager.softPause = false;
		// The loading screen stays up until UpdateMethod fades it, once the planet is loaded and
		// takeOff is false.
		if(!LoadingScreen.Active()){
			LoadingScreen.Display ();
		}
		SaveDataManager.tempSaveGame ();
	}

	/// <summary>
	/// Unlike isTakingOff, this reads instance directly, so it needs a planet phase to exist.
	/// </summary>
	public static bool TakingOff(){
		return instance.takeOff;
	}

	private Ship ship;
	private static PlanetLevel level;
	/// <summary>
	/// Vertical speed shared by the landing descent, the descent of extra fleet ships and the
	/// takeoff climb. Landing lowers it by 0.007 per frame to a floor of 0.5 and sets it to 0 on
	/// touchdown; takeoff then raises it from there.
	/// </summary>
	public float landspeed = 3f;
	private static PlanetManager instance;
	private bool dead;
	public bool landed;
	public bool takeOff;
	/// <summary>
	/// Number of UpdateMethod calls per frame: 1 normally, 2 when HandleSpeedCheck allows fast
	/// forward.
	/// </summary>
	public int updateAmt = 1;
	/// <summary>
	/// Set once the player accepts leaving, or once no crew remain on the surface. handleTakeoff
	/// runs only while takeOff, landed and this flag are all true.
	/// </summary>
	private bool confirmedTakeoff;
	private bool landingSound;
	/// <summary>
	/// Full-screen cover that starts at alpha 1 and fades after loading. When it reaches 0, the
	/// statics sprite is switched to a static image and faded in turn.
	/// </summary>
	private FSprite black;
	private bool stoppedMusic;
	/// <summary>
	/// Latches the crew-loss check and the temporary save in returnToSpace, so that block runs once
	/// even though returnToSpace is entered on every frame while loadSpacePhase is set.
	/// </summary>
	private bool tempSaved;
	/// <summary>
	/// UpdateMethod sets this to 0.75 while a selected crewman is on the surface and to 0.95
	/// otherwise.
	/// </summary>
	public static float cameraMoveSpeed = 0.85f;
	private Crewmen resourceGatherer;
	private int resourceINdex;
	private float resourcecooldown;
	private float resourcecooldownog = 0.2f;
	public List<TMXobject> loadedObjects;
	/// <summary>
	/// These static wrappers forward to the current PlanetLevel, so they need Initilize to have
	/// created level first.
	/// </summary>
	public static ResourceNode getResourceByID(string id){
		return getLevel ().getResourceById (id);
	}

	public static ResourceNode getResourceByPOS(Vector2 v){
		return getLevel ().getResourceByPOS (v);
	}

	/// <summary>
	/// When true, Initilize starts the area's music and records the world as visited. Otherwise
	/// music starts at touchdown in handleLandings.
	/// </summary>
	public bool manualLoad;
	/// <summary>
	/// Optional camera start point. Vector2.zero means none, and Initilize then settles the camera
	/// on the drop point. HandleTutorial sets it for tutorial level 0.
	/// </summary>
	public Vector2 mapStart;

	/// <summary>
	/// Null-safe form of TakingOff: returns false when no planet phase exists.
	/// </summary>
	public static bool isTakingOff(){
		if(instance == null || !instance.takeOff){
			return false;
		}
		return true;
	}

	public static PlanetManager getInstance(){
		return instance;
	}

	private FSprite statics;
	private FDrawingSprite t;
	private FDrawingSprite b;
	/// <summary>
	/// When non-empty, Initilize uses this in place of the map's mapToGenerate before generating
	/// the level.
	/// </summary>
	public string altMap = "";
	/// <summary>
	/// Ids of crewmen that returnToSpace zeroes and hides on the space side. Initilize creates the
	/// list empty.
	/// </summary>
	public List<string> deadIds;
	public bool triggerJobSearch;
	/// <summary>
	/// Lessons for tutorial levels below 3, each latched true once done. TutorialUpdate checks job,
	/// then control, then board in that order; the move lesson is tracked separately.
	/// </summary>
	private bool tutorialMOve;
	private bool tutorialJob;
	private bool tutorialControl;
	private bool tutorialBoard;
	/// <summary>
	/// Stays false until Initilize finishes. Until then, UpdateMethod keeps loading the map instead
	/// of running the planet.
	/// </summary>
	public bool loaded;
	/// <summary>
	/// Turned on by holding Shift with all four arrow keys. It lets a single selected crewman be
	/// driven by playerControls.
	/// </summary>
	public bool manualControl;
	/// <summary>
	/// Crew index the camera follows. 9999 means none, which keeps the camera at prevCameraPos. Any
	/// arrow key resets it to 9999.
	/// </summary>
	public static int currentSelections = 9999;
	public string clearFog = "";
	/// <summary>
	/// Starts at 100. During tutorial level 0, the first landed frame hides crewman 0, sets this to
	/// 0 and returns, so the level-1 check begins on the next frame.
	/// </summary>
	private int mover = 100;
	/// <summary>
	/// When set, each UpdateMethod call runs returnToSpace instead of the planet update.
	/// </summary>
	public bool loadSpacePhase;
	public List<CRInventoryItem> tempItems;

	/// <summary>
	/// These hold the constructor arguments until Initilize consumes them and nulls both.
	/// UpdateMethod reads mapp while loading, so both must stay set until Initilize runs.
	/// </summary>
	Ship shipp;
	PlanetMap mapp;
	/// <summary>
	/// At tutorial level 7 the passed ship is discarded and the current game's ships are cleared. A
	/// fresh corvette is built with navigation, tactical and scanner stations in a row at y 40, and
	/// the third station is offset from the second by the first station's width. The navigation
	/// station is damaged and the first room gets a hull leak.
	/// </summary>
	public PlanetManager(Ship shippp, PlanetMap mappp){
		if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 7){
			shippp.RemoveAllChildren();
			shippp.RemoveFromContainer();
			ShipManager.clearCurrentGame();
			shippp = new Ship_human_corvette_one();
			shippp.actuallyGenerateTheShip();
			ShipManager.addAShipToFleet(shippp);
			shippp.systemEnergy += 1;
			STATIONnavigation1_human station = new STATIONnavigation1_human();
			station.x = 24;
			station.y = 40;
			station.powerUp();
			shippp.addStationToShip(station);
			STATIONtactical1_human ss = new STATIONtactical1_human();
			ss.x = station.x + station.width;
			ss.y = 40;
			ss.powerUp();
			shippp.addStationToShip(ss);
			STATIONscanner1_human st = new STATIONscanner1_human();
			st.x = ss.x + station.width;
			st.y = 40;
			st.powerUp();
			shippp.addStationToShip(st);
			station.damageStation();
			shippp.addHullLeakToRoom(shippp.getAllRooms()[0]);
			shippp.y = Futile.screen.halfHeight;
		}
		shipp = shippp;
		mapp = mappp;
		// Map atlases are requested now. UpdateMethod waits for AtlasLoader.LoadedAllAtlases
		// before loading the map.
		mapp.loadAtlases();
		// Registers update as the per-frame callback. landOnPlanet removes it from an old instance
		// before creating a new one.
		ListenForUpdate(update);
	}

	/// <summary>
	/// Builds the scene once atlases and map are ready. It adds the UI and hover info, generates
	/// the PlanetLevel, parks the ship above the drop point, adds the fade sprites, runs tutorial
	/// setup, restores crew to their saved surface positions and places the camera. It consumes
	/// shipp and mapp and then sets loaded, so UpdateMethod calls it only once.
	/// </summary>
	public void Initilize(){
		CRAstar.Clear();
		deadIds = new List<string>();
		FSoundManager.UnloadAllSounds();

		CrewmenManager.onPlanet = true;
		UI_Planets u = new UI_Planets();
		AddChild(u);
		u.sortZ = 100f;
		shouldSortByZ = true;

		if(shipp == null){
			Debug.Log("wtf mate "+ ShipManager.getShipByIndex(0));
		}
		shipp.RemoveFromContainer();
		HoverInfoManager hover = new HoverInfoManager();
		Futile.stage.AddChild(hover);
		hover.sortZ = 200;

		ship = shipp;
		level = new PlanetLevel();
		// Swapping in altMap before generateLevel means the level is built from the alternate map
		// name.
		if(altMap != ""){
			mapp.mapToGenerate = altMap;
		}
		level.generateLevel(mapp, ship);
		AddChild(level);
		// The ship starts one screen height above the drop point so handleLandings can lower it.
		// For example, drop point y 200 on a 540-high screen gives y 740.
		ship.y = level.area.dropPoint.y + Futile.screen.height;
		if(ship.GetTrail() != null){
			for(int i = 0; i < ship.GetTrail().Count; i++){
				ship.GetTrail()[i].isVisible = false;
			}
		}
		ship.HideEngineEffect();

		// A non-zero manualLand overrides the start position. It is reset to zero afterwards, so
		// it applies to one landing only.
		if(ShipManager.getInstance().manualLand != Vector2.zero){
			ship.SetPosition(ShipManager.getInstance().manualLand);
			ShipManager.getInstance().manualLand = Vector2.zero;
		}

		// Centres the map horizontally on the origin and puts its bottom 16 units below the
		// screen's lower edge. For example, a 2048-wide map sits at x -1024.
		mapp.map.x = -mapp.map.mapWidth / 2;
		mapp.map.y = -Futile.screen.halfHeight - 16;
		level.centerCamera(level.area.dropPoint);

		if(mapp.atmostring != ""){
			CRSoundManager.playSoundEffectMOD(mapp.atmostring, -0.1f);
		}

		// sortZ 60000 and scale 2 let this cover everything in the container during the fade-in.
		black = new FSprite("Atlases/blackScreen1080");
		AddChild(black);
		black.sortZ = 60000;
		black.scale = 2;
		black.alpha = 1;
		statics = new FSprite("Atlases/blackScreen1080");
		AddChild(statics);
		statics.sortZ = 9;
		statics.alpha = 1;
		// Music is stopped here outside the early tutorial levels (level 8 and below keep it
		// playing).
		if(TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 8){
			CRSoundManager.stopMusic ();
		}

		foreach(CRInventoryItem it in SaveDataManager.loadAndGetCaptainsItems()){
		}
		ship.isVisible = true;
		HandleTutorial();
		if(TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 8){
			CRSoundManager.playSoundEffect("status_landfall");
		}
		// Both are dropped after use. From here on the code reads ship and level instead.
		shipp = null;
		mapp = null;
		loaded = true;
		if(tempItems != null){
			foreach(CRInventoryItem ha in tempItems){
			}
			tempItems.Clear();
			tempItems = null;
		}

		// A non-zero offShipPosition marks a crewman who was on the surface when saved. They are
		// moved back onto the area map with a gun (Unarmed if they have none), and their offscreen
		// emote is moved into the same map. offShipPosition is then reset to zero for every
		// crewman, so it applies only once.
		foreach(Crewmen dd in CrewmenManager.getAllCrewmen()){
			if(dd.offShipPosition != Vector2.zero){
				dd.setTotallyAtPosition(dd.offShipPosition);
				dd.RemoveFromContainer();
				getLevel().area.map.AddChild(dd);
				dd.sortZ = 5;
				if(dd.getGun() == null){
					dd.swapGun(new Unarmed());
				}
				dd.setPlanetOptions();
				if(dd.offScreenEmote == null){
					dd.offScreenEmote = new OffscreenEmote();
					getLevel().area.map.AddChild(dd.offScreenEmote);
					dd.offScreenEmote.sortZ = 50;
				}else{
					dd.offScreenEmote.RemoveFromContainer();
					getLevel().area.map.AddChild(dd.offScreenEmote);
					dd.offScreenEmote.sortZ = 50;
				}
			}
			dd.offShipPosition = Vector2.zero;
		}
		Debug.Log("inisitalized planet phase");
		// Repeats the centre-and-move pair 100 times within this frame, with movedTheCamera
		// cleared before each call, so the camera has reached mapStart or the drop point before
		// the first drawn frame.
		if(mapStart != Vector2.zero){
			for(int i = 0; i < 100; i++){
				level.movedTheCamera = false;
				level.centerCamera(mapStart);
				level.movedTheCamera = false;
				level.MoveCamera(mapStart);
			}
			mapStart = Vector2.zero;
		}else{
			for(int i = 0; i < 100; i++){
				level.movedTheCamera = false;
				level.centerCamera(level.area.dropPoint);
				level.movedTheCamera = false;
				level.MoveCamera(level.area.dropPoint);
			}
		}
		// Music plays only for a manual load with a real music string; null, "" and a single space
		// are all skipped. It loops unless the area sets noRandomMusic.
		if(manualLoad && level.area.musicString != null && level.area.musicString != "" && level.area.musicString != " "){
			bool loop = true;
			if(level.area.noRandomMusic){
				loop = false;
			}
			CRSoundManager.playMusics(level.area.musicString, loop);
			StatsAndModiferManager.AddVisitedWorld(level.area.saveString);
		}
		// Pairs with TileManager.ClearTiles in landOnPlanet, and runs after the level and camera
		// are in place.
		TileManager.SetupTiles();
	}

		



	/// <summary>
	/// Acts only on tutorial levels 0 and 7. Level 0 generates a random human at the first special
	/// tile that cues a use animation. Level 7 hides the existing crew aboard with zero health,
	/// reuses crewman 0 with Trait_first, sets it at (128,138) with 10 below full health, and then
	/// advances the tutorial to level 8.
	/// </summary>
	public void HandleTutorial(){
		if(!TutorialManager.TutorialComplete()){
			if(TutorialManager.TutorialLevel() == 0 || TutorialManager.TutorialLevel() == 7){
				if(TutorialManager.TutorialLevel() == 7){
					foreach(Crewmen p in CrewmenManager.getAllCrewmen()){
						p.RemoveFromContainer();
						p.setHealth(0);
						p.isVisible = false;
						ship.map.AddChild(p);
					}
				}
				Crewmen c;
				c = null;
				if(TutorialManager.TutorialLevel() == 0){
					c = CrewGenerator.generateRandomHuman();
				}else{
					c = CrewmenManager.getCrewmanByIndex(0);
					c.addTrait(new Trait_first());
					// The crewman is taken out of the crew list here, and addCrewmanToGame below
					// adds it again.
					CrewmenManager.getAllCrewmen().Remove(c);
				}
				c.offScreenEmote = new OffscreenEmote();
				c.setHealth(c.GetHpOriginal());
				c.clearUsing();
				c.clearAI();
				c.clearPath();
				c.clearTempSprites();
				c.isVisible = true;
				c.setPlanetOptions();
				c.setCurrentShip(ship, 0);
				c.canBeClicked = true;
				CrewmenManager.clearSelection();
				CrewmenManager.onPlanet = true;
				CrewmenManager.addCrewmanToGame(c);
				c.GetSelector().ShowSelector();
				c.RemoveFromContainer();
				level.area.map.AddChild(c);
				// Only level 7 reaches this test. If index 0 now holds someone other than c, the
				// list is rebuilt as c then sa, with c as captain. sa is placed on c's position,
				// and its desiredPosition is shifted 32 right and 48 up.
				if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() >= 7 && TutorialManager.TutorialLevel() <= 10){
					Crewmen sa = CrewmenManager.getCrewmanByIndex(0);
					if(sa != c){
						CrewmenManager.RemoveCrewman(c);
						CrewmenManager.RemoveCrewman(sa);
						sa.RemoveFromContainer();
						level.area.map.AddChild(sa);
						sa.sortZ = c.sortZ;
						sa.setTotallyAtPosition(c.GetPosition());
						sa.desiredPosition.x += 32;
						sa.desiredPosition.y += 48;
						sa.isVisible = true;
						sa.isCaptain = false;
						c.isCaptain = true;
						c.runSpeed = 1.65f;
						sa.setHealth(sa.GetHpOriginal());
						CrewmenManager.ClearList();
						CrewmenManager.AddCrewmenToList(c);
						CrewmenManager.AddCrewmenToList(sa);
						sa.clearOptions();
						sa.setPlanetOptions();
					}
				}
				// At level 0 the ship is put at y -10 and marked landed, so no descent is shown.
				// mapStart gets x = half screen width + 32 and y = 1 for the camera.
				if(TutorialManager.TutorialLevel() == 0){
					TutorialManager.SetCountDown(120);
					for(int i = 0; i < level.area.getSpecialTiles().Count; i++){
						if(level.area.getSpecialTiles()[i].cuesUseAnimation){
							c.setTotallyAtPosition(level.area.getSpecialTiles()[i].GetPosition());
							c.itemToUse = level.area.getSpecialTiles()[i].id;
							break;
						}
					}
					ship.y = -10;
					ship.landed = true;
					mapStart = c.GetPosition();
					mapStart.x = Futile.screen.halfWidth + 32;
					mapStart.y = 1;
					landingSound = true;
					TutorialManager.SetCountDown(10);
				}else if(TutorialManager.TutorialLevel() == 7){
					c.setTotallyAtPosition(new Vector2(128,138));
					c.onGround = true;
					CrewmenManager.SetSkip(15);
					c.setHealth(c.GetHpOriginal() - 10);
					CrewmenManager.clearSelection();
					CrewmenManager.registerCrewmenSelected(c);
					c.isSelected = true;
					c.ManuallyMoveHealthbarToBottom();
					if(level.area.saveString == "tutorialLevel"){
						SteamConnector.SetAchievements("achievement_02");
					}
				}
				c.sortZ = 5;
				c.alpha = 1;
				if(TutorialManager.TutorialLevel() == 0){
					// Crewman 0 stays invisible at level 0. handleTakeoff fades it back in at
					// tutorial level 1.
					CrewmenManager.getCrewmanByIndex(0).alpha = 0;
				}
				if(TutorialManager.TutorialLevel() == 7){
					TutorialManager.UpdateTutorialLevel(8);
				}
			}
		}
	}

	/// <summary>
	/// Requests every atlas the space phase uses. returnToSpace does nothing until AtlasLoader
	/// reports all of them loaded.
	/// </summary>
	private void LoadSpaceAtlases(){
		AtlasLoader.LoadAnAtlas("Atlases/", "titlegfx");
		AtlasLoader.LoadAnAtlas("Atlases/", "images_portraits");
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_suna");
		AtlasLoader.LoadAnAtlas("Atlases/", "images_starsplanets");
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_human");
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_kursha");
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_kaidun");
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_anoa");
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_npc");
		AtlasLoader.LoadAnAtlas("Atlases/", "ui_space");
		AtlasLoader.LoadAnAtlas("Atlases/", "images_stationsitems");
		AtlasLoader.LoadAnAtlas("Atlases/", "images_starships");
		AtlasLoader.LoadAnAtlas("Atlases/", "tileset_humanship");
		AtlasLoader.LoadAnAtlas("Atlases/", "tileset_anoaship");
		AtlasLoader.LoadAnAtlas("Atlases/", "tileset_kaidunship");
		AtlasLoader.LoadAnAtlas("Atlases/", "tileset_kurshaship");
		AtlasLoader.LoadAnAtlas("Atlases/", "tileset_sunaship");
		AtlasLoader.LoadAnAtlas("Atlases/", "sprites_npc");
		AtlasLoader.LoadAnAtlas("Atlases/", "images_planetItems");
	}

	/// <summary>
	/// Called on each UpdateMethod while loadSpacePhase is set, but it acts only once all atlases
	/// are loaded. It snapshots ship shields and armour, crew items and upgrades, writes crew and
	/// planet data to the save, builds and initialises a SpaceManager, and switches to it. It then
	/// copies the snapshot onto the ships and crew that the space scene holds after the switch.
	/// </summary>
	public void returnToSpace(){
		UI_Planets.ClearMenus();
		if(AtlasLoader.LoadedAllAtlases){
			if(CrewmenManager.graves != null){
				foreach(Grave g in CrewmenManager.graves){
					g.RemoveAllChildren();
					g.RemoveFromContainer();
				}
				CrewmenManager.graves.Clear();
			}

			// Runs once. deadd counts crewmen assigned to ship 0 who are not inside the ship's
			// map. The game is over only if that count reaches the whole crew. For example, 3 crew
			// on ship 0 all still on the surface gives 3 >= 3, so the game is over; if one of them
			// belongs to ship 1, the count can reach at most 2.
			if(!tempSaved){
				tempSaved = true;
				int deadd = 0;
				foreach(Crewmen c in CrewmenManager.getAllCrewmen()){
					if(c.getCurrentShipIndex() == 0){
						if(c.container != ship.map){
							deadd += 1;
						}
					}
				}
				if(deadd >= CrewmenManager.getAllCrewmen().Count){
					CrewmenManager.clearAll();
					level.RemoveAllChildren();
					level.area.map.clearAndCleanup();
					ShipManager.clearCurrentGame();
					RemoveAllChildren();
					RemoveListenForUpdate();
					CrewmenManager.onPlanet = false;
					SceneManager.switchToNewScene(new GameOverScreen(false,false));
					return;
				}
				LoadingScreen.Display();
				SaveDataManager.aSaveFileWasSelected(4);
				SaveDataManager.tempSaveGame();
				CrewmenManager.onPlanet = false;
			}

			// Tutorial levels 7 and 8 both advance to 9 on leaving the planet.
			if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 8){
				TutorialManager.UpdateTutorialLevel(9);
			}
			if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 7){
				TutorialManager.UpdateTutorialLevel(9);
			}

			// The tutorial level is captured here and written back after the space scene is
			// initialised.
			int t_level = TutorialManager.TutorialLevel();

			// Shields and armour are kept per fleet index, and are restored onto the same indices
			// after the scene switch.
			List <float[]> shields = new List<float[]>();
			for(int i = 0; i < ShipManager.getAllShips().Count; i++){
				float[] d = new float[2];
				d[0] = ShipManager.getShipByIndex(i).shields;
				d[1] = ShipManager.getShipByIndex(i).armor;
				shields.Add(d);
			}
			SaveDataManager.appendDY(StatsAndModiferManager.getDY());
			StatsAndModiferManager.clearDY();
			int[] questItems = StatsAndModiferManager.GetQuestItems();

			CrewmenManager.onPlanet = false;

			SaveDataManager.appendKeyring(StatsAndModiferManager.getkeyringData());

			SaveDataManager.appendPlanetZones(StatsAndModiferManager.getplanetZoneData());
			new UIManager();
			if(SaveDataManager.getFinishedTutorial()){
				StatsAndModiferManager.tutorialComplete = true;
			}

			SaveDataManager.appendUniqueIds(StatsAndModiferManager.getUniqueIDs());
			SaveDataManager.loadRep();
			SaveDataManager.appendMapLevel();
			SaveDataManager.AppendEventsComplete();
			Dictionary<string,string> items = new Dictionary<string, string>();
			List<Crewmen> toRemove = new List<Crewmen>();
			// Crew missing from this saved list are collected in toRemove and removed from the
			// live list. After the space scene starts they are offered for hire again, unless
			// their race is "n/a".
			List<Crewmen> cpy = SaveDataManager.loadandGenerateCrewmenData();


			List<Crewmen> hasUpgrades = new List<Crewmen>();
			// A ship-0 crewman who is outside ship 0's map is saved with zero health and the
			// "quit" action, so crew left on the surface do not come back.
			foreach(Crewmen c in CrewmenManager.getAllCrewmen()){
				if(c.getCurrentShipIndex() == 0){
					if(ShipManager.getShipByIndex(c.getCurrentShipIndex()) != null && ShipManager.getShipByIndex(c.getCurrentShipIndex()).map != c.container){
						c.setHealth(0);
						c.itemToUse = "quit";
					}
				}
				bool isIn = true;
				for(int i = 0; i < cpy.Count; i++){
					if(cpy[i].id == c.id){
						isIn = false;
					}
				}
				if(isIn){
					toRemove.Add(c);
				}
				SaveDataManager.appendSpecificCrewaman(c);
				// Unlocks an achievement for a crewman who returns with health above 0 but no more
				// than 1.
				if(c.getHealth() <= 1 && c.getHealth() > 0){
					SteamConnector.SetAchievements("achievement_27");
				}
				// Only the first item of each crewman is recorded, keyed by id. Dictionary.Add
				// throws if two crewmen share an id.
				if(c.items.Count > 0){
					items.Add(c.id,c.items[0].saveName);
				}
				if(c.getHealth() > 0){
					if(c.GetAllUpgrades().Count > 0){
						hasUpgrades.Add(c);
					}
				}
			}
			for(int i = 0; i < toRemove.Count; i++){
				CrewmenManager.getAllCrewmen().Remove(toRemove[i]);
			}

			// Areas marked noSave keep no planet data file.
			if(!level.area.noSave){
				SaveDataManager.SavePlanetDataToFile(level.area.saveString);
			}
			// The planet display tree and its update listener are torn down before the space scene
			// is built.
			RemoveListenForUpdate();
			level.area.map.RemoveAllChildren();
			level.RemoveAllChildren();
			RemoveAllChildren();
			UI_Planets.ClearAll();

			if(level.area.saveString == "tutorialLevel"){
				SteamConnector.SetAchievements("achievement_03");
			}
			SaveDataManager.ClearAppendPlanetPhase();

			SaveDataManager.saveGameAsIs();
			SpaceManager s = new SpaceManager(false);
			// Calls s.update repeatedly within this frame until AtlasLoader reports every atlas
			// loaded. Initilize then runs only if the space scene has not loaded itself.
			while(!AtlasLoader.LoadedAllAtlases){
				s.update();
			};
			if(!s.loaded){
				s.Initilize();
			}
			TutorialManager.UpdateTutorialLevel(t_level);
			StatsAndModiferManager.SetQuestItems(questItems);
			foreach(Crewmen c in toRemove){
				if(c.race != "n/a"){
					CrewmenManager.addCrewToHire(c);
				}
			}
			SceneManager.switchToNewScene(s);
			// Ships whose id is "nosave" keep whatever shields and armour the space scene gave
			// them.
			for(int i = 0; i < shields.Count; i++){
				Ship sddd = ShipManager.getShipByIndex(i);
				if(sddd != null && sddd.id != "nosave"){
					float[] dd = shields[i];
					if(ship != null && dd != null){
						sddd.shields = dd[0];
						sddd.armor = dd[1];
					}
				}
			}
			// Damage is reconciled only when the space scene's first ship has the same id as the
			// planet ship. A leak or fire in space with no counterpart at the same x,y on the
			// planet ship is repaired, and the list is then cleared. If the planet ship has none
			// at all, every one is removed from display.
			if(ShipManager.getShipByIndex(0).id == ship.id){
				if(ShipManager.getShipByIndex(0).leaks != null && ShipManager.getShipByIndex(0).leaks.Count > 0){
					if(ship.leaks != null && ship.leaks.Count > 0){
						foreach(HullLeak x in ShipManager.getShipByIndex(0).leaks){
							bool present = false;
							foreach(HullLeak ss in ship.leaks){
								if(ss.x == x.x && ss.y == x.y){
									present = true;
									break;
								}
							}
							if(!present){
								// 10000 exceeds any repair that is needed, so the leak is fully
								// repaired in one call.
								x.repair(10000);
							}
						}
						ShipManager.getShipByIndex(0).leaks.Clear();
					}else{
						foreach(HullLeak x in ShipManager.getShipByIndex(0).leaks){
							x.RemoveAllChildren();
							x.RemoveFromContainer();
						}
						ShipManager.getShipByIndex(0).leaks.Clear();
					}
				}
				if(ShipManager.getShipByIndex(0).fires != null && ShipManager.getShipByIndex(0).fires.Count > 0){
					if(ship.fires != null && ship.fires.Count > 0){
						foreach(ShipFire x in ShipManager.getShipByIndex(0).fires){
							bool present = false;
							foreach(ShipFire ss in ship.fires){
								if(ss.x == x.x && ss.y == x.y){
									present = true;
									break;
								}
							}
							if(!present){
								x.repair(10000);
							}
						}
						ShipManager.getShipByIndex(0).fires.Clear();
					}else{
						foreach(ShipFire x in ShipManager.getShipByIndex(0).fires){
							x.RemoveAllChildren();
							x.RemoveFromContainer();
						}
						ShipManager.getShipByIndex(0).fires.Clear();
					}
				}
				// Crewmen whose ids are in deadIds are zeroed and removed from display in the
				// space scene.
				if(deadIds.Count > 0){
					foreach(Crewmen c in CrewmenManager.getAllCrewmen()){
						foreach(string h in deadIds){
							if(c.id == h){
								Debug.Log("dead id");
								c.setHealth(0);
								c.isVisible = false;
								c.RemoveAllChildren();
								c.RemoveFromContainer();
							}
						}
					}
				}
				// A station that is damaged in space stays damaged only if the planet ship has a
				// damaged station at the same x,y; otherwise it is repaired.
				if(ShipManager.getShipByIndex(0).getAllStations() != null && ShipManager.getShipByIndex(0).getAllStations().Count > 0
					&& ship.getAllStations() != null && ship.getAllStations().Count > 0){
					foreach(Stations q in ShipManager.getShipByIndex(0).getAllStations()){
						if(q.isDamaged()){
							bool found = false;
							foreach(Stations a in ship.getAllStations()){
								if(a.x == q.x && a.y == q.y && a.isDamaged()){
									found = true;
									break;
								}
							}
							if(!found){
								q.repaired();
							}
						}
					}
				}
				// A recorded item is regenerated only for a crewman whose inventory is now empty,
				// so existing items are never doubled.
				foreach(KeyValuePair<string,string> kvp in items){
					Crewmen sa = CrewmenManager.getCrewmanById(kvp.Key);
					if(sa != null && sa.items.Count <= 0){
						CRInventoryItem got = MasterItemGenerator.GenerateInventoryItemByString(kvp.Value);
						if(got != null){
							sa.addItemToInventory(got);
						}
					}
				}
			}
			// Upgrades are topped up by position. If the planet copy c has 3 upgrades and the
			// loaded crewman h has 1, the upgrades at indices 1 and 2 are regenerated from their
			// save strings and added to h.
			foreach(Crewmen c in hasUpgrades){
				foreach(Crewmen h in CrewmenManager.getAllCrewmen()){
					if(h.id == c.id && c.GetAllUpgrades().Count != h.GetAllUpgrades().Count){
						for(int x = 0; x < c.GetAllUpgrades().Count; x ++){
							if(x >= h.GetAllUpgrades().Count){
								h.addUpgrade(MasterItemGenerator.GenerateUpgradeByString(c.GetAllUpgrades()[x].saveString));
							}
						}
					}
				}
			}
			// At tutorial levels 8 and 9, the objective panel is pinned to the left edge and the
			// space map to the bottom centre.
			if(!TutorialManager.TutorialComplete()){
				if(TutorialManager.TutorialLevel() == 8 || TutorialManager.TutorialLevel() == 9){
					TutorialManager.SetCountDown(120);
					UI_Objective.Clear();
					UI_Objective.show(s);
					UI_Objective.GetInstance().x = -(Futile.screen.width / 2) + UI_Objective.GetInstance().width / 2;
					UI_Objective.GetInstance().y = -(UI_Objective.GetInstance().height / 2);
					UI_Objective.newMessages("You've made it back into space. Acclimate yourself to your new ship.");
					UI_Space.Main().Map().x = UI_Space.Main().width / 2 - UI_Space.Main().Map().width / 2;
					UI_Space.Main().Map().y = -(UI_Space.Main().height / 2) + UI_Space.Main().Map().height / 2;
					foreach(Crewmen c in CrewmenManager.getAllCrewmen()){
						c.setHealth(c.getHealth());
					}
				}
			}

			// Crewman 0 may have been hidden during tutorial level 0, so it is made visible again.
			CrewmenManager.getCrewmanByIndex(0).isVisible = true;
			SaveDataManager.tempSaveGame();
			SaveDataManager.aSaveFileWasSelected(4);
			List<string> lol = new List<string>();
			lol.Add("-Orbit: stable.");
			lol.Add("-Pressure and O2 levels normalized.");
			lol.Add("-crew armor repaired");
			TextAlertManager.newDetailsAlert(lol);

			// On the last level, the space scene gets three hidden updates, is torn down, and the
			// game switches to Outro_load instead of showing space.
			if(level.isLastLevel){
				SaveDataManager.tempSaveGame();
				s.isVisible = false;
				for(int i = 0; i < 3; i++){
					s.update ();
				}
				s.RemoveListenForUpdate();
				s.clearCurrentGame ();
				s.RemoveAllChildren();
				s.RemoveFromContainer();
				LoadingScreen.Hide ();
				SceneManager.switchToNewScene(new Outro_load());
				return;
			}
			s.returningFromPlanet = true;
			UI_Space.Main().Map().loadAtPlanet = true;
			UI_Space.Main().Map().checkEvents = true;
		}
	}

	public static PlanetLevel getLevel(){
		return level;
	}

	public static void shakeScreenFiringGun(Vector2 v, float dmg){
		getLevel().shakeScreenFiringGun(v, dmg);
	}

	/// <summary>
	/// Returns the point a fraction t of the way from p0 to p1, and returns p0 when the two
	/// coincide, which avoids dividing by zero. For example, p0 (0,0), p1 (3,4), t 0.5: m is 5, b
	/// is (0.6,0.8), result (1.5,2).
	/// </summary>
	private Vector2 IntermediatePoint(Vector2 p0, Vector2 p1, float t){
		Vector2 a = p1 - p0;
		float m = a.magnitude;
		if (m == 0){
			return p0;
		}
		else{
			Vector2 b = a / m;
			return p0 + b * (m * t);
		}
	}

	/// <summary>
	/// Drives one crewman from keyboard or gamepad while manualControl is on. Every call cancels
	/// pathing and the attack state, then sets speeds: ladders for vertical movement, runSpeed
	/// horizontally, Z to jump, X to fire and E to interact.
	/// </summary>
	private void playerControls(Crewmen player){
		// Only a crewman on the area map can be controlled; crew inside the ship are ignored.
		if(player.container != level.area.map){
			return;
		}
		level.centerCamera(player.GetPosition());
		level.centerCamera(player.GetPosition());
		player.clearPath();
		player.clearTempSprites();
		player.isAttacking = false;
		if(player.needsPath){
			player.needsPath = false;
		}
		if(player.pathsprite != null){
			player.pathsprite.RemoveFromContainer();
			player.pathsprite.Clear();
			player.pathsprite = null;
		}
			
		// ladder means "look for a ladder to hold". It starts true for a crewman already on a
		// ladder, so one who climbs out of every ladder's box is detached below.
		bool ladder = false;
		if(player.onLadder){
			ladder = true;
		}
		if(Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow) || Input.GetAxis("Vertical") > 0){
			if(player.onLadder){
				player.yspeed += 1.4f;
				player.clearUsing();
			}else{
				if(Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow) || Input.GetAxis("Vertical") < 0){
					ladder = true;
				}
			}
		}else if(Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow) || Input.GetAxis("Vertical") < 0){
			if(player.onLadder){
				player.yspeed += -1.4f;
				player.clearUsing();
			}else{
				if(Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow) || Input.GetAxis("Vertical") < 0){
					ladder = true;
				}
			}
		}
		if(ladder){
			foreach(ladder s in level.area.getLadders()){
				// The test point is one unit above the crewman's lower edge, taking y as the
				// centre. Grabbing a ladder snaps desiredPosition.x to the ladder's x.
				if(s.boundingBox().Contains(new Vector2(player.x, player.y - player.height / 2 + 1))){
					player.onLadder = true;
					player.manualLadder = true;
					player.desiredPosition.x = s.x;
					ladder = false;
					break;
				}
			}
			if(ladder){
				player.onLadder = false;
				player.manualLadder = false;
			}
		}
		// Z or gamepad button 2 lets go of the ladder.
		if(Input.GetKey(KeyCode.Z) || Input.GetKeyDown(KeyCode.Joystick1Button2)){
			player.onLadder = false;
			player.manualLadder = false;
		}
		if(!player.onLadder){
			if(player.manualLadder){
				player.manualLadder = false;
			}
		}
		// Pressing a direction while stopped or moving the other way sets full runSpeed at once.
		// Releasing it slows the crewman by a quarter of runSpeed per call, clamped at zero. For
		// example, runSpeed 1.6 gives 1.6, 1.2, 0.8, 0.4, 0.
		if(!player.onLadder){
			if(checkGoRightKey() && player.xspeed <= 0){
				player.xspeed = player.runSpeed;
				player.itemToUse = "";
				player.faceRight();
			}else if(!checkGoRightKey() && player.xspeed > 0){
				player.xspeed -= player.runSpeed / 4;
				if(player.xspeed < 0){
					player.xspeed = 0;
				}
			}
			if(checkGoLeftKey() && player.xspeed >= 0){
				player.xspeed = -player.runSpeed;
				player.itemToUse = "";
				player.faceLeft();
			}else if(!checkGoLeftKey() && player.xspeed < 0){
				player.xspeed += player.runSpeed / 4;
				if(player.xspeed > 0){
					player.xspeed = 0;
				}
			}
		}
		// A jump sets an upward speed of 5, and only from the ground.
		if(player.onGround){
			if(Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Joystick1Button1)){
				player.yspeed = 5f;
				player.onLadder = false;	
			}
		}
		// Letting go of jump while rising faster than 2.2 cuts the speed to 1.2, which gives a
		// shorter hop.
		if(player.yspeed > 2.2f){
			if(!Input.GetKey(KeyCode.Z) && !Input.GetKey(KeyCode.Joystick1Button1)){
				player.yspeed = 1.2f;
			}
		}
		if(!player.onLadder){
			if(Input.GetKey(KeyCode.X) || Input.GetKey(KeyCode.Joystick1Button2)){
				player.isAttacking = true;
				player.itemToUse = "atk";
				player.shootGun(level.area.map);
			}
		}
		if(!player.onLadder){
			// When the fire key is released, the gun is reset with unshoot and then fired once
			// more.
			if(Input.GetKeyUp(KeyCode.X) || Input.GetKeyUp(KeyCode.Joystick1Button2)){
				player.unshoot();
				player.isAttacking = true;
				player.itemToUse = "atk";
				player.shootGun(level.area.map);
			}
		}

		// Interaction takes the first match in priority order: a free resource whose box contains
		// the crewman's position, then an NPC that trades, talks, sells ships or acts as an agency
		// and overlaps the crewman, then an interactable special tile.
		if(Input.GetKeyUp(KeyCode.E) || Input.GetKeyUp(KeyCode.Joystick1Button3)){
			
			bool handled = false;

			foreach(CRinteractable o in level.area.resources){
				if(!o.inUse){
					if(o.boundingBox().Contains(player.GetPosition())){
						handled = true;
						player.stopAll ();
						player.clearUsing();
						player.itemToUse = o.id;
						o.user = player.id;
						player.isUsingStation = true;
						break;
					}
				}
			}
				
			if(!handled){
				foreach(NPC n in level.area.npcs){
					if(n.isTrader || n.canTalk || n.isShipyard || n.isAgency){
						if(n.boundingBox().CheckIntersect(player.boundingBox())){
							player.itemToUse = n.id;
							handled = true;
							break;
						}
					}
				}
			}
			if(!handled){
				foreach(specialTile s in level.area.getSpecialTiles()){
					if(s.canInteract){
						if(s.boundingBox().CheckIntersect(player.boundingBox())){
							handled = true;
							player.itemToUse = s.id;
							break;
						}
					}
				}
			}
		}

		// Any movement cancels inUse.
		if(player.inUse){
			if(player.xspeed != 0 || player.yspeed != 0){
				player.inUse = false;
			}
		}
	}

	/// <summary>
	/// Counts the keyboard and a positive horizontal axis alike, so a gamepad stick also steers.
	/// </summary>
	private bool checkGoRightKey(){
		bool ret = false;
		if(Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow) || Input.GetAxis("Horizontal") > 0){
			ret = true;
		}
		return ret;
	}
	private bool checkGoLeftKey(){
		bool ret = false;
		if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow) || Input.GetAxis("Horizontal") < 0){
			ret = true;
		}
		return ret;
	}

	/// <summary>
	/// Needs an existing instance. It returns null until Initilize has set ship.
	/// </summary>
	public static Ship getship(){
		return instance.ship;
	}

	/// <summary>
	/// Runs each frame before touchdown. It lowers the ship, spawns dust, moves the camera and
	/// checks the ship's obstacle tiles against the drop point. The first tile within 4 units ends
	/// the landing, and all touchdown work (rattle, save, music, deserters, random event) happens
	/// in that same frame.
	/// </summary>
	private void handleLandings(){
		if(!landed){
			// A ship at or below 0 counts as not yet placed and is put half a screen above the
			// drop point. Tutorial level 8 starts it 24 above the drop point and level 0 one ship
			// height above.
			if(ship.y <= 0f){
				ship.y = level.area.dropPoint.y + Futile.screen.halfHeight;
				if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 8){
					ship.y = level.area.dropPoint.y + 8 + 16;
				}else if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 0){
					ship.y = level.area.dropPoint.y + ship.height;
				}
			}

			float dd = Mathf.Abs(ship.y - level.area.dropPoint.y);
			// Tile column and row near the ship's centre in 16-unit tiles, with x shifted by half
			// the screen width plus 72. For example, bounding x 100, width 64 and half width 480
			// give (100+32+480+72)/16 = 42.75, floored to 42.
			int[] v = { (int)Mathf.Floor((ship.ADJboundingBox().x + ship.width / 2 + Futile.screen.halfWidth + 72) / 16), 
				(int)Mathf.Floor((ship.ADJboundingBox().y) / 16) };

			// Tiles are refreshed only outside the tutorial, over a span of twice the screen size
			// in tiles. For example, a 960-wide screen gives (960+32)/16 = 62, times 2 = 124
			// columns.
			if(TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 10){
				level.area.UpdateTilesForDistance(v, (int)((Futile.screen.width + 32) / 16) * 2, (int)((Futile.screen.height + 32) / 16) * 2);
				level.area.UpdateTilesForDistance(v, (int)((Futile.screen.width + 32) / 16) * 2, (int)((Futile.screen.height + 32) / 16) * 2);
			}

			// Dust becomes rarer with height. r is a random 0 to 99 plus an eighth of the
			// distance, so a ship 400 units up adds 50 and no ground puff can pass r < 50.
			// Landing-effect puffs also need r above 15 and a non-empty landingEffect.
			float r = UnityEngine.Random.Range(0, 100);
			r += dd / 8;
			if(r < 50){
				Vector2 pos = new Vector2(ship.ADJboundingBox().x + ship.width / 2 + UnityEngine.Random.Range(-ship.width / 2, ship.width / 2), level.area.dropPoint.y);
				float modd = 16;
				if(pos.x < ship.ADJboundingBox().x + ship.width / 2){
					modd = -16;
				}
				string end = null;
				if(level.area.swapLand != ""){
					end = level.area.swapLand + UnityEngine.Random.Range(1,6);
				}
				SpecialFX.generateSmokePuff(pos, new Vector2(pos.x + modd, pos.y), landspeed / 2, level.area.map, 0, 0, end);
			}
			if(level.area.landingEffect != "" && r > 15){
				Vector2 pos = new Vector2(ship.ADJboundingBox().x + ship.width / 2 + UnityEngine.Random.Range(-ship.width / 2, ship.width / 2), ship.ADJboundingBox().y - ship.height / 2);
				float modd = 16;
				if(pos.x < ship.ADJboundingBox().x + ship.width / 2){
					modd = -16;
				}
				// Random.Range with ints excludes 6, so boii is 1 to 5 and picks one of five
				// effect variants.
				int boii = UnityEngine.Random.Range(1,6);
				if(boii > 5){
					boii = 5;
				}
				SpecialFX.generateSmokePuff(pos, new Vector2(pos.x + modd, pos.y), landspeed / 2, level.area.map, 0, 0, level.area.landingEffect + boii);
			}

			// Tutorial level 8 pins the ship over the drop point and centres the camera on crewman
			// 0 instead of following the ship.
			if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 8){
				ship.x = level.area.dropPoint.x - ship.width / 2;
				landingSound = true;
				level.movedTheCamera = false;
				level.centerCamera(CrewmenManager.getCrewmanByIndex(0).GetPosition());
				level.movedTheCamera = false;
				level.centerCamera(CrewmenManager.getCrewmanByIndex(0).GetPosition());
				level.movedTheCamera = false;
			}else{
				level.movedTheCamera = false ;
				level.MoveCamera(new Vector2(ship.x + ship.width / 2, ship.y));
				level.movedTheCamera = false ;
			}
			// The descent scales with modspeed and deltaTime, while landspeed itself decays per
			// frame. Starting from 3, it reaches the 0.5 floor after about 357 frames.
			ship.y -= landspeed * SettingsManager.modspeed * Time.deltaTime;
			landspeed -= 0.007f;
			if(landspeed < 0.5f){
				landspeed = 0.5f;
			}
			// Tracks the nearest obstacle tile's distance to the ground, which triggers the
			// landing gear sound within 600.
			float lastLocMin = 10000000000;
			foreach(TMXTile t in ship.obstacles.tiles){
				// The tile position is converted from the ship's map space into the area map
				// before it is compared with the drop point.
				float d = Mathf.Abs(level.area.map.OtherToLocal (ship.map,t.GetPosition()).y - level.area.dropPoint.y);
				if(d < lastLocMin){
					lastLocMin = d;
				}
				// Touchdown. Crash areas rattle both the level and the ship hard; noCrash areas
				// only rattle the ship lightly.
				if(d <= 4){
					d = -99999;
					if(!level.area.noCrash){
						level.setAndRattleLevel(50);
						ship.setAndRattleShip(15);
					}else{
						ship.setAndRattleShip(2.5f);
					}
					landed = true;
					landspeed = 0;
					SaveDataManager.tempSaveGame();
					// Unlocks an achievement when exactly one crewman is aboard or on the surface
					// at touchdown, once the tutorial is complete.
					if(TutorialManager.TutorialComplete()){
						int a = 0;
						foreach(Crewmen c in CrewmenManager.getAllCrewmen()){
							if(c.container == ship.map || c.container == level.area.map){
								a += 1;
							}
						}
						if(a == 1){
							SteamConnector.SetAchievements("achievement_06");
						}
					}

					// Music loops only on worlds visited before and only when noRandomMusic is
					// off. The world is then recorded as visited.
					if(level.area.musicString != ""){
						bool loop = true;
						if(!StatsAndModiferManager.VisitedWorld(level.area.saveString)){
							loop = false;
						}
						if(level.area.noRandomMusic){
							loop = false;
						}
						CRSoundManager.playMusics(level.area.musicString, loop);
						StatsAndModiferManager.AddVisitedWorld(level.area.saveString);
					}
					if(level.area.saveString == "gadaad"){
						SteamConnector.SetAchievements("achievement_18");
					}

					// Spawns one ground puff per 4 units of ship width. For example, a 128-wide
					// ship gives 32 puffs.
					for(int i = 0; i < ship.width / 4; i++){
						string end = null;
						if(level.area.swapLand != ""){
							end = level.area.swapLand + UnityEngine.Random.Range(1,6);
						}
						Vector2 pos = new Vector2(ship.ADJboundingBox().x + ship.width / 2 + 
							UnityEngine.Random.Range(-ship.width / 2, ship.width / 2), level.area.dropPoint.y);
						float modd = 16;
						if(pos.x < ship.ADJboundingBox().x + ship.width / 2){
							modd = -16;
						}
						SpecialFX.generateSmokePuff(pos, new Vector2(pos.x + modd, pos.y), landspeed / 2, level.area.map, 0, 0, end);
					}

					// Every crewman except index 0 who is aboard the ship and hatesLife deserts.
					List<Crewmen> toMurder = new List<Crewmen>();
					foreach(Crewmen c in CrewmenManager.getAllCrewmen()){
						if(CrewmenManager.getAllCrewmen().IndexOf(c) != 0){
							if(c.container == ship.map){
								if(c.hatesLife()){
									toMurder.Add(c);
								}
							}
						}
					}
					if(toMurder.Count > 0){
						string murderstr = "";
						// Up to two deserters are named, each followed by the separator. Two crew
						// "A B" and "C D" give "A B, C D, have left your fleet...", and one gives
						// "A B has left...". Three or more are reported only as a count.
						if(toMurder.Count <= 2){
							string extia = ", ";
							string verb = "have";
							if(toMurder.Count == 1){
								extia = " ";
								verb = "has";
							}
							for(int i = 0; i < toMurder.Count; i++){
								toMurder[i].setHealth(0);
								toMurder[i].isVisible = false;
								toMurder[i].itemToUse = "quit";
								murderstr += toMurder[i].firstName;
								if(toMurder[i].lastName != "" && toMurder[i].lastName != " "){
									murderstr = murderstr + " " + toMurder[i].lastName + extia;
								}else{
									murderstr += extia;
								}
							}
							murderstr = murderstr + verb + " left your fleet due to poor working conditions.";
						}else{
							murderstr = toMurder.Count + " crewmen have left your fleet due to poor working conditions";
						}
						CRevent dwwwww = new CRevent();
						dwwwww.isTextEvent = true;
						dwwwww.eventTitle = "Deserters";
						dwwwww.numberOfOptions = 1;
						dwwwww.eventText = murderstr;
						dwwwww.option1 = "Understood.";
						dwwwww.isLeave = true;
						dwwwww.BadSound();
						dwwwww.leaveOPtion = 1;
						dwwwww.eventAnimation = "crewleave";
						EventsManager.setEvent(dwwwww);
						UI_Events ppp = new UI_Events(dwwwww);
						Futile.stage.AddChild(ppp);
						ppp.sortZ = 105;
					}

					// With no event pending and the area having events, there is an 11 in 100
					// chance (0 to 10) of a random area event, and it is skipped if already used.
					int chance = UnityEngine.Random.Range(0,100);
					if(!EventsManager.hasEvent() && level.area.events != null && level.area.events.Count > 0 && chance <= 10){
						int indexOf = UnityEngine.Random.Range(0,level.area.events.Count);
						if(!StatsAndModiferManager.eventAlreadyUsed(level.area.events[indexOf].eventSaveName)){
							EventsManager.setEvent(level.area.events[indexOf]);
							UI_Events ass = new UI_Events(level.area.events[indexOf]);
							Futile.stage.AddChild(ass);
							ass.sortZ = 105;
						}
					}
					// Returning here skips the landing-gear sound and the descent rattle on the
					// touchdown frame.
					return;
				}
			}
			// landingSound makes the gear sound play once per landing.
			if(lastLocMin <= 600 && !landingSound){
				landingSound = true;
				CRSoundManager.playSoundEffect ("Landing_Gear");
			}
			if(!level.isBeingRattled && !landed){
				if(TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() > 8){
					level.setAndRattleLevel(5);
				}
			}
		}
	}

	/// <summary>
	/// Steps the tutorial each frame until it is complete, branching by level: 8 is repair and
	/// board, 13 and 14 disembark, 15 trade, and below 3 the opening move, job, select and board
	/// lessons. Any level up to 13 in the "homebase" area first jumps to 14.
	/// </summary>
	public void TutorialUpdate(){
		if(UI_Objective.Active()){
			UI_Objective.Update();
		}
		TutorialManager.Update();
		UI_Planets.UpdateUIBasedonTutorial();
		if(TutorialManager.TutorialLevel() <= 13){
			if(level.area.saveString == "homebase"){
				TutorialManager.UpdateTutorialLevel(14);
			}
		}
		// The repair event is requested once for each crewman found aboard the ship.
		if(TutorialManager.TutorialLevel() == 8){
			foreach(Crewmen c in CrewmenManager.getAllCrewmen()){
				if(c.container == ship.map){
					EventsManager.GenerateAndRunEventByString("tutorialrep");
				}
			}
			// The ship counts as ready when no resources, leaks or arrows remain. An arrow is then
			// placed on the launch button.
			if(level.getAllResources().Count <= 0 && ship.leaks.Count <= 0 && TutorialManager.GetArrows().Count <= 0){
				TextAlertManager.newHUDdetailstring("Ship ready! Board your ship and take off");
				UI_MinorUpdates.NewUpdate("The ship is repaired. You can board it and take off.");
				TutorialManager.ClearArrows();
				TutorialArrow nww = new TutorialArrow(0);
				nww.y -= 20;
				UI_Planets.Buttons().launchbtn.AddChild(nww);
				TutorialManager.AddTutorialArrow(nww);
			}
		}else if(TutorialManager.TutorialLevel() == 14 || TutorialManager.TutorialLevel() == 13){
			if(landed){
				EventsManager.GenerateAndRunEventByString("tutorialdisembark");
				TutorialManager.UpdateTutorialLevel(15);
			}
		}else if(TutorialManager.TutorialLevel() == 15){
			if(!TutorialManager.usedTrade && UI_Trade.active()){
				TutorialManager.ClearArrows();
				TutorialManager.usedTrade = true;
			}
			if(!TutorialManager.usedTrade){
				if(StatsAndModiferManager.getMapLevel() > 0){
					EventsManager.GenerateAndRunEventByString("tutorialtrade");
					if(EventsManager.hasEvent()){
						TutorialManager.ClearArrows();
						TutorialArrow nw = new TutorialArrow(2);
						level.GetNPCById("hqbuysell").AddChild(nw);
						nw.sortZ = 100;
						nw.y = level.GetNPCById("hqbuysell").height / 2 + nw.height / 2 + 1;
						TutorialManager.AddTutorialArrow(nw);
					}
				}
			}
		}else if(TutorialManager.TutorialLevel() < 3){
			// Below level 3, the last two crew entries are the tutorial pair. Once both are inside
			// the ship map, takeOff is set and the rest of the step is skipped.
			if(CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 2).container == ship.map && CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).container == ship.map){
				takeOff = true;
				return;
			}
			// The countdown drops by 0.1 times modspeed times deltaTime only after the black cover
			// and the loading screen are gone. Meanwhile the camera follows the last crewman.
			if(TutorialManager.GetCountdown() > 0f){
				if(black.alpha <= 0f && !LoadingScreen.Active()){
					TutorialManager.SetCountDown(TutorialManager.GetCountdown() - (0.1f * SettingsManager.modspeed * Time.deltaTime));
					level.OverrideCenterCamera(CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).GetPosition());
				}
				return;
			}
			if(UI_Comms.Active() && UI_Objective.Active()){
				UI_Objective.Clear();
				if(!triggerJobSearch){
					triggerJobSearch = true;
				}
			}
			if(!UI_Comms.Active()){
				if(!tutorialJob){
					// The job lesson counts as done at Sakari zone level 2. Walking past x 384
					// with no objective shown brings up the job hint, and passing between 372 and
					// 376 clears it.
					if(StatsAndModiferManager.getPlanetZoneLevel("Sakari") >= 2){
						tutorialJob = true;
						UI_Objective.Clear();
					}
					if(CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).x > 372 && CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).x < 376){
						UI_Objective.Clear();
					}
					if(!UI_Objective.Active() && CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).x > 384){
						UI_Objective.Clear();
						UI_Objective.show(this);
						UI_Objective.GetInstance().x = Futile.screen.halfWidth - UI_Objective.GetInstance().width / 2 - 2;
						UI_Objective.GetInstance().y = Futile.screen.halfHeight - UI_Objective.GetInstance().height / 2 - 2;
						UI_Objective.newMessages("Go see if some of the locals have chores that need to be done. Your crewmen needs work!");
					}
				}else if(!tutorialControl){
					if(CrewmenManager.getSelectedCrewmen() != null && CrewmenManager.getSelectedCrewmen().Count > 1){
						tutorialControl = true;
						UI_Objective.Clear();
						TutorialManager.ClearArrows();
					}
					// If the second-to-last entry is not a dronecopter, the last crewman is
					// removed, a drone is added 32 units to its right, and the crewman is re-added
					// to the list after the drone.
					if(CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 2).race != "dronecopter"){
						CrewmenManager.clearSelection();
						Crewmen min = CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1);
						CrewmenManager.RemoveCrewman(min);
						Crewmen bwww = CrewGenerator.GenerateRandomDroneCopter();
						CrewmenManager.addCrewmanToGame(bwww);
						bwww.RemoveFromContainer();
						level.area.map.AddChild(bwww);
						bwww.sortZ = 4.5f;
						bwww.setTotallyAtPosition(min.GetPosition());
						bwww.x += 32;
						bwww.desiredPosition.x += 32;
						CrewmenManager.AddCrewmenToList(min);
						UI_Objective.Clear();
						UI_Objective.show(this);
						UI_Objective.GetInstance().x = Futile.screen.halfWidth - UI_Objective.GetInstance().width / 2 - 2;
						UI_Objective.GetInstance().y = Futile.screen.halfHeight - UI_Objective.GetInstance().height / 2 - 2;
						UI_Objective.newMessages("Select BOTH this drone copter and your crewmen by holding left click, and dragging a box around them.");
						TutorialArrow shittt = new TutorialArrow(2);
						bwww.AddChild(shittt);
						shittt.y += bwww.height / 2;
						shittt.y += 1;
						TutorialArrow shittt2 = new TutorialArrow(2);
						min.AddChild(shittt2);
						shittt2.y += bwww.height / 2;
						shittt2.y += 1;
						TutorialManager.AddTutorialArrow(shittt);
						TutorialManager.AddTutorialArrow(shittt2);
						FXObject e3 = new FXObject();
						e3.callLevelUpEffect();
						bwww.AddChild(e3);
						SpecialFX.runSpecialEffect(e3);
					}
				}else if(!tutorialBoard){
					// The boarding lesson starts once the Sakari zone level reaches 5.
					if(StatsAndModiferManager.getPlanetZoneLevel("Sakari") >= 5){
						tutorialBoard = true;
						UI_Objective.Clear();
						UI_Objective.show(this);
						UI_Objective.GetInstance().x = Futile.screen.halfWidth - UI_Objective.GetInstance().width / 2 - 2;
						UI_Objective.GetInstance().y = Futile.screen.halfHeight - UI_Objective.GetInstance().height / 2 - 2;
						UI_Objective.newMessages("Place selected crewmen in front of ship,  Right click inside ship to board. Board your crewmen and drone");
					}
				}
			}
			// While the last crewman is unselected, the select hint appears until the move lesson
			// is done and its selector keeps animating.
			if(!CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).isSelected){
				if(!CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).showLeftClick){
					if(!tutorialMOve){
						UI_Objective.Clear();
						UI_Objective.show(this);
						UI_Objective.GetInstance().x = Futile.screen.halfWidth - UI_Objective.GetInstance().width / 2 - 2;
						UI_Objective.GetInstance().y = Futile.screen.halfHeight - UI_Objective.GetInstance().height / 2 - 2;
						UI_Objective.newMessages("Time for this crewmen to begin its journey. You can select crewmen with left mouse click, or hit tab");
					}
				}
				CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).showLeftClick = true;
				CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).GetSelector().animate();
				if(TutorialManager.GetArrows().Count > 0){
					if(!tutorialMOve){
						TutorialManager.ClearArrows();
					}
				}
			}else{
				CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).GetSelector().ShowSelector();
				if(!tutorialMOve){
					// The move lesson places an arrow 86 left and 4 below the first use-animation
					// tile, topped with a right-click icon. When the crewman's box touches that
					// arrow, the lesson completes and an achievement is unlocked.
					if(TutorialManager.GetArrowCount() <= 0){
						TutorialArrow vv = new TutorialArrow(2);
						for(int i = 0; i < level.area.getSpecialTiles().Count; i++){
							if(level.area.getSpecialTiles()[i].cuesUseAnimation){
								vv.x = level.area.getSpecialTiles()[i].x - 86;
								vv.y = level.area.getSpecialTiles()[i].y - 4;
								break;
							}
						}
						CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).container.AddChild(vv);
						vv.sortZ = 4;
						CRobject wd = new CRobject();
						wd.setSprite("rightClickIcon");
						wd.y = vv.height / 2 + 1 + wd.height / 2;
						vv.AddChild(wd);
						TutorialManager.AddTutorialArrow(vv);
						UI_Objective.Clear();
						UI_Objective.show(this);
						UI_Objective.GetInstance().x = Futile.screen.halfWidth - UI_Objective.GetInstance().width / 2 - 2;
						UI_Objective.GetInstance().y = Futile.screen.halfHeight - UI_Objective.GetInstance().height / 2 - 2;
						UI_Objective.newMessages("You can move selected crewmen with a right click");
					}else{
						if(CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).boundingBox().CheckIntersect(
							TutorialManager.GetArrows()[0].boundingBox())){
							CRSoundManager.playSoundEffect("gotcoin");
							tutorialMOve = true;
							TutorialManager.ClearArrows();
							SteamConnector.SetAchievements("achievement_01");
							FXObject f = new FXObject();
							f.callWallDust();
							f.SetPosition(CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).GetPosition());
							CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).container.AddChild(f);
							SpecialFX.runSpecialEffect(f);
							UI_Objective.Clear();
							UI_Objective.show(this);
							UI_Objective.GetInstance().x = Futile.screen.halfWidth - UI_Objective.GetInstance().width / 2 - 2;
							UI_Objective.GetInstance().y = Futile.screen.halfHeight - UI_Objective.GetInstance().height / 2 - 2;
							UI_Objective.newMessages("You can command selected crewmen to explore, or even talk to other units with a right click");
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Each call lowers every revealed fog tile's alpha by 0.05, so a tile at 1 is gone after 20
	/// calls. Finished tiles are collected first and removed after the loop, so the list is never
	/// changed while it is being indexed.
	/// </summary>
	public void HandleFOW(){
		if(level.area.revealedTiles.Count > 0){
			List<FoW> clear = null;
			for(int i = 0; i < level.area.revealedTiles.Count; i++){
				level.area.revealedTiles[i].alpha -= 0.05f;
				level.area.revealedTiles[i].runanim();
				if(level.area.revealedTiles[i].alpha <= 0){
					level.area.revealedTiles[i].RemoveFromContainer();
					level.area.revealedTiles[i].RemoveAllChildren();
					if(clear == null){
						clear = new List<FoW>();
					}
					clear.Add(level.area.revealedTiles[i]);
				}
			}
			if(clear != null){
				for(int i = 0; i < clear.Count; i++){
					level.area.revealedTiles.Remove(clear[i]);
				}
				clear.Clear();
			}
		}
	}

	/// <summary>
	/// Applies the same descent as handleLandings to another fleet ship, using the shared
	/// landspeed. It returns true for the main ship or a ship already landed, and false while
	/// descending and on the touchdown frame itself, so callers see true from the next frame on.
	/// </summary>
	public bool LandExternalShip(Ship newship){
		if(newship == ship){
			return true;
		}
		if(!newship.landed){
			if(newship.y <= 0f){
				newship.y = level.area.dropPoint.y + Futile.screen.halfHeight;
			}

			float dd = Mathf.Abs(ship.y - level.area.dropPoint.y);
			int[] v = { (int)Mathf.Floor((newship.ADJboundingBox().x + newship.width / 2 + Futile.screen.halfWidth + 72) / 16), 
				(int)Mathf.Floor((newship.ADJboundingBox().y) / 16) };

			level.area.UpdateTilesForDistance (v, (int)((Futile.screen.width + 32) / 16) * 2, (int)((Futile.screen.height + 32) / 16) * 2);
			level.area.UpdateTilesForDistance (v, (int)((Futile.screen.width + 32) / 16) * 2, (int)((Futile.screen.height + 32) / 16) * 2);

			float r = UnityEngine.Random.Range(0, 100);
			r += dd / 8;
			if(r < 50){
				Vector2 pos = new Vector2(newship.ADJboundingBox().x + newship.width / 2 + UnityEngine.Random.Range(-newship.width / 2, newship.width / 2), level.area.dropPoint.y);
				float modd = 16;
				if(pos.x < newship.ADJboundingBox().x + newship.width / 2){
					modd = -16;
				}
				string end = null;
				if(level.area.swapLand != ""){
					end = level.area.swapLand + UnityEngine.Random.Range(1,6);
				}
				SpecialFX.generateSmokePuff(pos, new Vector2(pos.x + modd, pos.y), landspeed / 2, level.area.map, 0, 0, end);
			}
			if(level.area.landingEffect != "" && r > 15){
				Vector2 pos = new Vector2(newship.ADJboundingBox().x + newship.width / 2 + UnityEngine.Random.Range(-newship.width / 2, newship.width / 2), newship.ADJboundingBox().y - newship.height / 2);
				float modd = 16;
				if(pos.x < newship.ADJboundingBox().x + newship.width / 2){
					modd = -16;
				}
				int boii = UnityEngine.Random.Range(1,6);
				if(boii > 5){
					boii = 5;
				}
				SpecialFX.generateSmokePuff(pos, new Vector2(pos.x + modd, pos.y), landspeed / 2, level.area.map, 0, 0, level.area.landingEffect + boii);
			}
			newship.y -= landspeed * SettingsManager.modspeed * Time.deltaTime;
			landspeed -= 0.007f;
			if(landspeed < 0.5f){
				landspeed = 0.5f;
			}
			foreach(TMXTile t in newship.obstacles.tiles){
				float d = Mathf.Abs(level.area.map.OtherToLocal (newship.map,t.GetPosition()).y - level.area.dropPoint.y);
				if(d <= 4){
					if(!level.area.noCrash){
						level.setAndRattleLevel(50);
						ship.setAndRattleShip(15);
					}else{
						newship.setAndRattleShip(2.5f);
					}
					newship.landed = true;
					for(int i = 0; i < newship.width / 4; i++){
						string end = null;
						if(level.area.swapLand != ""){
							end = level.area.swapLand + UnityEngine.Random.Range(1,6);
						}
						Vector2 pos = new Vector2(newship.ADJboundingBox().x + newship.width / 2 + 
							UnityEngine.Random.Range(-newship.width / 2, newship.width / 2), level.area.dropPoint.y);
						float modd = 16;
						if(pos.x < newship.ADJboundingBox().x + newship.width / 2){
							modd = -16;
						}
						SpecialFX.generateSmokePuff(pos, new Vector2(pos.x + modd, pos.y), landspeed / 2, level.area.map, 0, 0, end);
					}
					return false;
				}
			}
		}else{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Fast forward doubles the updates only while landed, not taking off, and with no pause,
	/// comms, event or yes/no dialog open.
	/// </summary>
	public void HandleSpeedCheck(){
		updateAmt = 1;
		if(UI_PauseButton.FastForward() && !PauseManager.pause && !PauseManager.tacticalPause && !UI_Comms.Active() && !EventsManager.hasEvent()
			&& landed && !isTakingOff() && !UI_Yesno.Active()){
			updateAmt = 2;
		}
	}

	private void ResourceChecker(){

	}
	/// <summary>
	/// One simulation step. It handles the final-level arrival of other ships, the loading
	/// sequence, Pachinko, events and takeoff confirmation, the fades, the camera, objectives, and
	/// then the crew, enemy, NPC and landing updates.
	/// </summary>
	public void UpdateMethod(){
		LoadingScreen.Update();
		UIBox.dragLock = false;
		// Any arrow key drops the camera's crew follow.
		if(Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow)){
			currentSelections = 9999;
		}
		if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)){
			if(!manualControl){
				if(Input.GetKey(KeyCode.UpArrow) && Input.GetKey(KeyCode.DownArrow) && Input.GetKey(KeyCode.LeftArrow) && Input.GetKey(KeyCode.RightArrow)){
					manualControl = true;
					TextAlertManager.newHUDdetailstring("SECRET CODE! Manual control! Selected crewmen may now be controlled. Z to Jump, X To Fire, Arrow Keys to move");
				}
			}
		}
		if(manualControl){
			if(CrewmenManager.hasSelectedACrewman() && CrewmenManager.getSelectedCrewmen() != null && CrewmenManager.getSelectedCrewmen().Count == 1){
				playerControls(CrewmenManager.getSelectedCrewmen()[0]);
			}
		}

		AtlasLoader.Update ();
		CRSoundManager.getInstance().update();
		if(UI_Log.Active()){
			if(UI_Log.GetAlpha() < 1){
				UI_Log.SetAlpha(1);
			}
		}
		// While lastLevelCounter is 999, the planet stays paused and every other ship on the area
		// map descends. Once none is still descending, their crew move to the main ship, are
		// placed 16 above the drop point under their old ship's x, and are pathed to the first
		// enemy. The counter then changes from 999, so this branch stops.
		if(AtlasLoader.LoadedAllAtlases && level != null && level.lastLevelCounter == 999){
			FPSlocker.Update();
			if(UI_Comms.Active()){
				UI_Comms.Update();
				return;
			}else{
				if(!PauseManager.pause){
					PauseManager.pause = true;
				}
			}

			level.rattleLevel();

			// update special fx's so you can see the leak fire until we remove it outright
			SpecialFX.updater();
			bool allLand = true;
			bool died = true;
			foreach(Ship s in ShipManager.getAllShips()){
				if(s != ship && s.container == level.area.map){
					allLand = LandExternalShip(s);
					if(!allLand){
						died = allLand;
					}
				}
			}
			// died starts true and turns false if any LandExternalShip call returns false, so
			// allLand is true only when no ship is still descending.
			allLand = died;
			if(allLand){
				foreach(Crewmen c in CrewmenManager.getAllCrewmen()){
					if(ShipManager.getShipByIndex(c.getCurrentShipIndex()).container == level.area.map){
						int oldIndex = c.getCurrentShipIndex();
						c.setCurrentShip(ship, 0);
						c.RemoveFromContainer();
						c.setTotallyAtPosition(new Vector2(ShipManager.getShipByIndex(oldIndex).x,level.area.dropPoint.y + 16));
						level.area.map.AddChild(c);
						c.sortZ = 5f;
						c.stopAll();
						c.clearAI();
						c.clearPath();
						// Pathing to the first enemy needs at least one enemy on the map.
						c.addPathPoint(PlanetEnemyManager.GetAllEnemies()[0].GetPosition());
						c.needsPath = true;
						c.setPlanetOptions();
					}
				}
				level.lastLevelCounter = -1986;
				PauseManager.pause = false;
			}else{
				level.centerCamera(level.area.dropPoint);
			}


			return;
		}
		if(PauseManager.pause){
			return;
		}
		if(loadSpacePhase){
			returnToSpace ();
			return;
		}

		// Loading runs across frames: loadMap is called until the map reports loadedall, and only
		// then does Initilize run.
		if(!loaded){
			if(AtlasLoader.LoadedAllAtlases){
				if(!mapp.loadedall){
					mapp.loadMap();
				}else{
					Initilize();
				}
			}
		}else{
			ResourceChecker();
			AStar.updatePaths();
			FPSlocker.Update();
			HandleFOW();
			// F8 saving works only when landed, not taking off, with the last save slot other than
			// 4, and outside the last level.
			if(landed && !isTakingOff() && StatsAndModiferManager.lastSaveUsed != 4  && !level.isLastLevel){
				if(Input.GetKeyUp(KeyCode.F8)){
					SaveDataManager.saveGameDataToNewFile(StatsAndModiferManager.lastSaveUsed);
					UI_Alert.NewAlert("Saved", "Game saved under file " + StatsAndModiferManager.lastSaveUsed);
				}
			}
			if(Pachinko.Active()){
				Pachinko.StaticUpdate();
				return;
			}

			if(!TutorialManager.TutorialComplete()){
				TutorialUpdate();
			}
			if(UI_Events.Active()){
				UI_Events.Update();
				return;
			}
			
			//handle take off ending
			if(takeOff && !confirmedTakeoff){
				if(!UI_Yesno.Active()){


					int count = 0;
					foreach(Crewmen c in CrewmenManager.getAllCrewmen()){
						if(c.container == level.area.map){
							count++;
						}
					}

					if(count <= 0){
						confirmedTakeoff = true;
					}else{
						UI_Yesno hri = new UI_Yesno("TAKE OFF?", ("There are " + count + " crew not on board! Take Off?"), false);
						AddChild(hri);
						hri.sortZ = 1000;
					}


				}else{
					if(!UI_Yesno.IsDecidingAugment()){
						UI_Yesno.Update();
						if(UI_Yesno.IsYes()){
							UI_Planets.ClearMenus();
							confirmedTakeoff = true;
							for(int i = 0; i < CrewmenManager.getAllCrewmen().Count; i++){
								if(CrewmenManager.getCrewmanByIndex(i).container == level.area.map){
									CrewmenManager.getCrewmanByIndex(i).clearAI();
									CrewmenManager.getCrewmanByIndex(i).clearPath();
									CrewmenManager.getCrewmanByIndex(i).clearTempSprites();
									CrewmenManager.getCrewmanByIndex(i).addPathPoint(getLevel().area.dropPoint);
									CrewmenManager.getCrewmanByIndex(i).needsPath = true;
								}
							}
							UI_Yesno.Clear();
						}else if(UI_Yesno.IsNo()){
							takeOff = false;
							confirmedTakeoff = false;
							UI_Yesno.Clear();
						}
					}
				}
				if(confirmedTakeoff){
					UI_Space_Crew.Clear();
					UI_Log.Clear();
					UI_Inventory.Clear();
				}
				return;
			}else if(!takeOff && LoadingScreen.Active()){
				LoadingScreen.Fade ();
				if(LoadingScreen.FadeDone()){
					LoadingScreen.Hide ();
				}
			}else if(black.alpha > 0 && !takeOff){
				black.alpha -= 0.03f * SettingsManager.modspeed * Time.deltaTime;
				if(black.alpha <= 0){
					statics.element = Futile.atlasManager.GetElementWithName("Atlases/1080static");
				}
			}else if(statics.alpha > 0){
				statics.alpha -= 0.08f * SettingsManager.modspeed * Time.deltaTime;
				ShipManager.getCurrentlyVisibleShip ().setAndRattleShip (1.5f);
			}
			// The camera follows the selected crew index until it gets within 2 units of it, then
			// drops the follow. A crewman who is not on the surface sends the camera to the drop
			// point instead.
			if(landed && !UI_Comms.Active()){
				if(CrewmenManager.hasSelectedACrewman() && CrewmenManager.getSelectedCrewmen() != null
					&& CrewmenManager.getSelectedCrewmen().Count > 0 && CrewmenManager.getSelectedCrewmen()[0].container == level.area.map){
					if(!takeOff && landed){
						if(cameraMoveSpeed != 0.75f){
							cameraMoveSpeed = 0.75f;
						}
						if(currentSelections == 9999){
							level.MoveCamera (level.prevCameraPos);
						}else{
							if(CrewmenManager.getCrewmanByIndex(currentSelections) != null){
								if(CrewmenManager.getCrewmanByIndex(currentSelections).container != level.area.map){
									level.centerCamera (level.area.dropPoint);
									if(currentSelections != 9999){
										if(Vector2.Distance(level.area.dropPoint, level.prevCameraPos) <= 2){
											currentSelections = 9999;
										}
									}
								}else{
									level.centerCamera (CrewmenManager.getCrewmanByIndex (currentSelections).GetPosition ());
									if(currentSelections != 9999){
										if(Vector2.Distance(CrewmenManager.getCrewmanByIndex(currentSelections).GetPosition(), level.prevCameraPos) <= 2){
											currentSelections = 9999;
										}
									}
								}
							}else{
								currentSelections = 9999;
							}
						}
					}
				}else if(!takeOff && landed){
					if(cameraMoveSpeed != 0.95f){
						cameraMoveSpeed = 0.95f;
					}
					if(currentSelections == 9999){
						level.MoveCamera (level.prevCameraPos);
					}else{
						if(CrewmenManager.getCrewmanByIndex(currentSelections) != null){
							if(CrewmenManager.getCrewmanByIndex(currentSelections).container != level.area.map){
								level.centerCamera (level.area.dropPoint);
							}else{
								level.centerCamera (CrewmenManager.getCrewmanByIndex (currentSelections).GetPosition ());
							}
						}else{
							currentSelections = 9999;
						}
					}
				}
			}

			if(level.isLastLevel){
				level.LastLevelUpdates();
			}

			// For planet-level objectives, the current progress is mirrored from the zone level
			// each frame.
			if(level.area.objectiveIsPL && level.objectiveCurrent != StatsAndModiferManager.getPlanetZoneLevel(level.area.objectivePlanet)){
				level.objectiveCurrent = StatsAndModiferManager.getPlanetZoneLevel(level.area.objectivePlanet);
			}
			// Completion runs once. Each reward and message is cleared after use, so a second pass
			// cannot grant it again.
			if(!level.finishedOffObjective){
				if(level.objectiveMax > 0 && level.objectiveCurrent >= level.objectiveMax){
					level.finishedOffObjective = true;
					if(level.area.completedString != ""){
						TextAlertManager.newHUDdetailstring(level.area.completedString);
						level.area.completedString = "";
					}
					if(level.area.objectiveIsGeneric){
						StatsAndModiferManager.addPlanetComplet(level.area.objectivePlanet);
					}
					if(level.area.reward > 0){
						StatsAndModiferManager.addDy(level.area.reward);
						level.area.reward = 0;
					}
					if(level.area.objectiveIsKill != ""){
						if(!level.isLastLevel){
							StatsAndModiferManager.addPlanetComplet(level.area.objectiveIsKill);
						}else{
							StatsAndModiferManager.addPlanetComplet("game");
						}
						level.area.objectiveIsKill  = "";
						Debug.Log("planet complete");
					}
					if(level.area.objectivePlanet != ""){
						StatsAndModiferManager.addPlanetComplet(level.area.objectivePlanet);
					}
					if(level.area.objectiveIsPL){
						StatsAndModiferManager.addPlanetComplet(level.area.objectivePlanet);
					}
					// Finishing the last level moves every crewman whose race is not "n/a" into
					// the ship, stops them, and swaps planet atlases for space atlases, so
					// returnToSpace runs next.
					if(level.isLastLevel){
						alpha = 0;

						ShipMenu.sortCrewToShips(ShipManager.getAllShips());
						for(int i = 0; i < CrewmenManager.getAllCrewmen().Count; i++){
							if(CrewmenManager.getCrewmanByIndex(i).race != "n/a"){
								CrewmenManager.getCrewmanByIndex(i).RemoveFromContainer();
								ship.map.AddChild(CrewmenManager.getCrewmanByIndex(i));
								CrewmenManager.getCrewmanByIndex(i).stopAll();
								CrewmenManager.getCrewmanByIndex(i).clearPath();
								CrewmenManager.getCrewmanByIndex(i).clearUsing();
								CrewmenManager.getCrewmanByIndex(i).clearAI();
							}
						}
						loadSpacePhase = true;
						for(int i = 0; i < level.area.AtlasesLoaded.Count; i++){
							AtlasLoader.RemoveAnAtlas(level.area.AtlasesLoaded[i]);
						}
						LoadSpaceAtlases();
						return;
					}
				}
			}

			if(!UI_Comms.Active()){
				// Until the mover step has run, tutorial level 0 hides crewman 0 and skips the
				// rest of this frame. After that, the level advances to 1 once both tutorial crew
				// are back inside the ship.
				if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 0 && landed){
					if(mover <= 0){
						if(TutorialManager.TutorialLevel() < 1){
							if(CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 1).container == ship.map && CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 2).container == ship.map){
								CrewmenManager.getCrewmanByIndex(CrewmenManager.getAllCrewmen().Count - 2).setTotallyAtPosition(ship.getSpecificRoom(2).centerPoint);
								CrewmenManager.clearSelection();
								TutorialManager.UpdateTutorialLevel(1);
							}
						}
					}else{
						CrewmenManager.getCrewmanByIndex(0).isVisible = false;
						mover = 0;
						return;
					}
				}

				// Time, crew, enemies and ships freeze while comms are open, but NPCs and coins
				// keep updating.
				StatsAndModiferManager.UpdateTime();
				CrewmenManager.update();
				PlanetEnemyManager.update(level.area.map);
				ShipManager.update();
			}
			level.updateNPCS();
			level.updateCoinsandItems();
			if(!UI_Comms.Active()){
				level.updateResourceNodes();
				level.updateSpecialtiles();
			}
			SpecialFX.updater();
			handleLandings();
			if(takeOff && landed && confirmedTakeoff){
				handleTakeoff();
			}
			if(level.isBeingRattled){
				level.rattleLevel();
			}
			handleDeaths();
			level.movedTheCamera = false;
		}
	}

	/// <summary>
	/// The per-frame callback. Space toggles the tactical pause, and F toggles fast forward after
	/// tutorial level 1. At tutorial level 8, takeoff is refused while the ship has leaks. The body
	/// then runs UpdateMethod updateAmt times.
	/// </summary>
	public void update(){
		if(AtlasLoader.LoadedAllAtlases){
			if(!takeOff){
				CrewDisplayManager.UpdateInstance();
				HoverInfoManager.update();
			}
			if(Input.GetKeyUp(KeyCode.Space)){
				if(!PauseManager.tacticalPause){
					PauseManager.tacticalPause = true;
				}else{
					PauseManager.tacticalPause = false;
				}

			}
			if(TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 1){
				if(Input.GetKeyUp(KeyCode.F)){
					UI_PauseButton.SetFastForward();
				}
			}

		}
		if(!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() == 8){
			if(takeOff){
				if(ShipManager.getShipByIndex(0).leaks != null && ShipManager.getShipByIndex(0).leaks.Count > 0){
					UI_Alert.NewAlert("!!!","Must repair ship before taking off");
					takeOff = false;
				}
			}
		}
		if(!isTakingOff() && !Pachinko.Active()){
			UI_Planets.Update();
		}
		HandleHotkeys();
		CRAstar.Update();
		// updateAmt 2 gives two UpdateMethod calls and cpy ends at 0. It is reset to 1, and
		// HandleSpeedCheck then picks 1 or 2 for the next frame.
		int cpy = updateAmt;
		for(int i = 0; i < updateAmt; i++){
			UpdateMethod();
			cpy -= 1;
		}
		updateAmt = cpy;
		if(updateAmt <= 0){
			updateAmt = 1;
		}
		HandleSpeedCheck();
		if(level != null){
			if(level.area != null){
				if(level.area.map != null){
					TileManager.Update(level.prevCameraPos,level.area.map.tiles);
				}
			}
		}
	}

	/// <summary>
	/// I, L and C toggle the inventory, log and crew panels, and O requests takeoff. All are
	/// ignored during takeoff or while text input is active.
	/// </summary>
	public void HandleHotkeys(){
		if(isTakingOff()){
			return;
		}
		if(CRTextInput.Active()){
			return;
		}

		if(Input.GetKeyUp(KeyCode.I)){
			if(!UI_Inventory.Active()){
				UI_Inventory u = new UI_Inventory();
				AddChild(u);
				u.sortZ = 101;
			}else{
				UI_Inventory.Clear();
			}
		}
		if(Input.GetKeyUp(KeyCode.L)){
			if(!UI_Log.Active()){
				UI_Log u = new UI_Log();
				AddChild(u);
				u.sortZ = 100;
			}else{
				UI_Log.Clear();
			}
		}
		if(Input.GetKeyUp(KeyCode.C)){
			if(!UI_Space_Crew.Active()){
				UI_Space_Crew u = new UI_Space_Crew();
				AddChild(u);
				u.sortZ = 101;
			}else{
				UI_Space_Crew.Clear();
			}
		}
		if(Input.GetKeyUp(KeyCode.O)){
			takeOff = true;
		}
	}

	/// <summary>
	/// Returns as soon as any crewman is assigned to ship 0, so crew loss is declared only when
	/// none is. After that, a left click clears the game and shows the game-over screen.
	/// </summary>
	public void handleDeaths(){
		if(PauseManager.pause){
			return;
		}
		if(!dead){
			for(int i = 0; i < CrewmenManager.getAllCrewmen().Count; i++){
				if(CrewmenManager.getCrewmanByIndex(i).getCurrentShipIndex() == 0){
					return;
				}
			}
			dead = true;
			TextAlertManager.newHUDdetailstring("All crewmen have died");
		}else{
			if(dead){
				if(Input.GetMouseButtonUp(0)){
					CrewmenManager.clearAll();
					level.RemoveAllChildren();
					level.area.map.clearAndCleanup();
					ShipManager.clearCurrentGame();
					RemoveAllChildren();
					RemoveListenForFixedUpdate();
					SceneManager.switchToNewScene(new GameOverScreen(false, true));
				}
			}
		}
	}

	/// <summary>
	/// Climbs at five times landspeed, and landspeed grows by 0.0002 per frame. Above one screen
	/// height minus two ship heights, the ship also drifts left. Past half a screen plus one ship
	/// height minus 16, the scene fades by 0.05 per frame, and at 0 it sets loadSpacePhase and
	/// swaps atlases.
	/// </summary>
	public void handleTakeoff(){
		if(landed){
			HoverInfoManager.update();
			if(!stoppedMusic){
				stoppedMusic = true;
				CRSoundManager.stopMusic ();
				CRSoundManager.playSoundEffect ("status_landfall");
				CRSoundManager.playSoundEffect("TakeOff_01");
			}
			level.MoveCamera(level.area.dropPoint);
			level.MoveCamera(level.area.dropPoint);
			level.centerCamera(level.area.dropPoint);
			ship.y += landspeed * 5f * SettingsManager.modspeed * Time.deltaTime;
			landspeed += 0.0002f;
			// At tutorial level 1, takeoff fades out the intro captain NPC while crewman 0 fades
			// back in.
			if(TutorialManager.TutorialLevel() == 1){
				if(CrewmenManager.getCrewmanByIndex(0).alpha < 1){
					level.GetNPCById("introcapt").alpha -= 0.08f * SettingsManager.modspeed * Time.deltaTime;
					CrewmenManager.getCrewmanByIndex(0).alpha += 0.05f * SettingsManager.modspeed * Time.deltaTime;
				}
			}
			float dd = Mathf.Abs(ship.y - level.area.dropPoint.y);
			float r = UnityEngine.Random.Range(0, 100);
			r += dd / 4;
			if(r < 35){
				Vector2 pos = new Vector2(ship.ADJboundingBox().x + ship.width / 2 + UnityEngine.Random.Range(-ship.width / 2, ship.width / 2), level.area.dropPoint.y);
				float modd = 16;
				if(pos.x < ship.ADJboundingBox().x + ship.width / 2){
					modd = -16;
				}
				SpecialFX.generateSmokePuff(pos, new Vector2(pos.x + modd, pos.y), landspeed / 2, level.area.map);
			}
			if(ship.y >= level.area.dropPoint.y + Futile.screen.height - ship.height * 2){
				ship.x -= landspeed * SettingsManager.modspeed * Time.deltaTime;
				landspeed += 0.0004f;
				if(!level.isBeingRattled){
					if(TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 8){
						level.setAndRattleLevel(4);
					}
				}
			}else{
				if(TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 8){
					if(!level.isBeingRattled){
						// Rattle falls as the climb speeds up. landspeed starts at 0 after
						// touchdown, so it stays below 0.05 (rattle 12) for about 250 frames, then
						// gives 6 up to 0.1, and 2 after that.
						if(landspeed < 0.05f){
							level.setAndRattleLevel(12);
						}else if(landspeed <= 0.1f && landspeed >= 0.05f){
							level.setAndRattleLevel(6);
						}else{
							level.setAndRattleLevel(2);
						}
					}
				}
			}
			if(ship.y > level.area.dropPoint.y + Futile.screen.halfHeight + ship.height - 16){
				alpha -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
				if(alpha <= 0){
					loadSpacePhase = true;
					// atlas Reduction

					for(int i = 0; i < level.area.AtlasesLoaded.Count; i++){
						AtlasLoader.RemoveAnAtlas(level.area.AtlasesLoaded[i]);
					}
					LoadSpaceAtlases();
				}
			}
		}
	}
}
