using System.Collections.Generic;
using UnityEngine;

// The in-space scene: the fleet and its crew, the HUD (UI_Space) with the starmap, and the space hotkeys.
public class SpaceManager : FContainer{
	private static SpaceManager instance;
	public static bool dead;
	public static bool flashStatic;
	public static bool ResetStars;
	public bool loaded;
	public bool returningFromPlanet;
	private bool skipTutorial;
	private bool menuWasOpen;
	private bool crewDead;
	private FSprite statics;
	private List<BGStar> stars;

	public SpaceManager(bool skipTutorial){
		instance = this;
		this.skipTutorial = skipTutorial;
		dead = false;
		flashStatic = false;
		ResetStars = false;
		shouldSortByZ = true;
		ListenForUpdate(update);
	}

	public static void clear(){
		if(instance != null){
			instance.RemoveListenForUpdate();
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;
		}
	}

	public void clearCurrentGame(){
		RemoveListenForUpdate();
		EventsManager.ClearSurroundingEvents();
		ShipManager.ClearBullets();
		UI_Combat.Clear();
		CrewmenManager.clearAll();
		ShipManager.clearCurrentGame();
		UI_Space.ClearInstance();
		RemoveAllChildren();
		if(instance == this){
			instance = null;
		}
	}

	public void Initilize(){
		PauseManager.pause = false;
		PauseManager.tacticalPause = false;
		PauseManager.softPause = false;
		// the game ids of the saves, which the planet saves are kept under
		SaveDataManager.loadAllSaveFiles();
		SaveDataManager.HandleOldGameIDS();
		HoverInfoManager hover = new HoverInfoManager();
		Futile.stage.AddChild(hover);
		hover.sortZ = 200;

		new StarmapManager();
		new ShipManager();
		new CrewmenManager();

		if(skipTutorial){
			// a new game that starts where the tutorial ends
			SaveDataManager.clearTempSave();
			SaveDataManager.aSaveFileWasSelected(9999);
			EventsManager.registerEventcomplete();
			StatsAndModiferManager.lastSaveUsed = 4;
			NewGameStats();
			TutorialManager.SetTutorialComplete();
			StatsAndModiferManager.tutorialComplete = true;
			UI_Space.LoadItemsFromSave();
			List<Ship> fleet = new List<Ship>();
			fleet.Add(ShipGenerator.generateShipByString("human_corvette_one"));
			AddFleet(fleet);
			Ship ship = ShipManager.getShipByIndex(0);
			STATIONnavigation1_human station = new STATIONnavigation1_human();
			station.x = 24;
			station.y = 40;
			station.powerUp();
			ship.addStationToShip(station);
			STATIONtactical1_human ss = new STATIONtactical1_human();
			ss.x = station.x + station.width;
			ss.y = 40;
			ss.powerUp();
			ship.addStationToShip(ss);
			STATIONscanner1_human st = new STATIONscanner1_human();
			st.x = ss.x + station.width;
			st.y = 40;
			st.powerUp();
			ship.addStationToShip(st);
			Crewmen c = CrewGenerator.generateRandomHuman();
			c.addTrait(new Trait_first());
			c.setCurrentShip(ship, 0);
			CrewmenManager.addCrewmanToGame(c);
			ship.map.AddChild(c);
			c.setTotallyAtPosition(ship.getAllRooms()[0].centerPoint);
			c.sortZ = 5;
		}else if(SaveDataManager.currentFileNo == 9999){
			// a new game: the tutorial begins on Trenzalore
			new TutorialManager();
			NewGameStats();
			List<Ship> fleet = SaveDataManager.getSavedShips();
			// Cpt. Edward's ship, with its guns and stations
			((TutorialShip)fleet[0]).loadTutorialStations();
			AddFleet(fleet);
			UI_Space.LoadItemsFromSave();
			// the tutorial ship's captain, crewman 0 until the crash (PlanetManager.HandleTutorial)
			Crewmen edward = CrewGenerator.generateRandomHuman();
			edward.firstName = "CPT. Edward";
			edward.lastName = "";
			edward.addTrait(new Trait_Edwards());
			edward.setCurrentShip(ShipManager.getShipByIndex(0), 0);
			CrewmenManager.addCrewmanToGame(edward);
			ShipManager.getShipByIndex(0).map.AddChild(edward);
			TutorialManager.UpdateTutorialLevel(0);
			loaded = true;
			PlanetManager.landOnPlanet(ShipManager.getShipByIndex(0), MasterItemGenerator.generatePlanetLevelByString("tutorialLevel"));
			SceneManager.switchToNewScene(PlanetManager.getInstance());
			clear();
			return;
		}else{
			LoadStats();
			AddFleet(SaveDataManager.getSavedShips());
			CrewmenManager.loadCrewMen();
			UI_Space.LoadItemsFromSave();
			StarmapManager.currentMapPos = SaveDataManager.getCurrentShipStarmapPosition();
			// a game saved on a planet resumes there
			if(SaveDataManager.LoadPlanetPhase()){
				loaded = true;
				clear();
				return;
			}
		}

		stars = new List<BGStar>();
		SetupStars();

		UI_Space ui = new UI_Space();
		AddChild(ui);
		ui.sortZ = 100;
		if(skipTutorial){
			// in orbit at Trade Co, the star the fleet starts on, as the tutorial leaves the player
			UI_Space.Main().Map().loadAtPlanet = true;
		}
		FContainer suns = UI_Space.GetSunContainer();
		AddChild(suns);
		suns.sortZ = 1;

		statics = new FSprite("Atlases/1080static");
		AddChild(statics);
		statics.sortZ = 9;
		statics.alpha = 0;

		loaded = true;

		// the encounter the save holds, hostile or not (UI_Combat.LoadedCombat makes the General's ship hostile again)
		SaveDataManager.LoadAndGenerateEnemyShips();
		if(UI_Combat.Active()){
			ui.AddChild(UI_Combat.GetInstance());
			UI_Combat.GetInstance().sortZ = 105;
		}
	}

