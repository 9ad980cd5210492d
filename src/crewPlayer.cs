using UnityEngine;

// The crewman the player steers by hand in a planet area
public class crewPlayer : Crewmen {

	public bool movementLocked;

	public bool canBeHit() {
		return okToHit && !hurt;
	}

	public int getSX() {
		return SX;
	}

	public Rect hitBox() {
		return new Rect(x - width / 4f, y - height / 2f, width / 2f, height);
	}

	// pushed by something on its left: knocked to the right
	public void pushedLeft() {
		knockX = 3f;
		yspeed = 2f;
	}

	// pushed by something on its right: knocked to the left
	public void pushedRight() {
		knockX = -3f;
		yspeed = 2f;
	}
}
