/*
 * Plays a two-line intro cinematic in which a frigate is shown and a pair of eyes fades in behind
 * it. The constructor builds the stars, text box, frigate, hidden eyes and a full black cover.
 * Update first fades the cover out. After a key press on the finished first line, it shows the
 * second line and fades in the eyes. Another key press, with the eyes fully shown and the text
 * done, fades the cover back in. At full black it frees the cinematic atlas and starts a
 * SpaceManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Intro_Eyes : CRobject
{

    ship_kaidun_frigate frigactual = new ship_kaidun_frigate();
    CRobject frig;
    CRobject eyes;
    List<BGStar> stars;
    CRTextBox textbox;
    bool done;
    bool switched;
    FSprite black;


    public Intro_Eyes()
    {
        // Sorting by Z is required for the sortZ layers: stars lowest, eyes at 4, frigate and text
        // at 5, black cover at 11.
        shouldSortByZ = true;

        SpecialFX fx = new SpecialFX();

        stars = new List<BGStar>();

        // The star count follows screen width (half-width / 4), with asteroids rerolled away. Each
        // star is sent to the back with sortZ -1.
        for (int i = 0; i < (Futile.screen.halfWidth / 4); i++)
        {
            BGStar s = new BGStar();
            s.setupRandomStar();
            while (s.getSpriteString() == "stars_asteroid")
                s.setupRandomStar();

            stars.Add(s);

            s.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
            s.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
            AddChild(s);
            s.sortZ = 1f;

            if (s.sortZ <= 1f)
            {
                s.MoveToBack();
                s.sortZ = -1f;
            }
        }


        textbox = new CRTextBox(5, 5, 60, 5f, FLabelAlignment.Center, false);
        textbox.top = Futile.screen.halfHeight - 10f;
        AddChild(textbox);
        textbox.sortZ = 5f;

        textbox.NewMessage("Some forget that space is vast and dangerous.");

        frig = new CRobject();
        frig.setSprite("intro_kaidunfrig");
        AddChild(frig);
        frig.sortZ = 5f;

        eyes = new CRobject();
        eyes.setSprite("intro_eyes");
        eyes.alpha = 0;
        // The eyes sit at the frigate's top edge and on a lower layer, so they appear from behind
        // it.
        eyes.y = frig.y + (frig.height / 2);
        AddChild(eyes);
        eyes.sortZ = 4f;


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
            // Completed is checked here, but the text box is only updated after the cover has
            // gone. The first line therefore finishes only after the fade-out.
            if (!switched && textbox.Completed() && Input.anyKey)
            {
                switched = true;
                textbox.NewMessage("Even now a menance lurks within the darkness.");
            }

                

            if (switched && eyes.alpha < 1)
                eyes.alpha += (0.01f * (SettingsManager.modspeed * Time.deltaTime));

            // The text box and the end-of-scene check wait until the cover has fully faded.
            if (black.alpha > 0)
                black.alpha -= (0.01f * (SettingsManager.modspeed * Time.deltaTime));

            else
            {
                textbox.update();

                if (switched)
                {
                    // The scene ends only when the second line is shown, the eyes are fully
                    // visible, the text is finished and a key is held.
                    if (eyes.alpha >= 1)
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
            // The cover fades back in twice as fast as it faded out (0.02 against 0.01).
            black.alpha += (0.02f * (SettingsManager.modspeed * Time.deltaTime));
            if (black.alpha >= 1)
            {
                RemoveAllChildren();
                RemoveFromContainer();
                RemoveListenForUpdate();
                // The cinematic atlas is freed before the next scene is created.
                AtlasLoader.RemoveAnAtlas("cinematic");
                SceneManager.switchToNewScene(new SpaceManager(false));
                return;
            }
        }
            

        // The stars keep moving during the fade-out but stop once the closing fade starts, because
        // the done branch returns before this on the switch frame and the closing fade never
        // reaches it.
        moveStars();
    }

    private void moveStars()
    {
        // With a positive step the stars drift right. Recycling works as in the other scenes:
        // stars past the left edge by half their width are replaced beyond the right edge.
        float s = 0.01f;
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
