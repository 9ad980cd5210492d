using System.Collections.Generic;
using UnityEngine;

//the music themes the game picks from at random when a place has no music of its own
public class PLAYLIST
{
	private static List<string> combatThemes;
	private static List<string> explorationThemes;

	public PLAYLIST()
	{
		combatThemes = new List<string>() { "combat_one", "combat_two", "combat_tense" };
		explorationThemes = new List<string>() { "ambient_space", "ambient_humanship", "ambient_human", "ambient_anoa", "ambient_kaidun", "ambient_kursha", "ambient_suna" };
	}

	public static string getRandomCombatTheme()
	{
		return combatThemes[Random.Range(0, combatThemes.Count)];
	}

	public static string getRandomExplorationTheme()
	{
		return explorationThemes[Random.Range(0, explorationThemes.Count)];
	}
}
