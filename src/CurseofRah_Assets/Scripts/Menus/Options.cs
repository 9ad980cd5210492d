/*
 * The constructor records the starting resolution and window mode, turns the two volumes into
 * steps from 0 to 20, and builds one label row and one pair of arrows for each constant from
 * RESOLUTION to FASTSCROLL. Each frame, update highlights hovered arrows and turns a left click
 * into Change, which writes to SettingsManager and redraws the rows. returnButtonPressed compares
 * the settings against the recorded start values to decide between reloading the level and simply
 * going back.
 */
using System.Collections.Generic;
using UnityEngine;

// The options page over SettingsManager: resolution, fullscreen, music and sound volumes, mouse lock, inverted
// mouse, edge scrolling and fast scrolling. Each row is changed with its < and > arrows; RETURN writes
// settings.txt. A new resolution or window mode reloads the scene, and ChuckleSplash sends the player back
// where they were (SetResRestart: into the game, SetResMainMenu: to the title).
public class Options : FContainer
{
    /// <summary>
    /// These are set just before the level reloads so that ChuckleSplash knows where to return the
    /// player.
    /// </summary>
    public static bool SetResRestart = false;
    public static bool SetResMainMenu = false;

    /// <summary>
    /// Sorted by width and then height; Change relies on this order to step one size up or down.
    /// </summary>
    static readonly Vector2[] resolutions = new Vector2[]
    {
        new Vector2(800, 600), new Vector2(1024, 768), new Vector2(1280, 800), new Vector2(1366, 768),
        new Vector2(1440, 900), new Vector2(1680, 1050), new Vector2(1920, 1080), new Vector2(2560, 1440)
    };

    /// <summary>
    /// These serve as the row indices into names, lefts and rights; FASTSCROLL is the last row, so
    /// the loops run from 0 to FASTSCROLL.
    /// </summary>
    const int RESOLUTION = 0, FULLSCREEN = 1, MUSIC = 2, SOUND = 3, MOUSELOCK = 4, INVERTED = 5, EDGESCROLL = 6, FASTSCROLL = 7;

    bool inGame;
    /// <summary>
    /// These are compared in returnButtonPressed, and only a change in them forces a reload.
    /// </summary>
    Vector2 startResolution;
    bool startFullScreen;
    /// <summary>
    /// A step is 0.05 of volume; for example, a volume of 0.7 gives 14 steps.
    /// </summary>
    int musicSteps;
    int soundSteps;

    List<FLabel> names = new List<FLabel>();
    List<FLabel> lefts = new List<FLabel>();
    List<FLabel> rights = new List<FLabel>();
    FLabel returnLabel;

    public Options(bool playingGame)
    {
        inGame = playingGame;
        MouseManager.SetMaxSortz();

        // In the game, a black backdrop hides the scene behind the page.
        if (inGame)
        {
            FSprite screen = new FSprite("Atlases/blackScreen1080");
            screen.scaleY = 1.5f;
            AddChild(screen);
        }

        FLabel header = new FLabel("emulogic32", "-OPTIONS-");
        header.y = Futile.screen.halfHeight - 30;
        AddChild(header);

        startResolution = SettingsManager.getCurrentResolution();
        startFullScreen = SettingsManager.isFullScreen;
        musicSteps = (int)Mathf.Round(SettingsManager.getMusicVolume() * 20f);
        soundSteps = (int)Mathf.Round(SettingsManager.getSoundFXVolume() * 20f);

        for (int i = 0; i <= FASTSCROLL; i++)
        {
            FLabel name = new FLabel("emulogic", "");
            name.alignment = FLabelAlignment.Left;
            name.x = -150;
            // The rows run from y 80 down to -60, 20 units apart.
            name.y = 80 - i * 20;
            names.Add(name);
            AddChild(name);

            FLabel left = new FLabel("emulogic", "<");
            left.x = 110;
            left.y = name.y;
            lefts.Add(left);
            AddChild(left);

            FLabel right = new FLabel("emulogic", ">");
            right.x = 140;
            right.y = name.y;
            rights.Add(right);
            AddChild(right);
        }

        returnLabel = new FLabel("emulogic", "RETURN");
        // (FASTSCROLL + 2) puts RETURN at y -100, leaving one empty row under FAST SCROLLING.
        returnLabel.y = 80 - (FASTSCROLL + 2) * 20;
        AddChild(returnLabel);

        ShowValues();
        ListenForUpdate(update);
    }

    private void ShowValues()
    {
        Vector2 res = SettingsManager.getCurrentResolution();
        names[RESOLUTION].text = "RESOLUTION " + (int)res.x + "x" + (int)res.y;
        names[FULLSCREEN].text = "FULLSCREEN " + OnOff(SettingsManager.isFullScreen);
        names[MUSIC].text = "MUSIC VOLUME " + musicSteps;
        names[SOUND].text = "SOUND VOLUME " + soundSteps;
        names[MOUSELOCK].text = "LOCK MOUSE " + OnOff(SettingsManager.mouseAcceleration);
        names[INVERTED].text = "INVERT MOUSE " + OnOff(SettingsManager.invertedMouse);
        names[EDGESCROLL].text = "EDGE SCROLLING " + OnOff(SettingsManager.edgeScrolling);
        names[FASTSCROLL].text = "FAST SCROLLING " + OnOff(SettingsManager.fastscrollSpeed);
    }

