/*
 * Plays one intro cutscene, then hands off to Intro_Station. Update drifts the ships and stars and
 * fades the black overlay out, then the human ship fires once, which puts a blast on kursha and
 * shakes the whole scene. A key press after the first caption completes launches a rocket from the
 * kaidun sprite, which homes on kursha until it hits and is removed. Once the rocket is gone and
 * the second caption completes, a key press fades the scene to black and it tears itself down.
 * setAndRattleShip starts a shake, and Update keeps stepping it through rattleShip while
 * isBeingRattled is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Intro_Liberated : CRobject
{
	private List<BGStar> stars;
	private CRTextBox textbox;
	private bool done;
	private bool switched;
	private bool fired;
	private FSprite black;
	private CRobject kaidun;
	private CRobject kursha;
	private CRobject human;
	private CRobject introShot;
	private CRobject introRocket;
	/// <summary>
	/// Frames of shake left. rattleShip only starts a new shake when this is zero, and it takes one
	/// off on each call.
	/// </summary>
	private int rattleAmount;
	public bool isBeingRattled;
	private float rattlePower;
	private Vector2 originalPosition = new Vector2(0f, 0f);
	public Intro_Liberated()
	{
		stars = new List<BGStar>();
		_ = Futile.screen.halfWidth;
		// One star for every 4 units of half-width, so a half-width of 480 gives 120 stars.
		for (int i = 0; (float)i < Futile.screen.halfWidth / 4f; i++)
		{
			BGStar star = new BGStar();
			star.setupRandomStar();
			// Rerolls until the star is not an asteroid sprite, so only plain stars fill the
			// backdrop.
			while (star.getSpriteString() == "stars_asteroid")
			{
				star.setupRandomStar();
			}
			stars.Add(star);
			star.x = UnityEngine.Random.Range(0f - Futile.screen.halfWidth, Futile.screen.halfWidth);
			star.y = UnityEngine.Random.Range(0f - Futile.screen.halfHeight, Futile.screen.halfHeight);
			AddChild(star);
			star.sortZ = 1f;
			if (star.sortZ <= 1f)
			{
				star.MoveToBack();
				star.sortZ = -1f;
			}
		}
		textbox = new CRTextBox(5, 5, 60, 5f, FLabelAlignment.Center, false);
		textbox.top = Futile.screen.halfHeight - 10f;
		AddChild(textbox);
		textbox.sortZ = 5f;
		textbox.NewMessage("The sentients fought back");
		human = new CRobject();
		human.setSprite("intro_humanship");
		AddChild(human);
		human.sortZ = 3f;
		human.x = Futile.screen.halfWidth / 2f;
		human.y = Futile.screen.halfHeight / 2f;
		kaidun = new CRobject();
		kaidun.setSprite("intro_kaidun");
		kaidun.x = 0f - Futile.screen.halfWidth + kaidun.width / 2f - 4f;
		kaidun.y = 0f - Futile.screen.halfHeight + kaidun.height / 2f - 4f;
		AddChild(kaidun);
		kaidun.sortZ = 6f;
		kursha = new CRobject();
		kursha.setSprite("intro_kurshafrig");
		AddChild(kursha);
		kursha.sortZ = 5f;
		// A full-screen black overlay drawn above everything. Update fades it out to open the
		// scene and fades it back in to close it.
		black = new FSprite("Atlases/blackScreen1080");
		AddChild(black);
		black.sortZ = 11f;
		black.scale = 2f;
		ListenForUpdate(Update);
	}

	public void Update()
	{
		FPSlocker.Update();
		SpecialFX.updater();
		if (!done)
		{
			human.x += 0.02f * SettingsManager.modspeed * Time.deltaTime;
			human.y -= 0.01f * SettingsManager.modspeed * Time.deltaTime;
			kursha.x += 0.002f * SettingsManager.modspeed * Time.deltaTime;
			kursha.y += 0.002f * SettingsManager.modspeed * Time.deltaTime;
			if (black.alpha > 0f)
			{
				black.alpha -= 0.02f * SettingsManager.modspeed * Time.deltaTime;
			}
			else
			{
				// fired makes the shot and its blast happen only once, on the first frame after
				// the overlay is fully transparent.
				if (!fired)
				{
					fired = true;
					introShot = new CRobject();
					introShot.setSprite("intro_shot");
					human.AddChild(introShot);
					FXObject shotBlast = new FXObject();
					shotBlast.callMediumExplode();
					kursha.AddChild(shotBlast);
					shotBlast.x = kursha.width / 2f - 5f;
					SpecialFX.runSpecialEffect(shotBlast);
					setAndRattleShip(10f);
					introShot.x = 0f - introShot.width / 2f;
					introShot.x += 5f;
					introShot.y = 0f - human.height / 2f + introShot.height / 2f;
				}
				if (introShot.alpha > 0f)
				{
					introShot.alpha -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
				}
				if (introRocket != null && introRocket.container != null)
				{
					updateMissile();
					if (kursha.boundingBox().Contains(introRocket.GetPosition()))
					{
						FXObject hitBlast = new FXObject();
						hitBlast.callHugeExplode();
						kursha.AddChild(hitBlast);
						// The rocket is positioned in this scene's space, but the blast is a child
						// of kursha, so the hit point is converted into kursha's local space.
						hitBlast.SetPosition(kursha.OtherToLocal(this, introRocket.GetPosition()));
						SpecialFX.runSpecialEffect(hitBlast);
						setAndRattleShip(10f);
						introRocket.RemoveFromContainer();
					}
				}
				// Captions only advance after the shot has fully faded.
				if (introShot != null && introShot.alpha <= 0f)
				{
					textbox.update();
				}
				if (!switched && textbox.Completed() && Input.anyKey)
				{
					switched = true;
					textbox.NewMessage("The war lasted almost 25 years, but the galaxy was liberated from the empire.");
					introRocket = new CRobject();
					introRocket.setSprite("intro_rocket");
					introRocket.sortZ = 5f;
					introRocket.x = kaidun.x;
					introRocket.y = kaidun.y;
					AddChild(introRocket);
					FXObject launchBlast = new FXObject();
					launchBlast.callSmallExplode();
					launchBlast.SetPosition(introRocket.GetPosition());
					AddChild(launchBlast);
					SpecialFX.runSpecialEffect(launchBlast);
				}
				// The rocket must already have been removed by the hit test, so the scene cannot
				// end before the rocket lands.
				if (switched && textbox.Completed() && introRocket != null && introRocket.container == null && Input.anyKey)
				{
					done = true;
				}
			}
		}
		else
		{
			black.alpha += 0.02f * SettingsManager.modspeed * Time.deltaTime;
			if (black.alpha >= 1f)
			{
				// Children and the update listener are dropped before the next scene starts. The
				// return keeps moveStars and rattleShip from running on the torn-down scene.
				RemoveAllChildren();
				RemoveListenForUpdate();
				RemoveFromContainer();
				SceneManager.switchToNewScene(new Intro_Station());
				return;
			}
		}
		moveStars();
		if (isBeingRattled)
		{
			rattleShip();
		}
	}

	/// <summary>
	/// Scrolls the stars left and swaps each star that has fully left the screen for a new one off
	/// the right edge, so the star count stays constant.
	/// </summary>
	private void moveStars()
	{
		float speed = -0.0001f;
		int offscreenCount = 0;
		List<BGStar> offscreen = null;
		for (int i = 0; i < stars.Count; i++)
		{
			stars[i].x += speed * stars[i].multiplayerSpeed * SettingsManager.modspeed * Time.deltaTime;
			if (stars[i].x < 0f - Futile.screen.halfWidth - stars[i].width / 2f)
			{
				if (offscreen == null)
				{
					offscreen = new List<BGStar>();
				}
				offscreen.Add(stars[i]);
				offscreenCount++;
			}
		}
		if (offscreenCount > 0)
		{
			for (int j = 0; j < offscreenCount; j++)
			{
				BGStar star = new BGStar();
				star.setupRandomStar();
				while (star.getSpriteString() == "stars_asteroid")
				{
					star.setupRandomStar();
				}
				stars.Add(star);
				star.sortZ = 1f;
				// Spawns the replacement one to two star widths past the right edge, so it scrolls
				// into view.
				star.x = UnityEngine.Random.Range(Futile.screen.halfWidth + star.width * 2f, Futile.screen.halfWidth + star.width);
				star.y = UnityEngine.Random.Range(0f - Futile.screen.halfHeight, Futile.screen.halfHeight);
				AddChild(star);
				star.MoveToBack();
			}
		}
		// Stars are removed only after the scan, so the list is not changed while it is being
		// indexed.
		if (offscreen != null)
		{
			foreach (BGStar item in offscreen)
			{
				item.RemoveAllChildren();
				item.RemoveFromContainer();
				stars.Remove(item);
			}
			offscreen.Clear();
		}
	}

	/// <summary>
	/// Sets the strength to 2.5 times power and runs one shake step, so power 10 gives rattlePower
	/// 25. Zero or negative power does nothing. If a shake is already running, only its strength
	/// changes.
	/// </summary>
	public void setAndRattleShip(float power)
	{
		if (power > 0f)
		{
			rattlePower = power * 2.5f;
			rattleShip();
		}
	}

	/// <summary>
	/// Runs one shake step per call. A new shake takes its frame count from rattlePower: 25 gives
	/// 25 frames. A value under 5, such as 3, gives 9 frames (at least 1) and raises the strength
	/// by 2. A value of 50 or more caps the shake at 20 frames. Each step first returns the scene
	/// to originalPosition, which is zero, and then adds rattlePower/5 (at most 10), with a random
	/// sign, to x or to y, so offsets never pile up. On the last frame everything resets and the
	/// position is floored.
	/// </summary>
	public void rattleShip()
	{
		if (!isBeingRattled && rattleAmount == 0)
		{
			isBeingRattled = true;
			originalPosition = Vector2.zero;
			if (rattlePower < 5f)
			{
				rattleAmount = (int)rattlePower * 3;
				rattlePower += 2f;
				if (rattleAmount == 0)
				{
					rattleAmount = 1;
				}
			}
			else
			{
				rattleAmount = (int)rattlePower;
			}
			if (rattlePower >= 50f)
			{
				rattleAmount = 20;
			}
		}
		if (!isBeingRattled)
		{
			return;
		}
		if (x != originalPosition.x)
		{
			x = originalPosition.x;
		}
		if (y != originalPosition.y)
		{
			y = originalPosition.y;
		}
		float shake = rattlePower / 5f;
		if (shake > 10f)
		{
			shake = 10f;
		}
		if (UnityEngine.Random.Range(0, 10) > 5)
		{
			shake *= -1f;
		}
		if (UnityEngine.Random.Range(0, 10) > 5)
		{
			x += shake;
		}
		else
		{
			y += shake;
		}
		rattleAmount--;
		if (rattleAmount == 0)
		{
			isBeingRattled = false;
			x = originalPosition.x;
			y = originalPosition.y;
			rattleAmount = 0;
			rattlePower = 0f;
			x = Mathf.Floor(x);
			y = Mathf.Floor(y);
		}
	}

	protected float getAngle(Vector2 origin, Vector2 target)
	{
		return Mathf.Atan2(target.y - origin.y, target.x - origin.x) * -57.295776f;
	}

	/// <summary>
	/// Moves the rocket a fixed 16 units per call straight toward kursha's position.
	/// </summary>
	public void updateMissile()
	{
		float angle = Mathf.Atan2(kursha.y - introRocket.y, kursha.x - introRocket.x);
		float stepX = Mathf.Cos(angle) * 16f;
		float stepY = Mathf.Sin(angle) * 16f;
		introRocket.x += stepX;
		introRocket.y += stepY;
	}
}
