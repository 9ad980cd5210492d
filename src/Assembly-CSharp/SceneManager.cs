/*
 * Boots the game in two passes of Start: the first applies the saved resolution and reloads the
 * level, and the second initializes Futile with a pixel scale fitted to the screen height, loads
 * sound, atlases and fonts, shows the splash page and loads mod files. Static fields keep their
 * values across the level reload, so setScreen decides which pass runs. Pages are FContainers on
 * the Futile stage, tracked in the static currentScene. switchToNewScene swaps them, putting the
 * new page at sortZ 1, below the mouse layer at 200.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class SceneManager : MonoBehaviour
{
	private void Start()
	{
		// Invariant culture makes float.Parse and float-to-string in the settings file use '.'
		// whatever the player's locale is.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		SceneManager.loadedMods = new List<string>();
		new FPSlocker();
		Vector2 vector = new Vector2(1024f, 768f);
		// setScreen is static, so it survives Application.LoadLevel; the first pass sets it and
		// reloads the level so that the second pass runs at the new screen size.
		if (!SceneManager.setScreen)
		{
			SceneManager.setScreen = true;
			new SettingsManager();
			SettingsManager.loadPlayerPrefs();
			bool isFullScreen = SettingsManager.isFullScreen;
			vector = SettingsManager.getCurrentResolution();
			// Widths under 800 are raised to 800x600 and saved back, so the file no longer holds
			// them.
			if (vector.x < 800f)
			{
				vector.x = 800f;
				vector.y = 600f;
				SettingsManager.setCurrentResolution(vector.x, vector.y);
				SettingsManager.saveUserPrefs();
			}
			// On mobile the device's own screen size overrides the saved one, and fullscreen is
			// forced.
			if (Application.isMobilePlatform)
			{
				SettingsManager.setCurrentResolution((float)Screen.width, (float)Screen.height);
				vector.x = (float)Screen.width;
				vector.y = (float)Screen.height;
				Screen.fullScreen = true;
			}
			Screen.SetResolution((int)vector.x, (int)vector.y, isFullScreen);
			Application.LoadLevel(Application.loadedLevel);
			return;
		}
		SceneManager.instance = this;
		new SettingsManager();
		SettingsManager.loadPlayerPrefs();
		bool isFullScreen2 = SettingsManager.isFullScreen;
		vector = SettingsManager.getCurrentResolution();
		// Unlike in the first pass, a width of 0 is left as it is here and not raised to 800.
		if (vector.x < 800f && vector.x > 0f)
		{
			vector.x = 800f;
			vector.y = 600f;
			SettingsManager.setCurrentResolution(vector.x, vector.y);
			SettingsManager.saveUserPrefs();
		}
		Screen.SetResolution((int)vector.x, (int)vector.y, isFullScreen2);
		float num = 1f;
		float num2 = 1f;
		FutileParams futileParams = new FutileParams(false, false, false, false);
		// Picks an integer scale from the screen height against trueheight 372: take the ceiling,
		// step down if the scaled height would fall below 372, then round an odd value up to even.
		// For 768: ceil(2.06)=3, and 768/3=256<372 gives 2, which is even. For 600: 2, then
		// 300<372 gives 1, which is bumped to 2.
		int num3 = (int)Mathf.Ceil((float)Screen.height / this.trueheight);
		if (num3 < 1)
		{
			num3 = 1;
		}
		if ((float)Screen.height / (float)num3 < this.trueheight)
		{
			num3--;
		}
		if (num3 % 2 > 0)
		{
			num3++;
		}
		if (num3 < 1)
		{
			num3 = 1;
		}
		// The resolution level is keyed to the screen width divided by that scale, e.g. 1366 / 2 =
		// 683.
		if (!SceneManager.newMethod)
		{
			futileParams.AddResolutionLevel((float)Screen.width / (float)num3, num2, num, string.Empty);
		}
		else
		{
			// This branch scales by width instead: ceil(width / 1024), at least 1, so 1920 gives 2
			// and a level of 960.
			float num4 = (int)Mathf.Ceil((float)Screen.width / this.truewidth);
			if (num4 < 1f)
			{
				num4 = 1f;
			}
			futileParams.AddResolutionLevel((float)Screen.width / num4, 1f, 1f, string.Empty);
		}
		futileParams.shouldLerpToNearestResolutionLevel = true;
		futileParams.origin = new Vector2(0.5f, 0.5f);
		// Futile must be initialized before the stage, the atlas manager and the managers below
		// are used.
		Futile.instance.Init(futileParams);
		new global::CRSoundManager();
		new global::AtlasLoader();
		Cursor.visible = false;
		global::MouseManager mouseManager = new global::MouseManager();
		// The mouse layer gets sortZ 200 and the stage sorts by z, so it draws above pages at 5 or
		// 1.
		Futile.stage.AddChild(mouseManager);
		mouseManager.sortZ = 200f;
		Futile.stage.shouldSortByZ = true;
		// Each font's image is loaded first, then the font is registered from it under the given
		// name.
		Futile.atlasManager.LoadImage("Fonts/visitor");
		Futile.atlasManager.LoadFont("emulogic", "Fonts/visitor", "Fonts/visitor", 0f, 0f);
		Futile.atlasManager.LoadImage("Fonts/emulogic32");
		Futile.atlasManager.LoadFont("emulogic32", "Fonts/emulogic32", "Fonts/emulogic32", 0f, 0f);
		Futile.atlasManager.LoadImage("Fonts/emulogic10");
		Futile.atlasManager.LoadFont("emulogic10", "Fonts/emulogic10", "Fonts/emulogic10", 0f, 0f);
		Futile.atlasManager.LoadImage("Atlases/blackScreen1080");
		Futile.atlasManager.LoadImage("Atlases/1080static");
		global::AtlasLoader.LoadAnAtlas("Atlases/", "specialFX");
		if (SettingsManager.mouseAcceleration)
		{
			Screen.lockCursor = true;
		}
		global::ChuckleSplash chuckleSplash = new global::ChuckleSplash();
		this.SwitchToFirstPage(chuckleSplash);
		SceneManager.LoadModFiles();
	}

	/// <summary>
	/// Scans Assets/Resources/Mods/, resolved against the working directory. A .png is added as a
	/// mod atlas under its base name. A .xml whose base name exactly matches one of the listed data
	/// names (the match is case-sensitive) points that MasterItemGenerator path at modpath. Each
	/// match is recorded in loadedMods, and other files are skipped.
	/// </summary>
	private static void LoadModFiles()
	{
		// The static guard makes the scan run once per process, even if Start runs again.
		if (!SceneManager.didloadmods)
		{
			SceneManager.didloadmods = true;
			DirectoryInfo directoryInfo = new DirectoryInfo("Assets/Resources/Mods/");
			FileInfo[] files = directoryInfo.GetFiles("*.*");
			for (int i = 0; i < files.Length; i++)
			{
				string[] array = files[i].Name.Split(new char[]
				{
					'.'
				});
				// Only names with exactly one dot pass: "Ships.xml" splits into two parts and
				// matches, while "ship.v2.png" has three and is ignored.
				if (array.Length < 3 && array.Length > 1)
				{
					if (array[1] == "png")
					{
						AtlasLoader.AddAModFile("Mods/", array[0]);
						SceneManager.loadedMods.Add("loaded " + files[i].Name);
					}
					else if (array[1] == "xml")
					{
						if (array[0] == "Enemies")
						{
							MasterItemGenerator.enemypath = MasterItemGenerator.modpath;
							SceneManager.loadedMods.Add("loaded " + files[i].Name);
						}
						else if (array[0] == "Ships")
						{
							MasterItemGenerator.shippath = MasterItemGenerator.modpath;
							SceneManager.loadedMods.Add("loaded " + files[i].Name);
						}
						else if (array[0] == "Traits")
						{
							MasterItemGenerator.traitspath = MasterItemGenerator.modpath;
							SceneManager.loadedMods.Add("loaded " + files[i].Name);
						}
						else if (array[0] == "Races")
						{
							MasterItemGenerator.racespath = MasterItemGenerator.modpath;
							SceneManager.loadedMods.Add("loaded " + files[i].Name);
						}
						else if (array[0] == "ShipWeapons")
						{
							MasterItemGenerator.shipweaponpath = MasterItemGenerator.modpath;
							SceneManager.loadedMods.Add("loaded " + files[i].Name);
						}
						else if (array[0] == "Weapons")
						{
							MasterItemGenerator.weaponpath = MasterItemGenerator.modpath;
							SceneManager.loadedMods.Add("loaded " + files[i].Name);
						}
						else if (array[0] == "Items")
						{
							MasterItemGenerator.itempath = MasterItemGenerator.modpath;
							SceneManager.loadedMods.Add("loaded " + files[i].Name);
						}
					}
				}
			}
		}
	}

	private void OnApplicationFocus(bool focusStatus)
	{
		// Tells PauseManager whether the window currently has focus.
		PauseManager.viewingScreen = focusStatus;
	}

	/// <summary>
	/// Stops the current page's updates and empties it but leaves it on the stage; currentScene
	/// must not be null.
	/// </summary>
	public static void cleanUpCurrentScene()
	{
		SceneManager.currentScene.RemoveListenForUpdate();
		SceneManager.currentScene.RemoveAllChildren();
	}

	/// <summary>
	/// Sets the first page without removing anything first; it gets sortZ 5 rather than the 1 that
	/// later pages get.
	/// </summary>
	public void SwitchToFirstPage(FContainer page)
	{
		SceneManager.currentScene = page;
		Futile.stage.AddChild(page);
		SceneManager.currentScene.sortZ = 5f;
	}

	/// <summary>
	/// Detaches the current page, then makes the given page current at sortZ 1. The old page's
	/// update listener and children are untouched here; cleanUpCurrentScene handles those.
	/// </summary>
	public static void switchToNewScene(FContainer page)
	{
		SceneManager.removeCurrentPage();
		SceneManager.currentScene = page;
		Futile.stage.AddChild(page);
		SceneManager.currentScene.sortZ = 1f;
	}

	/// <summary>
	/// Does nothing when there is no current page. sortZ is reset to 0 before detaching, and
	/// currentScene still refers to the removed page afterwards.
	/// </summary>
	public static void removeCurrentPage()
	{
		if (SceneManager.currentScene != null)
		{
			SceneManager.currentScene.sortZ = 0f;
			Futile.stage.RemoveChild(SceneManager.currentScene);
		}
	}

	private void Update()
	{
	}

	private static bool setScreen;

	private static bool newMethod;

	private float truewidth = 1024f;

	/// <summary>
	/// Height that Start uses to choose the integer pixel scale.
	/// </summary>
	private float trueheight = 372f;

	public static List<string> loadedMods;

	private static bool didloadmods;

	/// <summary>
	/// The page shown now; switchToNewScene replaces it and cleanUpCurrentScene reads it.
	/// </summary>
	public static FContainer currentScene;

	/// <summary>
	/// Set only on the second pass of Start.
	/// </summary>
	public static SceneManager instance;
}