	private void AddFleet(List<Ship> ships){
		for(int i = 0; i < ships.Count; i++){
			ships[i].actuallyGenerateTheShip();
			AddChild(ships[i]);
			ShipManager.addAShipToFleet(ships[i]);
			ships[i].isVisible = ShipManager.getAllShips().IndexOf(ships[i]) == 0;
		}
		ShipManager.sortShips();
	}

	private void NewGameStats(){
		StatsAndModiferManager.id = "";
		StatsAndModiferManager.RandomID();
		StatsAndModiferManager.clearDY();
		StatsAndModiferManager.clearREp();
		StatsAndModiferManager.clearKeyring();
		StatsAndModiferManager.clearUniqueIds();
		StatsAndModiferManager.CLearPlanetsComplete();
		StatsAndModiferManager.ClearEventsComplete();
		StatsAndModiferManager.clearPLanetZoneLevel();
		StatsAndModiferManager.SetupQuestItemsBlank();
		StatsAndModiferManager.SetMapLevelTotal(0);
		StatsAndModiferManager.ClearTime();
		StatsAndModiferManager.tutorialComplete = false;
	}

	private void LoadStats(){
		int file = SaveDataManager.currentFileNo;
		StatsAndModiferManager.id = SaveDataManager.GetGameId(file);
		StatsAndModiferManager.clearDY();
		StatsAndModiferManager.addDy(SaveDataManager.getCurrentDy());
		StatsAndModiferManager.clearREp();
		SaveDataManager.loadRep();
		StatsAndModiferManager.setEventsComplete();
		StatsAndModiferManager.setPLanetsComplete();
		StatsAndModiferManager.setUniqueIds(SaveDataManager.getAllUniqueIDs());
		StatsAndModiferManager.setkeyringData(SaveDataManager.getAllKeyring());
		StatsAndModiferManager.setPlanetZoneData(SaveDataManager.getPlanetZones());
		StatsAndModiferManager.SetMapLevelTotal(SaveDataManager.getMapLevel());
		StatsAndModiferManager.SetQuestItems(SaveDataManager.GetQuestItems());
		StatsAndModiferManager.setResourcesUsed();
		StatsAndModiferManager.SetTime(SaveDataManager.GetSavedGameTime(file));
		StatsAndModiferManager.tutorialComplete = SaveDataManager.getFinishedTutorial();
		new TutorialManager();
		if(SaveDataManager.getFinishedTutorial()){
			TutorialManager.SetTutorialComplete();
		}
		TutorialManager.UpdateTutorialLevel(SaveDataManager.GetTutorialLevel());
	}

