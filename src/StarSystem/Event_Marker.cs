using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws an event on the star map and can walk it toward a point each frame. One of
/// setUnknownEvent, setAsAsteroidEvent or setAsCombatEvent binds a CRevent and picks the icon,
/// hover text and cooldown. SetAsteroidEffect or SetNebulaEffect scatters decoration sprites around
/// the marker, kept in additional. Each frame, update counts the cooldown down while unpaused,
/// fades the decorations once it falls below -1, and pulses the marker's alpha.
/// </summary>
public class EventMarker : CRInfoObject
{
	public CRevent theEvent;

	public List<CRInfoObject> additional;

	public float speed;

	public bool needsAsteroid;

	public bool needsNebula;

	public bool isShip;

	public bool isAsteroid;

	public bool isUnknown;

	public float cooldown = 180f;

	public string race = "";

	public EventMarker()
	{
		sortZ = 3f;
	}

	/// <summary>
	/// Atan2 gives radians; 57.29578 converts them to degrees, and the sign is flipped, so a target
	/// straight along +y returns -90.
	/// </summary>
	protected float getAngle(Vector2 origin, Vector2 target)
	{
		return Mathf.Atan2(target.y - origin.y, target.x - origin.x) * 57.29578f * -1f;
	}

	public void goTowardsPoint(Vector2 v)
	{
		// For an enemy event the first call only sets speed, the first generated ship's topSpeed
		// divided by 90 (14 gives about 0.156), and the marker moves from the next call onward.
		if (speed == 0f && theEvent.isEnemyEvent() && theEvent.itemsOrLevelToGenerate != null)
		{
			speed = ShipGenerator.generateEnemiesShipbyString(theEvent.itemsOrLevelToGenerate)[0].topSpeed / 90f;
		}
		else
		{
			if (!(speed > 0f))
			{
				return;
			}
			if (v.x > x && scaleX != 1f)
			{
				scaleX = 1f;
			}
			else if (v.x < x && scaleX != -1f)
			{
				scaleX = -1f;
			}
			float startX = x;
			float startY = y;
			float targetX = v.x;
			float targetY = v.y;
			float distance = Mathf.Sqrt((targetX - startX) * (targetX - startX) + (targetY - startY) * (targetY - startY));
			// Moves along the unit vector toward the target: from (0,0) toward (30,40), distance
			// 50, speed 0.5, modspeed 1 and deltaTime 0.02 give a step of (0.006, 0.008).
			float stepX = speed * SettingsManager.modspeed * Time.deltaTime * (targetX - startX) / distance;
			float stepY = speed * SettingsManager.modspeed * Time.deltaTime * (targetY - startY) / distance;
			x += stepX;
			y += stepY;
		}
	}

