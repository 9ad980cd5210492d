// Part of the stand-in replacement for Futile (draws nothing): the Futile component, its start-up parameters and the screen.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Futile : MonoBehaviour
{
	public delegate void FutileUpdateDelegate();

	public static Futile instance;
	public static FStage stage;
	public static FAtlasManager atlasManager;
	public static FScreen screen;

	internal readonly List<FutileUpdateDelegate> updateListeners = new List<FutileUpdateDelegate>();
	internal readonly List<FutileUpdateDelegate> fixedUpdateListeners = new List<FutileUpdateDelegate>();

	public Futile()
	{
		instance = this;
	}

	public void Init(FutileParams futileParams)
	{
		screen = new FScreen(futileParams);
		atlasManager = new FAtlasManager();
		stage = new FStage();
	}

	// Unity message, called once a frame by the player: the update listeners, then the fixed-update listeners.
	private void Update()
	{
		foreach (FutileUpdateDelegate listener in updateListeners.ToArray()) listener();
		foreach (FutileUpdateDelegate listener in fixedUpdateListeners.ToArray()) listener();
	}
}

public class FutileParams
{
	public bool shouldLerpToNearestResolutionLevel;
	public Vector2 origin = new Vector2(0.5f, 0.5f);
	internal readonly List<FResolutionLevel> resLevels = new List<FResolutionLevel>();

	/// <summary>
	/// The four orientation flags are ignored here, while Futile's FutileParams keeps them to
	/// decide which screen orientations are allowed.
	/// </summary>
	public FutileParams(bool supportsLandscapeLeft, bool supportsLandscapeRight, bool supportsPortrait, bool supportsPortraitUpsideDown)
	{
	}

	public FResolutionLevel AddResolutionLevel(float maxLength, float displayScale, float resourceScale, string resourceSuffix)
	{
		FResolutionLevel level = new FResolutionLevel(maxLength, displayScale, resourceScale, resourceSuffix);
		resLevels.Add(level);
		return level;
	}
}

public class FResolutionLevel
{
	internal readonly float maxLength;
	internal readonly float displayScale;
	internal readonly float resourceScale;
	internal readonly string resourceSuffix;

	internal FResolutionLevel(float maxLength, float displayScale, float resourceScale, string resourceSuffix)
	{
		this.maxLength = maxLength;
		this.displayScale = displayScale;
		this.resourceScale = resourceScale;
		this.resourceSuffix = resourceSuffix;
	}
}

// Game units: the screen is `width` x `height` of them, `displayScale` pixels each; the stage's (0,0) sits at `origin`.
public class FScreen
{
	public float width;
	public float height;
	public float halfWidth;
	public float halfHeight;
	public float pixelWidth;
	public float pixelHeight;
	public float displayScale;
	internal readonly Vector2 origin;

	internal FScreen(FutileParams futileParams)
	{
		pixelWidth = Screen.width;
		pixelHeight = Screen.height;
		float longSide = Math.Max(pixelWidth, pixelHeight);
		FResolutionLevel level = null;
		foreach (FResolutionLevel candidate in futileParams.resLevels)
		{
			// Takes the level whose maxLength is nearest the long side, and on a tie the earlier
			// one; Futile itself takes the first level whose maxLength is at least the long side,
			// or the last level if none is.
			if (level == null || Math.Abs(candidate.maxLength - longSide) < Math.Abs(level.maxLength - longSide)) level = candidate;
		}
		displayScale = level == null ? 1f : level.displayScale;
		if (level != null && futileParams.shouldLerpToNearestResolutionLevel) displayScale *= longSide / level.maxLength;
		width = pixelWidth / displayScale;
		height = pixelHeight / displayScale;
		halfWidth = width / 2f;
		halfHeight = height / 2f;
		origin = futileParams.origin;
	}

	// Screen pixels (origin bottom-left, as Input.mousePosition) to stage coordinates.
	internal Vector2 ScreenToStage(Vector2 pixels)
	{
		return new Vector2(pixels.x / displayScale - origin.x * width, pixels.y / displayScale - origin.y * height);
	}
}
