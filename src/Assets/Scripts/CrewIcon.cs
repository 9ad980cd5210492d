/*
 * Picks which sprite a small icon shows and tints it. Each setter swaps the whole sprite, so the
 * last call made decides what is shown.
 */
using UnityEngine;

// Small icon over a crewman (rank, captain, quest) or a station (its kind, powered or not)
public class CrewIcon : CRobject
{
	public CrewIcon()
	{
		setSprite("crewicon_rank0");
	}

	/// <summary>
	/// Index 0 always shows the captain whatever the rank; any other index shows crewicon_rank plus
	/// c.rank, so rank 2 gives crewicon_rank2.
	/// </summary>
	public void setAsCrewmen(Crewmen c, int index)
	{
		if(index == 0)
		{
			setAsCaptain();
			return;
		}
		setSprite("crewicon_rank" + c.rank);
	}

	public void setAsCaptain() { setSprite("crewicon_captain"); }
	public void setAsQuest() { setSprite("crewicon_quest"); }

	public void display()
	{
		isVisible = true;
	}

	public void SetAsTact() { setSprite("crewicon_tactical"); }
	public void SetAsNav() { setSprite("crewicon_navigation"); }
	public void SetAsScan() { setSprite("crewicon_scanner"); }
	public void SetAsEng() { setSprite("crewicon_engineering"); }
	public void SetAsFood() { setSprite("crewicon_food"); }
	public void SetAsMed() { setSprite("crewicon_medical"); }
	public void SetAsSleep() { setSprite("crewicon_sleep"); }
	public void SetAsEntertainment() { setSprite("crewicon_entertainment"); }

	/// <summary>
	/// Powered state is only a gray or white tint, not a sprite change.
	/// </summary>
	public void setAsPoweredDown()
	{
		setColor(Color.gray);
	}

	public void SetAsPoweredUp()
	{
		setColor(Color.white);
	}
}
