/*
 * Spawns a burst of explosion effects one at a time, scattered around a point in a parent
 * container. The owner calls update each frame, a countdown timer spaces the effects, and complete
 * turns true once completed passes amount.
 */
using System;
using UnityEngine;


public class ExplosionObject : FNode
{
    public ExplosionObject(Vector2 v, FContainer parent, float amt, float width)
    {
        thingToExplode = parent;
        position = v;
        drift = width;
        amount = amt;
        completed = 0f;
    }

    public void update()
    {
        // The check is strictly greater, so amount 3 gives four explosions (completed 0 through 3)
        // before finishing.
        if (completed > amount)
        {
            complete = true;
        }
        else
        {
            // timer starts at zero, so the first update fires an explosion at once.
            timer -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
            if (timer < 0f)
            {
                timer = 0.05f * amount + UnityEngine.Random.Range(0f, 0.2f);
                generateExplosion();
            }
        }
    }

    private void generateExplosion()
    {
        completed += 1f;
        FXObject fxobject = new FXObject();
        // The integer range gives 0 to 99, which works out to 16% big, 35% medium, 35% small and
        // 14% huge.
        int num = UnityEngine.Random.Range(0, 100);
        if (num <= 15)
        {
            fxobject.callBigExplode();
        }
        else if (num > 15 && num <= 50)
        {
            fxobject.callMediumExplode();
        }
        else if (num > 50 && num <= 85)
        {
            fxobject.callSmallExplode();
        }
        else if (num > 85)
        {
            fxobject.callHugeExplode();
        }
        // The offset falls inside a square drift wide, centred on position.
        fxobject.x = position.x + UnityEngine.Random.Range(-drift / 2f, drift / 2f);
        fxobject.y = position.y + UnityEngine.Random.Range(-drift / 2f, drift / 2f);
        thingToExplode.AddChild(fxobject);
        fxobject.sortZ = 100f;
        SpecialFX.runSpecialEffect(fxobject);
    }

    public float drift;
    public float amount;
    public float completed;

    private float timer;
    private Vector2 position;
    public bool complete;

    private FContainer thingToExplode;
}
