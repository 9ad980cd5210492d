/*
 * A ship or object on the tactical map: its sprite, with optional up, center and down frames, plus
 * child icons for selection, targeting, fire, leaks, repair, missing crew and hidden state, and a
 * lazily made HP meter. update(scanned) runs each frame. It sets hover text from the scan state,
 * flickers hidden objects, and blinks the selection marker. When hasDestination is set, it calls
 * goTowardsGoal, which steps toward goal at engineSpeed and redraws the path line. passADot drops
 * path dots as the object passes them and moves through the queued goals, removing the path and
 * dots after the last one. While moving unscanned, the object hides its own sprite behind
 * noScanSprite.
 */
using System.Collections.Generic;
using UnityEngine;

public class TacticalObject : CRInfoObject
{
	private FAtlasElement up;

	private FAtlasElement down;

	private FAtlasElement center;

	/// <summary>
	/// The current waypoint. The goals list holds the waypoints after it, in order, and passADot
	/// pops them from the front.
	/// </summary>
	public UnityEngine.Vector2 goal = UnityEngine.Vector2.zero;

	public UI_Meter hpMeter;

	public Vector2 trackingPosition;

	public bool rotating;

	public bool usingRed;

	public bool hasDestination;

	public bool isFleeing;

	public bool isMoving;

	public FDrawingSprite pathsprite;

	/// <summary>
	/// Path marker dots, in path order. Dots to remove are first collected in dotGarbage and
	/// removed in cleanupdotgarbage, so the list is never changed while it is being enumerated.
	/// </summary>
	public List<CRobject> dots;

	private List<CRobject> dotGarbage;

	public List<Vector2> goals;

	private FSprite selectSprite;

	private FSprite target;

	public bool isSettingMultiCourse;

	public bool isSelected;

	public bool isTargeted;

	public float engineSpeed;

	public float scanTime = 9999f;

	public FDrawingSprite targetSprite;

	public string outlineString;

	public string detailedString;

	public bool scanned;

	public bool isDetailedScan;

	public string name;

	public string unknownName;

	public bool isShowingDebris;

	public bool dead;

	public bool isHidden;

	public int selectedTargetIndex = 999;

	public FSprite fireSprite;

	public FSprite leakSprite;

	public FSprite hiddenSprite;

	public FSprite repairSprite;

	public FSprite noCrewSprite;

	public CRobject noScanSprite;

	/// <summary>
	/// With hasAnim, the atlas must have sprite+"_center", "_up" and "_down" elements, and only
	/// then are center, up and down non-null for the facing logic. engineSpeed is spd / 70, so 140
	/// gives 2.
	/// </summary>
	public TacticalObject(string sprite, string outline, string detailed, float scan, string kname, string unkname, float spd, bool hasAnim)
	{
		if (!hasAnim)
		{
			setSprite(sprite);
		}
		else
		{
			setSprite(sprite + "_center");
			center = Futile.atlasManager.GetElementWithName(sprite + "_center");
			up = Futile.atlasManager.GetElementWithName(sprite + "_up");
			down = Futile.atlasManager.GetElementWithName(sprite + "_down");
		}
		noScanSprite = new CRobject();
		hoverImage = outline;
		hasHoverImage = true;
		noScanSprite.setSprite("shipfriendlyicon");
		AddChild(noScanSprite);
		noScanSprite.isVisible = false;
		goals = new List<Vector2>();
		dots = new List<CRobject>();
		dotGarbage = new List<CRobject>();
		target = new FSprite("tacttarg");
		AddChild(target);
		target.isVisible = false;
		selectSprite = new FSprite("shipselectsprite");
		selectSprite.y = height / 2f + selectSprite.height / 2f + 1f;
		AddChild(selectSprite);
		selectSprite.isVisible = false;
		engineSpeed = spd / 70f;
		outlineString = outline;
		detailedString = detailed;
		scanTime = scan;
		name = kname;
		unknownName = unkname;
		AddChild(noScanSprite);
		fireSprite = new FSprite("fireicon");
		AddChild(fireSprite);
		leakSprite = new FSprite("hullleakicon");
		AddChild(leakSprite);
		noCrewSprite = new FSprite("nocrew");
		AddChild(noCrewSprite);
		repairSprite = new FSprite("stationrepIcon");
		AddChild(repairSprite);
		hiddenSprite = new FSprite("hiddenicon");
		hiddenSprite.y = 0f - height / 2f - hiddenSprite.height / 2f;
		AddChild(hiddenSprite);
		fireSprite.isVisible = false;
		leakSprite.isVisible = false;
		noCrewSprite.isVisible = false;
		hiddenSprite.isVisible = false;
		repairSprite.isVisible = false;
		hoverInfo = unknownName;
	}

