using UnityEngine;

//A condition laid on a ship for a while (by a ship gun or an event): EMP, e-war, damage over time, slow/speed,
//kill switch, flip, hidden. The ship managers read the flags each frame; the condition counts its time down.
public class ShipConditions : CRInfoObject
{
    public string name = "";
    public string imageString = "";
    public float cooldown;
    public float amount;
    public float previousShipStat;

    public bool isEMP;
    public bool isEwar;
    public bool isDot;
    public bool isSlow;
    public bool isSpeed;
    public bool isFlip;
    public bool isHidden;
    public bool isKillSwitch;

    public bool complete;
    public bool done;

    public ShipConditions() : base()
    {
    }

    public void update()
    {
        if (!done)
        {
            cooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
            if (cooldown <= 0f)
            {
                done = true;
            }
        }
        if (done)
        {
            complete = true;
            //the icon an enemy ship wears goes with it
            if (container != null)
            {
                RemoveFromContainer();
            }
        }
    }
}
