using UnityEngine;

// A black screen with "LOADING" and the progress (DesireString, e.g. "45%"), laid over whatever scene is
// under it on the stage, so that it stays up across a scene switch until the new scene fades it out.
public class LoadingScreen : FContainer
{
    public static string DesireString = "";

    static LoadingScreen instance;

    FLabel label;

    public LoadingScreen()
    {
        FSprite black = new FSprite("Atlases/blackScreen1080");
        black.scale = 2f;
        AddChild(black);

        label = new FLabel("emulogic", "LOADING");
        AddChild(label);
    }

    public static void Display()
    {
        if (instance == null)
        {
            DesireString = "";
            instance = new LoadingScreen();
            Futile.stage.AddChild(instance);
            instance.sortZ = 150f;
        }
        instance.alpha = 1;
        Update();
    }

    public static bool Active()
    {
        return instance != null;
    }

    public static void Update()
    {
        if (instance != null)
            instance.label.text = ("LOADING " + DesireString).Trim();
    }

    public static void Fade()
    {
        instance.alpha -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
    }

    public static bool FadeDone()
    {
        return instance.alpha <= 0;
    }

    public static void Hide()
    {
        if (instance != null)
        {
            instance.RemoveAllChildren();
            instance.RemoveFromContainer();
            instance = null;
        }
    }
}
