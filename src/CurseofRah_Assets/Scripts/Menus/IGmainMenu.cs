/*
 * Shows the in-game menu (new, save, load, options, quit, return) over a black backdrop with
 * drifting stars. The constructor builds and positions the buttons, hiding some of them by moving
 * them off screen depending on tutorial state, planet level and save data. update fades the
 * buttons in one at a time, opens the border wipe, moves the stars and, once the cooldown has run
 * out, routes a click to a handler. Most handlers tear the menu down and put another screen in its
 * parent at the same sortZ. A new-game click sets startedNewGame, and from then on HandleNewGame
 * takes over every update to run the skip-tutorial dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class IGmainMenu : FContainer
{
    UIButton newgame;
    UIButton loadgame;
    UIButton quit;
    UIButton options;
    UIButton savegame;
    UIButton returnLabel;
    SpaceManager gameInstance;
    FWipeSprite boarder;
    bool startedNewGame = false;
    public bool loaded = false;
    FLabel cantSave;

    /// <summary>
    /// Clicks are ignored while this is above zero. It is 4 on a planet and drops by 0.1 * modspeed
    /// * deltaTime each update, so at a factor of 1 it lasts 40 updates.
    /// </summary>
    public float cooldown = 0; 

    List<BGStar> stars = new List<BGStar>();

    public IGmainMenu(SpaceManager instance = null)
    {
        MouseManager.SetMaxSortz();

        FSprite screen = new FSprite("Atlases/blackScreen1080");
        screen.scaleY = 1.5f;
        AddChild(screen);

        gameInstance = instance;

        // On a planet, the cooldown stops clicks from acting as soon as the menu opens.
        if (CrewmenManager.onPlanet)
            cooldown = 4f;

        CrewGenerator gen = new CrewGenerator();
        gen.loadDataToGame();

        SaveDataManager.loadAllSaveFiles();

        newgame = new UIButton("ui_button_70x10");
        newgame.alpha = 0;
        newgame.AddLabel("NEW GAME");
        // Buttons stack downward from twice the button height, each 6 units below the one before
        // it.
        newgame.y = newgame.height*2;
        AddChild(newgame);


        savegame = new UIButton("ui_button_70x10");
        savegame.alpha = 0;
        savegame.AddLabel("SAVE GAME");
        savegame.y = newgame.y - newgame.height - 6;
        AddChild(savegame);

        loadgame = new UIButton("ui_button_70x10");
        loadgame.AddLabel("LOAD GAME");
        loadgame.alpha = 0;
        loadgame.y = savegame.y - savegame.height - 6;
        AddChild(loadgame);

        options = new UIButton("ui_button_70x10");
        options.AddLabel("OPTIONS");
        options.y = loadgame.y - loadgame.height - 6;
        options.alpha = 0;
        AddChild(options);


        quit = new UIButton("ui_button_70x10");
        quit.AddLabel("QUIT");
        quit.y = options.y - options.height - 6;
        AddChild(quit);

        // The save button stays where it is when the tutorial is complete or at levels 998, 997 or
        // 0, except on a finale planet, where it is sent far off screen. At tutorial level 999
        // with the tutorial not complete, it is pushed 5000 units down.
        if (TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() != 999)
        {
            int lvl = 5;
            if (!TutorialManager.TutorialComplete())
            {
                if (TutorialManager.TutorialLevel() == 998 || TutorialManager.TutorialLevel() == 997 || TutorialManager.TutorialLevel() == 0)
                    lvl = 0;
            }
            if (lvl != 0)
            {
                if (CrewmenManager.onPlanet)
                {
                    if (PlanetManager.getLevel().area.saveString == "finale")
                        savegame.y = -500000;
                }
            }
        }
            
        else
            savegame.y -= 5000;

        // With no save data, the load button is parked off screen instead of removed, so its
        // update and click calls still run safely.
        if (!SaveDataManager.hasSaveData())
                loadgame.y = -5000;

        ListenForUpdate(update);

        boarder = new FWipeSprite("whiteboarder");
        boarder.wipeTopAmount = 0;
        boarder.wipeBottomAmount = 0;
        AddChild(boarder);

       returnLabel = new UIButton("ui_button_70x10");
       returnLabel.AddLabel("RETURN");
       // The return button sits in the border's bottom-right corner, 4 units in from the right
       // edge and 10 up from the bottom.
       returnLabel.x = boarder.width / 2 - returnLabel.width / 2 - 4;
       returnLabel.y = -(boarder.height / 2) + returnLabel.height/ 2 + 10;
       AddChild(returnLabel);

        // The star count scales with screen width: a half-width of 480 gives 120 stars. Asteroid
        // sprites are rerolled until a plain star comes up.
        for (int i = 0; i < (Futile.screen.halfWidth / 4); i++)
        {
            BGStar s = new BGStar();
            s.setupRandomStar();
            while (s.getSpriteString() == "stars_asteroid")
                s.setupRandomStar();

            stars.Add(s);

            s.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
            s.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
            AddChild(s);
            s.sortZ = 1f;

             // sortZ was just set to 1, so this branch always runs: every star goes to the back
             // and ends with sortZ -1.
             if (s.sortZ <= 1f)
                {
                    s.MoveToBack();
                    s.sortZ = -1f;
                }

        }

        newgame.SetOriginalColor(HexToColor(DBblue()));
        loadgame.SetOriginalColor(HexToColor(DBblue()));
        options.SetOriginalColor(HexToColor(DBblue()));
        quit.SetOriginalColor(HexToColor(DBblue()));
        returnLabel.SetOriginalColor(HexToColor(DBblue()));
        savegame.SetOriginalColor(HexToColor(DBblue()));

        // The backdrop is moved behind the stars, which were themselves sent to the back.
        screen.MoveToBack();


        cantSave = new FLabel("emulogic", "can't save!");
        // The warning sits 15 units under the save button, so it moves off screen together with
        // it.
        cantSave.y = savegame.y - 15;
        AddChild(cantSave);
        cantSave.alpha = 0;
        cantSave.color = Color.red;
    }

    /// <summary>
    /// Turns the label lime and plays the hover sound only on the frame the mouse enters its click
    /// box. It turns the label back to white once the mouse leaves.
    /// </summary>
    public void CheckIfHover(FLabel label)
    {
        Rect box = getClickBoxForLabel(label);
        if (box.Contains(GetLocalMousePosition()))
        {
            if (label.color != HexToColor(DBlime()))
            {
                label.color = HexToColor(DBlime());
                CRSoundManager.playSoundEffect("hoveroption");
            }
                
        }

        else
        {
            if (label.color != Color.white)
                label.color = Color.white;
        }


    }

    /// <summary>
    /// Called on every update while startedNewGame is set. The first call opens the shared yes/no
    /// dialog above the menu. Later calls poll it until Escape, No or Yes ends the flow.
    /// </summary>
    public void HandleNewGame()
    {
        // When skipping is not allowed, no dialog is shown and the tutorial new game starts at
        // once.
        if (!SettingsManager.canSkipTutorial)
        {
            newGame();
            return;
        }

        if (!UI_Yesno.Active())
        {
            UI_Yesno yesNo = new UI_Yesno("Skip?", "Skip tutorial? (ESC to cancel)", false);
            Futile.stage.AddChild(yesNo);
            yesNo.sortZ = sortZ + 100f;
            return;
        }


        // Escape closes the dialog and clears startedNewGame, so the next update returns to normal
        // menu handling.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            UI_Yesno.Clear();
            startedNewGame = false;
            return;
        }

        UI_Yesno.Update();

        // No means "don't skip": the full new-game path runs, which leads into the intro
        // cinematic.
        if (UI_Yesno.IsNo())
        {
            StatsAndModiferManager.ClearPlanetsVisited();
            startedNewGame = false;
            UI_Yesno.Clear();
            newGame();
            MouseManager.SetRegularSortZ();
            return;
        }

        // Yes skips the tutorial: the menu is closed and a SpaceManager is created with true
        // instead of running newGame.
        if (UI_Yesno.IsYes())
        {
            MouseManager.SetRegularSortZ();
            StatsAndModiferManager.ClearPlanetsVisited();
            removeMainMenuScreen();
            UI_Yesno.Clear();
            SceneManager.switchToNewScene(new SpaceManager(true));
            return;
        }
    }

    private void update()
    {
        HoverInfoManager.update();
        // While the new-game dialog is active, no buttons, stars or fades are updated.
        if (startedNewGame)
        {
            HandleNewGame();
            return;
        }
        savegame.Update(10);

        loadgame.Update(10);
        newgame.Update(10);
        options.Update(10);
        quit.Update(10);
        returnLabel.Update(10);

        moveStars();

        // Only the first button in this chain whose alpha is below 1 fades in each frame, so the
        // buttons appear one after another from top to bottom.
        if (newgame.alpha < 1)
            newgame.alpha += (0.2f * (SettingsManager.modspeed * Time.deltaTime));

        else if (savegame.alpha < 1)
        {
            // A button with no container has its alpha forced to 1 or more, so the chain moves on
            // past it.
            if (savegame.container == null)
                savegame.alpha = 1;

            savegame.alpha += (0.2f * (SettingsManager.modspeed * Time.deltaTime));
        }
        else if (loadgame.alpha < 1)
        {
            loadgame.alpha += (0.2f * (SettingsManager.modspeed * Time.deltaTime));

            if (loadgame.container == null)
                loadgame.alpha = 2;
        }
            
        else if (options.alpha < 1)
                options.alpha += (0.2f * (SettingsManager.modspeed * Time.deltaTime));

        else if (quit.alpha < 1)
            quit.alpha += (0.2f * (SettingsManager.modspeed * Time.deltaTime));




        if (boarder.wipeBottomAmount < 1)
        {
            boarder.wipeBottomAmount += 0.1f * (SettingsManager.modspeed * Time.deltaTime);
            boarder.wipeTopAmount += 0.1f * (SettingsManager.modspeed * Time.deltaTime);
        }

        // Escape closes the menu, but the rest of this update still runs for the frame.
        if (Input.GetKeyDown(KeyCode.Escape))
            removeMainMenuScreen();

        if (cooldown > 0)
        {
            cooldown -= 0.1f * (SettingsManager.modspeed * Time.deltaTime);
            return;
        }


        // Only one click is handled per frame, in the order written here.
        if (newgame.Clicked())
            startedNewGame = true;

        else if (returnLabel.Clicked())
            returnButtonPressed();

        else if (savegame.Clicked())
        {

            bool ok = false;
            // Saving needs at least one ship with armor left, at least one crewman, and at least
            // one crewman with health above zero. Each failure shows its own red message.
            foreach (Ship s in ShipManager.getAllShips())
            {
                if (s.armor > 0)
                    ok = true;
            }

            if (!ok)
            {
                cantSave.text = "Can't Save - All ship destroyed";
                cantSave.alpha = 1;
                return;
            }

            if (CrewmenManager.getAllCrewmen().Count <= 0)
            {
                cantSave.text = "Can't Save - All crew dead";
                cantSave.alpha = 1;
                return;
            }
            ok = false;

            foreach (Crewmen c in CrewmenManager.getAllCrewmen())
            {
                if (c.getHealth() > 0)
                    ok = true;
            }

            if (!ok)
            {
                cantSave.text = "Can't Save - All crew dead";
                cantSave.alpha = 1;
                return;
            }

            goToSaveGame();
        }
            
        else if (loadgame.Clicked())
            loadGame();

        else if (options.Clicked())
            goToOPtions();

        else if (quit.Clicked())
            quitGame();
    }

    public void returnButtonPressed()
    {
        removeMainMenuScreen();
        PauseManager.pause = false;
    }

    /// <summary>
    /// The new screen is added to this menu's parent before RemoveFromContainer, while container
    /// still refers to that parent. Options, load and save all follow this pattern.
    /// </summary>
    public void goToOPtions()
    {
        MouseManager.SetMaxSortz();
        CRSoundManager.playSoundEffect("click");
        RemoveAllChildren();
        RemoveListenForUpdate();
        Options o = new Options(true);
        this.container.AddChild(o);
        o.sortZ = this.sortZ;
        this.RemoveFromContainer();
    }

    public void loadGame()
    {
        MouseManager.SetMaxSortz();
        CRSoundManager.playSoundEffect("click");
        RemoveAllChildren();
        RemoveListenForUpdate();
        SaveFileScreen sfs = new SaveFileScreen(true);
        this.container.AddChild(sfs);
        sfs.sortZ = this.sortZ;
        this.RemoveFromContainer();
    }

    /// <summary>
    /// Resets the save state (temp save cleared, file 9999 selected, lastSaveUsed 4) and tears down
    /// the running space or planet scene. It then unpauses and starts the Intro_Stars scene.
    /// </summary>
    public void newGame()
    {
        MouseManager.SetRegularSortZ();
        SaveDataManager.clearTempSave();
        SaveDataManager.aSaveFileWasSelected(9999);
        EventsManager.registerEventcomplete();
        StatsAndModiferManager.lastSaveUsed = 4;
        CRSoundManager.playSoundEffect("click");
        RemoveAllChildren();
        RemoveFromContainer();
        RemoveListenForUpdate();

        // A SpaceManager passed to the constructor is cleared directly. Otherwise, on a planet,
        // the planet level's map, level and manager are emptied and stop updating.
        if (gameInstance != null)
            gameInstance.clearCurrentGame();

        else if (CrewmenManager.onPlanet)
        {
            PlanetManager intance = PlanetManager.getInstance();
            intance.RemoveListenForUpdate();
            PlanetManager.getLevel().area.map.RemoveAllChildren();
            PlanetManager.getLevel().RemoveAllChildren();
            intance.RemoveAllChildren();
        }

        SceneManager.currentScene.RemoveAllChildren();
        SceneManager.currentScene.RemoveListenForUpdate();

        PauseManager.pause = false;

        SceneManager.switchToNewScene(new Intro_Stars());
    }

    /// <summary>
    /// The box is 8 units wide per character and 30 tall, centred on the label. For "QUIT" that is
    /// 32 by 30, starting at x - 16 and y - 15.
    /// </summary>
    public Rect getClickBoxForLabel(FLabel label)
    {
        return new Rect(label.x - ((label.text.Length*8) /2), label.y - 15f, label.text.Length* 8, 30f);
    }

    private void quitGame()
    {
        CRSoundManager.playSoundEffect("click");
        Application.Quit();
    }

    private void goToSaveGame()
    {
        CRSoundManager.playSoundEffect("click");
        MouseManager.SetMaxSortz();
        RemoveAllChildren();
        RemoveListenForUpdate();
        SaveScreen sS = new SaveScreen(gameInstance);
        this.container.AddChild(sS);
        sS.sortZ = this.sortZ;
        this.RemoveFromContainer();
    }

    private void removeMainMenuScreen()
    {
        MouseManager.SetRegularSortZ();
        RemoveAllChildren();
        RemoveListenForUpdate();
        RemoveFromContainer();
        PauseManager.pause = false;
    }

    /// <summary>
    /// Moves every star left by its own speed. Stars that pass the left edge by half their width
    /// are replaced with new stars just past the right edge, so the count stays the same.
    /// </summary>
    private void moveStars()
    {
        float s = -0.0001f;
        int count = 0;

        List<BGStar> toBeRemoved = null;

        for (int i = 0; i < stars.Count; i++)
        {
            stars[i].x += s * stars[i].multiplayerSpeed * (SettingsManager.modspeed * Time.deltaTime);
            if (stars[i].x < -Futile.screen.halfWidth - (stars[i].width / 2))
            {
                if (toBeRemoved == null)
                    toBeRemoved = new List<BGStar>();
                toBeRemoved.Add(stars[i]);
                count++;
            }
        }

        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                BGStar star = new BGStar();
                star.setupRandomStar();
                while (star.getSpriteString() == "stars_asteroid")
                    star.setupRandomStar();

                stars.Add(star);

                star.sortZ = 1f;
                star.x = UnityEngine.Random.Range(Futile.screen.halfWidth + star.width * 2, Futile.screen.halfWidth + star.width);
                star.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
                AddChild(star);

                star.MoveToBack();
            }


        }

        // Removal happens after the loop, so the index loop over stars is not changed while it
        // runs.
        if (toBeRemoved != null)
        {
            foreach (BGStar star in toBeRemoved)
            {
                star.RemoveAllChildren();
                star.RemoveFromContainer();
                stars.Remove(star);
            }
            toBeRemoved.Clear();
        }
    }
}