	public void UpdateMeter(float min, float max)
	{
		if (hpMeter == null)
		{
			hpMeter = new UI_Meter(16f, 6f, 4, HexToColor(DBred()), false);
			// Places the meter just below the sprite, using the up frame's height when the object
			// is animated.
			hpMeter.y = 0f - ((up != null) ? up.sourceRect.height : height) / 2f - hpMeter.height / 2f;
			hpMeter.x = hpMeter.width / 2f;
			AddChild(hpMeter);
		}
		// The meter is hidden while the object is hidden or shown only as the unscanned icon.
		if (isHidden || noScanSprite.isVisible)
		{
			if (hpMeter.isVisible)
			{
				hpMeter.isVisible = false;
			}
		}
		else if (!hpMeter.isVisible)
		{
			hpMeter.isVisible = true;
		}
		hpMeter.Update(min, max);
	}

	/// <summary>
	/// Negative speeds become 0, and non-hostile objects move at half speed: 140 gives 2 when
	/// hostile and 1 otherwise. The first hostile call switches the unscanned icon to "shipicon",
	/// and nothing here switches it back.
	/// </summary>
	public void updateSpeed(float spd, bool hostile)
	{
		if (spd < 0f)
		{
			spd = 0f;
		}
		if (hostile)
		{
			engineSpeed = spd / 70f;
		}
		else
		{
			engineSpeed = spd / 70f / 2f;
		}
		if (!usingRed && hostile)
		{
			usingRed = true;
			noScanSprite.setSprite("shipicon");
		}
	}

	public int goalCount()
	{
		return goals.Count;
	}

	public Vector2 getFirstGoal()
	{
		return goals[0];
	}

	public void hideDots()
	{
		foreach (CRobject dot in dots)
		{
			dot.isVisible = false;
		}
	}

	public void unhideDots()
	{
		foreach (CRobject dot in dots)
		{
			dot.isVisible = true;
		}
	}

	public void blinkSelect()
	{
		// Alpha falls by rate × modspeed × deltaTime and jumps back to 1 once it reaches 0, giving
		// a repeating fade. The leak, repair and fire blinks also make their icon visible and
		// never hide it.
		selectSprite.alpha -= 0.02f * SettingsManager.modspeed * Time.deltaTime;
		if (selectSprite.alpha <= 0f)
		{
			selectSprite.alpha = 1f;
		}
	}

	public void FlashGotHit()
	{
		Color color = HexToColor(DBwhite());
		// Random.Range(0, 100) returns 0 to 99, so values 86 to 99 (14 in 100) flash red instead
		// of white.
		if (Random.Range(0, 100) > 85)
		{
			color = HexToColor(DBred());
		}
		SpecialFX.FlashObject(this, color, 1.5f);
		if (noScanSprite != null)
		{
			SpecialFX.FlashObject(noScanSprite, color, 1.5f);
		}
	}

	public void FlashTargeted()
	{
		SpecialFX.FlashObject(this, HexToColor(DBblue()), 1.5f);
		if (noScanSprite != null)
		{
			SpecialFX.FlashObject(noScanSprite, HexToColor(DBblue()), 1.5f);
		}
	}

	public void blinkLeak()
	{
		if (!leakSprite.isVisible)
		{
			leakSprite.isVisible = true;
		}
		leakSprite.alpha -= 0.03f * SettingsManager.modspeed * Time.deltaTime;
		if (leakSprite.alpha <= 0f)
		{
			leakSprite.alpha = 1f;
		}
	}

	public void blinkRepair()
	{
		if (!repairSprite.isVisible)
		{
			repairSprite.isVisible = true;
		}
		repairSprite.alpha -= 0.01f * SettingsManager.modspeed * Time.deltaTime;
		if (repairSprite.alpha <= 0f)
		{
			repairSprite.alpha = 1f;
		}
	}

	public void blinkFire()
	{
		if (!fireSprite.isVisible)
		{
			fireSprite.isVisible = true;
		}
		fireSprite.alpha -= 0.02f * SettingsManager.modspeed * Time.deltaTime;
		if (fireSprite.alpha <= 0f)
		{
			fireSprite.alpha = 1f;
		}
	}

	public void showTarget()
	{
		target.isVisible = true;
	}

	public void hideTarget()
	{
		target.isVisible = false;
	}

	public void update(bool scanned)
	{
		if (dead)
		{
			return;
		}
		if (isHidden)
		{
			// Random.Range returns 0.1 to 0.6, and 0.1 is then added, so hidden objects flicker
			// between 0.2 and 0.7 alpha each frame.
			alpha = UnityEngine.Random.Range(0.1f, 0.6f);
			alpha += 0.1f;
		}
		else if (alpha != 1f)
		{
			alpha = 1f;
		}
		// Shows the detailed image and real name only when scanned and not hidden; otherwise it
		// shows the outline and unknownName. Comparing before assigning means the text changes
		// only on a switch.
		if (scanned && !isHidden)
		{
			if (hoverImage != detailedString)
			{
				hoverImage = detailedString;
				hoverInfo = name;
			}
		}
		else if (hoverImage != outlineString)
		{
			hoverImage = outlineString;
			hoverInfo = unknownName;
		}
		if (center != null && !isMoving && getElement() != center)
		{
			setElement(center);
		}
		if (rotating && !isMoving)
		{
			rotating = false;
		}
		if (isSelected)
		{
			blinkSelect();
			if (!selectSprite.isVisible)
			{
				selectSprite.isVisible = true;
			}
		}
		else if (selectSprite.isVisible)
		{
			selectSprite.isVisible = false;
		}
		if (hasDestination)
		{
			goTowardsGoal(scanned);
		}
		if (dots.Count > 0)
		{
			passADot();
			cleanupdotgarbage();
		}
	}

