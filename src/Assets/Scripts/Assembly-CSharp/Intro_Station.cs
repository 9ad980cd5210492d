/*
 * Follows Intro_Liberated in the intro chain. It shows newstation over a planet at the bottom,
 * with ten small ships. After the first caption completes and a key is pressed, the ships fade
 * out, oldstation fades in and newstation fades out. When oldstation is fully visible, the overlay
 * is gone and the second caption completes, a key press fades to black and switches to
 * Intro_Interscalteno.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Intro_Station : CRobject
{
	private List<BGStar> stars;
	private CRTextBox textbox;
	private bool done;
	private bool switched;
	private FSprite black;
	private CRobject newstation;
	private CRobject oldstation;
	private List<TactBullet> ships;
	private CRobject planet;
	public Intro_Station()
	{
		shouldSortByZ = true;
		ships = new List<TactBullet>();
		new SpecialFX();
		stars = new List<BGStar>();
		_ = Futile.screen.halfWidth;
		for (int i = 0; (float)i < Futile.screen.halfWidth / 2f; i++)
		{
			BGStar star = new BGStar();
			star.setupRandomStar();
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
		textbox.NewMessage("The Empire's reign was a golden age for the elite and Wealthy.");
		newstation = new CRobject();
		newstation.setSprite("intro_kurshastation");
		AddChild(newstation);
		newstation.sortZ = 5f;
		oldstation = new CRobject();
		oldstation.setSprite("intro_oldstation");
		AddChild(oldstation);
		oldstation.sortZ = 4f;
		// Starts invisible and only fades in after the switch.
		oldstation.alpha = 0f;
		planet = new CRobject();
		planet.setSprite("title_hq");
		planet.y = 0f - Futile.screen.height / 2f;
		// Puts the planet's bottom edge on the bottom of the screen.
		planet.y += planet.height / 2f;
		AddChild(planet);
		planet.sortZ = 2f;
		for (int j = 0; j < 10; j++)
		{
			string name = "";
			// Random.Range(0, 10) yields 0 to 9, so about 4 ships in 10 use the dot sprite and the
			// rest use the line sprite.
			if (UnityEngine.Random.Range(0, 10) > 5)
			{
				name = "intro_kurshadot";
			}
			else
			{
				name = "intro_kurshaline";
			}
			TactBullet ship = new TactBullet(name);
			ship.speed = UnityEngine.Random.Range(0.02f, 0.2f);
			ship.goal = Vector2.zero;
			ship.sortZ = 3f;
			ship.x = UnityEngine.Random.Range(0f - Futile.screen.halfWidth, Futile.screen.halfWidth);
			ship.y = UnityEngine.Random.Range(0f - Futile.screen.halfHeight, Futile.screen.halfHeight);
			AddChild(ship);
			ships.Add(ship);
		}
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
			for (int i = 0; i < ships.Count; i++)
			{
				// Before the switch the ships only run their own update. After it they stop and
				// fade.
				if (!switched)
				{
					ships[i].update();
					continue;
				}
				ships[i].alpha -= 0.01f * SettingsManager.modspeed * Time.deltaTime;
				if (ships[i].alpha <= 0f)
				{
					ships.RemoveAt(i);
					// At most one ship is removed per frame. Breaking right after RemoveAt avoids
					// reading a shifted index, and the other ships keep fading on later frames.
					break;
				}
			}
			if (switched)
			{
				if (oldstation.alpha < 1f)
				{
					oldstation.alpha += 0.01f * SettingsManager.modspeed * Time.deltaTime;
				}
				if (newstation.alpha > 0f)
				{
					newstation.alpha -= 0.01f * SettingsManager.modspeed * Time.deltaTime;
				}
			}
			if (!switched && textbox.Completed() && Input.anyKey)
			{
				// Gives oldstation a small starting alpha, which the fade above then raises each
				// frame.
				oldstation.alpha = 0.5f * SettingsManager.modspeed * Time.deltaTime;
				switched = true;
				textbox.NewMessage("Though the Old Empire had fallen, a dagger of poverty and recession hit next.");
			}
			if (black.alpha > 0f)
			{
				black.alpha -= 0.01f * SettingsManager.modspeed * Time.deltaTime;
			}
			else
			{
				textbox.update();
				// Also waits for oldstation to be fully opaque, so the crossfade finishes before
				// the scene can end.
				if (switched && oldstation.alpha >= 1f && textbox.Completed() && Input.anyKey)
				{
					done = true;
					return;
				}
			}
		}
		else
		{
			black.alpha += 0.02f * SettingsManager.modspeed * Time.deltaTime;
			if (black.alpha >= 1f)
			{
				// Children and the update listener are dropped and the method returns before
				// moveStars, so nothing of this scene runs after the switch.
				RemoveAllChildren();
				RemoveFromContainer();
				RemoveListenForUpdate();
				SceneManager.switchToNewScene(new Intro_Interscalteno());
				return;
			}
		}
		moveStars();
	}

	/// <summary>
	/// Scrolls the stars left by a fixed step per frame and recycles each star fully past the left
	/// edge into a new one placed one to two widths past the right edge.
	/// </summary>
	private void moveStars()
	{
		float speed = -0.0002f;
		int offscreenCount = 0;
		List<BGStar> offscreen = null;
		for (int i = 0; i < stars.Count; i++)
		{
			stars[i].x += speed * stars[i].multiplayerSpeed;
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
				star.x = UnityEngine.Random.Range(Futile.screen.halfWidth + star.width * 2f, Futile.screen.halfWidth + star.width);
				star.y = UnityEngine.Random.Range(0f - Futile.screen.halfHeight, Futile.screen.halfHeight);
				AddChild(star);
				star.MoveToBack();
			}
		}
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
}
