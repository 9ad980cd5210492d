// Part of the stand-in replacement for Futile (draws nothing): the add-ons the game uses (drawing, wipe and polygon
// sprites, and a button that answers the left mouse button).
using System;
using UnityEngine;

public enum FTDrawingCapStyle
{
	ROUND,
	SQUARE,
}

// The lines are not drawn.
public class FDrawingSprite : FSprite
{
	public FDrawingSprite()
	{
	}

	public FDrawingSprite(string elementName) : base(elementName)
	{
	}

	public void SetLineThickness(float thickness)
	{
	}

	public void SetLineColor(Color color)
	{
	}

	public void SetLineCapStyle(FTDrawingCapStyle style)
	{
	}

	public void MoveTo(float x, float y)
	{
	}

	public void LineTo(float x, float y)
	{
	}

	public void Clear()
	{
	}

	public void Flush()
	{
	}
}

// The wipe amounts are the shown fraction of each side, 0 to 1 (1: all shown).
public class FWipeSprite : FSprite
{
	private float top = 1f;
	private float bottom = 1f;
	private float left = 1f;
	private float right = 1f;

	public FWipeSprite(string elementName) : base(elementName)
	{
	}

	public float wipeTopAmount { get => top; set => top = Clamp01(value); }
	public float wipeBottomAmount { get => bottom; set => bottom = Clamp01(value); }
	public float wipeLeftAmount { get => left; set => left = Clamp01(value); }
	public float wipeRightAmount { get => right; set => right = Clamp01(value); }

	private static float Clamp01(float value) => Math.Max(0f, Math.Min(1f, value));
}

public class WTPolygonData
{
	internal readonly Vector2[] vertices;

	public WTPolygonData(Vector2[] vertices)
	{
		this.vertices = vertices;
	}
}

// A filled polygon; its localRect is the polygon's bounds.
public class WTPolygonSprite : FSprite
{
	internal readonly WTPolygonData polygonData;

	public WTPolygonSprite(WTPolygonData polygonData)
	{
		this.polygonData = polygonData;
	}

	internal override Rect ComputeLocalRect()
	{
		Vector2[] vertices = polygonData.vertices;
		if (vertices.Length == 0) return new Rect(0f, 0f, 0f, 0f);
		float minX = vertices[0].x, maxX = minX, minY = vertices[0].y, maxY = minY;
		foreach (Vector2 v in vertices)
		{
			minX = Math.Min(minX, v.x);
			maxX = Math.Max(maxX, v.x);
			minY = Math.Min(minY, v.y);
			maxY = Math.Max(maxY, v.y);
		}
		return new Rect(minX, minY, maxX - minX, maxY - minY);
	}
}

// Pressing the left mouse button on the sprite and releasing it there signals SignalRelease.
public class FButton : FContainer
{
	private readonly FAtlasElement upElement;
	private readonly FAtlasElement downElement;
	private readonly FAtlasElement overElement;
	private readonly string clickSoundName;
	private bool pressed;

	/// <summary>
	/// Only SignalRelease exists in this stub; Futile's FButton also signals press and release
	/// outside.
	/// </summary>
	public event Action<FButton> SignalRelease;

	public FButton(string upElementName, string downElementName = null, string overElementName = null, string clickSoundName = null)
	{
		upElement = Futile.atlasManager.GetElementWithName(upElementName);
		downElement = downElementName == null ? upElement : Futile.atlasManager.GetElementWithName(downElementName);
		overElement = overElementName == null ? upElement : Futile.atlasManager.GetElementWithName(overElementName);
		this.clickSoundName = clickSoundName;
		sprite = new FSprite(upElementName);
		AddChild(sprite);
		ListenForUpdate(HandleUpdate);
	}

	public FSprite sprite { get; private set; }

	private void HandleUpdate()
	{
		bool inside = sprite.localRect.Contains(sprite.GetLocalMousePosition());
		if (Input.GetMouseButtonDown(0) && inside)
		{
			pressed = true;
			if (clickSoundName != null) FSoundManager.PlaySound(clickSoundName, 1f);
		}
		if (Input.GetMouseButtonUp(0) && pressed)
		{
			pressed = false;
			if (inside) SignalRelease?.Invoke(this);
		}
		sprite.element = pressed ? downElement : inside ? overElement : upElement;
	}
}
