/*
 * Each frame, update either runs the skip-tutorial prompt or highlights hovered options and
 * handles one left click. NEW GAME, LOAD GAME and OPTIONS each tear down the title through
 * leaveTitle and then switch scenes; QUIT simply quits. title must be set before any option other
 * than QUIT is clicked.
 */
using System.Collections.Generic;
using UnityEngine;

// The title menu: NEW GAME, LOAD GAME, OPTIONS, QUIT.
public class NewLoadQuiteScreen : FContainer
{
    public TitleScreen title;

    FLabel newgame;
    FLabel loadgame;
    FLabel options;
    FLabel quit;
    List<FLabel> labels = new List<FLabel>();
    /// <summary>
    /// Once set, every following frame goes to HandleNewGame and the menu ignores the mouse until
    /// the prompt is answered or cancelled.
    /// </summary>
    bool startedNewGame;

    public NewLoadQuiteScreen()
    {
        newgame = AddOption("NEW GAME");
        loadgame = AddOption("LOAD GAME");
        options = AddOption("OPTIONS");
        quit = AddOption("QUIT");
        ListenForUpdate(update);
    }

    private FLabel AddOption(string text)
    {
        FLabel label = new FLabel("emulogic", text);
        // The options stack down 20 units apart, at y -10, -30, -50 and -70.
        label.y = -10 - labels.Count * 20;
        labels.Add(label);
        AddChild(label);
        return label;
    }

    public void update()
    {
        if (startedNewGame)
        {
            HandleNewGame();
            return;
        }
        foreach (FLabel label in labels)
            CheckIfHover(label);

        // Clicks are checked only when a left click is available; Clicked consumes it with
        // registerLeftUsed.
        if (!MouseManager.useLeft())
            return;

        if (Clicked(newgame))
        {
            // The prompt is offered only when SettingsManager allows skipping the tutorial;
            // otherwise a new game starts at once.
            if (SettingsManager.canSkipTutorial)
                startedNewGame = true;
            else
                newGame();
        }
        else if (Clicked(loadgame))
            loadGame();
        else if (Clicked(options))
            goToOptions();
        else if (Clicked(quit))
            quitGame();
    }

    public void CheckIfHover(FLabel label)
    {
        if (label.BoundingBox().Contains(GetLocalMousePosition()))
        {
            // The hover sound plays only on the frame the colour turns lime, so it sounds once
            // each time the mouse enters a label.
            if (label.color != HexToColor(DBlime()))
            {
                label.color = HexToColor(DBlime());
                CRSoundManager.playSoundEffect("hoveroption");
            }
        }
        else if (label.color != Color.white)
            label.color = Color.white;
    }

    private bool Clicked(FLabel label)
    {
        if (label.BoundingBox().Contains(GetLocalMousePosition()))
        {
            MouseManager.registerLeftUsed();
            return true;
        }
        return false;
    }

    private void leaveTitle()
    {
        CRSoundManager.playSoundEffect("click");
        RemoveListenForUpdate();
        title.RemoveListenForUpdate();
        title.RemoveAllChildren();
    }

    // As the in-game menu's HandleNewGame: once the tutorial was finished, it may be skipped.
    private void HandleNewGame()
    {
        // On the first frame this only creates the prompt; later frames poll it.
        if (!UI_Yesno.Active())
        {
            UI_Yesno yesNo = new UI_Yesno("Skip?", "Skip tutorial? (ESC to cancel)", false);
            Futile.stage.AddChild(yesNo);
            yesNo.sortZ = 1000f;
            return;
        }
        // Escape closes the prompt and returns to the menu without changing any state.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            UI_Yesno.Clear();
            startedNewGame = false;
            return;
        }
        UI_Yesno.Update();
        // "No" plays the tutorial through the normal new game path; "Yes" goes straight into
        // SpaceManager. Both first clear the visited planets.
        if (UI_Yesno.IsNo())
        {
            StatsAndModiferManager.ClearPlanetsVisited();
            UI_Yesno.Clear();
            newGame();
        }
        else if (UI_Yesno.IsYes())
        {
            StatsAndModiferManager.ClearPlanetsVisited();
            UI_Yesno.Clear();
            leaveTitle();
            MouseManager.SetRegularSortZ();
            PauseManager.pause = false;
            SceneManager.switchToNewScene(new SpaceManager(true));
        }
    }

    // As the in-game menu's NEW GAME: a fresh game, into the intro.
    private void newGame()
    {
        // The title is torn down before the scene switch, and the temp save is cleared before the
        // intro starts.
        leaveTitle();
        MouseManager.SetRegularSortZ();
        SaveDataManager.clearTempSave();
        SaveDataManager.aSaveFileWasSelected(9999);
        EventsManager.registerEventcomplete();
        StatsAndModiferManager.lastSaveUsed = 4;
        PauseManager.pause = false;
        SceneManager.switchToNewScene(new Intro_Stars());
    }

    private void loadGame()
    {
        leaveTitle();
        CrewGenerator gen = new CrewGenerator();
        // Fills CrewGenerator's name lists before the save files are loaded.
        gen.loadDataToGame();
        SaveDataManager.loadAllSaveFiles();
        SceneManager.switchToNewScene(new SaveFileScreen(false));
    }

    private void goToOptions()
    {
        leaveTitle();
        SceneManager.switchToNewScene(new Options(false));
    }

    private void quitGame()
    {
        // Quitting does not tear down the title; it only plays the click sound and ends the
        // application.
        CRSoundManager.playSoundEffect("click");
        Application.Quit();
    }
}
