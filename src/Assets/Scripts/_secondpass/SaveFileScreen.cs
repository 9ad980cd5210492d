/*
 * Builds and runs a save-slot picker with three numbered slots and an optional temp slot, each
 * held in its own container whose alpha shows hover and selection. The constructor lays out
 * placeholder crewmen, then ShowSaveLabels swaps in saved captains and details, then adds buttons
 * and drifting background stars, and registers update as the per-frame callback. Each frame,
 * update handles hover fades, the border wipe, Escape, button clicks and slot clicks;
 * checkForClicks records the choice in selectedSave. Deleting takes several frames: a yes/no
 * dialog is opened and pleaseDelete routes later frames to deleteAGame, which rebuilds the screen.
 * Loading tears down the current scene and, outside play, switches to a new space scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SaveFileScreen : FContainer
{
	/// <summary>
	/// playingGame marks the screen as an overlay on a running game rather than part of the title
	/// flow. createCrewmanButtons must run before ShowSaveLabels, because ShowSaveLabels indexes
	/// SaveFiles and strips the placeholder crewmen it replaces. ShowSaveLabels can call
	/// returnButtonPressed partway through construction when a slot is corrupted.
	/// </summary>
	public SaveFileScreen(bool playingGame)
	{
		// Paired with SetRegularSortZ in returnButtonPressed and loadTheGame, which restore the
		// mouse sort depth when the screen is left.
		MouseManager.SetMaxSortz();
		inGame = playingGame;
		FLabel crlabel = new FLabel("emulogic32", "-LOAD SAVE DATA-");
		crlabel.y = 138f;
		this.AddChild(crlabel);
		this.boarder = new FWipeSprite("whiteboarder");
		// Both wipe amounts start at 0; update raises them toward 1 once the slot fades settle,
		// revealing the border.
		this.boarder.wipeTopAmount = 0f;
		this.boarder.wipeBottomAmount = 0f;
		this.AddChild(this.boarder);
		this.createCrewmanButtons();
		this.ShowSaveLabels();
		base.ListenForUpdate(new Futile.FutileUpdateDelegate(this.update));
		this.load = new UIButton("ui_button_70x10");
		this.load.AddLabel("LOAD");
		// x is the button centre, so this puts its left edge 6 px inside the border's left edge.
		// For example, a 400-wide border and a 70-wide button give -200 + 6 + 35 = -159.
		this.load.x = -(this.boarder.width / 2f) + 6f + this.load.width / 2f;
		this.load.y = -75f;
		this.load.SetOriginalColor(HexToColor(DBblue()));
		this.AddChild(this.load);
		// Hidden until a slot is chosen; update toggles it from selectedSave every frame.
		this.load.isVisible = false;
		this.clear = new UIButton("ui_button_70x10");
		this.clear.AddLabel("DELETE");
		this.clear.SetOriginalColor(HexToColor(DBred()));
		this.clear.x = this.load.x;
		// Stacked directly under Load with a 6 px gap, sharing its x.
		this.clear.y = this.load.y - this.clear.height - 6f;
		this.AddChild(this.clear);
		this.returnLabel = new UIButton("ui_button_70x10");
		this.returnLabel.AddLabel("RETURN");
		this.returnLabel.SetOriginalColor(HexToColor(DBblue()));
		// Bottom-right corner: 20 px above the border's bottom and 10 px in from its right edge.
		this.returnLabel.y = -(this.boarder.height / 2f) + 20f;
		this.returnLabel.x = this.boarder.width / 2f - this.returnLabel.width / 2f - 10f;
		this.AddChild(this.returnLabel);
		// Star count scales with screen width; a halfWidth of 480 gives 120 stars.
		for (int i = 0; i < Futile.screen.halfWidth / 4f; i++)
		{
			BGStar bgstar = new BGStar();
			bgstar.setupRandomStar();
			// Rerolls until the star is not the asteroid sprite, so only plain stars appear here.
			while (bgstar.getSpriteString() == "stars_asteroid")
			{
				bgstar.setupRandomStar();
			}
			this.stars.Add(bgstar);
			bgstar.x = (float)UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
			bgstar.y = (float)UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
			this.AddChild(bgstar);
			// sortZ is set to 1, so the branch below runs for each star, moving it behind all
			// existing children and leaving sortZ at -1.
			bgstar.sortZ = 1f;
			if (bgstar.sortZ <= 1f)
			{
				bgstar.MoveToBack();
				bgstar.sortZ = -1f;
			}
		}
		// In game, a black sprite stretched 1.5× vertically goes to the very back so the paused
		// game scene is hidden behind the stars.
		if (playingGame)
		{
			FSprite fsprite = new FSprite("Atlases/blackScreen1080");
			fsprite.scaleY = 1.5f;
			this.AddChild(fsprite);
			fsprite.MoveToBack();
		}
	}

	/// <summary>
	/// Turns the label lime while the mouse is inside its click box and white otherwise. Comparing
	/// the current colour first means the hover sound plays only on the frame the mouse enters.
	/// </summary>
	public void CheckIfHover(FLabel label)
	{
		if (this.getClickBoxForLabel(label).Contains(this.GetLocalMousePosition()))
		{
			if (label.color != HexToColor(DBlime()))
			{
				label.color = HexToColor(DBlime());
				CRSoundManager.playSoundEffect("hoveroption");
				return;
			}
		}
		else if (label.color != Color.white)
		{
			label.color = Color.white;
		}
	}

	public Rect getClickBoxForLabel(FLabel label)
	{
		// Width is estimated at 5 px per character and height is fixed at 10, starting at label.x
		// and 5 below label.y. For example, "RETURN" gives a 30×10 box from (x, y-5).
		return new Rect(label.x, label.y - 5f, (float)(label.text.Length * 5), 10f);
	}

	/// <summary>
	/// Removes this screen first. In game, it only unpauses and returns. Otherwise it builds a
	/// fresh title screen, runs its update 60 times, attaches a NewLoadQuiteScreen as its options
	/// with a back-link to the title, and switches to it.
	/// </summary>
	public void returnButtonPressed()
	{
		MouseManager.SetRegularSortZ();
		this.removeSaveScreen();
		if (this.inGame)
		{
			PauseManager.pause = false;
			return;
		}
		TitleScreen titleScreen = new TitleScreen();
		for (int i = 0; i < 60; i++)
		{
			titleScreen.update();
		}
		NewLoadQuiteScreen newLoadQuiteScreen = new NewLoadQuiteScreen();
		titleScreen.options = newLoadQuiteScreen;
		titleScreen.AddChild(titleScreen.options);
		newLoadQuiteScreen.title = titleScreen;
		SceneManager.switchToNewScene(titleScreen);
	}

	/// <summary>
	/// The steps run in order: button visibility and updates, star drift, hover fades, the delete
	/// hand-off, intro fades, Escape, and finally clicks.
	/// </summary>
	public void update()
	{
		// selectedSave of 9999 means nothing is chosen; Load is shown only when a choice exists.
		if (this.selectedSave != 9999 && !this.load.isVisible)
		{
			this.load.isVisible = true;
		}
		else if (this.selectedSave == 9999 && this.load.isVisible)
		{
			this.load.isVisible = false;
		}
		// The frame limiter and the sound manager (below) are driven here only outside play.
		if (!this.inGame)
		{
			FPSlocker.Update();
		}
		this.load.Update((int)this.sortZ);
		this.returnLabel.Update((int)this.sortZ);
		this.clear.Update((int)this.sortZ);
		this.moveStars();
		// While no dialog is open, hovering a slot sets it to full alpha, with a sound on the
		// first such frame. When the mouse is away, the slot drops to 0.3 unless it is the
		// selected slot, which keeps its current alpha and so stays lit.
		if (!UI_Yesno.Active() && this.Save1Rect().Contains(this.GetLocalMousePosition()))
		{
			if (this.save1container.alpha != 1f)
			{
				this.save1container.alpha = 1f;
				CRSoundManager.playSoundEffect("hoveroption");
			}
		}
		else if (this.selectedSave != 1 && this.save1container.alpha != 0.3f)
		{
			this.save1container.alpha = 0.3f;
		}
		if (!UI_Yesno.Active() && this.Save2Rect().Contains(this.GetLocalMousePosition()))
		{
			if (this.save2container.alpha != 1f)
			{
				this.save2container.alpha = 1f;
				CRSoundManager.playSoundEffect("hoveroption");
			}
		}
		else if (this.selectedSave != 2 && this.save2container.alpha != 0.3f)
		{
			this.save2container.alpha = 0.3f;
		}
		if (!UI_Yesno.Active() && this.Save3Rect().Contains(this.GetLocalMousePosition()))
		{
			if (this.save3container.alpha != 1f)
			{
				this.save3container.alpha = 1f;
				CRSoundManager.playSoundEffect("hoveroption");
			}
		}
		else if (this.selectedSave != 3 && this.save3container.alpha != 0.3f)
		{
			this.save3container.alpha = 0.3f;
		}
		// With no temp save the bounding box is an off-screen zero-size rect, so this hover never
		// fires.
		if (!UI_Yesno.Active() && this.GetTempSaveBoundingBox().Contains(this.GetLocalMousePosition()))
		{
			if (this.tempSaveContainer.alpha != 1f)
			{
				this.tempSaveContainer.alpha = 1f;
				CRSoundManager.playSoundEffect("hoveroption");
			}
		}
		else if (this.selectedSave != 4 && this.tempSaveContainer.alpha != 0.3f)
		{
			this.tempSaveContainer.alpha = 0.3f;
		}
		// While a delete is pending, every frame goes to deleteAGame and the rest of update is
		// skipped, so fades, Escape and clicks pause under the dialog.
		if (this.pleaseDelete)
		{
			this.deleteAGame();
			return;
		}
		// The else-if chain raises only the first slot below 0.3 each frame, at 0.1 × modspeed ×
		// deltaTime; if that product per frame were 1, alpha would climb 0.1 per frame. The border
		// wipe advances only after every container has reached 0.3.
		if (this.save1container.alpha < 0.3f)
		{
			this.save1container.alpha += 0.1f * SettingsManager.modspeed * Time.deltaTime;
		}
		else if (this.save2container.alpha < 0.3f)
		{
			this.save2container.alpha += 0.1f * SettingsManager.modspeed * Time.deltaTime;
		}
		else if (this.save3container.alpha < 0.3f)
		{
			this.save3container.alpha += 0.1f * SettingsManager.modspeed * Time.deltaTime;
		}
		else if (this.tempSaveContainer.alpha < 0.3f)
		{
			this.tempSaveContainer.alpha += 0.1f * SettingsManager.modspeed * Time.deltaTime;
		}
		else if (this.boarder.wipeBottomAmount < 1f)
		{
			this.boarder.wipeBottomAmount += 0.05f * SettingsManager.modspeed * Time.deltaTime;
			this.boarder.wipeTopAmount += 0.05f * SettingsManager.modspeed * Time.deltaTime;
		}
		if (!this.inGame)
		{
			CRSoundManager.getInstance().update();
		}
		// Escape does not return early, so the click handling below still runs this frame. Outside
		// play, returnButtonPressed builds the title screen; in game, the pause is simply lifted.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			this.removeSaveScreen();
			if (!this.inGame)
			{
				this.returnButtonPressed();
			}
			else
			{
				PauseManager.pause = false;
			}
		}
		// Captured once so the slot tests use the same position as the hover checks above.
		Vector2 localMousePosition = this.GetLocalMousePosition();
		if (this.returnLabel.Clicked())
		{
			this.returnButtonPressed();
			return;
		}
		// Load, Delete and slot clicks are exclusive within one frame; slot selection is checked
		// only when MouseManager.useLeft reports a left click.
		if (this.load.Clicked() && this.selectedSave != 9999)
		{
			this.loadTheGame();
		}
		else if (this.clear.Clicked() && this.selectedSave != 9999)
		{
			// The dialog sits at sortZ 100 above the slots; setting pleaseDelete hands the next
			// frames to deleteAGame.
			UI_Yesno uiyesno = new UI_Yesno("Delete?", "Delete this save file?", false);
			this.AddChild(uiyesno);
			uiyesno.sortZ = 100f;
			this.pleaseDelete = true;
		}
		else if (MouseManager.useLeft())
		{
			this.checkForClicks(localMousePosition);
		}
		this.updateCrewman();
	}

	/// <summary>
	/// Goes ahead only if the selected slot really holds data: slots 1–3 check occupancy and slot 4
	/// checks for a temp save. It then clears temp planets, bought ships and visited planets, and
	/// empties this screen and the current scene.
	/// </summary>
	private void loadTheGame()
	{
		bool flag = false;
		if (this.selectedSave == 1 && SaveDataManager.save1Occupied())
		{
			flag = true;
		}
		else if (this.selectedSave == 2 && SaveDataManager.save2Occupied())
		{
			flag = true;
		}
		else if (this.selectedSave == 3 && SaveDataManager.save3Occupied())
		{
			flag = true;
		}
		else if (this.selectedSave == 4 && SaveDataManager.hasTempSave)
		{
			flag = true;
		}
		if (flag)
		{
			SaveDataManager.ClearTempPlanets();
			if (ShipManager.boughtShips != null)
			{
				ShipManager.boughtShips.Clear();
			}
			base.RemoveAllChildren();
			base.RemoveListenForUpdate();
			StatsAndModiferManager.ClearPlanetsVisited();
			SceneManager.currentScene.RemoveAllChildren();
			if (this.selectedSave != 9999)
			{
				// Records which slot was used before the load flag is raised.
				StatsAndModiferManager.lastSaveUsed = this.selectedSave;
				SaveDataManager.aSaveFileWasSelected(this.selectedSave);
			}
			SaveFileScreen.pleaseInitializeNewGame = true;
			// On a planet, the planet manager, its level and the level's map are emptied, and the
			// load is then treated as out of game so a scene switch happens below.
			if (CrewmenManager.onPlanet)
			{
				PlanetManager.getInstance().RemoveListenForUpdate();
				PlanetManager.getLevel().area.map.RemoveAllChildren();
				PlanetManager.getLevel().RemoveAllChildren();
				PlanetManager.getInstance().RemoveAllChildren();
				this.inGame = false;
			}
			// The flag is reset right after the new space scene is created. In the in-game,
			// off-planet case there is no switch here and pleaseInitializeNewGame is left true.
			if (!this.inGame)
			{
				MouseManager.SetRegularSortZ();
				SceneManager.switchToNewScene(new SpaceManager(false));
				SaveFileScreen.pleaseInitializeNewGame = false;
				SaveDataManager.ClearTempPlanets();
			}
		}
	}

	/// <summary>
	/// Advances each captain figure every frame, then sets onGround back to true after its update.
	/// </summary>
	private void updateCrewman()
	{
		for (int i = 0; i < 3; i++)
		{
			this.SaveFiles[i].update();
			this.SaveFiles[i].onGround = true;
		}
	}

	/// <summary>
	/// Any left click first clears the previous selection, so clicking outside every slot leaves
	/// nothing chosen and hides Load. Slots are then tested top to bottom and the first hit wins.
	/// Its alpha is set to 0, and the next hover frame lifts it back to 1.
	/// </summary>
	private void checkForClicks(Vector2 v)
	{
		if (this.selectedSave != 9999)
		{
			if (this.selectedSave == 1)
			{
				this.SaveFiles[0].isSelected = false;
			}
			else if (this.selectedSave == 2)
			{
				this.SaveFiles[1].isSelected = false;
			}
			else if (this.selectedSave == 3)
			{
				this.SaveFiles[2].isSelected = false;
			}
			this.selectedSave = 9999;
		}
		if (this.Save1Rect().Contains(v))
		{
			CRSoundManager.playSoundEffect("click");
			this.save1container.alpha = 0f;
			this.selectedSave = 1;
			this.SaveFiles[0].isSelected = true;
			return;
		}
		if (this.Save2Rect().Contains(v))
		{
			CRSoundManager.playSoundEffect("click");
			this.save2container.alpha = 0f;
			this.selectedSave = 2;
			this.SaveFiles[1].isSelected = true;
			return;
		}
		if (this.Save3Rect().Contains(v))
		{
			CRSoundManager.playSoundEffect("click");
			this.save3container.alpha = 0f;
			this.selectedSave = 3;
			this.SaveFiles[2].isSelected = true;
			return;
		}
		if (this.GetTempSaveBoundingBox().Contains(v))
		{
			CRSoundManager.playSoundEffect("click");
			this.tempSaveContainer.alpha = 0f;
			// The temp slot has no crewman figure, so there is no isSelected flag to set.
			this.selectedSave = 4;
		}
	}

	/// <summary>
	/// Three random human crewmen serve as placeholders at x -170, y 8 inside their containers.
	/// Each gets a "Blank" label 16 px to its right.
	/// </summary>
	private void createCrewmanButtons()
	{
		this.SaveFiles = new Crewmen[3];
		int num = -170;
		int num2 = 85;
		for (int i = 0; i < 3; i++)
		{
			this.SaveFiles[i] = CrewGenerator.createRandomCrewmen("human");
			this.SaveFiles[i].x = (float)num;
			this.SaveFiles[i].pauseNeeds = true;
			this.SaveFiles[i].y = 8f;
		}
		this.save1container.AddChild(this.SaveFiles[0]);
		// num2 steps down by 62 per slot, stacking the containers at y 85, 23 and -39.
		this.save1container.y = (float)num2;
		num2 -= 62;
		this.AddChild(this.save1container);
		FLabel child = new FLabel("emulogic", "Blank");
		child.alignment = FLabelAlignment.Left;
		child.x = this.SaveFiles[0].x + 16f;
		child.y = 11f;
		this.save1container.AddChild(child);
		this.save2container.AddChild(this.SaveFiles[1]);
		this.save2container.y = (float)num2;
		num2 -= 62;
		this.AddChild(this.save2container);
		FLabel child2 = new FLabel("emulogic", "Blank");
		child2.alignment = FLabelAlignment.Left;
		child2.x = this.SaveFiles[1].x + 16f;
		child2.y = 11f;
		this.save2container.AddChild(child2);
		this.save3container.AddChild(this.SaveFiles[2]);
		this.save3container.y = (float)num2;
		num2 -= 62;
		this.AddChild(this.save3container);
		FLabel child3 = new FLabel("emulogic", "Blank");
		child3.alignment = FLabelAlignment.Left;
		child3.x = this.SaveFiles[2].x + 16f;
		child3.y = 11f;
		this.save3container.AddChild(child3);
		this.save1container.alpha = 0.3f;
		this.save2container.alpha = 0.3f;
		this.save3container.alpha = 0.3f;
		// The temp container also starts at 0.3 but is added to the display only by ShowSaveLabels
		// when a temp save exists.
		this.tempSaveContainer.alpha = 0.3f;
	}

	/// <summary>
	/// For each occupied slot, the container is emptied and the placeholder is replaced by the
	/// saved captain. The info strings are used by position: [1] captain name, [0] the second line,
	/// [2] money with "$", [3] the save date, with a fallback text when it is empty. An empty list
	/// marks the slot corrupted and sets flag.
	/// </summary>
	private void ShowSaveLabels()
	{
		int num = -170;
		bool flag = false;
		if (SaveDataManager.save1Occupied())
		{
			this.save1container.RemoveAllChildren();
			this.SaveFiles[0].RemoveAllChildren();
			this.SaveFiles[0] = SaveDataManager.getCaptain(1);
			this.SaveFiles[0].pauseNeeds = true;
			this.SaveFiles[0].x = (float)num;
			this.save1container.AddChild(this.SaveFiles[0]);
			List<string> saveFileInformationStrings = SaveDataManager.getSaveFileInformationStrings(1);
			if (saveFileInformationStrings.Count > 0)
			{
				// The captain line sits at y 25, and each following line is placed below the
				// previous one by its own textRect height.
				FLabel crlabel = new FLabel("emulogic", "Captain " + saveFileInformationStrings[1]);
				crlabel.alignment = FLabelAlignment.Left;
				crlabel.x = this.SaveFiles[0].x + 16f;
				crlabel.y = 25f;
				this.save1container.AddChild(crlabel);
				if (SaveDataManager.InCombat(1))
				{
					FLabel crlabel2 = new FLabel("emulogic", "IN COMBAT");
					crlabel2.color = HexToColor(DBred());
					crlabel2.y = crlabel.y;
					// Placed after the captain text using 6 px per character of both strings plus
					// 1. For example, an 11-character captain line gives 66 + 54 + 1 = 121 px to
					// the right of the captain label's x.
					crlabel2.x = crlabel.x + (float)(crlabel.text.Length * 6) + (float)(crlabel2.text.Length * 6) + 1f;
					this.save1container.AddChild(crlabel2);
				}
				FLabel crlabel3 = new FLabel("emulogic", saveFileInformationStrings[0]);
				crlabel3.alignment = FLabelAlignment.Left;
				crlabel3.x = this.SaveFiles[0].x + 16f;
				crlabel3.y = crlabel.y - crlabel3.textRect.height;
				this.save1container.AddChild(crlabel3);
				FLabel crlabel4 = new FLabel("emulogic", "$" + saveFileInformationStrings[2]);
				crlabel4.alignment = FLabelAlignment.Left;
				crlabel4.x = this.SaveFiles[0].x + 16f;
				crlabel4.y = crlabel3.y - crlabel4.textRect.height;
				this.save1container.AddChild(crlabel4);
				FSprite fsprite = new FSprite(SaveDataManager.getShipByFileNo(1).detailScanString);
				// The ship scan sprite sits at 200 minus its own width, at the container's
				// vertical centre.
				fsprite.x = 200f - fsprite.width;
				this.save1container.AddChild(fsprite);
				string text = "Unknown save date";
				if (saveFileInformationStrings[3] != "")
				{
					text = saveFileInformationStrings[3];
				}
				FLabel crlabel5 = new FLabel("emulogic", text);
				crlabel5.alignment = FLabelAlignment.Left;
				crlabel5.x = crlabel3.x;
				crlabel5.y = crlabel4.y - crlabel5.textRect.height;
				this.save1container.AddChild(crlabel5);
				// The captain figure is raised to 2 px above the second text line.
				this.SaveFiles[0].y = crlabel3.y + 2f;
				string planetString = SaveDataManager.GetPlanetString(1);
				if (planetString != "")
				{
					// A planet is drawn only when the saved planet string is non-empty and the
					// generated map carries a planet sprite name. It is offset left of the ship by
					// half its width and down by a third of its height.
					PlanetMap planetMap = MasterItemGenerator.generatePlanetLevelByString(planetString);
					if (planetMap != null && planetMap.planetString != "")
					{
						FWipeSprite fwipeSprite = new FWipeSprite(planetMap.planetString);
						fwipeSprite.wipeBottomAmount = 1f;
						fwipeSprite.wipeTopAmount = 0.25f;
						fwipeSprite.wipeLeftAmount = 1f;
						fwipeSprite.wipeRightAmount = 1f;
						fwipeSprite.y = fsprite.y - fwipeSprite.height / 3f;
						fwipeSprite.x = fsprite.x - fwipeSprite.width / 2f;
						this.save1container.AddChild(fwipeSprite);
						if (planetMap.stationString != "")
						{
							FWipeSprite fwipeSprite2 = new FWipeSprite(planetMap.stationString);
							fwipeSprite2.wipeBottomAmount = 1f;
							fwipeSprite2.wipeTopAmount = 0.25f;
							fwipeSprite2.wipeLeftAmount = 1f;
							fwipeSprite2.wipeRightAmount = 1f;
							fwipeSprite2.y = fwipeSprite.y;
							fwipeSprite2.x = fwipeSprite.x;
							this.save1container.AddChild(fwipeSprite2);
						}
						// The station sprite shares the planet's position. The ship is brought
						// back in front of both, and the captain line gains " - on surface".
						fsprite.MoveToFront();
						crlabel.text += " - on surface";
					}
				}
			}
			else
			{
				FLabel crlabel6 = new FLabel("emulogic", "Save File Corrupted");
				crlabel6.alignment = FLabelAlignment.Left;
				crlabel6.x = this.SaveFiles[0].x + 16f;
				crlabel6.y = 25f;
				this.save1container.AddChild(crlabel6);
				flag = true;
			}
		}
		// Slot 2 follows the same layout as slot 1, inside save2container.
		if (SaveDataManager.save2Occupied())
		{
			this.save2container.RemoveAllChildren();
			this.SaveFiles[1].RemoveAllChildren();
			this.SaveFiles[1] = SaveDataManager.getCaptain(2);
			this.SaveFiles[1].pauseNeeds = true;
			this.SaveFiles[1].x = (float)num;
			this.save2container.AddChild(this.SaveFiles[1]);
			List<string> saveFileInformationStrings2 = SaveDataManager.getSaveFileInformationStrings(2);
			if (saveFileInformationStrings2.Count > 0)
			{
				FLabel crlabel7 = new FLabel("emulogic", "Captain " + saveFileInformationStrings2[1]);
				crlabel7.alignment = FLabelAlignment.Left;
				crlabel7.x = this.SaveFiles[1].x + 16f;
				crlabel7.y = 25f;
				this.save2container.AddChild(crlabel7);
				if (SaveDataManager.InCombat(2))
				{
					FLabel crlabel8 = new FLabel("emulogic", "IN COMBAT");
					crlabel8.color = HexToColor(DBred());
					crlabel8.y = crlabel7.y;
					crlabel8.x = crlabel7.x + (float)(crlabel7.text.Length * 6) + (float)(crlabel8.text.Length * 6) + 1f;
					this.save2container.AddChild(crlabel8);
				}
				FLabel crlabel9 = new FLabel("emulogic", saveFileInformationStrings2[0]);
				crlabel9.alignment = FLabelAlignment.Left;
				crlabel9.x = this.SaveFiles[1].x + 16f;
				crlabel9.y = crlabel7.y - crlabel9.textRect.height;
				this.save2container.AddChild(crlabel9);
				FLabel crlabel10 = new FLabel("emulogic", "$" + saveFileInformationStrings2[2]);
				crlabel10.alignment = FLabelAlignment.Left;
				crlabel10.x = this.SaveFiles[0].x + 16f;
				crlabel10.y = crlabel9.y - crlabel10.textRect.height;
				this.save2container.AddChild(crlabel10);
				FSprite fsprite2 = new FSprite(SaveDataManager.getShipByFileNo(2).detailScanString);
				fsprite2.x = 200f - fsprite2.width;
				this.save2container.AddChild(fsprite2);
				string text2 = "Unknown save date";
				if (saveFileInformationStrings2[3] != "")
				{
					text2 = saveFileInformationStrings2[3];
				}
				FLabel crlabel11 = new FLabel("emulogic", text2);
				crlabel11.alignment = FLabelAlignment.Left;
				crlabel11.x = crlabel9.x;
				crlabel11.y = crlabel10.y - crlabel11.textRect.height;
				this.save2container.AddChild(crlabel11);
				this.SaveFiles[1].y = crlabel9.y + 2f;
				string planetString2 = SaveDataManager.GetPlanetString(2);
				if (planetString2 != "")
				{
					PlanetMap planetMap2 = MasterItemGenerator.generatePlanetLevelByString(planetString2);
					if (planetMap2 != null && planetMap2.planetString != "")
					{
						FWipeSprite fwipeSprite3 = new FWipeSprite(planetMap2.planetString);
						fwipeSprite3.wipeBottomAmount = 1f;
						fwipeSprite3.wipeTopAmount = 0.25f;
						fwipeSprite3.wipeLeftAmount = 1f;
						fwipeSprite3.wipeRightAmount = 1f;
						fwipeSprite3.y = fsprite2.y - fwipeSprite3.height / 3f;
						fwipeSprite3.x = fsprite2.x - fwipeSprite3.width / 2f;
						this.save2container.AddChild(fwipeSprite3);
						if (planetMap2.stationString != "")
						{
							FWipeSprite fwipeSprite4 = new FWipeSprite(planetMap2.stationString);
							fwipeSprite4.wipeBottomAmount = 1f;
							fwipeSprite4.wipeTopAmount = 0.25f;
							fwipeSprite4.wipeLeftAmount = 1f;
							fwipeSprite4.wipeRightAmount = 1f;
							fwipeSprite4.y = fwipeSprite3.y;
							fwipeSprite4.x = fwipeSprite3.x;
							this.save2container.AddChild(fwipeSprite4);
						}
						fsprite2.MoveToFront();
						crlabel7.text += " - on surface";
					}
				}
			}
			else
			{
				FLabel crlabel12 = new FLabel("emulogic", "Save File Corrupted");
				crlabel12.alignment = FLabelAlignment.Left;
				crlabel12.x = this.SaveFiles[1].x + 16f;
				crlabel12.y = 25f;
				this.save2container.AddChild(crlabel12);
				flag = true;
			}
		}
		// Slot 3 follows the same layout, inside save3container.
		if (SaveDataManager.save3Occupied())
		{
			this.save3container.RemoveAllChildren();
			this.SaveFiles[2].RemoveAllChildren();
			this.SaveFiles[2] = SaveDataManager.getCaptain(3);
			this.SaveFiles[2].pauseNeeds = true;
			this.SaveFiles[2].x = (float)num;
			this.save3container.AddChild(this.SaveFiles[2]);
			List<string> saveFileInformationStrings3 = SaveDataManager.getSaveFileInformationStrings(3);
			if (saveFileInformationStrings3.Count > 0)
			{
				FLabel crlabel13 = new FLabel("emulogic", "Captain " + saveFileInformationStrings3[1]);
				crlabel13.alignment = FLabelAlignment.Left;
				crlabel13.x = this.SaveFiles[2].x + 16f;
				crlabel13.y = 25f;
				this.save3container.AddChild(crlabel13);
				if (SaveDataManager.InCombat(3))
				{
					FLabel crlabel14 = new FLabel("emulogic", "IN COMBAT");
					crlabel14.color = HexToColor(DBred());
					crlabel14.y = crlabel13.y;
					crlabel14.x = crlabel13.x + (float)(crlabel13.text.Length * 6) + (float)(crlabel14.text.Length * 6) + 1f;
					this.save3container.AddChild(crlabel14);
				}
				FLabel crlabel15 = new FLabel("emulogic", saveFileInformationStrings3[0]);
				crlabel15.alignment = FLabelAlignment.Left;
				crlabel15.x = this.SaveFiles[2].x + 16f;
				crlabel15.y = crlabel13.y - crlabel15.textRect.height;
				this.save3container.AddChild(crlabel15);
				FLabel crlabel16 = new FLabel("emulogic", "$" + saveFileInformationStrings3[2]);
				crlabel16.alignment = FLabelAlignment.Left;
				crlabel16.x = this.SaveFiles[2].x + 16f;
				crlabel16.y = crlabel15.y - crlabel16.textRect.height;
				this.save3container.AddChild(crlabel16);
				FSprite fsprite3 = new FSprite(SaveDataManager.getShipByFileNo(3).detailScanString);
				fsprite3.x = 200f - fsprite3.width;
				this.save3container.AddChild(fsprite3);
				string text3 = "Unknown save date";
				if (saveFileInformationStrings3[3] != "")
				{
					text3 = saveFileInformationStrings3[3];
				}
				FLabel crlabel17 = new FLabel("emulogic", text3);
				crlabel17.alignment = FLabelAlignment.Left;
				crlabel17.x = crlabel15.x;
				crlabel17.y = crlabel16.y - crlabel17.textRect.height;
				this.save3container.AddChild(crlabel17);
				this.SaveFiles[2].y = crlabel15.y + 2f;
				string planetString3 = SaveDataManager.GetPlanetString(3);
				if (planetString3 != "")
				{
					PlanetMap planetMap3 = MasterItemGenerator.generatePlanetLevelByString(planetString3);
					if (planetMap3 != null && planetMap3.planetString != "")
					{
						FWipeSprite fwipeSprite5 = new FWipeSprite(planetMap3.planetString);
						fwipeSprite5.wipeBottomAmount = 1f;
						fwipeSprite5.wipeTopAmount = 0.25f;
						fwipeSprite5.wipeLeftAmount = 1f;
						fwipeSprite5.wipeRightAmount = 1f;
						fwipeSprite5.y = fsprite3.y - fwipeSprite5.height / 3f;
						fwipeSprite5.x = fsprite3.x - fwipeSprite5.width / 2f;
						this.save3container.AddChild(fwipeSprite5);
						if (planetMap3.stationString != "")
						{
							FWipeSprite fwipeSprite6 = new FWipeSprite(planetMap3.stationString);
							fwipeSprite6.wipeBottomAmount = 1f;
							fwipeSprite6.wipeTopAmount = 0.25f;
							fwipeSprite6.wipeLeftAmount = 1f;
							fwipeSprite6.wipeRightAmount = 1f;
							fwipeSprite6.y = fwipeSprite5.y;
							fwipeSprite6.x = fwipeSprite5.x;
							this.save3container.AddChild(fwipeSprite6);
						}
						fsprite3.MoveToFront();
						crlabel13.text += " - on surface";
					}
				}
			}
			else
			{
				FLabel crlabel18 = new FLabel("emulogic", "Save File Corrupted");
				crlabel18.alignment = FLabelAlignment.Left;
				crlabel18.x = this.SaveFiles[2].x + 16f;
				crlabel18.y = 25f;
				this.save3container.AddChild(crlabel18);
				flag = true;
			}
		}
		if (SaveDataManager.hasTempSave)
		{
			List<string> saveFileInformationStrings4 = SaveDataManager.getSaveFileInformationStrings(4);
			FLabel crlabel19 = new FLabel("emulogic", "-Last Temp Save-");
			crlabel19.alignment = FLabelAlignment.Center;
			crlabel19.x = -25f;
			crlabel19.y = -80f;
			this.tempSaveContainer.AddChild(crlabel19);
			FLabel crlabel20 = new FLabel("emulogic", "Captain " + saveFileInformationStrings4[1]);
			crlabel20.alignment = FLabelAlignment.Left;
			// Left edge is the header x minus 3 px per header character, about half its estimated
			// width; the 16-character header gives -25 - 48 = -73.
			crlabel20.x = crlabel19.x - (float)(crlabel19.text.Length * 3);
			crlabel20.y = crlabel19.y - 10f;
			this.tempSaveContainer.AddChild(crlabel20);
			FLabel crlabel21 = new FLabel("emulogic", saveFileInformationStrings4[0]);
			crlabel21.alignment = FLabelAlignment.Left;
			crlabel21.x = crlabel20.x;
			crlabel21.y = crlabel20.y - 10f;
			this.tempSaveContainer.AddChild(crlabel21);
			FLabel crlabel22 = new FLabel("emulogic", "$" + saveFileInformationStrings4[2]);
			crlabel22.alignment = FLabelAlignment.Left;
			crlabel22.x = crlabel20.x;
			crlabel22.y = crlabel21.y - 10f;
			this.tempSaveContainer.AddChild(crlabel22);
			string text4 = "Unknown save date";
			if (saveFileInformationStrings4[3] != "")
			{
				text4 = saveFileInformationStrings4[3];
			}
			FLabel crlabel23 = new FLabel("emulogic", text4);
			// The date line is drawn at half scale.
			crlabel23.scale = 0.5f;
			crlabel23.alignment = FLabelAlignment.Left;
			crlabel23.x = crlabel21.x;
			crlabel23.y = crlabel22.y - 10f;
			this.tempSaveContainer.AddChild(crlabel23);
			this.AddChild(this.tempSaveContainer);
		}
		// When any slot was corrupted, the screen is left through the return path once every slot
		// has been built.
		if (flag)
		{
			this.returnButtonPressed();
		}
	}

	/// <summary>
	/// The box (-70, -126, 140, 50) spans y -126 to -76, covering the temp labels from the header
	/// at -80 down to the date at -120. Unity's Rect.Contains needs x below xMax, so the zero-width
	/// fallback never contains a point.
	/// </summary>
	public Rect GetTempSaveBoundingBox()
	{
		if (SaveDataManager.hasTempSave)
		{
			return new Rect(-70f, -126f, 140f, 50f);
		}
		return new Rect(-9999f, -9999f, 0f, 0f);
	}

	/// <summary>
	/// Runs over several frames. While the dialog is up it is updated; No cancels the delete, and
	/// Yes only closes the dialog, so on the next frame the else branch does the deletion.
	/// </summary>
	private void deleteAGame()
	{
		if (UI_Yesno.Active())
		{
			UI_Yesno.Update();
			if (UI_Yesno.IsNo())
			{
				this.pleaseDelete = false;
				UI_Yesno.Clear();
				return;
			}
			if (UI_Yesno.IsYes())
			{
				UI_Yesno.Clear();
			}
		}
		else
		{
			if (this.selectedSave != 9999)
			{
				// Deletes the chosen slot's data, then replaces this screen with a fresh
				// SaveFileScreen in the same mode. Pause is set so a running game stays frozen
				// behind the rebuilt screen.
				SaveDataManager.clearSaveData(this.selectedSave);
			}
			CRSoundManager.playSoundEffect("select_option_b");
			this.removeSaveScreen();
			SceneManager.switchToNewScene(new SaveFileScreen(this.inGame));
			PauseManager.pause = true;
			UI_Yesno.Clear();
		}
	}

	/// <summary>
	/// Detaches all children, stops per-frame updates and leaves the parent. It runs before every
	/// return, delete rebuild and Escape exit.
	/// </summary>
	private void removeSaveScreen()
	{
		this.RemoveAllChildren();
		this.RemoveListenForUpdate();
		this.RemoveFromContainer();
	}

	private Rect Save1Rect()
	{
		// The hit strip is 780 px wide, centred on x, and 64 px tall, centred on the container;
		// for slot 1 at y 85 that is y 53 to 117.
		return new Rect(-390f, this.save1container.y - 32f, 780f, 64f);
	}

	private Rect Save2Rect()
	{
		return new Rect(-390f, this.save2container.y - 32f, 780f, 64f);
	}

	private Rect Save3Rect()
	{
		return new Rect(-390f, this.save3container.y - 32f, 780f, 64f);
	}

	/// <summary>
	/// Stars drift left at -0.0001 × each star's speed multiplier × modspeed × deltaTime. Any star
	/// fully past the left edge is queued, an equal number of new stars is spawned just off the
	/// right edge, and the queued ones are removed only after the scan so the indexed loop is not
	/// disturbed.
	/// </summary>
	private void moveStars()
	{
		float num = -0.0001f;
		int num2 = 0;
		List<BGStar> list = null;
		for (int i = 0; i < this.stars.Count; i++)
		{
			this.stars[i].x += num * this.stars[i].multiplayerSpeed * SettingsManager.modspeed * Time.deltaTime;
			if (this.stars[i].x < -Futile.screen.halfWidth - this.stars[i].width / 2f)
			{
				if (list == null)
				{
					list = new List<BGStar>();
				}
				list.Add(this.stars[i]);
				num2++;
			}
		}
		if (num2 > 0)
		{
			for (int j = 0; j < num2; j++)
			{
				BGStar bgstar = new BGStar();
				bgstar.setupRandomStar();
				while (bgstar.getSpriteString() == "stars_asteroid")
				{
					bgstar.setupRandomStar();
				}
				this.stars.Add(bgstar);
				bgstar.sortZ = 1f;
				// Spawn x is taken between one and two star widths beyond the right edge; y is
				// anywhere on screen.
				bgstar.x = (float)UnityEngine.Random.Range(Futile.screen.halfWidth + bgstar.width * 2f, Futile.screen.halfWidth + bgstar.width);
				bgstar.y = (float)UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
				this.AddChild(bgstar);
				bgstar.MoveToBack();
			}
		}
		if (list != null)
		{
			foreach (BGStar bgstar2 in list)
			{
				bgstar2.RemoveAllChildren();
				bgstar2.RemoveFromContainer();
				this.stars.Remove(bgstar2);
			}
			list.Clear();
		}
	}

	/// <summary>
	/// Captain figures for slots 1–3 at indices 0–2. They start as random placeholders and are
	/// replaced for occupied slots.
	/// </summary>
	private Crewmen[] SaveFiles;

	private UIButton load;

	private UIButton clear;

	private UIButton returnLabel;

	private FWipeSprite boarder;

	private FContainer save1container = new FContainer();

	private FContainer save2container = new FContainer();

	private FContainer save3container = new FContainer();

	private FContainer tempSaveContainer = new FContainer();

	/// <summary>
	/// 1–3 are the numbered slots, 4 is the temp save and 9999 means none is chosen.
	/// </summary>
	private int selectedSave = 9999;

	/// <summary>
	/// Set when the delete dialog opens; it sends update into deleteAGame until the dialog is
	/// answered.
	/// </summary>
	private bool pleaseDelete;

	private bool tempSaveLabel;

	/// <summary>
	/// Chosen by the constructor; loadTheGame also clears it when the player is on a planet,
	/// forcing a scene switch.
	/// </summary>
	private bool inGame;

	/// <summary>
	/// Raised during a load; only the out-of-game path lowers it again here.
	/// </summary>
	public static bool pleaseInitializeNewGame;

	/// <summary>
	/// Background stars currently on screen; moveStars keeps the count steady by replacing each
	/// star that leaves.
	/// </summary>
	private List<BGStar> stars = new List<BGStar>();
}
