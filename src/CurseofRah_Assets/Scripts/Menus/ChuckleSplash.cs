/*
 * Shows a loading splash: it queues every game atlas, waits for all of them to load, then plays a
 * short giggle animation while the splash fades out. The constructor only queues atlases and
 * registers update. update first pumps the loader each frame, then builds the sprites once
 * everything is loaded, then runs the fade and the animation. When the alpha reaches zero, it
 * moves on to the CRsplash scene. If one of the resolution-change flags in Options is set, it
 * skips all of this and goes straight to the game or the title screen.
 */
using UnityEngine;

public class ChuckleSplash : FContainer
{


    FAtlasElement[] frames;
    int timer = 28;
    int frameIndex = 0;
    float frameCount = 0;
    int startTimer = 10;
    CRobject block;
    FSprite name;
    FSprite sprite;

    bool pleasexit = false;
    bool loaded = false;

    public ChuckleSplash()
    {
        // These calls only queue the atlases. AtlasLoader.Update, called from update, moves the
        // loading forward, and LoadedAllAtlases reports when every queued atlas is ready.
        AtlasLoader.LoadAnAtlas("Atlases/", "titlegfx");

        AtlasLoader.LoadAnAtlas("Atlases/", "images_portraits");
        AtlasLoader.LoadAnAtlas("Atlases/", "sprites_suna");

        AtlasLoader.LoadAnAtlas("Atlases/", "images_starsplanets");
        AtlasLoader.LoadAnAtlas("Atlases/", "sprites_human");
        AtlasLoader.LoadAnAtlas("Atlases/", "sprites_kursha");
        AtlasLoader.LoadAnAtlas("Atlases/", "sprites_kaidun");
        AtlasLoader.LoadAnAtlas("Atlases/", "sprites_anoa");
        AtlasLoader.LoadAnAtlas("Atlases/", "sprites_npc");
        AtlasLoader.LoadAnAtlas("Atlases/", "ui_space");
        AtlasLoader.LoadAnAtlas("Atlases/", "images_stationsitems");
        AtlasLoader.LoadAnAtlas("Atlases/", "images_starships");

        isVisible = false;
        // update runs every frame from here until RemoveListenForUpdate is called on exit.
        ListenForUpdate(update);
    }
    public void update()
    {
        // The loader is pumped on every frame, both while loading and after it.
        AtlasLoader.Update();
        if (loaded)
        {
            CRSoundManager.getInstance().update();
            // timer starts at 28 and only animate lowers it, so it is positive on the first loaded
            // frame. pleasexit therefore turns on at once, and the fade runs alongside the
            // animation.
            if (timer > 0)
                pleasexit = true;

            if (pleasexit)
                alpha -= (0.05f * SettingsManager.modspeed * Time.deltaTime);

            // Once fully faded, it stops updating, drops its sprites and swaps in CRsplash. The
            // rest of this update still runs for the current frame.
            if (alpha <= 0)
            {
                RemoveListenForUpdate();
                RemoveAllChildren();
                SceneManager.switchToNewScene(new CRsplash());

            }



            // startTimer counts 10 updates, not seconds. After that the giggle sprite is shown and
            // animate takes over on every later update.
            if (startTimer > 0)
            {
                startTimer--;
                if (startTimer <= 0)
                {
                    sprite.isVisible = true;
                }
            }
                
            else
                animate();
        }

        else
        {
            if (AtlasLoader.LoadedAllAtlases)
            {
                // After a resolution change, the flag sends the player back to the game or to the
                // title screen instead of the splash. The flag is cleared first so this happens
                // only once.
                if (Options.SetResRestart)
                {
                    Options.SetResRestart = false;
                    SceneManager.switchToNewScene(new SpaceManager(false));
                    return;
                }

                if (Options.SetResMainMenu)
                {
                    Options.SetResMainMenu = false;
                    SceneManager.switchToNewScene(new TitleScreen());
                    return;
                }

                CRSoundManager.playMusics("title", false);
                block = new CRobject();
                block.setSprite("solrotro_block");
                AddChild(block);

                sprite = new FSprite("solrotro_giggle1");
                sprite.scale = 0.25f;
                block.AddChild(sprite);
                sprite.y = (block.height / 2) - ((sprite.height) / 4) - 16;
                sprite.x -= 3;

                name = new FSprite("solrotro_name");
                name.alpha = 0;
                block.AddChild(name);
                name.y = -(block.height / 2) + (name.height / 2) + 3;

                // There are 16 steps: indices 0 to 13 map to giggle1 to giggle14, and indices 14
                // and 15 repeat giggle14, so the last pose is held for two extra steps.
                frames = new FAtlasElement[16];
                for (int i = 0; i < 16; i++)
                {
                    if (i < 14)
                    {
                        int j = i + 1;
                        frames[i] = Futile.atlasManager.GetElementWithName("solrotro_giggle" + j);
                    }

                    else
                        frames[i] = Futile.atlasManager.GetElementWithName("solrotro_giggle14");

                }
                // loaded is set only after every sprite exists, because the loaded branch and
                // animate dereference sprite and name.
                loaded = true;
            }
        }
    }

    public void animate()
    {
        // Each step fires once frameCount reaches 6 units of modspeed * deltaTime. Resetting it to
        // 0 discards any overshoot.
        if (frameCount >= 6)
        {
            timer--;
            frameIndex++;
            frameCount = 0;
            if (frameIndex == 3)
                CRSoundManager.playSoundEffectMOD("fish_laugh", 0);

            // From step 11 on, each step adds 0.1 to the name's alpha, so it reaches full at step
            // 20.
            if (frameIndex > 10)
                name.alpha += 0.1f;

            // frameIndex keeps rising past 15, but the sprite stays on the last element shown.
            if (frameIndex < 16)
            {
                sprite.element = frames[frameIndex];
                sprite.Redraw(false, false);
            }
        }

        frameCount+= SettingsManager.modspeed * Time.deltaTime;
    }

}
