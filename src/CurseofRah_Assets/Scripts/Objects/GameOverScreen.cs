/*
 * Shows the game-over screen. It draws a skeleton scene on a planet, or a galaxy backdrop with
 * optional drifting ship debris in space, and adds a title and a scrolling epitaph. The
 * constructor builds everything at alpha 0 and swaps the music. Update fades the screen in,
 * flickers the stars and drifts the debris. A left-click release or a held right button sends the
 * player to a new SpaceManager.
 */
using System;
using UnityEngine;

public class GameOverScreen : CRobject
{

    TextBox text;
    FLabel topLabel;
    CRobject[] debris;
    CRobject galaxy;
    AudioClip clip;

    FSprite s;
    FSprite b;

    public GameOverScreen(bool isDebrs, bool isCrewDead)
    {
        UI_Alert.Clear();
        StatsAndModiferManager.ClearPlanetsVisited();
        topLabel = new FLabel("emulogic32", "MISSION OVER");
        topLabel.y = Futile.screen.halfHeight - (topLabel.textRect.height/2);
        AddChild(topLabel);

        if (CrewmenManager.onPlanet)
            setSprite("gameover_skeleton");
        else
        {
            setSprite("galaxy");
            s = new FSprite("title_stars1");

            AddChild(s);
            s.MoveToBack();

            if (isDebrs)
            {
                debris = new CRobject[6];
                for (int i = 0; i < 6; i++)
                {
                    debris[i] = new CRobject();
                    debris[i].setSprite("destroyedDebris" + (i + 1));
                    AddChild(debris[i]);

                    // All six pieces start at the same point in the lower-right quadrant. Four of
                    // them get small offsets scaled by this frame's modspeed * deltaTime, and
                    // pieces 3 and 5 get none.
                    debris[i].x = Futile.screen.halfWidth / 2;
                    debris[i].y = -(Futile.screen.halfHeight / 2);

                    if (i == 0)
                        debris[i].x += (16 * (SettingsManager.modspeed * Time.deltaTime));
                    else if (i == 1)
                    {
                        debris[i].x -= 2 * (SettingsManager.modspeed * Time.deltaTime);
                        debris[i].y += 4 * (SettingsManager.modspeed * Time.deltaTime);
                    }

                    else if (i == 2)
                        debris[i].y -= (8 * (SettingsManager.modspeed * Time.deltaTime));

                    else if (i == 4)
                    {
                        debris[i].x += 4 * (SettingsManager.modspeed * Time.deltaTime);
                        debris[i].y -= (1 * (SettingsManager.modspeed * Time.deltaTime));
                    }

                }
            }
        }
        // The title is brought back in front because the backdrop sprites were added later.
        topLabel.MoveToFront();
        // The text box is anchored 33 units above the bottom edge and takes one character per 6
        // units of screen width.
        text = new TextBox(3, (int)Mathf.Floor(Futile.screen.width / 6f), 1, 0, FLabelAlignment.Left, -Futile.screen.halfHeight + 33f);
        AddChild(text.label);
        text.label.x = -Futile.screen.halfWidth +3;

        // In space with no debris, no message is queued, so the box stays empty.
        if (!CrewmenManager.onPlanet)
        {
            if (isDebrs)
                text.newMessage("Your fleet has been destroyed. The bodies of your crew compliment the gnarled metal of your ships. Your story, though valiant, will forever be lost to the vastness that is space. Like many that have come before you, you will not be remembered");
        }

        else
            text.newMessage("Your crew now lies in their final resting place on this world. This world is simply a grain of sand within the galaxy. This galaxy a single entity inside the ocean of the Universe. None will know your story.");

        alpha = 0;

        CRSoundManager.ALLstopMusic();
        CRSoundManager.hardSwapMusic("gameover", false);
        ListenForUpdate(Update);
    }

    public void Update()
    {
        // The whole screen fades in at 0.003 per unit and the title at 0.002. Since the title's
        // own alpha multiplies with the parent's, it is the last thing to show fully.
        if (alpha < 1)
            alpha += (0.003f * (SettingsManager.modspeed * Time.deltaTime));

        text.update();

        if (topLabel.alpha < 1)
            topLabel.alpha += (0.002f * (SettingsManager.modspeed * Time.deltaTime));

        // The star layer's alpha is rerolled between 0.5 and 1 on every frame, which makes it
        // flicker.
        if (s != null)
            s.alpha = UnityEngine.Random.Range(0.5f, 1);

        if (debris != null)
        {
            for (int i = 0; i < debris.Length; i++)
            {
                // Each later piece moves faster: piece 0 moves 0.001 per unit and piece 5 moves
                // 0.011, all down and to the right while slowly turning.
                float speed = 0.001f + ((float)i * 0.002f);
                debris[i].rotation += 0.0003f * (SettingsManager.modspeed * Time.deltaTime);
                debris[i].x += (speed * (SettingsManager.modspeed * Time.deltaTime));
                debris[i].y -= (speed * (SettingsManager.modspeed * Time.deltaTime));
            }
        }


        // The screen is emptied and detached before the scene switch, and the method returns so no
        // more of this object's update runs.
        if (Input.GetMouseButtonUp(0) || Input.GetMouseButton(1))
        {
            RemoveAllChildren();
            RemoveFromContainer();
            RemoveListenForUpdate();
            SceneManager.switchToNewScene(new SpaceManager(false));
            return;
        }
    }
}
