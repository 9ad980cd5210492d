/*
 * Tracks one ship room's rectangle, its two connection indices and its oxygen level. Each update
 * call takes a fixed 0.1 off the oxygen, then adds the amount passed in. Each active hull leak
 * drains more in proportion to frame time. Leaks are counted, so the leak flag clears only once
 * every leak has been repaired.
 */
using UnityEngine;

public class CRShipRoom : FNode {
	public float width;
	public float height;
	public Vector2 centerPoint;

	public int roomNo;

	public int connection1 = 99;
	public int connection2 = 99;

	float oxygenPercent = 100;

	bool hasHullLeak;

	public bool repairedHullLeak;

	int HullLeaks;

	public CRShipRoom (float w, float h, Vector2 center, int firstconnection, int secondconnection) {
		width = w;
		height = h; 
		centerPoint = center;
		connection1 = firstconnection;
		connection2 = secondconnection;
	}

	public float getOxygenPercent () {
		return oxygenPercent;
	}

	public void update(float newOxy) {
		this.oxygenPercent -= 0.1f;
		addOxygen(newOxy);

		if (hasHullLeak) {
			handleHullLeakEffect();
		}


		if (oxygenPercent < 0) {
			oxygenPercent = 0;
		}
	}

	void handleHullLeakEffect () {
		// One leak drains 1.0 per scaled second and each extra leak adds 0.1, so three leaks drain
		// 1.0 + 2 × 0.1 = 1.2.
		float effectpercent = 1.0f + ((HullLeaks - 1) * 0.1f);
		oxygenPercent -= effectpercent* SettingsManager.modspeed* Time.deltaTime;
	}

	void addOxygen (float percent) {
		if (oxygenPercent < 100) {
			oxygenPercent += percent;

			// On a planet any refill snaps the room straight to 100.
			if (oxygenPercent > 100 || CrewmenManager.onPlanet) {
				oxygenPercent = 100;
			}
		}
	}


	public bool hasAHullLeak () {
		return hasHullLeak;
	}

	public void addHulLeak () {
		hasHullLeak = true;
		HullLeaks ++;
	}

	public void repairedALeak () {
		HullLeaks --;
		// The count is clamped at zero, and repairedHullLeak is set only when the last leak goes.
		if (HullLeaks <= 0) {
			HullLeaks = 0;
			hasHullLeak = false;
			repairedHullLeak = true;
		}
	}

	public void updateForHullLeaks () {

	}

	public Rect boundingBox() {
		return new Rect(centerPoint.x, centerPoint.y - height/2.0f, width, height);
	}
}
