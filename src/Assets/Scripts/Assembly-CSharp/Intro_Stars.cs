/*
 * The first intro scene. The constructor only asks for the cinematic atlas. Update polls the
 * loader each frame until all atlases are in, then on the first loaded frame it builds the stars,
 * the skip label, the caption, the black overlay and the music, and returns. Later frames fade the
 * overlay out, scroll the stars and wait for keys. The first key press after the caption completes
 * sets off a big explosion and a second caption, after which random explosions keep appearing. A
 * key press after that caption completes fades to black and switches to Intro_Liberated, while
 * Escape jumps straight to Intro_TV.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Intro_Stars : CRobject
{
	private List<BGStar> stars;
	private CRTextBox textbox;
	private bool done;
	private bool switched;
	private FSprite black;
	/// <summary>
	/// Set once the atlas is in and the scene has been built. It splits Update into the single
	/// build frame and the running frames that follow.
	/// </summary>
	private bool loaded;
	public Intro_Stars()
	{
		AtlasLoader.LoadAnAtlas("Atlases/", "cinematic");
		ListenForUpdate(Update);
	}

	public void Update()
	{
		// No sprite is created until the loader reports that all atlases have loaded.
		if (!AtlasLoader.LoadedAllAtlases)
		{
			AtlasLoader.Update();
			return;
		}
		if (!loaded)
		{
			loaded = true;
			shouldSortByZ = true;
			new SpecialFX();
			stars = new List<BGStar>();
			_ = Futile.screen.halfWidth;
			// One star for every 2 units of half-width, so a half-width of 480 gives 240 stars.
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
			FLabel skipLabel = new FLabel("emulogic", "Press [ESC] to skip");
			skipLabel.alignment = FLabelAlignment.Right;
			// Anchors the right-aligned label 4 units in from the right edge and 10 units up from
			// the bottom.
			skipLabel.y = 0f - Futile.screen.height / 2f;
			skipLabel.y += 10f;
			skipLabel.x = Futile.screen.width / 2f;
			skipLabel.x -= 4f;
			AddChild(skipLabel);
			skipLabel.sortZ = 10f;
			textbox = new CRTextBox(5, 5, 60, 5f, FLabelAlignment.Center, false);
			textbox.top = Futile.screen.halfHeight - 10f;
			AddChild(textbox);
			textbox.sortZ = 5f;
			textbox.NewMessage("Space. A vast and dangerous abyss...\n(click to continue)");
			black = new FSprite("Atlases/blackScreen1080");
			AddChild(black);
			black.sortZ = 11f;
			black.scale = 2f;
			CRSoundManager.getInstance().update();
			CRSoundManager.hardSwapMusic("intro", false);
			// The build frame ends here, so fading and input handling start on the next frame.
			return;
		}
		FPSlocker.Update();
		SpecialFX.updater();
		CRSoundManager.getInstance().update();
		if (done)
		{
			black.alpha += 0.02f * SettingsManager.modspeed * Time.deltaTime;
			if (black.alpha >= 1f)
			{
				// Children and the update listener are dropped and the method returns, so nothing
				// of this scene runs after the switch.
				RemoveAllChildren();
				RemoveFromContainer();
				RemoveListenForUpdate();
				SceneManager.switchToNewScene(new Intro_Liberated());
				return;
			}
		}
		else
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				RemoveAllChildren();
				RemoveListenForUpdate();
				SceneManager.switchToNewScene(new Intro_TV());
				return;
			}
			// Input.anyKey stays true while a key is held, so the switched flag is what keeps this
			// from firing again on later frames.
			if (!switched && textbox.Completed() && Input.anyKey)
			{
				FXObject openingBlast = new FXObject();
				openingBlast.CallTactExplodeBig();
				openingBlast.x = UnityEngine.Random.Range(0f - Futile.screen.halfWidth, Futile.screen.halfWidth);
				openingBlast.y = UnityEngine.Random.Range(0f - Futile.screen.halfHeight, Futile.screen.halfHeight);
				AddChild(openingBlast);
				SpecialFX.runSpecialEffect(openingBlast);
				switched = true;
				textbox.NewMessage("When humankind finally dipped their toe into an ocean of stars they found themselves thrust into war.");
			}
			if (switched)
			{
				// Random.Range(0, 200) yields 0 to 199. Each of the six values below spawns a
				// different effect at a random spot, so about 3 frames in 100 get one.
				int roll = UnityEngine.Random.Range(0, 200);
				if (roll == 50)
				{
					FXObject mediumBlast = new FXObject();
					mediumBlast.CallTactExplodeMedium();
					mediumBlast.x = UnityEngine.Random.Range(0f - Futile.screen.halfWidth, Futile.screen.halfWidth);
					mediumBlast.y = UnityEngine.Random.Range(0f - Futile.screen.halfHeight, Futile.screen.halfHeight);
					AddChild(mediumBlast);
					SpecialFX.runSpecialEffect(mediumBlast);
				}
				if (roll == 75)
				{
					FXObject smallBlast = new FXObject();
					smallBlast.CallTactExplodeSmall();
					smallBlast.x = UnityEngine.Random.Range(0f - Futile.screen.halfWidth, Futile.screen.halfWidth);
					smallBlast.y = UnityEngine.Random.Range(0f - Futile.screen.halfHeight, Futile.screen.halfHeight);
					AddChild(smallBlast);
					SpecialFX.runSpecialEffect(smallBlast);
				}
				if (roll == 100)
				{
					FXObject bigBlast = new FXObject();
					bigBlast.CallTactExplodeBig();
					bigBlast.x = UnityEngine.Random.Range(0f - Futile.screen.halfWidth, Futile.screen.halfWidth);
					bigBlast.y = UnityEngine.Random.Range(0f - Futile.screen.halfHeight, Futile.screen.halfHeight);
					AddChild(bigBlast);
					SpecialFX.runSpecialEffect(bigBlast);
				}
				if (roll == 25)
				{
					FXObject hugeBlast = new FXObject();
					hugeBlast.CallTactExplodeHuge();
					hugeBlast.x = UnityEngine.Random.Range(0f - Futile.screen.halfWidth, Futile.screen.halfWidth);
					hugeBlast.y = UnityEngine.Random.Range(0f - Futile.screen.halfHeight, Futile.screen.halfHeight);
					AddChild(hugeBlast);
					SpecialFX.runSpecialEffect(hugeBlast);
				}
				if (roll == 125)
				{
					FXObject nukeBlast = new FXObject();
					nukeBlast.CallTactExplodeNuke();
					nukeBlast.x = UnityEngine.Random.Range(0f - Futile.screen.halfWidth, Futile.screen.halfWidth);
					nukeBlast.y = UnityEngine.Random.Range(0f - Futile.screen.halfHeight, Futile.screen.halfHeight);
					AddChild(nukeBlast);
					SpecialFX.runSpecialEffect(nukeBlast);
				}
				if (roll == 150)
				{
					FXObject hitFlash = new FXObject();
					hitFlash.callRedHitGFX();
					hitFlash.x = UnityEngine.Random.Range(0f - Futile.screen.halfWidth, Futile.screen.halfWidth);
					hitFlash.y = UnityEngine.Random.Range(0f - Futile.screen.halfHeight, Futile.screen.halfHeight);
					AddChild(hitFlash);
					SpecialFX.runSpecialEffect(hitFlash);
				}
			}
			// Captions only advance once the overlay has fully faded. It fades out at 0.01 per
			// scaled frame, half the rate of the closing fade.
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
		moveStars();
	}

	/// <summary>
	/// Scrolls at twice the speed used in Intro_Liberated. Stars fully past the left edge are
	/// swapped for new ones placed one to two widths past the right edge.
	/// </summary>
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
}
