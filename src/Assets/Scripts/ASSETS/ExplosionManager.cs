/*
 * Keeps a static list of running ExplosionObject effects and advances them on each update call,
 * dropping each one once it reports complete. runSpecialEffect adds an effect and brings it to the
 * front. No effect advances unless update is called.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExplosionManager : MonoBehaviour
{
    static List<ExplosionObject> activeAnimations;
    static List<ExplosionObject> finishedAnimation;

    public static void runSpecialEffect(ExplosionObject ob)
    {
        if (activeAnimations == null)
        {
            activeAnimations = new List<ExplosionObject>();
        }
        activeAnimations.Add(ob);
        ob.MoveToFront();
    }

    public static void update()
    {
        updateAnimations();
        // Completed effects are first gathered in a second list and removed afterwards, because
        // removing from activeAnimations inside its own foreach would throw.
        removeFinishedAnimations();
    }

    static void updateAnimations()
    {
        if (activeAnimations != null)
        {
            if (activeAnimations.Count > 0)
            {
                foreach (ExplosionObject ob in activeAnimations)
                {
                    ob.update();

                    if (ob.complete == true)
                    {
                        if (finishedAnimation == null)
                        {
                            finishedAnimation = new List<ExplosionObject>();
                        }
                        finishedAnimation.Add(ob);
                    }
                }
            }
        }
    }

    static void removeFinishedAnimations()
    {
        if (finishedAnimation != null)
        {
            if (finishedAnimation.Count > 0)
            {
                foreach (ExplosionObject ob in finishedAnimation)
                {
                    activeAnimations.Remove(ob);
                }
                finishedAnimation.Clear();
            }
        }
    }
}
