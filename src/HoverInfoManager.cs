/*
 * Keeps a single tooltip as static state: one container instance holding a HoverBox. Objects under
 * the mouse call checkIfHovering each frame. Only one currentObject is tracked, and a new object
 * takes over only with a strictly higher hoverPriority. update() runs each frame: it reparents the
 * tooltip to the stage (clamped to the screen) or to objectBounds (clamped to that object's size),
 * places it next to the cursor, fades it, and releases the object once the mouse has left and the
 * box has faded out.
 */
using UnityEngine;

public class HoverInfoManager : FContainer 
{
	private static FContainer instance;
	private static HoverBox backgroundImage;
	private static float width;
	private static float height;
	private static bool isDisplaying;
	private static int fadeout = 10 * 16;
	private static int fadeoutMax = 16 * 10;
	private static int fadeIn = 3;
	private static int fadeInMax = 3;
	private static bool foundHover;
	private static bool found;
	private static CRInfoObject currentObject;
	private static CRobject objectBounds;
	
	/// <summary>
	/// Building a new manager detaches the earlier instance. The box starts at 2x4 until setText
	/// resizes it.
	/// </summary>
	public HoverInfoManager ()
	{
		if (instance != null) { 
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
		}
		instance = this;
		sortZ = 100;
		alpha = 1;
		backgroundImage = new HoverBox(2, 4, null);
		width = backgroundImage.width;
		height = backgroundImage.height;
		AddChild(backgroundImage);
	}
	
	public static FContainer getInstance() {
		return instance;
	}
	
	/// <summary>
	/// Null or empty text leaves the current box unchanged. Otherwise the box is rebuilt: width is
	/// 6 per character, capped at 360 above 60 characters, so 20 characters give 120. Height is 12
	/// per 50 characters of the wrapped text, so 120 wrapped characters give 12*(2+1) = 36. The
	/// static size is then read back from the created HoverBox.
	/// </summary>
	public static void setText(string str, string image) {
		if (str != null && str != "" && str.Length > 0) {
			backgroundImage.RemoveFromContainer();
			backgroundImage.RemoveAllChildren();
			float width = str.Length*6;
			if (str.Length > 60) { width = 30*12; }
			str = adjustString(str);
			float height = 12 * ((str.Length/50)+1);
			if (height < 12) { height = 12; }
			if (image == null || image == "") {
				backgroundImage = new HoverBox(width, height, null);
			} else {
				backgroundImage = new HoverBox(width, height, image);
			}
			backgroundImage.SetLabel (str);
			HoverInfoManager.width = backgroundImage.width;
			HoverInfoManager.height = backgroundImage.height;
			instance.AddChild(backgroundImage);
			backgroundImage.MoveToBack();
		}
	}
	
