/*
 * Adds hover text, a detail string and a one-pixel outline to a CRobject. setupOutline builds the
 * outline once, and each checkForHOverHIghlight call shows it only while the mouse is inside the
 * bounding box, reporting to HoverInfoManager then.
 */
using UnityEngine;

public class CRInfoObject : CRobject
{
	public string id = "";
	public string hoverInfo = "";
	public string detailString = "";
	public string hoverImage;
	public bool hasHoverImage;
	public bool instantHoverInfoPop;
	public int hoverPriority;

	public CRInfoObject ()
	{
	}

	public void setNewHoverText(string str) {
		hoverInfo = str;
	}

	//the outline: four solid copies of the sprite, a pixel off on each side, behind it. Shown while hovered.
	public void setupOutline() {
		// Without a sprite, outlineSprites stays unset, so setOutlineColor and hideOutline, which
		// index it with no null check, must not be called afterwards.
		if (!HasSprite()) {
			return;
		}
		outlineSprites = new FSprite[4];
		// With movedX 0 and movedY -8, the four copies land at (1,-8), (-1,-8), (0,-7) and (0,-9).
		Vector2[] offsets = { new Vector2(1, 0), new Vector2(-1, 0), new Vector2(0, 1), new Vector2(0, -1) };
		for (int i=0;i<4;i++) {
			outlineSprites[i] = new FSprite(spriteString);
			outlineSprites[i].shader = FShader.SolidColored;
			outlineSprites[i].x = movedX + offsets[i].x;
			outlineSprites[i].y = movedY + offsets[i].y;
			outlineSprites[i].isVisible = false;
			AddChild(outlineSprites[i]);
			outlineSprites[i].MoveToBack();
		}
	}

	public void setOutlineColor(Color color) {
		for (int i=0;i<4;i++) { outlineSprites[i].color = color; }
	}

	public void hideOutline() {
		for (int i=0;i<4;i++) { outlineSprites[i].isVisible = false; }
	}

	public void checkForHOverHIghlight() {
		// The mouse position is read in the container's local space, so this needs the object to
		// be in a container.
		bool hovered = boundingBox().Contains(container.GetLocalMousePosition());
		if (outlineSprites != null) {
			for (int i=0;i<4;i++) { outlineSprites[i].isVisible = hovered; }
		}
		if (hovered) { HoverInfoManager.checkIfHovering(this, hoverPriority); }
	}
}
