/*
 * Keeps player settings in static fields and moves them to and from a one-line text file of
 * space-separated tokens. The constructor reads the file into currentSettings, loadPlayerPrefs
 * parses that text into the fields, and saveUserPrefs writes the fields plus five UI panel
 * positions back, so a constructor call must come before loadPlayerPrefs. Single-letter keys are
 * written as key=value, and panel positions as n*x,y. The resolution helpers derive screen and
 * Futile sizes from the stored resolution.
 */
using System;
using System.IO;
using UnityEngine;

public class SettingsManager : FNode
{
	public SettingsManager()
	{
		// File.ReadAllText throws if the file cannot be read, so construction fails instead of
		// falling back to defaults.
		SettingsManager.currentSettings = File.ReadAllText("Assets/Resources/PlayerPrefs/settings.txt");
	}

	public static void loadPlayerPrefs()
	{
		SettingsManager.parsePlayerPrefs();
	}

	public static Vector2 getCurrentResolution()
	{
		// On mobile the live screen size wins over the saved resolution.
		if (Application.isMobilePlatform)
		{
			return new Vector2((float)Screen.width, (float)Screen.height);
		}
		return SettingsManager.currentResolution;
	}

	public static float getMusicVolume()
	{
		return SettingsManager.musicVolume;
	}

	public static float getSoundFXVolume()
	{
		return SettingsManager.soundFXVolume;
	}

	public static void setMusicVolume(float f)
	{
		SettingsManager.musicVolume = f;
	}

	public static void setSoundEffectVolume(float f)
	{
		SettingsManager.soundFXVolume = f;
	}

	/// <summary>
	/// Returns 2 for widths up to 1600 and 4 above that; the two later branches both give 4.
	/// </summary>
	public static float GetScreenScaleByCurrentScreenRes()
	{
		if (Screen.width <= 1600)
		{
			return 2f;
		}
		if (Screen.width > 1600 && Screen.width < 1920)
		{
			return 4f;
		}
		if (Screen.width >= 1920)
		{
			return 4f;
		}
		return 2f;
	}

	/// <summary>
	/// Divides the stored resolution by a factor: 1.5 at or below 800 wide, 2 up to and including
	/// 1600, and 4 above 1600. The checks run in order, so the last one that matches wins: 1600
	/// gets 2, 1920 gets 4 and 800 gets 1.5. For example, 1920x1080 gives 480x270 and 1280x800
	/// gives 640x400.
	/// </summary>
	public static Vector2 getFutileResByScreenRes()
	{
		Vector2 result = SettingsManager.currentResolution;
		float num = 2f;
		if (SettingsManager.currentResolution.x >= 1600f)
		{
			num = 4f;
			if (SettingsManager.currentResolution.x == 1600f)
			{
				num = 2f;
			}
		}
		if (SettingsManager.currentResolution.x > 1920f)
		{
			num = 4f;
		}
		if (SettingsManager.currentResolution.x <= 800f)
		{
			num = 1.5f;
		}
		result.x /= num;
		result.y /= num;
		return result;
	}

	public static void setCurrentResolution(float width, float height)
	{
		SettingsManager.currentResolution = new Vector2(width, height);
	}