	/// <summary>
	/// Multiplies by -180/π, so the result is in degrees with the sign flipped relative to Atan2.
	/// </summary>
	protected float getAngle(Vector2 origin, Vector2 target)
	{
		return Mathf.Atan2(target.y - origin.y, target.x - origin.x) * -57.29578f;
	}

	/// <summary>
	/// Only the front dot is checked, and it is marked when it falls inside the bounding box. The
	/// waypoint counts as reached within 1 unit or once it is inside the bounding box. The next
	/// queued goal then becomes current; if none is left, the path sprite and all dots are removed.
	/// </summary>
	private void passADot()
	{
		if (!isMoving)
		{
			return;
		}
		foreach (CRobject dot in dots)
		{
			Vector2 item = new Vector2(dot.x, dot.y);
			if (dot == dots[0] && boundingBox().Contains(item))
			{
				dotGarbage.Add(dot);
			}
		}
		if (!hasDestination)
		{
			return;
		}
		float left = x;
		float bottom = y;
		float x2 = goal.x;
		float y2 = goal.y;
		if (!(Mathf.Sqrt((x2 - left) * (x2 - left) + (y2 - bottom) * (y2 - bottom)) < 1f))
		{
			if (!boundingBox().Contains(goal))
			{
				return;
			}
		}
		isMoving = false;
		hasDestination = false;
		if (goals.Count > 0)
		{
			goal = goals[0];
			goals.RemoveAt(0);
			hasDestination = true;
			isMoving = true;
		}
		else
		{
			if (pathsprite != null)
			{
				pathsprite.RemoveFromContainer();
				pathsprite.Clear();
				pathsprite = null;
			}
			clearDots();
		}
	}

	public void clearDots()
	{
		foreach (CRobject dot in dots)
		{
			dot.RemoveFromContainer();
		}
		dots.Clear();
	}

	public void goTowardsGoal(bool scanned)
	{
		if (!isMoving)
		{
			isMoving = true;
		}
		// A 1-unit dead zone keeps the sprite from flipping back and forth while moving almost
		// straight up or down.
		if (Mathf.Abs(goal.x - x) > 1f)
		{
			if (goal.x < x)
			{
				setScaleX(-1);
			}
			else if (goal.x > x)
			{
				setScaleX(1);
			}
		}
		float left = x;
		float bottom = y;
		float x2 = goal.x;
		float y2 = goal.y;
		float num = Mathf.Sqrt((x2 - left) * (x2 - left) + (y2 - bottom) * (y2 - bottom));
		// Divides the offset by its length to get a unit direction, then scales it by engineSpeed
		// so the step length does not depend on how far the goal is.
		float num2 = engineSpeed * (x2 - left) / num;
		float num3 = engineSpeed * (y2 - bottom) / num;
		// Scanned objects show their own sprite at base alpha 1, choosing the up or down frame
		// when the goal is more than 7 units above or below and center otherwise. Unscanned ones
		// fade the sprite to 0 and show the icon.
		if (scanned)
		{
			if (noScanSprite.isVisible)
			{
				noScanSprite.isVisible = false;
				setBaseAlpha(1f);
			}
			if (up != null && goal.y > y + 7f && getElement() != up)
			{
				setElement(up);
			}
			else if (down != null && goal.y < y - 7f && getElement() != down)
			{
				setElement(down);
			}
			else if (center != null && Mathf.Abs(goal.y - y) <= 7f && getElement() != center)
			{
				setElement(center);
			}
		}
		else if (!noScanSprite.isVisible)
		{
			noScanSprite.isVisible = true;
			setBaseAlpha(0f);
		}
		x += num2 * SettingsManager.modspeed * Time.deltaTime;
		y += num3 * SettingsManager.modspeed * Time.deltaTime;
		// The path line is rebuilt every step from the current position through goal and then each
		// queued goal.
		if (pathsprite != null && pathsprite.container != null)
		{
			pathsprite.Clear();
			pathsprite.SetLineColor(HexToColor(DBcyan()));
			pathsprite.MoveTo(x, y);
			pathsprite.LineTo(goal.x, goal.y);
			foreach (Vector2 goal2 in goals)
			{
				pathsprite.LineTo(goal2.x, goal2.y);
			}
			pathsprite.SetLineColor(HexToColor(DBcyan()));
			pathsprite.Flush();
		}
		passADot();
	}

	private void cleanupdotgarbage()
	{
		foreach (CRobject item in dotGarbage)
		{
			dots.Remove(item);
			item.RemoveFromContainer();
			item.RemoveAllChildren();
		}
		dotGarbage.Clear();
	}
}
