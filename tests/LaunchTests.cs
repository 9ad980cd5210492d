/*
 * Covers start-up, the title menu, the options screen and the settings file. Most tests run the
 * player as a separate process through GameRun.Play. They send commands and check the printed
 * screen and its standard error. The other tests call SettingsManager and the Options screen
 * directly after StartHere. The settings line stores its values as key=value pairs, with volumes
 * written in twentieths.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void TheGameStartsAtTheTitleMenu()
	{
		using GameRun run = new GameRun();
		string screen = run.Play("frames 300\nscreen\nquit\n");
		Assert.Contains("\"NEW GAME\"", screen);
		Assert.Contains("\"QUIT\"", screen);
		Assert.Equal("", run.errors);
	}

	[Fact]
	public void ALaunchBelow800WideIsRaisedTo800x600AndSaved()
	{
		using GameRun run = new GameRun();
		// A 640-by-480 setting is below the 800 minimum.
		File.WriteAllText(run.Resource("PlayerPrefs/settings.txt"), "w=640 h=480 s=20 m=20 f=0 l=0 i=0 e=1 p=1 ");
		string screen = run.Play("frames 300\nscreen\nquit\n");
		// At 800 by 600, NEW GAME is centred at x 400.
		Assert.Contains("label 400 280 128 16 \"NEW GAME\"", screen);
		Assert.StartsWith("w=800 h=600 ", File.ReadAllText(run.Resource("PlayerPrefs/settings.txt")));
	}

	[Fact]
	public void ModFilesNamedAsTheGameReadsThemAreListedAsLoaded()
	{
		using GameRun run = new GameRun();
		// Of these five files, the test expects only redship.png and Items.xml to be listed as
		// loaded.
		foreach (string name in new[] { "redship.png", "Items.xml", "Notes.xml", "old.ship.png", "readme.txt" })
			File.WriteAllText(run.Resource("Mods/" + name), "");
		string screen = run.Play("frames 300\nscreen\nquit\n");
		Assert.Contains("\"loaded redship.png\"", screen);
		Assert.Contains("\"loaded Items.xml\"", screen);
		Assert.DoesNotContain("Notes.xml", screen);
		Assert.DoesNotContain("old.ship.png", screen);
		Assert.DoesNotContain("readme.txt", screen);
	}

	[Fact]
	public void TheGamesSplashShowsThenAKeySkipsToTheTitle()
	{
		using GameRun run = new GameRun();
		// Each screen dump includes the cursor, so splitting on its name separates the first dump
		// from the second.
		string[] screens = run.Play("frames 60\nscreen\nkey Space\nframes 100\nscreen\nquit\n").Split("cursor_arrow");
		Assert.Contains("cr_splash", screens[0]);
		Assert.DoesNotContain("title_logo", screens[0]);
		Assert.Contains("\"NEW GAME\"", screens[1]);
	}

	[Fact]
	public void NewGameOnTheTitleLeadsIntoTheIntro()
	{
		using GameRun run = new GameRun();
		string screen = run.Play("frames 300\nclick 512 364\nframes 60\nscreen\nquit\n");
		Assert.Contains("\"Press [ESC] to skip\"", screen);
		Assert.DoesNotContain("\"NEW GAME\"", screen);
		Assert.Equal("", run.errors);
	}

	[Fact]
	public void LoadGameOnTheTitleOpensTheSaveFilesAndEscapeComesBack()
	{
		using GameRun run = new GameRun();
		string[] screens = run.Play("frames 300\nclick 512 324\nframes 30\nscreen\nkey Escape\nframes 30\nscreen\nquit\n").Split("cursor_arrow");
		Assert.Contains("\"-LOAD SAVE DATA-\"", screens[0]);
		Assert.Contains("\"LOAD GAME\"", screens[1]);
		Assert.Equal("", run.errors);
	}

	[Fact]
	public void OptionsChangedAreSavedAndReadBackAtTheNextStart()
	{
		using GameRun run = new GameRun();
		// OPTIONS; music volume down, invert mouse on, resolution up; RETURN reloads at 1280x800 into the title.
		string screen = run.Play("frames 300\nclick 512 284\nframes 10\nclick 732 464\nframes 5\nclick 792 344\nframes 5\n"
			+ "click 792 544\nframes 5\nclick 512 184\nframes 300\nscreen\nquit\n");
		// At 1280 by 800, the title centres NEW GAME at x 640. The one click of music volume down
		// took m from 20 to 19.
		Assert.Contains("label 640 380 128 16 \"NEW GAME\"", screen);
		Assert.StartsWith("w=1280 h=800 s=20 m=19 f=0 l=0 i=1 e=1 p=1 ", File.ReadAllText(run.Resource("PlayerPrefs/settings.txt")));
		// A second run reads the saved file, so the options screen must show the values chosen in
		// the first run.
		screen = run.Play("frames 300\nclick 640 300\nframes 10\nscreen\nquit\n");
		Assert.Contains("\"RESOLUTION 1280x800\"", screen);
		Assert.Contains("\"MUSIC VOLUME 19\"", screen);
		Assert.Contains("\"INVERT MOUSE ON\"", screen);
		Assert.Equal("", run.errors);
		// a resolution that is not in the list steps to the next one in the arrow's direction
		File.WriteAllText(run.Resource("PlayerPrefs/settings.txt"), "w=1100 h=700 s=20 m=20 f=0 l=0 i=0 e=1 p=1 ");
		// The right arrow steps from 1100x700 up to 1280x800, and the left arrow steps down to
		// 1024x768.
		Assert.Contains("\"RESOLUTION 1280x800\"", run.Play("frames 300\nclick 550 250\nframes 10\nclick 830 510\nframes 5\nscreen\nquit\n"));
		Assert.Contains("\"RESOLUTION 1024x768\"", run.Play("frames 300\nclick 550 250\nframes 10\nclick 770 510\nframes 5\nscreen\nquit\n"));
	}

	[Fact]
	public void OptionsOpenedInGameSaveAndLiftThePauseOnReturn()
	{
		using GameRun run = new GameRun();
		Session session = run.StartHere();
		// The screen is opened as the in-game version, with the game paused, so that RETURN is
		// expected to lift the pause.
		PauseManager.pause = true;
		Options options = new Options(true);
		Futile.stage.AddChild(options);
		session.Click(732, 464, 0);
		session.Click(512, 184, 0);
		Assert.False(PauseManager.pause);
		Assert.Null(options.container);
		// The resolution stays at the copied file's 1024 by 768, and music drops from 20 to 19
		// after one click.
		Assert.StartsWith("w=1024 h=768 s=20 m=19 ", File.ReadAllText(run.Resource("PlayerPrefs/settings.txt")));
		Assert.Empty(session.exceptions);
	}

	[Fact]
	public void QuitOnTheTitleEndsTheProgram()
	{
		using GameRun run = new GameRun();
		// QUIT (Application.Quit) ends the player: the commands after it are not run, so `screen` prints nothing
		Assert.Equal("", run.Play("frames 300\nclick 512 244\nframes 10\nscreen\nquit\n"));
	}

	[Fact]
	public void SettingsAreParsedFromTheirLine()
	{
		using GameRun run = new GameRun();
		run.StartHere();
		// Volumes are stored in twentieths: s=10 reads as 0.5 and m=5 as 0.25. The value t=1 sets
		// canSkipTutorial, and "1*12,34" sets the inventory's lastSpot to (12,34).
		File.WriteAllText(run.Resource("PlayerPrefs/settings.txt"), "w=1280 h=800 s=10 m=5 f=1 l=1 i=1 e=0 p=0 t=1 1*12,34 ");
		new SettingsManager();
		SettingsManager.loadPlayerPrefs();
		Assert.Equal(new Vector2(1280, 800), SettingsManager.getCurrentResolution());
		Assert.Equal(0.5f, SettingsManager.getSoundFXVolume());
		Assert.Equal(0.25f, SettingsManager.getMusicVolume());
		Assert.True(SettingsManager.isFullScreen && SettingsManager.mouseAcceleration && SettingsManager.invertedMouse && SettingsManager.canSkipTutorial);
		Assert.False(SettingsManager.edgeScrolling || SettingsManager.fastscrollSpeed);
		Assert.Equal(new Vector2(12, 34), UI_Inventory.lastSpot);
		// These are static values that last across tests, so they are put back after the checks.
		UI_Inventory.lastSpot = Vector2.zero;
		SettingsManager.canSkipTutorial = false;
	}

	[Fact]
	public void SavedSettingsAreReadBackTheSame()
	{
		using GameRun run = new GameRun();
		run.StartHere();
		SettingsManager.setCurrentResolution(1366, 768);
		SettingsManager.setMusicVolume(0.25f);
		SettingsManager.setSoundEffectVolume(0.7f);
		SettingsManager.isFullScreen = true;
		SettingsManager.invertedMouse = true;
		SettingsManager.saveUserPrefs();
		// Saving writes volumes in twentieths: 0.7 becomes s=14 and 0.25 becomes m=5.
		Assert.StartsWith("w=1366 h=768 s=14 m=5 f=1 l=0 i=1 e=1 p=1 ", File.ReadAllText(run.Resource("PlayerPrefs/settings.txt")));
		// The values are changed after saving, so the reload must be what brings back the saved
		// ones.
		SettingsManager.setMusicVolume(1f);
		SettingsManager.isFullScreen = false;
		new SettingsManager();
		SettingsManager.loadPlayerPrefs();
		Assert.Equal(0.25f, SettingsManager.getMusicVolume());
		Assert.True(SettingsManager.isFullScreen);
		Assert.Equal(new Vector2(1366, 768), SettingsManager.getCurrentResolution());
	}
}
