/*
 * Plays the closing scene on its own update listener. The black cover is sorted above the text box
 * by sortZ and fades out, and only then is the text box updated. A finishing input fades the black
 * back in, and at full alpha this scene is torn down and the Starfox scene replaces it.
 */
using UnityEngine;

// After the last level: a closing line over black, then the credits (the Starfox minigame)
public class Outro_load : CRobject
{
	private CRTextBox textbox;
	private bool done;
	private FSprite black;
	public Outro_load()
	{
		shouldSortByZ = true;
		textbox = new CRTextBox(5, 5, 60, 5f, FLabelAlignment.Center, false);
		textbox.top = Futile.screen.halfHeight - 10f;
		AddChild(textbox);
		textbox.sortZ = 5f;
		textbox.NewMessage("The end.\n(click to continue)");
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
		CRSoundManager.getInstance().update();
		if (!done)
		{
			if (black.alpha > 0f)
			{
				black.alpha -= 0.01f * SettingsManager.modspeed * Time.deltaTime;
			}
			else
			{
				textbox.update();
			}
			// Escape ends the scene at any time, even during the fade-in. Other keys count only
			// once the black is gone and the box reports it is complete.
			if (Input.GetKeyUp(KeyCode.Escape) || (black.alpha <= 0f && textbox.Completed() && Input.anyKey))
			{
				done = true;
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
				SceneManager.switchToNewScene(new Starfox());
			}
		}
	}
}
