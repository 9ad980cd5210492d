/*
 * Models a single ship fire that animates, gives off smoke, grows more likely to spread over time
 * and goes out after enough repair. The constructor loads the four flame frames before it sizes
 * and places the repair meter against them. Each update call spawns smoke, slowly restores oxygen,
 * raises activetime and steps the animation. Repair power adds to current, and update sets done
 * once current passes 100, which isPutOut then reports. rollForSpread weighs activetime against
 * chance, and depleteOxygen fades the fire as its oxygen drops.
 */
using System;
using UnityEngine;

public class ShipFire : CRinteractable
{
    public FAtlasElement[] basicAnimFrames;

    public UI_Meter repairMeter;

    /// <summary>
    /// Accumulated repair power, shown on the meter against a maximum of 100; update marks the fire
    /// done once this exceeds 100.
    /// </summary>
    private float current = 0f;

    public int roomno = 0;

    public bool deplete = false;

    public void clearUsing()
    {
        user = "";
        inUse = false;
        repairMeter.isVisible = false;
    }

    private int basicNumFrames = 4;

    /// <summary>
    /// Raised by 0.005 per scaled time unit in update and added to the spread roll; starting at -4,
    /// it has to pass 1 before rollForSpread can succeed at all.
    /// </summary>
    public float activetime = -4f;

    public float oxygen = 100f;

    /// <summary>
    /// Exclusive upper bound of the spread roll and also the threshold the roll has to beat; it
    /// rises by 100 after each successful spread.
    /// </summary>
    public int chance = 200;

    public float spreadCountdown = 3f;

    public ShipFire()
    {
        // Runs first so the flame1 sprite is set and height is known when the meter is positioned
        // below.
        createAnimations();
        repairMeter = new UI_Meter(16f, 8f, 4, HexToColor(DBblue()), true);
        repairMeter.AddBG();
        AddChild(repairMeter);
        // Offsets the meter by half the fire's height plus half its own, so their edges meet
        // instead of overlapping.
        repairMeter.y += height / 2f + repairMeter.height / 2f;
        repairMeter.isVisible = false;
        hoverInfo = "fire";
        getnewID();
        isRepair = true;
    }

    public void depleteOxygen()
    {
        // Drops 0.4 per scaled time unit, against 0.001 regained in update, and alpha follows
        // oxygen from fully opaque at 100 to invisible at 0.
        oxygen -= 0.4f * SettingsManager.modspeed * Time.deltaTime;
        alpha = oxygen * 0.01f;
        if (oxygen <= 0f)
        {
            deplete = true;
            FXObject fXObject = new FXObject();
            fXObject.callRedHitGFX();
            fXObject.x = x;
            fXObject.y = y;
            container.AddChild(fXObject);
            SpecialFX.runSpecialEffect(fXObject);
        }
    }

    public bool rollForSpread()
    {
        if (PauseManager.tacticalPause || PauseManager.pause)
        {
            return false;
        }
        if (!TutorialManager.TutorialComplete())
        {
            return false;
        }
        // With chance 200 and activetime 51, the roll (0 to 199) has to exceed 149, so 50 of 200
        // values succeed (25 percent); after that, chance becomes 300 and the same activetime
        // gives no success until it passes 1 again.
        if ((float)UnityEngine.Random.Range(0, chance) + activetime > (float)chance)
        {
            chance += 100;
            return true;
        }
        return false;
    }

    public void notBeingUsed()
    {
        inUse = false;
        if (repairMeter.isVisible)
        {
            repairMeter.isVisible = false;
        }
        user = "";
    }

    private void getnewID()
    {
        UnityEngine.Random.Range(0, 12);
        // Adds ten rolls of 0 to 99 to the inherited id, so it rises by 0 to 990.
        for (int i = 0; i < 10; i++)
        {
            int num = UnityEngine.Random.Range(0, 100);
            id += num;
        }
    }

    private void createAnimations()
    {
        basicAnimFrames = new FAtlasElement[basicNumFrames];
        for (int i = 0; i < 4; i++)
        {
            int num = i + 1;
            basicAnimFrames[i] = Futile.atlasManager.GetElementWithName("flame" + num);
        }
        setSprite("flame1");
    }

    public void update()
    {
        if (!PauseManager.tacticalPause && !PauseManager.pause)
        {
            // Integer Random.Range excludes the upper bound, so values 76 to 99 pass and about 24
            // percent of update calls spawn a puff.
            if (UnityEngine.Random.Range(0, 100) > 75)
            {
                SmokeFX smokeFX = new SmokeFX();
                smokeFX.x = UnityEngine.Random.Range(0f - width / 2f, width / 2f);
                smokeFX.y = (0f - height) / 2f + smokeFX.height / 2f;
                smokeFX.startpoint = Vector2.zero;
                // The horizontal direction equals the spawn offset, so puffs on the left drift
                // left and those on the right drift right, all with the same vertical component.
                smokeFX.direction = new Vector2(smokeFX.x, 16f);
                smokeFX.speed = 0.4f;
                AddChild(smokeFX);
                smokeFX.MoveToBack();
                SpecialFX.addSmokeToList(smokeFX);
            }
            if (oxygen < 100f)
            {
                oxygen += 0.001f * SettingsManager.modspeed * Time.deltaTime;
                alpha = oxygen * 0.01f;
                if (oxygen > 100f)
                {
                    oxygen = 100f;
                }
            }
            activetime += 0.005f * SettingsManager.modspeed * Time.deltaTime;
            runanim();
            // This is the only place in this class that sets done; repair itself never checks the
            // threshold.
            if (current > 100f && !done)
            {
                done = true;
            }
        }
        // Runs outside the pause check, so hover info still works while paused.
        HoverInfoManager.checkIfHovering(this, 6);
    }

    private void runanim()
    {
        if (frameCount > 6f)
        {
            // The index wraps by basicNumFrames, so frame 3 goes back to 0.
            frameIndex = (frameIndex + 1) % basicNumFrames;
            setElement(basicAnimFrames[frameIndex]);
            frameCount = 0f;
        }
        frameCount += SettingsManager.modspeed * Time.deltaTime;
    }

    public void repair(float power)
    {
        string text = "repair_simple_0";
        // Integer Range excludes 4, so num is 1, 2 or 3 and the sound name ends in that digit.
        int num = UnityEngine.Random.Range(1, 4);
        if (num < 1)
        {
            num = 1;
        }
        else if (num > 3)
        {
            num = 3;
        }
        text += num;
        // current has no cap here, so it can run past 100, and the meter gets the raw value.
        current += power;
        repairMeter.Update(current, 100f);
        repairMeter.PlaySound(text);
        if (!repairMeter.isVisible)
        {
            repairMeter.isVisible = true;
        }
        if (!inUse)
        {
            inUse = true;
        }
    }

    public bool isPutOut()
    {
        return done;
    }

    public Rect adjustedBoundingBox()
    {
        // x and y are treated as the centre, so the origin is offset by half the width and half
        // the height, while the rect's height is fixed at 64 whatever the sprite's size.
        return new Rect(x - width / 2f, y - height / 2f, width, height: 64f);
    }
}