    private string OnOff(bool on)
    {
        if (on)
            return "ON";
        return "OFF";
    }

    public void update()
    {
        // Only outside the game does this page run FPSlocker and the sound manager each frame
        // itself.
        if (!inGame)
        {
            FPSlocker.Update();
            CRSoundManager.getInstance().update();
        }

        for (int i = 0; i <= FASTSCROLL; i++)
        {
            CheckIfHover(lefts[i]);
            CheckIfHover(rights[i]);
        }
        CheckIfHover(returnLabel);

        if (!MouseManager.useLeft())
            return;

        // RETURN is checked first and ends the frame, because it removes this page.
        if (Clicked(returnLabel))
        {
            returnButtonPressed();
            return;
        }

        for (int i = 0; i <= FASTSCROLL; i++)
        {
            if (Clicked(lefts[i]))
                Change(i, -1);
            else if (Clicked(rights[i]))
                Change(i, 1);
        }
    }

    private void Change(int row, int direction)
    {
        CRSoundManager.playSoundEffect("click");
        if (row == RESOLUTION)
        {
            Vector2 res = SettingsManager.getCurrentResolution();
            // the list is in order of width, then height: the first entry larger going up, the last one smaller going down
            int index = direction > 0 ? 0 : -1;
            // For each entry, "larger" is its width difference, or its height difference when the
            // widths match. Going up from 1366x768, the last entry that is not larger is index 3,
            // so index becomes 4 and gives 1440x900. Going down, the last smaller entry is
            // 1280x800.
            for (int i = 0; i < resolutions.Length; i++)
            {
                float larger = resolutions[i].x != res.x ? resolutions[i].x - res.x : resolutions[i].y - res.y;
                if (direction > 0 ? larger <= 0 : larger < 0)
                    index = direction > 0 ? i + 1 : i;
            }
            // The clamp keeps the ends in range: going down from the smallest leaves index -1,
            // which becomes 0, and going up from 2560x1440 gives 8, which becomes 7.
            index = Mathf.Clamp(index, 0, resolutions.Length - 1);
            SettingsManager.setCurrentResolution(resolutions[index].x, resolutions[index].y);
        }
        else if (row == FULLSCREEN)
            SettingsManager.isFullScreen = !SettingsManager.isFullScreen;
        else if (row == MUSIC)
        {
            // For example, 14 steps plus one gives 15, which sets a volume of 0.75. The music
            // volume is applied to the current track right away.
            musicSteps = Mathf.Clamp(musicSteps + direction, 0, 20);
            SettingsManager.setMusicVolume(musicSteps * 0.05f);
            CRSoundManager.adjustCurrentMusicToSound();
        }
        else if (row == SOUND)
        {
            soundSteps = Mathf.Clamp(soundSteps + direction, 0, 20);
            SettingsManager.setSoundEffectVolume(soundSteps * 0.05f);
        }
        else if (row == MOUSELOCK)
        {
            // This row shows as LOCK MOUSE; the cursor lock follows the new value at once.
            SettingsManager.mouseAcceleration = !SettingsManager.mouseAcceleration;
            Screen.lockCursor = SettingsManager.mouseAcceleration;
        }
        else if (row == INVERTED)
            SettingsManager.invertedMouse = !SettingsManager.invertedMouse;
        else if (row == EDGESCROLL)
            SettingsManager.edgeScrolling = !SettingsManager.edgeScrolling;
        else if (row == FASTSCROLL)
            SettingsManager.fastscrollSpeed = !SettingsManager.fastscrollSpeed;
        ShowValues();
    }

    public void CheckIfHover(FLabel label)
    {
        if (label.BoundingBox().Contains(GetLocalMousePosition()))
        {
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

    public void returnButtonPressed()
    {
        CRSoundManager.playSoundEffect("click");
        // The settings are saved before the page is removed, on every exit.
        SettingsManager.saveUserPrefs();
        RemoveListenForUpdate();
        RemoveAllChildren();
        RemoveFromContainer();
        MouseManager.SetRegularSortZ();

        Vector2 res = SettingsManager.getCurrentResolution();
        // Only a change in resolution or window mode applies the new screen size and reloads the
        // level, setting the flag that matches where the page was opened.
        if (res != startResolution || SettingsManager.isFullScreen != startFullScreen)
        {
            if (inGame)
                SetResRestart = true;
            else
                SetResMainMenu = true;
            Screen.SetResolution((int)res.x, (int)res.y, SettingsManager.isFullScreen);
            Application.LoadLevel(Application.loadedLevel);
            return;
        }

        // In the game the page just unpauses, and the scene below carries on.
        if (inGame)
        {
            PauseManager.pause = false;
            return;
        }

        TitleScreen titleScreen = new TitleScreen();
        // A new TitleScreen is run through 60 update calls before it is shown. It then gets a
        // fresh menu whose title points back at it, which leaveTitle needs.
        for (int i = 0; i < 60; i++)
            titleScreen.update();
        titleScreen.options = new NewLoadQuiteScreen();
        titleScreen.AddChild(titleScreen.options);
        titleScreen.options.title = titleScreen;
        SceneManager.switchToNewScene(titleScreen);
    }
}
