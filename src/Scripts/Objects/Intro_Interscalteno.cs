/*
 * Plays a two-line intro cinematic about the Interscalteno device. The constructor builds a text
 * box, the device image, an advert image hidden on top of it, and an opaque black cover. Update
 * fades the cover out. A key press on the finished first line switches to the second line and
 * cross-fades from the device to the advert. Another key press, with the advert fully shown and
 * the text complete, fades back to black and starts the Intro_Tradeco scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Intro_Interscalteno : CRobject
{
    List<BGStar> stars;
    CRTextBox textbox;
    bool done;
    bool switched;
    FSprite black;
    CRobject interscalteno;
    CRobject ad;

    public Intro_Interscalteno()
    {
        // Sorting by Z is required for the layers: device and text at 5, advert at 6, cover at 11.
        shouldSortByZ = true;

        stars = new List<BGStar>();

        textbox = new CRTextBox(5, 5, 60, 5f, FLabelAlignment.Center, false);
        textbox.top = Futile.screen.halfHeight - 10f;
        AddChild(textbox);
        textbox.sortZ = 5f;

        textbox.NewMessage("A new invention from the Human Colonies is slowly pulling the galaxy from despair. Their Interscalteno device calculates the paths within subspace instantly, making travel between stars trivial.");

        interscalteno = new CRobject();
        interscalteno.setSprite("intro_interscalteno");
        AddChild(interscalteno);
        interscalteno.sortZ = 5f;


        ad = new CRobject();
        ad.setSprite("intro_ad");
        AddChild(ad);
        ad.alpha = 0;
        ad.sortZ = 6f;
        // The advert is shifted 5 right and 2 up from the device image, and sits one layer above
        // it.
        ad.x += 5f;
        ad.y += 2f;

        black = new FSprite("Atlases/blackScreen1080");
        AddChild(black);
        black.sortZ = 11f;
        // Scaled to 2 so the black cover fills the screen; it starts opaque and fades out in
        // Update.
        black.scale = 2f;

        ListenForUpdate(Update);
    }

    public void Update()
    {
        FPSlocker.Update();
        SpecialFX.updater();

        if (!done)
        {
            // The text box is updated only once the cover has faded, so the first line can finish
            // and accept a key only after that.
            if (!switched && textbox.Completed() && Input.anyKey)
            {
                switched = true;
                textbox.NewMessage("The destitute grandchilden of the great war were now amassing fortunes overnight.");
            }
           

           // The advert fades in and the device fades out at 0.1 per unit, ten times the cover's
           // fade speed, so the swap is quick.
           if (switched)
            {
                if (ad.alpha < 1)
                    ad.alpha += (0.1f * (SettingsManager.modspeed * Time.deltaTime));

                if (interscalteno.alpha > 0)
                    interscalteno.alpha -= (0.1f * (SettingsManager.modspeed * Time.deltaTime));
            }

            if (black.alpha > 0)
                black.alpha -= (0.01f * (SettingsManager.modspeed * Time.deltaTime));

            else
            {
                textbox.update();

                if (switched)
                {
                    // The advert must be fully visible and the text finished before a key press
                    // can end the scene.
                    if (ad.alpha >= 1)
                    {
                        if (textbox.Completed())
                        {
                            if (Input.anyKey)
                            {
                                done = true;
                                return;
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // At full black the scene detaches itself, stops updating and hands over to
            // Intro_Tradeco, returning before any star movement.
            black.alpha += (0.02f * (SettingsManager.modspeed * Time.deltaTime));
            if (black.alpha >= 1)
            {
                RemoveAllChildren();
                RemoveFromContainer();
                RemoveListenForUpdate();
                SceneManager.switchToNewScene(new Intro_Tradeco());
                return;
            }
        }


        moveStars();
    }

    /// <summary>
    /// Moves each star left by -0.0002 times its own speed. Stars past the left edge by half their
    /// width are replaced with new ones beyond the right edge, so the number of stars is kept.
    /// </summary>
    private void moveStars()
    {
        float s = -0.0002f;
        int count = 0;

        List<BGStar> toBeRemoved = null;

        for (int i = 0; i < stars.Count; i++)
        {
            stars[i].x += s * stars[i].multiplayerSpeed * (SettingsManager.modspeed * Time.deltaTime);
            if (stars[i].x < -Futile.screen.halfWidth - (stars[i].width / 2))
            {
                if (toBeRemoved == null)
                    toBeRemoved = new List<BGStar>();
                toBeRemoved.Add(stars[i]);
                count++;
            }
        }

        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                BGStar star = new BGStar();
                star.setupRandomStar();
                while (star.getSpriteString() == "stars_asteroid")
                    star.setupRandomStar();

                stars.Add(star);

                star.sortZ = 1f;
                star.x = UnityEngine.Random.Range(Futile.screen.halfWidth + star.width * 2, Futile.screen.halfWidth + star.width);
                star.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
                AddChild(star);

                star.MoveToBack();
            }


        }

        // The stars are removed only after the index loop, so the list does not shift while that
        // loop is still reading it.
        if (toBeRemoved != null)
        {
            foreach (BGStar star in toBeRemoved)
            {
                star.RemoveAllChildren();
                star.RemoveFromContainer();
                stars.Remove(star);
            }
            toBeRemoved.Clear();
        }
    }

}