	public void SetAsteroidEffect()
	{
		// Four rings of radius 20, 16, 12 and 8, sixteen slots each at 22.5-degree steps; a slot
		// gets an asteroid on rolls 75..99 (25%), about 16 of 64. Positions copy x and y now and
		// go into container beside the marker, so call this after placing it.
		additional = new List<CRInfoObject>();
		for (int i = 1; i <= 16; i++)
		{
			if (UnityEngine.Random.Range(0, 100) >= 75)
			{
				float angle = -6.28318548f * (float)i / 16f;
				Vector2 offset = new Vector2(Mathf.Cos(angle) * 20f, Mathf.Sin(angle) * 20f);
				CRInfoObject asteroid = new CRInfoObject();
				asteroid.setSprite("map_asteroid3");
				asteroid.x = x + offset.x;
				asteroid.y = y + offset.y;
				container.AddChild(asteroid);
				asteroid.sortZ = sortZ - 0.1f;
				additional.Add(asteroid);
				asteroid.sortZ = 2f;
			}
		}
		for (int j = 1; j <= 16; j++)
		{
			if (UnityEngine.Random.Range(0, 100) >= 75)
			{
				float angle = -6.28318548f * (float)j / 16f;
				Vector2 offset = new Vector2(Mathf.Cos(angle) * 16f, Mathf.Sin(angle) * 16f);
				CRInfoObject asteroid = new CRInfoObject();
				asteroid.setSprite("map_asteroid2");
				asteroid.x = x + offset.x;
				asteroid.y = y + offset.y;
				container.AddChild(asteroid);
				asteroid.sortZ = sortZ - 0.1f;
				additional.Add(asteroid);
				asteroid.sortZ = 2f;
			}
		}
		for (int k = 1; k <= 16; k++)
		{
			if (UnityEngine.Random.Range(0, 100) >= 75)
			{
				float angle = -6.28318548f * (float)k / 16f;
				Vector2 offset = new Vector2(Mathf.Cos(angle) * 12f, Mathf.Sin(angle) * 12f);
				CRInfoObject asteroid = new CRInfoObject();
				asteroid.setSprite("map_asteroid1");
				asteroid.x = x + offset.x;
				asteroid.y = y + offset.y;
				container.AddChild(asteroid);
				asteroid.sortZ = sortZ - 0.1f;
				additional.Add(asteroid);
				asteroid.sortZ = 2f;
			}
		}
		for (int l = 1; l <= 16; l++)
		{
			if (UnityEngine.Random.Range(0, 100) >= 75)
			{
				float angle = -6.28318548f * (float)l / 16f;
				Vector2 offset = new Vector2(Mathf.Cos(angle) * 8f, Mathf.Sin(angle) * 8f);
				CRInfoObject asteroid = new CRInfoObject();
				asteroid.setSprite("map_asteroid1");
				asteroid.x = x + offset.x;
				asteroid.y = y + offset.y;
				container.AddChild(asteroid);
				asteroid.sortZ = sortZ - 0.1f;
				additional.Add(asteroid);
				asteroid.sortZ = 2f;
			}
		}
	}

	public void SetNebulaEffect()
	{
		// Uses the same four rings as the asteroid effect, but fills every slot, 64 clouds plus
		// one at the centre, 65 in all.
		additional = new List<CRInfoObject>();
		for (int i = 1; i <= 16; i++)
		{
			float angle = -6.28318548f * (float)i / 16f;
			Vector2 offset = new Vector2(Mathf.Cos(angle) * 20f, Mathf.Sin(angle) * 20f);
			CRInfoObject cloud = new CRInfoObject();
			cloud.sortZ = 2f;
			cloud.setSprite("map_nebula3");
			cloud.x = x + offset.x;
			cloud.y = y + offset.y;
			container.AddChild(cloud);
			// Because this follows the 2 above, ring clouds end at the marker's sortZ minus 0.1
			// (2.9 with the constructor's 3), while the centre cloud ends at 2.
			cloud.sortZ = sortZ - 0.1f;
			additional.Add(cloud);
		}
		for (int j = 1; j <= 16; j++)
		{
			float angle = -6.28318548f * (float)j / 16f;
			Vector2 offset = new Vector2(Mathf.Cos(angle) * 16f, Mathf.Sin(angle) * 16f);
			CRInfoObject cloud = new CRInfoObject();
			cloud.sortZ = 2f;
			cloud.setSprite("map_nebula2");
			cloud.x = x + offset.x;
			cloud.y = y + offset.y;
			container.AddChild(cloud);
			cloud.sortZ = sortZ - 0.1f;
			additional.Add(cloud);
		}
		for (int k = 1; k <= 16; k++)
		{
			float angle = -6.28318548f * (float)k / 16f;
			Vector2 offset = new Vector2(Mathf.Cos(angle) * 12f, Mathf.Sin(angle) * 12f);
			CRInfoObject cloud = new CRInfoObject();
			cloud.sortZ = 2f;
			cloud.setSprite("map_nebula1");
			cloud.x = x + offset.x;
			cloud.y = y + offset.y;
			container.AddChild(cloud);
			cloud.sortZ = sortZ - 0.1f;
			additional.Add(cloud);
		}
		for (int l = 1; l <= 16; l++)
		{
			float angle = -6.28318548f * (float)l / 16f;
			Vector2 offset = new Vector2(Mathf.Cos(angle) * 8f, Mathf.Sin(angle) * 8f);
			CRInfoObject cloud = new CRInfoObject();
			cloud.sortZ = 2f;
			cloud.setSprite("map_nebula1");
			cloud.x = x + offset.x;
			cloud.y = y + offset.y;
			container.AddChild(cloud);
			cloud.sortZ = sortZ - 0.1f;
			additional.Add(cloud);
		}
		CRInfoObject centerCloud = new CRInfoObject();
		centerCloud.setSprite("map_nebula1");
		centerCloud.x = x;
		centerCloud.y = y;
		container.AddChild(centerCloud);
		centerCloud.sortZ = sortZ - 0.1f;
		additional.Add(centerCloud);
		centerCloud.sortZ = 2f;
	}

