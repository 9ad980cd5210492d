/*
 * Shows a three-slot save-game menu over a drifting starfield and lets the player pick a slot by
 * clicking its row, then save into it or delete it after a yes/no confirmation. The constructor
 * first builds placeholder rows (createCrewmanButtons) and then fills each occupied slot's row
 * from stored data (ShowSaveLabels). After that, update runs every frame and handles hover
 * highlighting, button clicks, the fade and border wipe-in, and star drift. Clicking SAVE or
 * DELETE sets pleaseSave or pleaseDelete, and update then passes each frame to saveTheGame or
 * deleteAGame until the shared UI_Yesno dialog is answered. The selectedSave field ties the rows,
 * the buttons and the save calls together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SaveScreen : FContainer
{
    /// <summary>
    /// One container per slot row. Each holds that slot's crewman, labels and sprites, so a whole
    /// row can be highlighted or dimmed through its alpha.
    /// </summary>
    private FContainer save1container = new FContainer();
    private FContainer save2container = new FContainer();
    private FContainer save3container = new FContainer();
    /// <summary>
    /// Always three entries, one per slot: index 0 is slot 1, index 1 is slot 2, index 2 is slot 3.
    /// They start as random placeholder crewmen and are replaced by the stored captain when a slot
    /// is occupied.
    /// </summary>
    private Crewmen[] SaveFiles;
    /// <summary>
    /// 9999 means no slot is selected; otherwise it holds the slot number 1, 2 or 3. The SAVE
    /// button's visibility and every save or delete action check against this sentinel.
    /// </summary>
    private int selectedSave = 9999;
    private FWipeSprite boarder;
    private UIButton clear;
    private UIButton save;
    private UIButton returnLabel;
    /// <summary>
    /// Set when SAVE is clicked with a slot selected. While it is true, update hands control to
    /// saveTheGame every frame and skips all other input.
    /// </summary>
    public bool pleaseSave;
    /// <summary>
    /// Set when DELETE is clicked. While it is true, update hands control to deleteAGame every
    /// frame.
    /// </summary>
    public bool pleaseDelete;
    public static bool isUp;
    private List<BGStar> stars = new List<BGStar>();
    private SpaceManager gameInstance;
    public SaveScreen(SpaceManager instance)
    {
        // Raises the mouse sort level for this overlay. removeSaveScreen restores it with
        // SetRegularSortZ.
        MouseManager.SetMaxSortz();
        isUp = true;
        this.gameInstance = instance;
        FSprite spritea = new FSprite("Atlases/blackScreen1080");
        spritea.scaleY = 1.5f;
        this.AddChild(spritea);
        FLabel label = new FLabel("emulogic32", "-SAVE GAME-");
        label.y = 138;
        this.AddChild(label);
        this.boarder = new FWipeSprite("whiteboarder");
        // Both wipe amounts start at 0 so the border is hidden. update grows them once all three
        // rows have reached their resting alpha.
        this.boarder.wipeTopAmount = 0f;
        this.boarder.wipeBottomAmount = 0f;
        this.AddChild(this.boarder);
        // Order matters here: createCrewmanButtons must fill SaveFiles before ShowSaveLabels
        // replaces occupied entries, and both must run before update's first call to
        // updateCrewman.
        this.createCrewmanButtons();
        this.ShowSaveLabels();
        this.save = new UIButton("ui_button_70x10");
        this.save.AddLabel("SAVE");
        this.save.SetOriginalColor(HexToColor(DBblue()));
        // Puts the button's left edge 6 units inside the border's left edge. The x position is the
        // button's centre, so half its width is added.
        this.save.x = -(this.boarder.width / 2) + 6f + (this.save.width / 2);
        this.save.y = -75f;
        this.AddChild(this.save);
        // Hidden until a slot is chosen. update toggles it from selectedSave.
        this.save.isVisible = false;
        this.clear = new UIButton("ui_button_70x10");
        this.clear.AddLabel("DELETE");
        this.clear.SetOriginalColor(HexToColor(DBred()));
        this.clear.x = this.save.x;
        this.clear.y = this.save.y - this.save.height - 6f;
        this.AddChild(this.clear);
        // From here on, update is called every frame until removeSaveScreen stops it.
        this.ListenForUpdate(this.update);

        this.returnLabel = new UIButton("ui_button_70x10");
        this.returnLabel.AddLabel("RETURN");
        this.returnLabel.SetOriginalColor(HexToColor(DBblue()));
        this.returnLabel.x = this.boarder.width / 2 - this.returnLabel.width / 2 - 10f;
        this.returnLabel.y = -(this.boarder.height / 2) + 20f;
        this.AddChild(this.returnLabel);
        // Overrides the 0.3 that createCrewmanButtons set, so each row starts fully transparent.
        save1container.alpha = 0f;
        save2container.alpha = 0f;
        save3container.alpha = 0f;
        // Star count scales with screen width. For example, a halfWidth of 960 gives 240 stars,
        // since the loop runs while i is below 240.0.
        float starNeeded = Futile.screen.halfWidth / 4f;
        for (int i = 0; i < starNeeded; i++)
        {
            BGStar star = new BGStar();
            star.setupRandomStar();
            // Rerolls until the random star is not the asteroid sprite, so only plain stars appear
            // behind the menu.
            while (star.getSpriteString() == "stars_asteroid")
            {
                star.setupRandomStar();
            }
            this.stars.Add(star);
            star.x = UnityEngine.Random.Range(-(Futile.screen.halfWidth), (Futile.screen.halfWidth));
            star.y = UnityEngine.Random.Range(-(Futile.screen.halfHeight), Futile.screen.halfHeight);
            this.AddChild(star);
            star.sortZ = 1;
            if (star.sortZ <= 1)
            {
                star.MoveToBack();
                star.sortZ = -1;
            }
        }
        // Puts the black backdrop at the very back, behind the stars that were just sent back.
        spritea.MoveToBack();
        // The quick-save tip is shown unless lastSaveUsed is 4.
        if (StatsAndModiferManager.lastSaveUsed != 4)
        {
            FLabel tipLabel = new FLabel("emulogic", "Note: You can always Quick save to last save file with f8");
            tipLabel.color = HexToColor(DBblue());
            tipLabel.alignment = FLabelAlignment.Left;
            tipLabel.y = -this.boarder.height / 2 + 10;
            tipLabel.x = this.clear.x;
            AddChild(tipLabel);
            // Matches the title's sort order so the tip draws at the same depth as the heading.
            tipLabel.sortZ = label.sortZ;
        }
    }
    /// <summary>
    /// Turns the label lime while the mouse is over its box, playing the hover sound only on the
    /// frame it changes. It reverts to white once the mouse leaves.
    /// </summary>
    public void CheckIfHover(FLabel label)
    {
        var clickArea = getClickBoxForLabel(label);
        if (clickArea.Contains(this.GetLocalMousePosition()))
        {
            if (label.color != HexToColor(DBlime()))
            {
                label.color = HexToColor(DBlime());
                CRSoundManager.playSoundEffect("hoveroption");
            }
        }
        else if (label.color != UnityEngine.Color.white)
        {
            label.color = UnityEngine.Color.white;
        }
    }
    /// <summary>
    /// Estimates a label's hit box at 5 units per character and 10 units tall, centred vertically
    /// on label.y. For example, "RETURN" at (100, 20) gives a box from x 100 to 130 and y 15 to 25.
    /// </summary>
    public UnityEngine.Rect getClickBoxForLabel(FLabel label)
    {
        return new UnityEngine.Rect(label.x, label.y - 5, label.text.Length * 5, 10);
    }
    public void update()
    {
        // The SAVE button is shown only while a slot is selected.
        if (selectedSave != 9999 && save.isVisible == false)
        {
            save.isVisible = true;
        }
        else if (selectedSave == 9999 && save.isVisible == true)
        {
            save.isVisible = false;
        }
        // FPSlocker is updated here only when the crew list is empty.
        if (CrewmenManager.getAllCrewmen().Count <= 0)
        {
            FPSlocker.Update();
        }
        // Hover highlighting is switched off while a yes/no dialog is up. A hovered row goes to
        // full alpha, and the hover sound plays once per entry because it only fires when the
        // alpha changes.
        if (UI_Yesno.Active() == false && Save1Rect().Contains(this.GetLocalMousePosition()))
        {
            if (save1container.alpha != 1f)
            {
                save1container.alpha = 1f;
                CRSoundManager.playSoundEffect("hoveroption");
            }
        }
        else if (selectedSave != 1 && save1container.alpha != 0.3f)
        {
            save1container.alpha = 0.3f;
        }
        if (UI_Yesno.Active() == false && Save2Rect().Contains(this.GetLocalMousePosition()))
        {
            if (save2container.alpha != 1f)
            {
                save2container.alpha = 1f;
                CRSoundManager.playSoundEffect("hoveroption");
            }
        }
        else if (selectedSave != 2 && save2container.alpha != 0.3f)
        {
            save2container.alpha = 0.3f;
        }
        if (UI_Yesno.Active() == false && Save3Rect().Contains(this.GetLocalMousePosition()))
        {
            if (save3container.alpha != 1f)
            {
                save3container.alpha = 1f;
                CRSoundManager.playSoundEffect("hoveroption");
            }
        }
        else if (selectedSave != 3 && save3container.alpha != 0.3f)
        {
            save3container.alpha = 0.3f;
        }
        // The buttons are ticked with this screen's sort order before their Clicked results are
        // read below.
        this.save.Update((int)this.sortZ);
        returnLabel.Update((int)this.sortZ);
        this.clear.Update((int)this.sortZ);
        moveStars();
        // While a save or delete is pending, the dialog logic owns the frame. Escape, button
        // clicks, row clicks and the crewman updates are all skipped.
        if (pleaseSave)
        {
            saveTheGame();
            return;
        }
        if (pleaseDelete)
        {
            deleteAGame();
            return;
        }
        // Fades in at most one row per frame, the first still below 0.3. Unselected rows are
        // snapped to 0.3 by the hover checks above, so this mainly raises a selected, non-hovered
        // row back up from the 0 that checkForClicks gave it. The border only wipes open once no
        // row is below 0.3.
        if (save1container.alpha < 0.3f)
        {
            save1container.alpha += 0.1f * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
        }
        else if (save2container.alpha < 0.3f)
        {
            save2container.alpha += 0.1f * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
        }
        else if (save3container.alpha < 0.3f)
        {
            save3container.alpha += 0.1f * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
        }
        else if (this.boarder.wipeBottomAmount < 1)
        {
            this.boarder.wipeBottomAmount += 0.05f * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
            this.boarder.wipeTopAmount += 0.05f * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
        }
        // Escape closes the screen directly. Unlike RETURN, it does not end the frame, so the
        // checks below still run this frame.
        if (UnityEngine.Input.GetKeyUp(KeyCode.Escape))
        {
            removeSaveScreen();
        }

        UnityEngine.Vector2 v2 = this.GetLocalMousePosition();
        if (returnLabel.Clicked())
        {
            returnButtonPressed();
            return;
        }
        else if (this.save.Clicked() && selectedSave != 9999)
        {
            pleaseSave = true;
            if (SaveDataManager.currentFileNo != selectedSave)
            {
                UI_Yesno yesno = new UI_Yesno("CONFIRM", "Ok to overwrite save file?", false);
                AddChild(yesno);
                yesno.sortZ = 1000;

                // && binds tighter than ||, so this tests the pair (slot, not occupied) for each
                // of slots 1 to 3. An empty target needs no warning, so the dialog is answered yes
                // in advance and hidden.
                if (selectedSave == 1 && !SaveDataManager.save1Occupied() || selectedSave == 2 && !SaveDataManager.save2Occupied() || selectedSave == 3 && !SaveDataManager.save3Occupied())
                {
                    yesno.SetYes();
                    yesno.isVisible = false;
                }
            }
        }
        else if (this.clear.Clicked() && selectedSave != 9999)
        {
            // Delete always asks for confirmation, whichever file is current.
            pleaseDelete = true;
            UI_Yesno yesno = new UI_Yesno("Delete?", "Delete this save file?", false);
            AddChild(yesno);
            yesno.sortZ = 100;
        }
        else if (MouseManager.useLeft())
        {
            checkForClicks(v2);
        }
        updateCrewman();
    }
    /// <summary>
    /// Called every frame while pleaseSave is set. With no active dialog it writes the game to
    /// selectedSave, records it as the selected file and last save used, clears temporary planets,
    /// shows an alert and closes the screen. While the dialog is up it only updates it. A yes
    /// clears the dialog so the save happens on a following frame; a no drops the request.
    /// </summary>
    private void saveTheGame()
    {
        if (UI_Yesno.Active() == false)
        {
            if (selectedSave != 9999)
            {
                StatsAndModiferManager.lastSaveUsed = selectedSave;
                SaveDataManager.saveGameDataToNewFile(selectedSave);
                SaveDataManager.aSaveFileWasSelected(selectedSave);
                CRSoundManager.playSoundEffect("select_option_c");
                SaveDataManager.ClearTempPlanets();
                UI_Alert.NewAlert("Saved", "Game saved under file " + selectedSave);
            }

            // Closes the screen even when no slot was selected.
            removeSaveScreen();
        }
        else
        {
            UI_Yesno.Update();
            if (UI_Yesno.IsYes())
            {
                UI_Yesno.Clear();
                return;
            }
            else
            {
                if (UI_Yesno.IsNo())
                {
                    pleaseSave = false;
                    UI_Yesno.Clear();
                }
            }
        }
    }
    /// <summary>
    /// Restores the mouse sort level, removes every child, stops the per-frame update, detaches
    /// this screen and unpauses the game.
    /// </summary>
    private void removeSaveScreen()
    {
        MouseManager.SetRegularSortZ();
        RemoveAllChildren();
        RemoveListenForUpdate();
        RemoveFromContainer();
        PauseManager.pause = false;
        if (CrewmenManager.getAllCrewmen().Count < 0)
        {
            TitleScreen title = new TitleScreen();
            for (int i = 0; i < 60; i++)
            {
                title.update();
            }
            title.options = new NewLoadQuiteScreen();
            title.AddChild(title.options);
            title.options.title = title;
            SceneManager.switchToNewScene(title);
        }
    }
    /// <summary>
    /// Mirrors saveTheGame: while the dialog is up, a no cancels the delete and a yes clears the
    /// dialog so the deletion runs on a later frame. With no dialog active, it clears the save
    /// data, closes this screen and opens a fresh SaveScreen, so the rows are rebuilt from the new
    /// save state.
    /// </summary>
    private void deleteAGame()
    {
        if (UI_Yesno.Active() == false)
        {
            if (selectedSave != 9999)
            {
                SaveDataManager.clearSaveData(selectedSave);
            }
            CRSoundManager.playSoundEffect("select_option_b");
            removeSaveScreen();
            // Pause is set again because removeSaveScreen has just turned it off, and the new
            // screen still needs the game paused.
            PauseManager.pause = true;
            SaveScreen save3 = new SaveScreen(gameInstance);
            //on a planet the menu has no SpaceManager: the screen goes back on the stage, where the menu put it
            (gameInstance != null ? (FContainer)gameInstance : Futile.stage).AddChild(save3);
            save3.sortZ = 1000;
            PauseManager.pause = true;

            UI_Yesno.Clear();
        }
        else
        {
            UI_Yesno.Update();
            if (UI_Yesno.IsNo())
            {
                pleaseDelete = false;
                UI_Yesno.Clear();
                return;
            }
            else
            {
                if (UI_Yesno.IsYes())
                {
                    UI_Yesno.Clear();
                }
            }
        }
    }
    /// <summary>
    /// Ticks the three slot crewmen every frame. It relies on SaveFiles already holding three
    /// entries from createCrewmanButtons.
    /// </summary>
    private void updateCrewman()
    {
        for (int i = 0; i < 3; i++)
        {
            this.SaveFiles[i].update();
        }
    }
    /// <summary>
    /// Any earlier selection is dropped first, so a click outside every row leaves nothing
    /// selected. The rows' hit boxes overlap slightly, and the if/else order gives slot 1, then
    /// slot 2, priority.
    /// </summary>
    private void checkForClicks(UnityEngine.Vector2 v)
    {
        if (selectedSave != 9999)
        {
            if (selectedSave == 1)
            {
                SaveFiles[0].isSelected = false;
            }
            else if (selectedSave == 2)
            {
                SaveFiles[1].isSelected = false;
            }
            else if (selectedSave == 3)
            {
                SaveFiles[2].isSelected = false;
            }
            selectedSave = 9999;
        }
        if (Save1Rect().Contains(v))
        {
            // Drops the selected row to alpha 0. The hover check then raises it to 1 while the
            // mouse stays over it, and the fade-in step brings it back up once the mouse leaves.
            this.save1container.alpha = 0f;
            selectedSave = 1;
            SaveFiles[0].isSelected = true;
            CRSoundManager.playSoundEffect("click");
        }
        else if (Save2Rect().Contains(v))
        {
            this.save2container.alpha = 0f;
            selectedSave = 2;
            SaveFiles[1].isSelected = true;
            CRSoundManager.playSoundEffect("click");
        }
        else if (Save3Rect().Contains(v))
        {
            this.save3container.alpha = 0f;
            selectedSave = 3;
            SaveFiles[2].isSelected = true;
            CRSoundManager.playSoundEffect("click");
        }
    }
    /// <summary>
    /// Builds three placeholder rows, each with a random human crewman at x -170 and a "Blank"
    /// label. Row containers are placed at y 85, 23 and -39, stepping down by 62.
    /// </summary>
    private void createCrewmanButtons()
    {
        this.SaveFiles = new Crewmen[3];
        int xCap = -170;
        int y = 85;
        for (int z = 0; z < 3; z++)
        {
            this.SaveFiles[z] = CrewGenerator.createRandomCrewmen("human");
            this.SaveFiles[z].onGround = true;
            this.SaveFiles[z].x = xCap;
            this.SaveFiles[z].y = 8f;
            // pauseNeeds is set on every slot crewman, and ShowSaveLabels sets it again on the
            // stored captains that replace them.
            this.SaveFiles[z].pauseNeeds = true;
        }
        save1container.AddChild(this.SaveFiles[0]);
        save1container.y = y;
        y -= 62;
        this.AddChild(save1container);
        FLabel label = new FLabel("emulogic", "Blank");
        label.alignment = FLabelAlignment.Left;
        label.x = SaveFiles[0].x + 16f;
        label.y = 11f;
        save1container.AddChild(label);


        save2container.AddChild(this.SaveFiles[1]);
        save2container.y = y;
        y -= 62;
        this.AddChild(save2container);
        FLabel label2 = new FLabel("emulogic", "Blank");
        label2.x = SaveFiles[1].x + 16f;
        label2.y = 11f;
        label2.alignment = FLabelAlignment.Left;
        save2container.AddChild(label2);


        save3container.AddChild(this.SaveFiles[2]);
        save3container.y = y;
        y -= 62;
        this.AddChild(save3container);
        FLabel label3 = new FLabel("emulogic", "Blank");
        label3.alignment = FLabelAlignment.Left;
        label3.x = SaveFiles[2].x + 16f;
        label3.y = 11f;
        save3container.AddChild(label3);

        save1container.alpha = 0.3f;
        save2container.alpha = 0.3f;
        save3container.alpha = 0.3f;
    }
    /// <summary>
    /// For each occupied slot, discards the placeholder row and rebuilds it with the stored captain
    /// and that file's info strings. These are shown as: the captain name from index 1, the line
    /// from index 0, index 2 with a dollar sign, and the date from index 3, or "Unknown save date"
    /// when it is empty. The row also gets the ship's detail scan sprite and, when the file has a
    /// planet, that planet and its station.
    /// </summary>
    private void ShowSaveLabels()
    {
        int xCap = -170;
        if (SaveDataManager.save1Occupied())
        {
            // Clearing both the container and the placeholder crewman removes the "Blank" label
            // and the random crewman before the stored captain is added.
            save1container.RemoveAllChildren();
            SaveFiles[0].RemoveAllChildren();
            SaveFiles[0] = SaveDataManager.getCaptain(1);
            SaveFiles[0].onGround = true;
            SaveFiles[0].pauseNeeds = true;
            SaveFiles[0].x = xCap;
            save1container.AddChild(SaveFiles[0]);
            List<string> saveFileInformationStrings = SaveDataManager.getSaveFileInformationStrings(1);

            FLabel label = new FLabel("emulogic", "Captain" + " " + saveFileInformationStrings[1]);
            label.alignment = FLabelAlignment.Left;
            label.x = SaveFiles[0].x + 16f;
            label.y = 25;
            save1container.AddChild(label);
            if (SaveDataManager.InCombat(1))
            {
                FLabel label2 = new FLabel("emulogic", "IN COMBAT");
                label2.color = HexToColor(DBred());
                label2.y = label.y;
                // The label is centre-aligned, so this sets its centre. For example, "Captain Bob"
                // is 11 characters, so x = -154 + 66 + 54 + 1 = -33.
                label2.x = label.x + (label.text.Length * 6) + (label2.text.Length * 6) + 1;
                save1container.AddChild(label2);
            }
            FLabel label1 = new FLabel("emulogic", saveFileInformationStrings[0]);
            label1.alignment = FLabelAlignment.Left;
            label1.x = SaveFiles[0].x + 16f;
            // Each info line sits one text height below the one above it: label1 under the captain
            // line, label3 under label1, and the date under label3.
            label1.y = label.y - label1.textRect.height;
            save1container.AddChild(label1);
            FLabel label3 = new FLabel("emulogic", "$" + saveFileInformationStrings[2]);
            label3.alignment = FLabelAlignment.Left;
            label3.x = SaveFiles[0].x + 16f;
            label3.y = label1.y - label3.textRect.height;
            save1container.AddChild(label3);
            FSprite detailScan = new FSprite(SaveDataManager.getShipByFileNo(1).detailScanString);
            // Puts the scan's centre at 200 minus its width. For example, a scan 80 wide sits at x
            // 120.
            detailScan.x = 200 - detailScan.width;
            save1container.AddChild(detailScan);

            string saveDate = "Unknown save date";
            if (saveFileInformationStrings[3] != "")
            {
                saveDate = saveFileInformationStrings[3];
            }
            FLabel dateLabel = new FLabel("emulogic", saveDate);
            dateLabel.alignment = FLabelAlignment.Left;
            dateLabel.x = label1.x;
            dateLabel.y = label3.y - dateLabel.textRect.height;
            save1container.AddChild(dateLabel);

            // Lines the captain sprite up with the second text line.
            this.SaveFiles[0].y = label1.y + 2;

            string planetString = SaveDataManager.GetPlanetString(1);
            if (planetString != "")
            {
                // The save's planet string is turned into a PlanetMap. A null result or an empty
                // sprite name leaves the row without a planet.
                PlanetMap pl = MasterItemGenerator.generatePlanetLevelByString(planetString);
                if (pl != null)
                {
                    if (pl.planetString != "")
                    {
                        FWipeSprite planet = new FWipeSprite(pl.planetString);
                        // All wipes except the top are set to 1, and the top to 0.25.
                        planet.wipeBottomAmount = 1f;
                        planet.wipeTopAmount = 0.25f;
                        planet.wipeLeftAmount = 1f;
                        planet.wipeRightAmount = 1f;

                        planet.y = detailScan.y - (planet.height / 3);
                        planet.x = detailScan.x - (planet.width / 2);

                        save1container.AddChild(planet);
                        if (pl.stationString != "")
                        {
                            FWipeSprite station = new FWipeSprite(pl.stationString);
                            station.wipeBottomAmount = 1f;
                            station.wipeTopAmount = 0.25f;
                            station.wipeLeftAmount = 1f;
                            station.wipeRightAmount = 1f;



                            station.y = planet.y;
                            station.x = planet.x;
                            save1container.AddChild(station);
                        }
                        // The planet and station are added after the scan, so the scan is brought
                        // forward again to draw on top of them.
                        detailScan.MoveToFront();
                        // This is appended after the IN COMBAT label was placed, so that label's
                        // position comes from the shorter text.
                        label.text += " - on surface";
                    }
                }
            }
        }
        // Same layout as slot 1, built in save2container from file 2.
        if (SaveDataManager.save2Occupied())
        {
            save2container.RemoveAllChildren();
            SaveFiles[1].RemoveAllChildren();
            SaveFiles[1] = SaveDataManager.getCaptain(2);
            SaveFiles[1].onGround = true;
            SaveFiles[1].pauseNeeds = true;
            SaveFiles[1].x = xCap;
            save2container.AddChild(SaveFiles[1]);
            List<string> saveFileInformationStrings = SaveDataManager.getSaveFileInformationStrings(2);

            FLabel label = new FLabel("emulogic", "Captain" + " " + saveFileInformationStrings[1]);
            label.alignment = FLabelAlignment.Left;
            label.x = SaveFiles[1].x + 16f;
            label.y = 25;
            save2container.AddChild(label);
            if (SaveDataManager.InCombat(2))
            {
                FLabel label2 = new FLabel("emulogic", "IN COMBAT");
                label2.color = HexToColor(DBred());
                label2.y = label.y;
                label2.x = label.x + (label.text.Length * 6) + (label2.text.Length * 6) + 1;
                save2container.AddChild(label2);
            }
            FLabel label1 = new FLabel("emulogic", saveFileInformationStrings[0]);
            label1.alignment = FLabelAlignment.Left;
            label1.x = SaveFiles[1].x + 16f;
            label1.y = label.y - label1.textRect.height;
            save2container.AddChild(label1);
            FLabel label3 = new FLabel("emulogic", "$" + saveFileInformationStrings[2]);
            label3.alignment = FLabelAlignment.Left;
            label3.x = SaveFiles[0].x + 16f;
            label3.y = label1.y - label3.textRect.height;
            save2container.AddChild(label3);

            FSprite detailScan = new FSprite(SaveDataManager.getShipByFileNo(2).detailScanString);
            detailScan.x = 200 - detailScan.width;
            save2container.AddChild(detailScan);

            this.SaveFiles[1].y = label1.y + 2;

            string saveDate = "Unknown save date";
            if (saveFileInformationStrings[3] != "")
            {
                saveDate = saveFileInformationStrings[3];
            }
            FLabel dateLabel = new FLabel("emulogic", saveDate);
            dateLabel.alignment = FLabelAlignment.Left;
            dateLabel.x = label1.x;
            dateLabel.y = label3.y - dateLabel.textRect.height;
            save2container.AddChild(dateLabel);

            string planetString = SaveDataManager.GetPlanetString(2);
            if (planetString != "")
            {
                PlanetMap pl = MasterItemGenerator.generatePlanetLevelByString(planetString);
                if (pl != null)
                {
                    if (pl.planetString != "")
                    {
                        FWipeSprite planet = new FWipeSprite(pl.planetString);
                        planet.wipeBottomAmount = 1f;
                        planet.wipeTopAmount = 0.25f;
                        planet.wipeLeftAmount = 1f;
                        planet.wipeRightAmount = 1f;

                        planet.y = detailScan.y - (planet.height / 3);
                        planet.x = detailScan.x - (planet.width / 2);

                        save2container.AddChild(planet);
                        if (pl.stationString != "")
                        {
                            FWipeSprite station = new FWipeSprite(pl.stationString);
                            station.wipeBottomAmount = 1f;
                            station.wipeTopAmount = 0.25f;
                            station.wipeLeftAmount = 1f;
                            station.wipeRightAmount = 1f;

                            station.y = planet.y;
                            station.x = planet.x;
                            save2container.AddChild(station);
                        }
                        detailScan.MoveToFront();
                        label.text += " - on surface";
                    }
                }
            }
        }
        // Same layout as slot 1, built in save3container from file 3.
        if (SaveDataManager.save3Occupied())
        {
            save3container.RemoveAllChildren();
            SaveFiles[2].RemoveAllChildren();
            SaveFiles[2] = SaveDataManager.getCaptain(3);
            SaveFiles[2].onGround = true;
            SaveFiles[2].pauseNeeds = true;
            SaveFiles[2].x = xCap;
            save3container.AddChild(SaveFiles[2]);
            List<string> saveFileInformationStrings = SaveDataManager.getSaveFileInformationStrings(3);

            FLabel label = new FLabel("emulogic", "Captain" + " " + saveFileInformationStrings[1]);
            label.alignment = FLabelAlignment.Left;
            label.x = SaveFiles[2].x + 16f;
            label.y = 25;
            save3container.AddChild(label);
            if (SaveDataManager.InCombat(3))
            {
                FLabel label2 = new FLabel("emulogic", "IN COMBAT");
                label2.color = HexToColor(DBred());
                label2.y = label.y;
                label2.x = label.x + (label.text.Length * 6) + (label2.text.Length * 6) + 1;
                save3container.AddChild(label2);
            }
            FLabel label1 = new FLabel("emulogic", saveFileInformationStrings[0]);
            label1.alignment = FLabelAlignment.Left;
            label1.x = SaveFiles[2].x + 16f;
            label1.y = label.y - label1.textRect.height;
            save3container.AddChild(label1);
            FLabel label3 = new FLabel("emulogic", "$" + saveFileInformationStrings[2]);
            label3.alignment = FLabelAlignment.Left;
            label3.x = SaveFiles[2].x + 16f;
            label3.y = label1.y - label3.textRect.height;
            save3container.AddChild(label3);
            string saveDate = "Unknown save date";
            if (saveFileInformationStrings[3] != "")
            {
                saveDate = saveFileInformationStrings[3];
            }
            FLabel dateLabel = new FLabel("emulogic", saveDate);
            dateLabel.alignment = FLabelAlignment.Left;
            dateLabel.x = label1.x;
            dateLabel.y = label3.y - dateLabel.textRect.height;
            save3container.AddChild(dateLabel);

            FSprite detailScan = new FSprite(SaveDataManager.getShipByFileNo(3).detailScanString);
            detailScan.x = 200 - detailScan.width;
            save3container.AddChild(detailScan);
            this.SaveFiles[2].y = label1.y + 2;

            string planetString = SaveDataManager.GetPlanetString(3);
            if (planetString != "")
            {
                PlanetMap pl = MasterItemGenerator.generatePlanetLevelByString(planetString);
                if (pl != null)
                {
                    if (pl.planetString != "")
                    {
                        FWipeSprite planet = new FWipeSprite(pl.planetString);
                        planet.wipeBottomAmount = 1f;
                        planet.wipeTopAmount = 0.25f;
                        planet.wipeLeftAmount = 1f;
                        planet.wipeRightAmount = 1f;

                        planet.y = detailScan.y - (planet.height / 3);
                        planet.x = detailScan.x - (planet.width / 2);

                        save3container.AddChild(planet);
                        if (pl.stationString != "")
                        {
                            FWipeSprite station = new FWipeSprite(pl.stationString);
                            station.wipeBottomAmount = 1f;
                            station.wipeTopAmount = 0.25f;
                            station.wipeLeftAmount = 1f;
                            station.wipeRightAmount = 1f;

                            station.y = planet.y;
                            station.x = planet.x;
                            save3container.AddChild(station);
                        }
                        detailScan.MoveToFront();
                        label.text += " - on surface";
                    }
                }
            }
        }
    }
    /// <summary>
    /// Handles the RETURN button by restoring the mouse sort level and closing the screen without
    /// saving.
    /// </summary>
    public void returnButtonPressed()
    {
        MouseManager.SetRegularSortZ();
        removeSaveScreen();
    }
    /// <summary>
    /// Hit box for row 1: 780 wide, centred on x, and 64 tall around the container's y. With y 85
    /// it spans 53 to 117; row 2 at 23 spans -9 to 55, so the two boxes share y 53 to 55.
    /// </summary>
    private UnityEngine.Rect Save1Rect()
    {
        return new UnityEngine.Rect(-390, save1container.y - 32, 780, 64);
    }
    private UnityEngine.Rect Save2Rect()
    {
        return new UnityEngine.Rect(-390, save2container.y - 32, 780, 64);
    }
    private UnityEngine.Rect Save3Rect()
    {
        return new UnityEngine.Rect(-390, save3container.y - 32, 780, 64);
    }
    /// <summary>
    /// Drifts every star left by speed × its own multiplier × modspeed × deltaTime. Stars that
    /// leave the left edge are replaced by the same number of new stars beyond the right edge.
    /// </summary>
    private void moveStars()
    {
        float speed = -0.0001f;
        int toMove = 0;
        List<BGStar> removal = null;
        for (int i = 0; i < this.stars.Count; i++)
        {
            this.stars[i].x += speed * this.stars[i].multiplayerSpeed * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
            // A star counts as gone once its centre passes half its width beyond the left screen
            // edge.
            if (this.stars[i].x < -(Futile.screen.halfWidth) - (this.stars[i].width / 2))
            {
                if (removal == null)
                {
                    removal = new List<BGStar>();
                }
                removal.Add(this.stars[i]);
                toMove++;

            }
        }
        if (toMove > 0)
        {
            for (int i = 0; i < toMove; i++)
            {
                BGStar star = new BGStar();
                star.setupRandomStar();
                while (star.getSpriteString() == "stars_asteroid")
                {
                    star.setupRandomStar();
                }
                stars.Add(star);
                star.sortZ = 1;
                // Both ends of the range lie past the right edge, so a new star appears off-screen
                // and drifts in.
                star.x = UnityEngine.Random.Range(Futile.screen.halfWidth + (star.width * 2), Futile.screen.halfWidth + star.width);
                star.y = UnityEngine.Random.Range(-(Futile.screen.halfHeight), Futile.screen.halfHeight);
                AddChild(star);
                star.MoveToBack();
            }
        }
        // Stars are removed only after the loop, so the list is not changed while it is being
        // iterated.
        if (removal != null)
        {
            foreach (BGStar star in removal)
            {
                star.RemoveAllChildren();
                star.RemoveFromContainer();
                stars.Remove(star);
            }
            removal.Clear();
        }
    }
}
