/*
 * Loads Futile atlases over several frames. LoadAnAtlas queues a name and its path, Update loads
 * queued ones in order, and RemoveAnAtlas unloads or dequeues one. Names and paths sit in parallel
 * lists that are always added to and removed from together at the same index. LoadedAllAtlases is
 * true only while the waiting list is empty.
 */
using System;
using System.Collections.Generic;

public class AtlasLoader
{
	/// <summary>
	/// Creating an instance swaps in new empty lists without unloading anything, so atlases loaded
	/// earlier are no longer tracked.
	/// </summary>
	public AtlasLoader()
	{
		AtlasLoader.loadedNames = new List<string>();
		AtlasLoader.loadedPaths = new List<string>();
		AtlasLoader.waitingNames = new List<string>();
		AtlasLoader.waitingPaths = new List<string>();
		AtlasLoader.LoadedAllAtlases = true;
	}

	// Queues an atlas (folder + name); Update loads it a few a frame.
	public static void LoadAnAtlas(string folder, string name)
	{
		// A name already loaded or already waiting is ignored, so each name is held at most once
		// across the lists.
		if (AtlasLoader.HasAtlas(name) != 9999 || AtlasLoader.waitingNames.Contains(name))
		{
			return;
		}
		AtlasLoader.waitingNames.Add(name);
		AtlasLoader.waitingPaths.Add(folder + name);
		AtlasLoader.LoadedAllAtlases = false;
	}

	public static void Update()
	{
		// Loads at most atlasesPerFrame, which is 2, per call; five queued atlases take three
		// calls (2, 2, 1).
		for (int i = 0; i < AtlasLoader.atlasesPerFrame && AtlasLoader.waitingNames.Count > 0; i++)
		{
			Futile.atlasManager.LoadAtlas(AtlasLoader.waitingPaths[0]);
			AtlasLoader.loadedNames.Add(AtlasLoader.waitingNames[0]);
			AtlasLoader.loadedPaths.Add(AtlasLoader.waitingPaths[0]);
			AtlasLoader.waitingNames.RemoveAt(0);
			AtlasLoader.waitingPaths.RemoveAt(0);
		}
		AtlasLoader.LoadedAllAtlases = AtlasLoader.waitingNames.Count == 0;
	}

	// The index of a loaded atlas, or 9999.
	public static int HasAtlas(string name)
	{
		int index = AtlasLoader.loadedNames.IndexOf(name);
		if (index < 0)
		{
			return 9999;
		}
		return index;
	}

	public static void RemoveAnAtlas(string name)
	{
		int index = AtlasLoader.loadedNames.IndexOf(name);
		if (index >= 0)
		{
			Futile.atlasManager.UnloadAtlas(AtlasLoader.loadedPaths[index]);
			AtlasLoader.loadedNames.RemoveAt(index);
			AtlasLoader.loadedPaths.RemoveAt(index);
		}
		// Both lists are searched, so removal works whether the atlas has loaded yet or is still
		// waiting.
		index = AtlasLoader.waitingNames.IndexOf(name);
		if (index >= 0)
		{
			AtlasLoader.waitingNames.RemoveAt(index);
			AtlasLoader.waitingPaths.RemoveAt(index);
			AtlasLoader.LoadedAllAtlases = AtlasLoader.waitingNames.Count == 0;
		}
	}

	// A mod's png (Assets/Resources/Mods/<name>.png) is loaded at once as an image.
	public static void AddAModFile(string folder, string name)
	{
		Futile.atlasManager.LoadImage(folder + name);
	}

	public static bool LoadedAllAtlases = true;

	private static int atlasesPerFrame = 2;

	private static List<string> loadedNames = new List<string>();

	private static List<string> loadedPaths = new List<string>();

	private static List<string> waitingNames = new List<string>();

	private static List<string> waitingPaths = new List<string>();
}
