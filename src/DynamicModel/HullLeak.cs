/*
 * A hull leak that crew repair. A child meter shows progress, repair() adds power to a running
 * total, and update() turns a total of 100 or more into done. While obscured, the leak blinks on a
 * countdown. Before done is set, update() removes any tutorial arrow attached to this leak.
 * notBeingUsed() hides the meter and clears the user.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class HullLeak : CRinteractable
{
	/// <summary>
	/// Counts down by modspeed times deltaTime and is reset from timerOrig after each visibility
	/// toggle.
	/// </summary>
	private float timer = 20.0f;
	private float timerOrig = 20.0f;
	public bool isObscured;
	public int roomNo;
	private UI_Meter repairMeter;
	private float current;

	public HullLeak ()
	{
		this.setSprite (this.getRandomHullLeakString ());
		this.hoverInfo = "leak";
		this.getnewID ();
		this.isRepair = true;

		this.repairMeter = new UI_Meter (16.0f, 8.0f, 4, HexToColor (this.DBblue ()), true);
		this.repairMeter.AddBG ();
		this.AddChild (this.repairMeter);
		// Offsets the meter by half of each height, so the meter's edge meets the leak sprite's
		// edge.
		this.repairMeter.y += (this.height / 2) + (this.repairMeter.height / 2);
		this.repairMeter.isVisible = false;
	}

	private string getRandomHullLeakString ()
	{
		string theString = "leak";
		// Rolls 0..9, and a 0 is raised to 1, so "leak1" has a 2-in-10 chance and "leak2" to
		// "leak9" each have 1 in 10.
		int randNo = UnityEngine.Random.Range (0, 10);
		if (randNo < 1)
			randNo = 1;
		return theString+randNo;
	}

	public void setHullLeakRoom(int no)
	{
		this.roomNo = no;
	}

	public void notBeingUsed()
	{
		this.inUse = false;

		if (this.repairMeter.isVisible)
			this.repairMeter.isVisible = false;
		this.user = "";
	}

	private void getnewID ()
	{
		UnityEngine.Random.Range (0, 12);
		// Ten rolls of 0..99 are combined into id with +=.
		for (int i = 0; i < 10; i++) {
			int sgen = UnityEngine.Random.Range (0, 100);
			this.id += sgen;
		}
	}

	public bool isDisplayingMeter()
	{
		return this.repairMeter.isVisible;
	}

	public void clicked()
	{
		this.repairMeter.isVisible = true;
	}

	public void repair(float power)
	{
		int dicerr;

		string stringr = "repair_complex_0";

		// Range(1, 4) yields 1 to 3, which selects sound repair_complex_01 to _03.
		dicerr = UnityEngine.Random.Range (1, 4);
		if (dicerr < 1)
			dicerr = 1;
		else if (dicerr > 3)
			dicerr = 3;

		// current has no cap; the meter only draws it against a maximum of 100.
		this.current += power;
		this.repairMeter.Update (this.current, 100.0f);
		this.repairMeter.PlaySound (stringr + dicerr);

		if (!this.repairMeter.isVisible)
			this.repairMeter.isVisible = true;

		if (!this.inUse)
			this.inUse = true;
	}

	public bool isRepaired()
	{
		return this.done;
	}

	public void update()
	{
		if(UnityEngine.Random.Range(0,100) == 10)
		{
			SpecialFX.generateSmokePuff (new UnityEngine.Vector2 ((float)UnityEngine.Random.Range (-16, 16), (float)UnityEngine.Random.Range (-16, 16)), UnityEngine.Vector2.zero, 0.2f, this, 0.0f, 0.0f);
		}


		if (this.isObscured) {
			this.timer -= SettingsManager.modspeed * UnityEngine.Time.deltaTime;
			if(this.timer <= 0.0f)
			{
				this.timer = this.timerOrig;
				// The frame that hides the leak returns at once, skipping the completion check and
				// the hover check.
				if (this.isVisible) {
					this.isVisible = false;
					return;
				} else if(!this.isVisible)
				{
					this.isVisible = true;
				}
			}
		}

		// When an arrow on this leak is removed, the method returns before setting done, so done
		// is set on the next update call.
		if (this.current >= 100.0f && !this.done) {
			if (!TutorialManager.TutorialComplete () && TutorialManager.TutorialLevel () <= 9 && TutorialManager.GetArrowCount () > 0) {
				for (int i = 0; i < TutorialManager.GetArrows ().Count; i++) {
					if (TutorialManager.GetArrows () [i].container == this) {
						TutorialManager.GetArrows () [i].RemoveAllChildren ();
						TutorialManager.GetArrows () [i].RemoveFromContainer ();
						TutorialManager.GetArrows ().Remove (TutorialManager.GetArrows () [i]);
						return;
					}
				}
			}

			this.done = true;
		}

		HoverInfoManager.checkIfHovering (this, 6);
	}

	public UnityEngine.Rect adjustedBoundingBox()
	{
		// The height is fixed at 64 whatever the sprite's height.
		return new UnityEngine.Rect(this.x - this.width/2.0f,this.y - this.height/2.0f, this.width, 64);
	}
}
