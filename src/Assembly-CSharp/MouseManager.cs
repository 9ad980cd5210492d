using System;
using UnityEngine;

// The game's own cursor (the system cursor is hidden): a sprite that follows the mouse, drawn above the scene.
// It also keeps each frame's clicks and scroll, so that the first thing that takes one uses it up.
public class MouseManager : FContainer
{
	public MouseManager()
	{
		MouseManager.instance = this;
		MouseManager.leftUsed = false;
		MouseManager.rightUsed = false;
		MouseManager.scrollUsed = false;
		MouseManager.wantedCursor = null;
		this.cursor = new FSprite(MouseManager.arrowCursor);
		this.AddChild(this.cursor);
		base.ListenForUpdate(new Futile.FutileUpdateDelegate(this.update));
	}

	private void update()
	{
		MouseManager.leftUsed = false;
		MouseManager.rightUsed = false;
		MouseManager.scrollUsed = false;
		// The style asked for during the last frame; nobody asking gives the arrow back.
		string element = MouseManager.arrowCursor;
		if (MouseManager.wantedCursor != null)
		{
			element = MouseManager.wantedCursor;
			MouseManager.wantedCursor = null;
		}
		if (this.cursor.element.name != element)
		{
			this.cursor.element = Futile.atlasManager.GetElementWithName(element);
		}
		Vector2 mouse = this.GetLocalMousePosition();
		this.cursor.x = mouse.x + this.cursor.width / 2f;
		this.cursor.y = mouse.y - this.cursor.height / 2f;
		this.cursor.isVisible = MouseManager.MouseIsOnScreen();
	}

	public static bool useLeft()
	{
		return Input.GetMouseButtonDown(0) && !MouseManager.leftUsed;
	}

	public static void registerLeftUsed()
	{
		MouseManager.leftUsed = true;
	}

	public static bool useRight()
	{
		return Input.GetMouseButtonUp(1) && !MouseManager.rightUsed;
	}

	public static void registerRightUsed()
	{
		MouseManager.rightUsed = true;
	}

	public static bool ScrollUP()
	{
		return Input.GetAxis("Mouse ScrollWheel") > 0f && !MouseManager.scrollUsed;
	}

	public static bool ScrollDown()
	{
		return Input.GetAxis("Mouse ScrollWheel") < 0f && !MouseManager.scrollUsed;
	}

	public static void StealScroll()
	{
		MouseManager.scrollUsed = true;
	}

	public static bool MouseIsOnScreen()
	{
		Vector3 mouse = Input.mousePosition;
		return mouse.x >= 0f && mouse.y >= 0f && mouse.x <= (float)Screen.width && mouse.y <= (float)Screen.height;
	}

	// Hover info does not change hands while the left button is held (a drag or a click under way).
	public static bool OkToSwap()
	{
		return !Input.GetMouseButton(0);
	}

	// True while the plain arrow shows, false while a style asked for this frame does.
	public static bool IsShowingCursor()
	{
		return MouseManager.instance.cursor.element.name == MouseManager.arrowCursor;
	}

	public static FAtlasElement GetCursorElement()
	{
		return MouseManager.instance.cursor.element;
	}

	// Full-screen menus sit above the regular cursor depth, so the cursor is lifted over them while they show.
	public static void SetMaxSortz()
	{
		MouseManager.instance.sortZ = 100000f;
	}

	public static void SetRegularSortZ()
	{
		MouseManager.instance.sortZ = 200f;
	}

	public static void attentionCursor()
	{
		MouseManager.wantedCursor = "cursor_attention";
	}

	public static void grabberCursor()
	{
		MouseManager.wantedCursor = "cursor_grabber";
	}

	public static void selectorCursor()
	{
		MouseManager.wantedCursor = "cursor_selector";
	}

	public static void targetCrossHair()
	{
		MouseManager.wantedCursor = "cursor_crosshair";
	}

	public static void TypeCursor()
	{
		MouseManager.wantedCursor = "cursor_type";
	}

	public static void attackCursors()
	{
		MouseManager.wantedCursor = "cursor_attack";
	}

	public static void repairCursor()
	{
		MouseManager.wantedCursor = "cursor_repair";
	}

	public static void talkCursor()
	{
		MouseManager.wantedCursor = "cursor_talk";
	}

	public static void boardCursor()
	{
		MouseManager.wantedCursor = "cursor_board";
	}

	public static void disembarkCursor()
	{
		MouseManager.wantedCursor = "cursor_disembark";
	}

	public static void sleepCursor()
	{
		MouseManager.wantedCursor = "cursor_sleep";
	}

	public static void eatCursor()
	{
		MouseManager.wantedCursor = "cursor_eat";
	}

	public static void funCursor()
	{
		MouseManager.wantedCursor = "cursor_fun";
	}

	public static void gearCursor()
	{
		MouseManager.wantedCursor = "cursor_gear";
	}

	public static void healCursor()
	{
		MouseManager.wantedCursor = "cursor_heal";
	}

	public static void scanCursor()
	{
		MouseManager.wantedCursor = "cursor_scan";
	}

	public static void tactCursor()
	{
		MouseManager.wantedCursor = "cursor_tact";
	}

	public static void mapCursor()
	{
		MouseManager.wantedCursor = "cursor_map";
	}

	private const string arrowCursor = "cursor_arrow";

	private static MouseManager instance;

	private static bool leftUsed;

	private static bool rightUsed;

	private static bool scrollUsed;

	private static string wantedCursor;

	private FSprite cursor;
}
