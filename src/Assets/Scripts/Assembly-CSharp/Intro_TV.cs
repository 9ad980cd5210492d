/*
 * The last intro scene. The TV and kid sprites slide toward each other under a caption while the
 * black overlay fades out. Once the slide has ended, the overlay is gone and the caption
 * completes, a key press fades to black, unloads the cinematic atlas that Intro_Stars loaded and
 * starts SpaceManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Intro_TV : CRobject
{
	private List<BGStar> stars;
	private CRTextBox textbox;
	private bool done;
	private bool switched;
	private FSprite black;
	private CRobject kid;
	private CRobject tv;
	public Intro_TV()
	{
		shouldSortByZ = true;
		stars = new List<BGStar>();
		_ = Futile.screen.halfWidth;
		textbox = new CRTextBox(5, 5, 60, 5f, FLabelAlignment.Center, false);
		textbox.top = Futile.screen.halfHeight - 10f;
		AddChild(textbox);
		textbox.sortZ = 5f;
		textbox.NewMessage("A new passion is now lit within human hearts.");
		tv = new CRobject();
		tv.setSprite("intro_tv");
		tv.sortZ = 4f;
		tv.y = tv.height / 2f;
		AddChild(tv);
		kid = new CRobject();
		kid.setSprite("intro_kid");
		// Places the kid directly below the TV. With a TV 100 high at y 50 and a kid 40 high, the
		// kid sits at y -20, with its top touching the TV's bottom.
		kid.y = tv.y - tv.height / 2f - kid.height / 2f;
		AddChild(kid);
		kid.sortZ = 5f;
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
			// The slide stops once the kid's top edge reaches the TV's centre. From then on
			// switched stays set.
			if (!switched && kid.y + kid.height / 2f < tv.y)
			{
				kid.y += 0.1f * SettingsManager.modspeed * Time.deltaTime;
				tv.y -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
			}
			else
			{
				switched = true;
			}
			if (black.alpha > 0f)
			{
				black.alpha -= 0.01f * SettingsManager.modspeed * Time.deltaTime;
			}
			else
			{
				textbox.update();
				if (switched && textbox.Completed() && Input.anyKey)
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
				RemoveAllChildren();
				RemoveFromContainer();
				RemoveListenForUpdate();
				// The cinematic atlas is unloaded before leaving the intro for SpaceManager.
				AtlasLoader.RemoveAnAtlas("cinematic");
				SceneManager.switchToNewScene(new SpaceManager(false));
				return;
			}
		}
		moveStars();
	}

	/// <summary>
	/// Scrolls and recycles the stars the same way the other intro scenes do, by a fixed step per
	/// frame.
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