	/// <summary>
	/// Rebuilds the whole file in one pass and replaces it. Volumes are stored as integers on a
	/// 0-20 scale, so 0.75 becomes 15; truncation drops fractions, so 0.74 saves as 14 and reloads
	/// as 0.7.
	/// </summary>
	public static void saveUserPrefs()
	{
		int num = 0;
		if (SettingsManager.isFullScreen)
		{
			num = 1;
		}
		string text = "w=" + (int)SettingsManager.currentResolution.x + " ";
		string text2 = "h=" + (int)SettingsManager.currentResolution.y + " ";
		string text3 = "s=" + (int)(SettingsManager.soundFXVolume * 20f) + " ";
		string text4 = "m=" + (int)(SettingsManager.musicVolume * 20f) + " ";
		string text5 = "f=" + num + " ";
		string text6 = "l=";
		string text7 = "i=";
		string text8 = "e=";
		string text9 = "p=";
		if (SettingsManager.mouseAcceleration)
		{
			text6 += "1 ";
		}
		else
		{
			text6 += "0 ";
		}
		if (SettingsManager.invertedMouse)
		{
			text7 += "1 ";
		}
		else
		{
			text7 += "0 ";
		}
		if (SettingsManager.edgeScrolling)
		{
			text8 += "1 ";
		}
		else
		{
			text8 += "0 ";
		}
		if (SettingsManager.fastscrollSpeed)
		{
			text9 += "1 ";
		}
		else
		{
			text9 += "0 ";
		}
		string text10 = string.Concat(new string[]
		{
			text,
			text2,
			text3,
			text4,
			text5,
			text6,
			text7,
			text8,
			text9
		});
		// The tutorial flag is written only when it is set. Its leading space makes a double
		// space, which produces an empty token that the parser's length check skips.
		if (SettingsManager.canSkipTutorial)
		{
			text10 += " t=1 ";
		}
		// Panel positions use the digit 1 to 5 as the key and '*' before x,y, e.g. "1*120,45". The
		// floats are formatted with the current culture, which is invariant after SceneManager's
		// Start.
		string text11 = string.Concat(new object[]
		{
			"1*",
			UI_Inventory.lastSpot.x,
			",",
			UI_Inventory.lastSpot.y,
			" "
		});
		string text12 = string.Concat(new object[]
		{
			"2*",
			UI_Space_Crew.lastSpot.x,
			",",
			UI_Space_Crew.lastSpot.y,
			" "
		});
		string text13 = string.Concat(new object[]
		{
			"3*",
			UI_Space_Ship.lastSpot.x,
			",",
			UI_Space_Ship.lastSpot.y,
			" "
		});
		string text14 = string.Concat(new object[]
		{
			"4*",
			UI_Log.lastSpot.x,
			",",
			UI_Log.lastSpot.y,
			" "
		});
		string text15 = string.Concat(new object[]
		{
			"5*",
			UI_Combat.lastSpot.x,
			",",
			UI_Combat.lastSpot.y,
			" "
		});
		text10 = text10 + text11 + text12 + text13 + text14 + text15;
		File.WriteAllText("Assets/Resources/PlayerPrefs/settings.txt", text10);
	}

