using UnityEngine;

// The game's own splash, after the studio's: the logo fades in, holds, fades out, then the title menu.
// A key or a click skips to the fade-out.
public class CRsplash : FContainer
{
    FSprite logo;
    float hold = 90;
    bool fadingOut = false;

    public CRsplash()
    {
        logo = new FSprite("cr_splash");
        logo.alpha = 0;
        AddChild(logo);
        ListenForUpdate(update);
    }

    public void update()
    {
        CRSoundManager.getInstance().update();

        if (Input.anyKey)
            fadingOut = true;

        if (!fadingOut)
        {
            if (logo.alpha < 1)
                logo.alpha += 0.05f * SettingsManager.modspeed * Time.deltaTime;
            else
            {
                hold -= SettingsManager.modspeed * Time.deltaTime;
                if (hold <= 0)
                    fadingOut = true;
            }
            return;
        }

        logo.alpha -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
        if (logo.alpha <= 0)
        {
            RemoveListenForUpdate();
            RemoveAllChildren();
            SceneManager.switchToNewScene(new TitleScreen());
        }
    }
}
