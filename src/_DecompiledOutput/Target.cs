/*
 * Draws a one-pixel rectangular outline just outside a w by h area centred on the object's origin,
 * and attaches itself to the given parent when constructed.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class Target : CRobject
{
	public Target(CRobject parent, float w, float h, Color color)
	{
		// The stored size includes the one-pixel border on each side, so w=10 gives a width of 12.
		width = w + 2f;
		height = h + 2f;
		FDrawingSprite fDrawingSprite = new FDrawingSprite("10x10");
		fDrawingSprite.SetLineThickness(1f);
		fDrawingSprite.SetLineColor(color);
		// Half-pixel offsets centre each 1-pixel line just outside the area, and each line reaches
		// the outer corner. For w=10 and h=6, the top edge runs from x=-6 to 6 at y=3.5.
		fDrawingSprite.MoveTo((0f - w) / 2f - 1f, h / 2f + 0.5f);
		fDrawingSprite.LineTo(w / 2f + 1f, h / 2f + 0.5f);
		AddChild(fDrawingSprite);
		FDrawingSprite fDrawingSprite2 = new FDrawingSprite("10x10");
		fDrawingSprite2.SetLineThickness(1f);
		fDrawingSprite2.SetLineColor(color);
		fDrawingSprite2.MoveTo((0f - w) / 2f - 1f, (0f - h) / 2f - 0.5f);
		fDrawingSprite2.LineTo(w / 2f + 1f, (0f - h) / 2f - 0.5f);
		AddChild(fDrawingSprite2);
		FDrawingSprite fDrawingSprite3 = new FDrawingSprite("10x10");
		fDrawingSprite3.SetLineThickness(1f);
		fDrawingSprite3.SetLineColor(color);
		fDrawingSprite3.MoveTo(w / 2f + 0.5f, h / 2f + 1f);
		fDrawingSprite3.LineTo(w / 2f + 0.5f, (0f - h) / 2f - 1f);
		AddChild(fDrawingSprite3);
		FDrawingSprite fDrawingSprite4 = new FDrawingSprite("10x10");
		fDrawingSprite4.SetLineThickness(1f);
		fDrawingSprite4.SetLineColor(color);
		fDrawingSprite4.MoveTo((0f - w) / 2f - 0.5f, h / 2f + 1f);
		fDrawingSprite4.LineTo((0f - w) / 2f - 0.5f, (0f - h) / 2f - 1f);
		AddChild(fDrawingSprite4);
		// The object adds itself to parent here, so callers receive it already attached.
		parent.AddChild(this);
	}
}
