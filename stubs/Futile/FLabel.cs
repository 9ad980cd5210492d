// Part of the stand-in replacement for Futile (draws nothing): labels, which keep their text and its size.
using System;
using UnityEngine;

public enum FLabelAlignment
{
	Center,
	Left,
	Right,
}

public class FLabel : FFacetElementNode
{
	private string _text;
	private Color _color = Color.white;
	private FLabelAlignment _alignment = FLabelAlignment.Center;
	private float anchorX = 0.5f;
	private const float anchorY = 0.5f;
	private const float glyphSize = 8f;

	public FLabel(string fontName, string text)
	{
		// fontName is ignored, so text size never depends on the font, unlike Futile.
		_text = text ?? "";
	}

	public string text { get => _text; set => _text = value ?? ""; }
	public Color color { get => _color; set => _color = value; }

	// The label's x is the left edge, centre or right edge of the text.
	public FLabelAlignment alignment
	{
		get => _alignment;
		set
		{
			_alignment = value;
			anchorX = value == FLabelAlignment.Left ? 0f : value == FLabelAlignment.Right ? 1f : 0.5f;
		}
	}

	// In local coordinates: as wide as the longest line, one line height per line, of fixed-width glyphs.
	public Rect textRect
	{
		get
		{
			string[] lines = _text.Replace("\r", "").Split('\n');
			float width = 0f;
			foreach (string line in lines) width = Math.Max(width, line.Length * glyphSize);
			float height = _text.Length == 0 ? 0f : lines.Length * glyphSize;
			return new Rect(0f - anchorX * width, 0f - anchorY * height, width, height);
		}
	}

	// This game's addition: textRect scaled and moved to the label's position, in its container's coordinates.
	public Rect BoundingBox()
	{
		Rect rect = textRect;
		return new Rect(x + rect.x * scaleX, y + rect.y * scaleY, rect.width * scaleX, rect.height * scaleY);
	}
}