	private void SetupStars(){
		foreach(BGStar star in stars){
			star.RemoveAllChildren();
			star.RemoveFromContainer();
		}
		stars.Clear();
		for(int i = 0; i < (Futile.screen.halfWidth / 4); i++){
			BGStar s = new BGStar();
			s.setupRandomStar();
			while(s.getSpriteString() == "stars_asteroid"){
				s.setupRandomStar();
			}
			stars.Add(s);
			s.x = Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
			s.y = Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
			AddChild(s);
			s.sortZ = 0;
		}
	}

	// the stars stream past while the fleet travels; asteroids and nebulas come from the event markers nearby
	private void MoveStars(){
		if(EventsManager.generateAsteroids){
			EventsManager.generateAsteroids = false;
			BGStar a = new BGStar();
			a.generateRandomAsteroid();
			AddStar(a);
		}
		if(EventsManager.generatateNebula){
			EventsManager.generatateNebula = false;
			BGStar n = new BGStar();
			n.GenerateRandomNebula();
			AddStar(n);
		}
		if(!UI_Space.Moving()){
			return;
		}
		List<BGStar> toBeRemoved = null;
		for(int i = 0; i < stars.Count; i++){
			stars[i].x += 0.01f * stars[i].multiplayerSpeed * SettingsManager.modspeed * Time.deltaTime;
			if(stars[i].x > Futile.screen.halfWidth + stars[i].width / 2){
				if(toBeRemoved == null){
					toBeRemoved = new List<BGStar>();
				}
				toBeRemoved.Add(stars[i]);
			}
		}
		if(toBeRemoved != null){
			foreach(BGStar star in toBeRemoved){
				star.RemoveAllChildren();
				star.RemoveFromContainer();
				stars.Remove(star);
			}
		}
		while(stars.Count < Futile.screen.halfWidth / 4){
			BGStar s = new BGStar();
			s.setupRandomStar();
			while(s.getSpriteString() == "stars_asteroid"){
				s.setupRandomStar();
			}
			AddStar(s);
		}
	}

	private void AddStar(BGStar star){
		stars.Add(star);
		star.x = -Futile.screen.halfWidth - star.width / 2;
		star.y = Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
		AddChild(star);
		star.sortZ = 0;
	}

	public void update(){
		if(SaveFileScreen.pleaseInitializeNewGame){
			SaveFileScreen.pleaseInitializeNewGame = false;
			clearCurrentGame();
			SceneManager.switchToNewScene(new SpaceManager(false));
			return;
		}
		AtlasLoader.Update();
		if(!loaded){
			if(AtlasLoader.LoadedAllAtlases){
				Initilize();
			}
			return;
		}
		LoadingScreen.Update();
		CRSoundManager.getInstance().update();
		FPSlocker.Update();
		HoverInfoManager.update();
		if(returningFromPlanet){
			if(LoadingScreen.Active()){
				LoadingScreen.Fade();
				if(LoadingScreen.FadeDone()){
					LoadingScreen.Hide();
					returningFromPlanet = false;
				}
			}else{
				returningFromPlanet = false;
			}
		}
		// the in-game menu pauses everything; skip the frame it closes on so its ESC does not reopen it
		if(PauseManager.pause){
			menuWasOpen = true;
			return;
		}
		if(menuWasOpen){
			menuWasOpen = false;
			return;
		}
		UIBox.dragLock = false;
		HandleHotkeys();
		if(PauseManager.pause){
			return;
		}
		UpdateMethod();
	}

