/*
 * A lazily created singleton that holds the tutorial level, completion flag and countdown, plus
 * the active arrows and mouse icons. Most static accessors create the instance on first use, and
 * Update pulses every arrow. SetCountDown, GetCountdown and GetArrows do not create it, so an
 * instance must already exist before they are called. ClearArrows and ClearMice detach each icon
 * from the display and empty their lists. tutorialLevel stays 999 until UpdateTutorialLevel sets
 * it.
 */
using System.Collections.Generic;

public class TutorialManager : FNode
{
	private static TutorialManager instance;

	public int tutorialLevel = 999;

	public bool tutorialComplete;

	public float countDown;

	public List<TutorialArrow> arrows;

	public List<MouseClickIcon> mice;

	public static int miscCounter;

	public static bool usedTrade;

	public static bool usedCrewScreen;

	public static bool droneFight;

	/// <summary>
	/// ClearArrows runs while instance still points at the old manager, so the old arrows are
	/// detached before the new lists replace them. Each new instance also resets usedTrade and
	/// usedCrewScreen.
	/// </summary>
	public TutorialManager()
	{
		if (instance != null)
		{
			ClearArrows();
		}
		arrows = new List<TutorialArrow>();
		mice = new List<MouseClickIcon>();
		instance = this;
		usedTrade = false;
		usedCrewScreen = false;
	}

	public static void Update()
	{
		if (instance == null)
		{
			instance = new TutorialManager();
		}
		foreach (TutorialArrow arrow in instance.arrows)
		{
			arrow.Update();
		}
	}

	public static void AddTutorialArrow(TutorialArrow arrow)
	{
		if (instance == null)
		{
			instance = new TutorialManager();
		}
		instance.arrows.Add(arrow);
	}

	public static void AddTutorialMouse(MouseClickIcon arrow)
	{
		if (instance == null)
		{
			instance = new TutorialManager();
		}
		instance.mice.Add(arrow);
	}

	public static void ClearMice()
	{
		if (instance == null)
		{
			return;
		}
		foreach (MouseClickIcon mouse in instance.mice)
		{
			mouse.RemoveAllChildren();
			mouse.RemoveFromContainer();
		}
		instance.mice.Clear();
	}

	public static void ClearArrows()
	{
		if (instance == null)
		{
			return;
		}
		foreach (TutorialArrow arrow in instance.arrows)
		{
			_ = arrow.container;
			arrow.RemoveAllChildren();
			arrow.RemoveFromContainer();
		}
		instance.arrows.Clear();
	}

	public static void SetCountDown(float i)
	{
		instance.countDown = i;
	}

	public static float GetCountdown()
	{
		return instance.countDown;
	}

	public static bool TutorialComplete()
	{
		if (instance == null)
		{
			instance = new TutorialManager();
		}
		return instance.tutorialComplete;
	}

	public static List<TutorialArrow> GetArrows()
	{
		return instance.arrows;
	}

	public static int GetArrowCount()
	{
		if (instance == null)
		{
			return 0;
		}
		return instance.arrows.Count;
	}

	public static void SetTutorialComplete()
	{
		if (instance == null)
		{
			instance = new TutorialManager();
		}
		instance.tutorialComplete = true;
	}

	public static int TutorialLevel()
	{
		if (instance == null)
		{
			instance = new TutorialManager();
		}
		return instance.tutorialLevel;
	}

	public static void UpdateTutorialLevel(int i)
	{
		if (instance == null)
		{
			instance = new TutorialManager();
		}
		instance.tutorialLevel = i;
	}
}
