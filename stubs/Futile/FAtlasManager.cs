// Part of the stand-in replacement for Futile (draws nothing): atlases, elements and fonts, read from
// Assets/Resources/ under the working directory. Missing art is a blank placeholder element of one fixed size;
// there are no font files, so labels have fixed-width glyphs (FLabel).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public class FAtlasElement
{
	public string name;
	public Rect sourceRect;
	public Vector2 sourceSize;

	internal FAtlasElement(string name, Rect sourceRect, Vector2 sourceSize)
	{
		this.name = name;
		this.sourceRect = sourceRect;
		this.sourceSize = sourceSize;
	}
}

public class FAtlas
{
	internal readonly string name;
	internal readonly List<FAtlasElement> elements = new List<FAtlasElement>();

	internal FAtlas(string name)
	{
		this.name = name;
	}
}

public class FAtlasManager
{
	internal const string ResourcesFolder = "Assets/Resources/";
	internal const float PlaceholderSize = 16f;

	private readonly Dictionary<string, FAtlas> atlases = new Dictionary<string, FAtlas>();
	private readonly Dictionary<string, FAtlasElement> elements = new Dictionary<string, FAtlasElement>();
	private readonly Dictionary<string, FAtlasElement> placeholders = new Dictionary<string, FAtlasElement>();

	internal FAtlasManager()
	{
	}

	// One element named after the image path, sized from the PNG header.
	public FAtlas LoadImage(string imagePath)
	{
		if (atlases.TryGetValue(imagePath, out FAtlas loaded)) return loaded;
		FAtlas atlas = new FAtlas(imagePath);
		Vector2? size = ReadPngSize(ResourcesFolder + imagePath + ".png");
		if (size.HasValue) atlas.elements.Add(new FAtlasElement(imagePath, new Rect(0f, 0f, size.Value.x, size.Value.y), size.Value));
		return AddAtlas(atlas);
	}

	// A TexturePacker JSON atlas (<atlasPath>.txt); its elements are named after the frames, without ".png".
	public FAtlas LoadAtlas(string atlasPath)
	{
		if (atlases.TryGetValue(atlasPath, out FAtlas loaded)) return loaded;
		FAtlas atlas = new FAtlas(atlasPath);
		string dataFile = ResourcesFolder + atlasPath + ".txt";
		if (File.Exists(dataFile))
		{
			using JsonDocument document = JsonDocument.Parse(File.ReadAllText(dataFile));
			foreach (JsonProperty frame in document.RootElement.GetProperty("frames").EnumerateObject()) atlas.elements.Add(ReadFrame(frame.Name, frame.Value));
		}
		return AddAtlas(atlas);
	}

	public void UnloadAtlas(string atlasPath)
	{
		if (!atlases.Remove(atlasPath, out FAtlas atlas)) return;
		foreach (FAtlasElement element in atlas.elements)
		{
			if (elements.TryGetValue(element.name, out FAtlasElement current) && current == element) elements.Remove(element.name);
		}
	}

	/// <summary>
	/// The empty body loads nothing, unlike Futile, which reads the font's config file and builds
	/// its characters from the named element.
	/// </summary>
	public void LoadFont(string name, string elementName, string configPath, float offsetX, float offsetY)
	{
	}

	/// <summary>
	/// Futile throws for a name that no loaded atlas holds; this stub never does, and repeated
	/// misses return the same placeholder object.
	/// </summary>
	public FAtlasElement GetElementWithName(string elementName)
	{
		if (elements.TryGetValue(elementName, out FAtlasElement element)) return element;
		if (!placeholders.TryGetValue(elementName, out element))
		{
			element = new FAtlasElement(elementName, new Rect(0f, 0f, PlaceholderSize, PlaceholderSize), new Vector2(PlaceholderSize, PlaceholderSize));
			placeholders[elementName] = element;
		}
		return element;
	}

	private FAtlas AddAtlas(FAtlas atlas)
	{
		atlases[atlas.name] = atlas;
		foreach (FAtlasElement element in atlas.elements) elements[element.name] = element;
		return atlas;
	}

	private static FAtlasElement ReadFrame(string name, JsonElement data)
	{
		if (name.EndsWith(".png", StringComparison.OrdinalIgnoreCase)) name = name.Substring(0, name.Length - 4);
		JsonElement frame = data.GetProperty("frame");
		Rect sourceRect = new Rect(0f, 0f, Number(frame, "w"), Number(frame, "h"));
		if (data.TryGetProperty("spriteSourceSize", out JsonElement trim)) sourceRect = new Rect(Number(trim, "x"), Number(trim, "y"), Number(trim, "w"), Number(trim, "h"));
		Vector2 sourceSize = new Vector2(sourceRect.width, sourceRect.height);
		if (data.TryGetProperty("sourceSize", out JsonElement size)) sourceSize = new Vector2(Number(size, "w"), Number(size, "h"));
		return new FAtlasElement(name, sourceRect, sourceSize);
	}

	private static float Number(JsonElement obj, string property) => (float)obj.GetProperty(property).GetDouble();

	// A PNG starts with an 8-byte signature and the IHDR chunk: length, "IHDR", width and height (big-endian).
	private static Vector2? ReadPngSize(string file)
	{
		if (!File.Exists(file)) return null;
		byte[] header = new byte[24];
		using (FileStream stream = File.OpenRead(file))
		{
			if (stream.Read(header, 0, 24) < 24) return null;
		}
		if (header[1] != 'P' || header[2] != 'N' || header[3] != 'G' || header[12] != 'I' || header[13] != 'H') return null;
		return new Vector2(BigEndian(header, 16), BigEndian(header, 20));
	}

	private static int BigEndian(byte[] bytes, int at) => bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
}