	public void HandleHotkeys(){
		if(CRTextInput.Active()){
			return;
		}
		if(Input.GetKeyDown(KeyCode.Escape) || UI_Space.Save()){
			MouseManager.registerLeftUsed();
			// the save button's click is read here, before UI_Space.Update resets it: reset it now (nothing updates it while paused)
			UI_Space.Buttons().savebtn.Update(10);
			IGmainMenu mm = new IGmainMenu(this);
			Futile.stage.AddChild(mm);
			mm.sortZ = 180;
			PauseManager.pause = true;
			return;
		}
		if(Input.GetKeyUp(KeyCode.Space)){
			PauseManager.tacticalPause = !PauseManager.tacticalPause;
		}
		if(Input.GetKeyUp(KeyCode.F8)){
			if(StatsAndModiferManager.lastSaveUsed != 4){
				SaveDataManager.saveGameDataToNewFile(StatsAndModiferManager.lastSaveUsed);
				UI_Alert.NewAlert("Saved", "Game saved under file " + StatsAndModiferManager.lastSaveUsed);
			}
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
		if(Input.GetKeyUp(KeyCode.C)){
			if(!UI_Space_Crew.Active()){
				UI_Space_Crew u = new UI_Space_Crew();
				AddChild(u);
				u.sortZ = 101;
			}else{
				UI_Space_Crew.Clear();
			}
		}
		if(Input.GetKeyUp(KeyCode.L)){
			if(!UI_Log.Active()){
				UI_Log u = new UI_Log();
				AddChild(u);
				u.sortZ = 101;
			}else{
				UI_Log.Clear();
			}
		}
		if(Input.GetKeyUp(KeyCode.F)){
			if(!UI_Space_Ship.Active()){
				UI_Space_Ship u = new UI_Space_Ship();
				AddChild(u);
				u.sortZ = 101;
			}else{
				UI_Space_Ship.Clear();
			}
		}
	}

	public void UpdateMethod(){
		SpecialFX.updater();
		TutorialManager.Update();
		if(!TutorialManager.TutorialComplete()){
			UI_Space.UpdateUIBasedonTutorial();
		}
		UI_Space.Update();
		// the "DESTROY" question of an item dropped outside the windows (on a planet the item slots update it)
		if(UI_Yesno.Active() && UI_Yesno.HasItemToDelete()){
			UI_Yesno.Update();
		}
		if(UI_Inventory.Active()){
			UI_Inventory.Update();
		}
		if(UI_Space_Crew.Active()){
			UI_Space_Crew.Update();
		}
		if(UI_Space_Ship.Active()){
			UI_Space_Ship.Update();
		}
		if(UI_Space_Planetary.Active()){
			UI_Space_Planetary.Update();
		}
		if(UI_Trade.active()){
			UI_Trade.Update();
		}
		if(instance != this){
			// landed: UI_Space_Planetary or an explore event has switched to the planet
			return;
		}
		if(UI_Comms.Active()){
			UI_Comms.Update();
			return;
		}
		if(UI_Events.Active()){
			UI_Events.Update();
			return;
		}
		StatsAndModiferManager.UpdateTime();
		CrewmenManager.update();
		ShipManager.update();
		EventsManager.updates();
		if(ResetStars){
			ResetStars = false;
			SetupStars();
		}
		MoveStars();
		if(flashStatic){
			flashStatic = false;
			statics.alpha = 1;
		}
		if(statics.alpha > 0){
			statics.alpha -= 0.08f * SettingsManager.modspeed * Time.deltaTime;
			ShipManager.getCurrentlyVisibleShip().setAndRattleShip(1.5f);
		}
		handleDeaths();
		if(!TutorialManager.TutorialComplete()){
			UpdateTutorial();
		}
	}

	// the events that tutorial levels 9 to 12 raise in turn
	private static readonly string[][] tutorialEvents = {new[]{"tutorialinstalll"}, new[]{"tutorialpower"}, new[]{"tutorialequip"}, new[]{"tutship", "tutorialPod", "tutorialCom2"}};

	// The tutorial's space half (shared/tutorial.md): each level raises its event or fight once (an event is not raised
	// twice under its name) and moves on once it is over; a level is left alone while an event is on screen.
	private void UpdateTutorial(){
		int level = TutorialManager.TutorialLevel();
		Ship ship = ShipManager.getShipByIndex(0);
		List<Crewmen> crew = CrewmenManager.getAllCrewmen();
		if(level == 6 && ship.armor <= ship.armorOrig / 4){
			// the abductors' fight ends with the armour at its floor: the crash
			UI_Combat.Clear();
		}
		if(EventsManager.hasEvent()){
			return;
		}
		if(level == 1 && crew[0].id != "tut2"){
			crew[0].id = "tut2";
			crew[0].GoAndUseAStation(ship.GetStationById("nav1"));
		}else if(level == 1 && ship.hasNavigation || level == 2 && StarmapManager.GetStars().Contains(StarmapManager.CurrentStarSystem) || level == 4){
			TutorialManager.UpdateTutorialLevel(level + 1);
		}else if(level == 2){
			EventsManager.GenerateAndRunEventByString("tutorialmap");
		}else if(level == 3 || level == 6){
			CRevent fight = new CRevent();
			fight.eventSaveName = level == 3 ? "tutfight" : "tutabductors";
			fight.setAsEnemyEvent(new List<string>{level == 3 ? "enemy_pirate_fighter" : "enemy_abductors"}, true);
			EventsManager.setEvent(fight);
			if(!EventsManager.hasEvent()){
				TutorialManager.UpdateTutorialLevel(level + 1);
			}
		}else if(level == 5 && !StatsAndModiferManager.eventAlreadyUsed("tutorialfire")){
			ship.addFiresToRandomRoom();
			EventsManager.GenerateAndRunEventByString("tutorialfire");
		}else if(level == 5 && ship.fires.Count == 0){
			TutorialManager.UpdateTutorialLevel(6);
		}else if(level >= 9 && level <= 12){
			foreach(string name in tutorialEvents[level - 9]){
				EventsManager.GenerateAndRunEventByString(name);
				if(EventsManager.hasEvent()){
					return;
				}
			}
			if(level == 12){
				// the Trade Co hail
				UI_Comms comms = new UI_Comms(new TutorialComm());
				Futile.stage.AddChild(comms);
				comms.sortZ = 1000;
			}
			TutorialManager.UpdateTutorialLevel(level + 1);
		}else if(level == 15){
			// back in space from Tradeco Base: the tutorial is complete, and the next new game may skip it
			TutorialManager.SetTutorialComplete();
			StatsAndModiferManager.tutorialComplete = true;
			SaveDataManager.AppendTutorialComplete(true);
			SettingsManager.canSkipTutorial = true;
			SettingsManager.saveUserPrefs();
			SteamConnector.SetAchievements("achievement_04");
			UI_Space.Main().isVisible = true;
			UI_Space.Main().Weapons().isVisible = true;
			UI_Space.Main().Energy().isVisible = true;
			UI_Space.Main().Status().isVisible = true;
		}
		if(TutorialManager.TutorialLevel() == 7){
			// the player's crewman (the last) becomes crewman 0, whom the planet keeps as the survivor;
			// the forced landing on Trenzalore, as UI_Space_Planetary lands, leaves its orbit (the map stops there)
			crew.Reverse();
			StarmapManager.CurrentStarSystem = null;
			SaveDataManager.tempSaveGame();
			SaveDataManager.aSaveFileWasSelected(4);
			PlanetManager.landOnPlanet(ship, MasterItemGenerator.generatePlanetLevelByString("tutorialLevel"));
			SaveDataManager.AttemptToLoadPlanetData("tutorialLevel");
			SceneManager.switchToNewScene(PlanetManager.getInstance());
			ShipManager.ClearBullets();
			EventsManager.ClearSurroundingEvents();
			LoadingScreen.Display();
			clear();
			UI_Space.ClearAll();
		}
	}

	// the whole fleet destroyed, or the whole crew dead (a dead crewman leaves CrewmenManager's list in space) out of a
	// fight: game over; in a fight an uncrewed fleet is shot down, and ends as a fleet lost
	public void handleDeaths(){
		if(!dead){
			if(CrewmenManager.getAllCrewmen().Count <= 0 && !UI_Combat.Active()){
				dead = crewDead = true;
				TextAlertManager.newHUDdetailstring("All crewmen have died");
				return;
			}
			foreach(Ship s in ShipManager.getAllShips()){
				if(!s.dead){
					return;
				}
			}
			dead = true;
			UI_Alert.NewAlert("Fleet Lost", "All ships have been destroyed");
		}else if(Input.GetMouseButtonUp(0)){
			clearCurrentGame();
			RemoveFromContainer();
			SceneManager.switchToNewScene(new GameOverScreen(!crewDead, crewDead));
		}
	}
}
