/*
 * Shows one caption. A key press after it completes clears the caption and fades in the ad sprite.
 * Once the ad is fully visible, the overlay has faded and the blank caption completes, a key press
 * fades to black and switches to Intro_TV.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Intro_Tradeco : CRobject
{
	private List<BGStar> stars;
	private CRTextBox textbox;
	private bool done;
	private bool switched;
	private FSprite black;
	private CRobject ad;
	public Intro_Tradeco()
	{
		stars = new List<BGStar>();
		_ = Futile.screen.halfWidth;
		textbox = new CRTextBox(5, 5, 60, 5f, FLabelAlignment.Center, false);
		// The caption's top edge sits 10 units above the screen centre, not near the top of the
		// screen as in the other intro scenes.
		textbox.top = 10f;
		AddChild(textbox);
		textbox.sortZ = 5f;
		textbox.NewMessage("Entrepreneurs quickly rose to take advantage of this new technology, creating a golden age of space industry.");
		ad = new CRobject();
		ad.setSprite("intro_tradeco");
		AddChild(ad);
		ad.alpha = 0f;
		ad.sortZ = 6f;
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
			if (!switched && textbox.Completed() && Input.anyKey)
			{
				switched = true;
				// A single space replaces the caption so the text clears while the ad shows. The
				// final check still waits for this caption to complete.
				textbox.NewMessage(" ");
			}
			if (switched && ad.alpha < 1f)
			{
				// Fades in at 0.1 per scaled frame, ten times the overlay's fade-out rate.
				ad.alpha += 0.1f * SettingsManager.modspeed * Time.deltaTime;
			}
			if (black.alpha > 0f)
			{
				black.alpha -= 0.01f * SettingsManager.modspeed * Time.deltaTime;
			}
			else
			{
				textbox.update();
				// Requiring a fully opaque ad keeps a quick key press from ending the scene
				// mid-fade.
				if (switched && ad.alpha >= 1f && textbox.Completed() && Input.anyKey)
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
				SceneManager.switchToNewScene(new Intro_TV());
				return;
			}
		}
		moveStars();
	}

	private void moveStars()
	{
		float speed = -0.0002f;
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