	public void setUnknownEvent(CRevent e)
	{
		isUnknown = true;
		theEvent = e;
		setSprite("unknownicon");
		hoverInfo = "unknown Anomaly";
		// Offsets the current cooldown by -15..30, giving 165..210 from the 180 default;
		// setAsAsteroidEvent instead replaces it with 30..180.
		cooldown += UnityEngine.Random.Range(-15f, 30f);
	}

	public void setAsAsteroidEvent(CRevent e)
	{
		isAsteroid = true;
		theEvent = e;
		setSprite("asteroidicon");
		hoverInfo = "Special Asteroid";
		needsAsteroid = true;
		cooldown = UnityEngine.Random.Range(30f, 180f);
	}

	public void setAsCombatEvent(CRevent e)
	{
		isShip = true;
		theEvent = e;
		float neutralThreshold = 81f;
		// Rolls 82..99, 18 of 100, show a neutral Unknown Ship whatever the event's hostility; the
		// other rolls follow isHostile.
		if ((float)UnityEngine.Random.Range(0, 100) > neutralThreshold)
		{
			setSprite("shipneutralicon");
			hoverInfo = "Unknown Ship";
		}
		else if (e.isHostile)
		{
			setSprite("shipicon");
			hoverInfo = "Hostile Ship";
		}
		else
		{
			setSprite("shipfriendlyicon");
			hoverInfo = "Friendly Ship";
		}
		// With a scanner the icon becomes the largest generated ship's icon plus _center, while
		// the hover text stays. Ties keep the earliest ship, since the test is strictly greater.
		if (ShipManager.getInstance().hasScanner)
		{
			List<Ship> ships = ShipGenerator.generateEnemiesShipbyString(e.itemsOrLevelToGenerate);
			int largestIndex = 0;
			int largestSize = 0;
			foreach (Ship ship in ships)
			{
				if (ship.size > largestSize)
				{
					largestIndex = ships.IndexOf(ship);
					largestSize = ship.size;
				}
			}
			setSprite(ships[largestIndex].iconString + "_center");
		}
		cooldown += UnityEngine.Random.Range(-15f, 30f);
	}

	public void update()
	{
		if (!PauseManager.tacticalPause && !PauseManager.pause)
		{
			// At modspeed 1 a cooldown of 180 needs 1810 unpaused seconds to drop below -1.
			cooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
			// Once the cooldown is below -1, decorations lose 0.1 alpha per scaled second, roughly
			// 10 seconds from full to zero.
			if (additional != null && cooldown < -1f)
			{
				for (int i = 0; i < additional.Count; i++)
				{
					additional[i].alpha -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
				}
			}
			if (isVisible)
			{
				// A visible marker loses 0.01 alpha per scaled second and snaps back to 1 on
				// reaching 0, a 100-second sawtooth at modspeed 1.
				base.alpha -= 0.01f * SettingsManager.modspeed * Time.deltaTime;
				if (base.alpha <= 0f)
				{
					base.alpha = 1f;
				}
			}
		}
	}
}
