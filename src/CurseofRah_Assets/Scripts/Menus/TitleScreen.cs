/*
 * Builds the title screen in its constructor, then runs it from update each frame. Every update
 * ticks the frame locker and the sound manager and scrolls the stars. For the first sixty updates
 * it only fades the logo in; after that it creates the options menu once and hands it this screen
 * as its title. sortZ puts the stars at -1, the logo and mod labels at 2, and the menu at 5.
 */
using System.Collections.Generic;
using UnityEngine;

// The title: a drifting starfield and the logo fading in; once it is in, the menu (NewLoadQuiteScreen) shows.
// The mod files loaded at launch are listed in the bottom-left corner.
public class TitleScreen : FContainer
{
    public NewLoadQuiteScreen options;

    List<BGStar> stars = new List<BGStar>();
    FSprite logo;
    /// <summary>
    /// Counts update calls, not seconds, so the fade length depends on how often update runs.
    /// </summary>
    int introTimer = 0;
    const int introLength = 60;

    public TitleScreen()
    {
        shouldSortByZ = true;

        // One star per 4 units of half width: a half width of 480 gives 120 stars.
        for (int i = 0; i < (Futile.screen.halfWidth / 4); i++)
        {
            BGStar s = new BGStar();
            s.setupRandomStar();
            // Asteroid sprites are rerolled until another star sprite comes up.
            while (s.getSpriteString() == "stars_asteroid")
                s.setupRandomStar();

            stars.Add(s);
            s.x = UnityEngine.Random.Range(-Futile.screen.halfWidth, Futile.screen.halfWidth);
            s.y = UnityEngine.Random.Range(-Futile.screen.halfHeight, Futile.screen.halfHeight);
            AddChild(s);
            s.sortZ = -1f;
        }

        logo = new FSprite("title_logo");
        logo.y = Futile.screen.halfHeight / 2;
        logo.alpha = 0;
        AddChild(logo);
        logo.sortZ = 2f;

        for (int i = 0; i < SceneManager.loadedMods.Count; i++)
        {
            FLabel mod = new FLabel("emulogic", SceneManager.loadedMods[i]);
            mod.alignment = FLabelAlignment.Left;
            mod.x = -Futile.screen.halfWidth + 4;
            // Labels stack upward 10 apart in reverse order, so with 3 mods the first sits 28
            // above the bottom edge and the last sits 8 above it.
            mod.y = -Futile.screen.halfHeight + 8 + (SceneManager.loadedMods.Count - 1 - i) * 10;
            mod.color = HexToColor(DBlime());
            AddChild(mod);
            mod.sortZ = 2f;
        }

        CRSoundManager.playMusics("title", false);
        ListenForUpdate(update);
    }

    public void update()
    {
        // These run before the intro check, so they keep ticking during the fade.
        FPSlocker.Update();
        CRSoundManager.getInstance().update();
        moveStars();

        if (introTimer < introLength)
        {
            introTimer++;
            // The cast keeps integer division from flooring to 0: at introTimer 30 the alpha is
            // 0.5, and at 60 it is 1.
            logo.alpha = (float)introTimer / introLength;
            return;
        }

        if (options == null)
        {
            options = new NewLoadQuiteScreen();
            options.title = this;
            AddChild(options);
            options.sortZ = 5f;
        }
    }

    private void moveStars()
    {
        foreach (BGStar star in stars)
        {
            // Unlike the intro timer, the stars move by Time.deltaTime, so their speed does not
            // depend on the frame rate.
            star.x -= 0.0001f * star.multiplayerSpeed * (SettingsManager.modspeed * Time.deltaTime);
            // A star fully past the left edge jumps to just off the right edge.
            if (star.x < -Futile.screen.halfWidth - (star.width / 2))
                star.x = Futile.screen.halfWidth + (star.width / 2);
        }
    }
}