	/// <summary>
	/// Takes over only when nothing is shown, or when obj has a strictly higher hoverPriority and
	/// the mouse is inside its box, so equal priority keeps the current tooltip. The new box starts
	/// at alpha 0 to fade in unless instantHoverInfoPop is set. _objectBounds makes update parent
	/// and clamp the tooltip inside that object.
	/// </summary>
	public static void checkIfHovering(CRInfoObject obj, int hoverPriority, CRobject _objectBounds) {
		if (obj == null || obj.hoverInfo == null || obj.container == null || obj.hoverInfo == "") { return; }
		if (!MouseManager.OkToSwap()) { return; }
		
		if (currentObject == null) {
			if (obj.boundingBox().Contains(obj.container.GetLocalMousePosition())) {
				objectBounds = null;
				currentObject = obj;
				objectBounds = _objectBounds;
				setText(obj.hoverInfo, obj.hoverImage);
				backgroundImage.alpha = 0;
				if (obj.instantHoverInfoPop) { fadeIn = 0; backgroundImage.alpha = 1; }
			}
		} else {
			if (obj != currentObject) { 
				if (obj.hoverPriority > currentObject.hoverPriority) {
					if (obj.boundingBox().Contains(obj.container.GetLocalMousePosition())) {
						objectBounds = null;	
						currentObject = obj;
						objectBounds = _objectBounds;
						setText(obj.hoverInfo, obj.hoverImage);
						backgroundImage.alpha = 0;
						if (obj.instantHoverInfoPop) { fadeIn = 0; backgroundImage.alpha = 1; }
					}
				}
			}
		}
	}
	/// <summary>
	/// Same takeover rules, but objectBounds is cleared, so update places the tooltip on the stage.
	/// </summary>
	public static void checkIfHovering(CRInfoObject obj, int hoverPriority) {
		if (obj == null || obj.hoverInfo == null || obj.container == null || obj.hoverInfo == "") { return; }
		if (!MouseManager.OkToSwap()) { return; }
		
		if (currentObject == null) {
			if (obj.boundingBox().Contains(obj.container.GetLocalMousePosition())) {
				objectBounds = null;
				currentObject = obj;
				setText(obj.hoverInfo,obj.hoverImage);
				backgroundImage.alpha = 0;
				if (obj.instantHoverInfoPop) { fadeIn = 0; backgroundImage.alpha = 1; }
			}
		} else {
			if (obj != currentObject) { 
				if (obj.hoverPriority > currentObject.hoverPriority) {
					if (obj.boundingBox().Contains(obj.container.GetLocalMousePosition())) {
						objectBounds = null;	
						currentObject = obj;
						setText(obj.hoverInfo,obj.hoverImage);
						backgroundImage.alpha = 0;
						if (obj.instantHoverInfoPop) { fadeIn = 0; backgroundImage.alpha = 1; }
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Stage mode puts the box's near corner 5 units right of and below the cursor, then clamps it
	/// into the centered screen. Example: halfWidth 480, box width 120, mouse x 450 gives 450+60+5
	/// = 515, and 515+60 &gt; 480 clamps it to 420.
	/// </summary>
	public static void update() {
		if (currentObject != null)
		{ if (objectBounds == null || objectBounds.container == null) {
			if (instance != null && instance.container != Futile.stage) {
				Futile.stage.AddChild(instance);
			}
			if (instance != null && instance.container != null) {
				instance.x = instance.container.GetLocalMousePosition().x + backgroundImage.width/2 + 5;
				instance.y = instance.container.GetLocalMousePosition().y - backgroundImage.height/2 - 5;
				if (instance.x + width/2 > Futile.screen.halfWidth) { instance.x = Futile.screen.halfWidth - width/2; }
				if (instance.x - width/2 < - Futile.screen.halfWidth) { instance.x = -Futile.screen.halfWidth + width/2; }
				if (instance.y + height/2 > Futile.screen.halfHeight) { instance.y = Futile.screen.halfHeight - height/2; }
				if (instance.y - height/2 < - Futile.screen.halfHeight) { instance.y = -Futile.screen.halfHeight + height/2; }
			}
		} else {
			// Inside objectBounds the position is clamped to that object's half extents around its
			// origin. else-if clamps only one side per axis.
			if (instance.container != objectBounds) { 
				objectBounds.AddChild(instance);
			}
			Vector2 newPos = Vector2.zero;
			newPos.x = instance.container.GetLocalMousePosition().x + backgroundImage.width/2 + 5;
			newPos.y = instance.container.GetLocalMousePosition().y - backgroundImage.height/2 - 5;
			if (newPos.x + width/2 > (objectBounds.width/2)) {
				newPos.x = (objectBounds.width/2) - width/2;
			}
			else 
			if (newPos.x - width/2 < -(objectBounds.width/2)) {
				newPos.x = -(objectBounds.width/2) + width/2;
			}
			if (newPos.y + height/2 > objectBounds.height/2) {
				newPos.y = objectBounds.height/2 - height/2;
			}
			else 
			if (newPos.y - height/2 < -(objectBounds.height/2)) {
				newPos.y = -(objectBounds.height/2) + height/2;
			}
			instance.SetPosition(newPos);
		}
		
		// Fades in at 0.1 per second, scaled by modspeed.
		if (backgroundImage.alpha < 1) { 
			backgroundImage.alpha += .1f * SettingsManager.modspeed * Time.deltaTime;
		}
		}
		
		if (currentObject == null)
		{ if (backgroundImage.alpha > 0) { backgroundImage.alpha = 0; }}
		else
		{
		// The hovered object has left the display, so the tooltip is hidden and released at once.
		if (currentObject != null && currentObject.container == null) { if (backgroundImage.alpha > 0) { backgroundImage.alpha = 0; } objectBounds = null; currentObject = null; }
		if (currentObject != null) {
			// The fade-in step above also runs in the same frame, so the net fall is 0.1 per
			// second (scaled) after the mouse leaves. The object is released only when alpha
			// reaches 0, and coming back earlier lets it fade in again.
			if (!currentObject.boundingBox().Contains(currentObject.container.GetLocalMousePosition())) {
				backgroundImage.alpha -= .2f * SettingsManager.modspeed * Time.deltaTime;
				if (backgroundImage.alpha <= 0) { objectBounds = null; currentObject = null; }
			} 
		}
		}
				
	}
	
	/// <summary>
	/// Text of 50 characters or fewer is returned as is. Longer text is split on spaces and
	/// rejoined. A word that would bring the character count (spaces not counted) to 50 or more
	/// starts a new line and resets the count. A single word longer than 50 is never broken.
	/// </summary>
	private static string adjustString(string str) {
		string ret = "";
		if (str == null) { return ret; }
		if (str.Length > 50) {
			int count = 0;
			string[] splitString = str.Split(new char[]{' '});
			for (int i=0;i<splitString.Length;i++) {
				if (count+splitString[i].Length < 50) {
					count+=splitString[i].Length;
					if (i != 0) { ret+= " "; }
					ret+=splitString[i];
				} else {
					ret+= "\n";
					ret+= splitString[i];
					count = 0;
				}
			}
		} else {
			ret = str;
		}
		return ret;
	}
}
