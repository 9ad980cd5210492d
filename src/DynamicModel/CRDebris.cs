/*
 * A debris fragment that takes a random sprite and a random drift distance when built, then glides
 * outward on each explodeFromCenter call until little distance is left. While combat is active it
 * is held inside the combat field. It can carry an inventory item or a money amount, and either
 * one replaces the hover text. The constructor draws the sprite before the vector because the
 * vector subtracts the sprite's width and height.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CRDebris : CRinteractable
{
	private float rx;
	private float ry;
	public bool finishedExplode;
	private string itemString;
	private bool hasItem;
	private bool hasMoney;
	private int amountToGive;
	public int indexOfShip;
	public bool salvaged;
	public bool invulnerable;

	public CRDebris ()
	{
		this.hoverInfo = "debris";
		this.instantHoverInfoPop = true;
		this.generateRandomGraphic ();
		this.getExplodeVector ();
	}

	private void generateRandomGraphic ()
	{
		string theString = "debris";
		// Range with int bounds excludes the maximum, so this picks "debris1" through "debris25".
		int randNo = UnityEngine.Random.Range (1, 26);
		theString = theString + randNo;
		this.setSprite (theString);
	}

	public string getItemString()
	{
		return this.itemString;
	}

	public bool hasInventoryItem()
	{
		return this.hasItem;
	}

	public bool HasMoney()
	{
		return this.hasMoney;
	}

	public int GetAmount()
	{
		return this.amountToGive;
	}

	public void setDebrisItem(string str, string hover)
	{
		// Both strings must be non-empty; otherwise the call changes nothing and hasInventoryItem
		// stays false.
		if (str != "" && hover != "") {
			this.hasItem = true;
			this.itemString = str;
			this.hoverInfo = hover;
		}
	}

	public void SetGiveMoney(int i)
	{
		this.amountToGive = i;
		this.hasMoney = true;
		// Replaces any item hover text; for example, 50 shows as "$50".
		this.hoverInfo = "$" + i;
	}

	private void getExplodeVector ()
	{
		// rx is 20 plus 0..25 minus the width. For a width of 16 and a roll of 5, rx is 9. Values
		// of 5 or less become 10, and ry values of 0 or less also become 10.
		this.rx = 20 + UnityEngine.Random.Range (0, 26) - this.width;
		this.ry = 10 + UnityEngine.Random.Range (0, 9) - this.height;

		if (this.rx <= 5.0f)
			this.rx = 10.0f;
		if (this.ry <= 0.0f)
			this.ry = 10.0f;

		int flipX = UnityEngine.Random.Range (0, 10);
		int flipY = UnityEngine.Random.Range (0, 10);

		// Rolls run from 0 to 9, so only 6 to 9 flip an axis, which is a 40% chance.
		if (flipX > 5)
			this.rx *= -1.0f;
		if (flipY > 5)
			this.ry *= -1.0f;
	}

	public void explodeFromCenter()
	{
		if (!this.finishedExplode) {
			// rx and ry hold the distance still to travel, and each step is 1/80 of it. The step
			// is recomputed on every call, so the motion slows as it goes. For rx = 10 the step is
			// 0.125, scaled by modspeed and deltaTime.
			float stepX = this.rx / 80.0f;
			float stepY = this.ry / 80.0f;

			if (UI_Combat.Active ()) {
				CRobject field = UI_Combat.getAndAddField ();

				// Each edge is inset by 2 units. Touching an edge pins the position and zeroes
				// that axis, which also counts that axis as finished.
				if (this.x + stepX > field.width / 2 - 2.0f) {
					this.x = field.width / 2 - 2.0f;
					stepX = 0.0f;
					this.rx = 0.0f;
				}
				if (this.y + stepY > field.height / 2 - 2.0f) {
					this.y = field.height / 2 - 2.0f;
					stepY = 0.0f;
					this.ry = 0.0f;
				}
				if (this.x + stepX < -(field.width / 2) + 2.0f) {
					this.x = -(field.width / 2) + 2.0f;
					stepX = 0.0f;
					this.rx = 0.0f;
				}
				if (this.y + stepY < -(field.height / 2) + 2.0f) {
					this.y = -(field.height / 2) + 2.0f;
					stepY = 0.0f;
					this.ry = 0.0f;
				}
			}

			this.x += stepX * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
			this.y += stepY * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
			this.rx -= stepX * SettingsManager.modspeed * UnityEngine.Time.deltaTime;
			this.ry -= stepY * SettingsManager.modspeed * UnityEngine.Time.deltaTime;

			// Finishes only once both remaining distances drop below 1.
			if (Mathf.Abs (this.rx) < 1.0f && Mathf.Abs (this.ry) < 1.0f)
				this.finishedExplode = true;
		}
	}
}
