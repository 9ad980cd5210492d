/*
 * A wreck fragment that gets a sprite, a random drift direction and a random spin when
 * constructed. Each explode() call moves and rotates it by an amount scaled by modspeed and
 * deltaTime.
 */
using System;
using UnityEngine;

public class DestructionGraphic : CRobject
{
	private UnityEngine.Vector2 angle;
	private float speed;
	private float rotationSpeed;

	public DestructionGraphic(string graphic)
	{
		if (graphic != "random" && graphic != "") {
			this.setSprite (graphic);
		} else {
			this.generateRandomImage ();
		}
		this.generateAngle ();
		this.generateRotation ();
	}

	private void generateRandomImage()
	{
	}

	private void generateAngle()
	{
		// Each component is 0..99, and each one's sign flips when a roll of 51 to 99 comes up, a
		// 49% chance.
		float x = (float)global::UnityEngine.Random.Range(0, 100);
		float y = (float)global::UnityEngine.Random.Range(0, 100);
		if (global::UnityEngine.Random.Range(0, 100) > 50)
		{
			x *= -1f;
		}
		if (global::UnityEngine.Random.Range(0, 100) > 50)
		{
			y *= -1f;
		}
		this.angle = new UnityEngine.Vector2(x, y);
		this.speed = (float)global::UnityEngine.Random.Range(0, 300);
	}

	private void generateRotation()
	{
		int num = 1;
		if (global::UnityEngine.Random.Range(0, 100) > 50)
		{
			num = -1;
		}
		// The spin is 0..29 times 0.005, so it is at most 0.145. For example, a roll of 20 gives
		// 0.1, with a random sign.
		this.rotationSpeed = (float)global::UnityEngine.Random.Range(0, 30);
		this.rotationSpeed *= 0.005f;
		this.rotationSpeed *= (float)num;
	}

	public void explode()
	{
		// Moves by one thousandth of the direction per unit of time; an x component of 50 moves
		// 0.05 before scaling.
		this.x += this.angle.x / 1000f * SettingsManager.modspeed * global::UnityEngine.Time.deltaTime;
		this.y += this.angle.y / 1000f * SettingsManager.modspeed * global::UnityEngine.Time.deltaTime;
		this.rotation += this.rotationSpeed * SettingsManager.modspeed * global::UnityEngine.Time.deltaTime;
	}
}
