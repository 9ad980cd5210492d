using UnityEngine;

//the box dragged with the left mouse button to select several crewmen (or ships) at once; it spans from startPoint to the mouse
public class DragSelectBox : CRobject
{
	public Vector2 startPoint;
	public bool active;
	public bool cleared;
	private FSprite box;

	public DragSelectBox(Vector2 start)
	{
		startPoint = start;
		box = new FSprite("Futile_White");
		box.alpha = 0.3f;
		AddChild(box);
		SetPosition(start);
	}

	public void update(Vector2 mouse)
	{
		width = Mathf.Abs(mouse.x - startPoint.x);
		height = Mathf.Abs(mouse.y - startPoint.y);
		x = (mouse.x + startPoint.x) / 2f;
		y = (mouse.y + startPoint.y) / 2f;
		box.scaleX = width / box.element.sourceSize.x;
		box.scaleY = height / box.element.sourceSize.y;
		if (width > 4 || height > 4) { active = true; }
	}

	public void clear()
	{
		RemoveAllChildren();
		RemoveFromContainer();
		active = false;
	}
}