	/// <summary>
	/// Splits on spaces and dispatches on each token's first character. Tokens shorter than 3
	/// characters are skipped, and a repeated key overwrites the earlier value. Values are read
	/// from index 2, so each key must be one character followed by '='. A malformed number makes
	/// float.Parse or int.Parse throw.
	/// </summary>
	private static void parsePlayerPrefs()
	{
		Vector2 vector = new Vector2(0f, 0f);
		if (SettingsManager.currentSettings != null)
		{
			string[] array = SettingsManager.currentSettings.Split(new char[]
			{
				' '
			});
			// Fullscreen defaults to off, so a file without an f token loads windowed.
			SettingsManager.isFullScreen = false;
			string[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				string text = array2[i];
				if (text.Length >= 3)
				{
					if (text[0] == 'w')
					{
						string text2 = string.Empty;
						for (int j = 2; j < text.Length; j++)
						{
							text2 += text[j].ToString();
						}
						vector.x = float.Parse(text2);
					}
					else if (text[0] == 'h')
					{
						string text3 = string.Empty;
						for (int k = 2; k < text.Length; k++)
						{
							text3 += text[k].ToString();
						}
						vector.y = float.Parse(text3);
					}
					else if (text[0] == 's')
					{
						string text4 = string.Empty;
						for (int l = 2; l < text.Length; l++)
						{
							text4 += text[l].ToString();
						}
						SettingsManager.soundFXVolume = float.Parse(text4) * 0.05f;
					}
					else if (text[0] == 'm')
					{
						string text5 = string.Empty;
						for (int m = 2; m < text.Length; m++)
						{
							text5 += text[m].ToString();
						}
						SettingsManager.musicVolume = float.Parse(text5) * 0.05f;
					}
					else if (text[0] == 'f')
					{
						if (int.Parse(text.Split(new char[]
						{
							'='
						})[1]) > 0)
						{
							SettingsManager.isFullScreen = true;
						}
					}
					else if (text[0] == 't')
					{
						// The tutorial flag can only be switched on here; a stored t=0 leaves it
						// as it was.
						if (text[2] == '1')
						{
							SettingsManager.canSkipTutorial = true;
						}
					}
					else if (text[0] == 'l')
					{
						if (text[2] == '1')
						{
							SettingsManager.mouseAcceleration = true;
						}
						else
						{
							SettingsManager.mouseAcceleration = false;
						}
					}
					else if (text[0] == 'i')
					{
						if (text[2] == '1')
						{
							SettingsManager.invertedMouse = true;
						}
						else
						{
							SettingsManager.invertedMouse = false;
						}
					}
					else if (text[0] == 'e')
					{
						if (text[2] == '1')
						{
							SettingsManager.edgeScrolling = true;
						}
						else
						{
							SettingsManager.edgeScrolling = false;
						}
					}
					else if (text[0] == 'p')
					{
						if (text[2] == '1')
						{
							SettingsManager.fastscrollSpeed = true;
						}
						else
						{
							SettingsManager.fastscrollSpeed = false;
						}
					}
					else if (text[0] == '1')
					{
						// Splits "1*120,45" on '*' and then on ',' to get 120 and 45 for the
						// inventory panel; the other four digit keys do the same for their own
						// panels.
						string[] array3 = text.Split(new char[]
						{
							'*'
						});
						if (array3.Length > 1)
						{
							string[] array4 = array3[1].Split(new char[]
							{
								','
							});
							if (array4.Length >= 1)
							{
								UI_Inventory.lastSpot = new Vector2(float.Parse(array4[0]), float.Parse(array4[1]));
							}
						}
					}
					else if (text[0] == '2')
					{
						string[] array5 = text.Split(new char[]
						{
							'*'
						});
						if (array5.Length > 1)
						{
							string[] array6 = array5[1].Split(new char[]
							{
								','
							});
							if (array6.Length >= 1)
							{
								UI_Space_Crew.lastSpot = new Vector2(float.Parse(array6[0]), float.Parse(array6[1]));
							}
						}
					}
					else if (text[0] == '3')
					{
						string[] array7 = text.Split(new char[]
						{
							'*'
						});
						if (array7.Length > 1)
						{
							string[] array8 = array7[1].Split(new char[]
							{
								','
							});
							if (array8.Length >= 1)
							{
								UI_Space_Ship.lastSpot = new Vector2(float.Parse(array8[0]), float.Parse(array8[1]));
							}
						}
					}
					else if (text[0] == '4')
					{
						string[] array9 = text.Split(new char[]
						{
							'*'
						});
						if (array9.Length > 1)
						{
							string[] array10 = array9[1].Split(new char[]
							{
								','
							});
							if (array10.Length >= 1)
							{
								UI_Log.lastSpot = new Vector2(float.Parse(array10[0]), float.Parse(array10[1]));
							}
						}
					}
					else if (text[0] == '5')
					{
						string[] array11 = text.Split(new char[]
						{
							'*'
						});
						if (array11.Length > 1)
						{
							string[] array12 = array11[1].Split(new char[]
							{
								','
							});
							if (array12.Length >= 1)
							{
								UI_Combat.lastSpot = new Vector2(float.Parse(array12[0]), float.Parse(array12[1]));
							}
						}
					}
				}
			}
			// A missing width falls back to 1024x768; a width without a height takes the height
			// from setScreenHeight.
			if (vector.x == 0f)
			{
				vector.x = 1024f;
				vector.y = 768f;
			}
			else if (vector.y == 0f)
			{
				vector.y = SettingsManager.setScreenHeight(vector.x);
			}
		}
		SettingsManager.currentResolution = vector;
	}

	/// <summary>
	/// Maps common widths to their usual height, e.g. 1440 to 900 and 1366 to 768; any other width
	/// gets 600.
	/// </summary>
	private static float setScreenHeight(float x)
	{
		float result = 600f;
		if (x == 1366f)
		{
			result = 768f;
		}
		else if (x == 1024f)
		{
			result = 768f;
		}
		else if (x == 1280f)
		{
			result = 800f;
		}
		else if (x == 1440f)
		{
			result = 900f;
		}
		else if (x == 1680f)
		{
			result = 1050f;
		}
		else if (x == 1920f)
		{
			result = 1080f;
		}
		else if (x == 800f)
		{
			result = 600f;
		}
		else if (x == 2560f)
		{
			result = 1440f;
		}
		return result;
	}

	/// <summary>
	/// Raw text of the settings file as last read by the constructor.
	/// </summary>
	private static string currentSettings = "";

	/// <summary>
	/// Stored window size; on mobile getCurrentResolution ignores it.
	/// </summary>
	private static Vector2 currentResolution;

	/// <summary>
	/// Volumes are kept as fractions: the saved 0-20 integer times 0.05.
	/// </summary>
	private static float musicVolume;

	private static float soundFXVolume;

	public static bool isFullScreen;

	public static bool mouseAcceleration = false;

	public static bool invertedMouse = false;

	/// <summary>
	/// These stay on until a saved e or p token sets them otherwise.
	/// </summary>
	public static bool edgeScrolling = true;

	public static bool fastscrollSpeed = true;

	public static bool canSkipTutorial;

	public static int maxRespawnLimit = 20;

	public static int modspeed = 60;
}
