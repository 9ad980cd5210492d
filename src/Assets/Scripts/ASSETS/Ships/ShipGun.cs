/*
 * Holds one ship weapon's stats and its charge cycle. SetupShipGun fills in the stats. update is
 * then called with target and engagement flags; it charges the gun and, when auto-fire is on,
 * fires it. GenerateABullet builds a TactBullet that carries this gun, so the bullet reads its
 * damage from it.
 */
using UnityEngine;

public class ShipGun : FNode
{
    public float attackpower;

    public bool staticsscreen;
    public bool usesEnergyModifer;
    public float energyMultiplyer;
    public bool passesThrough;
    public float currentCharge;
    public float chargeTime;

    public FXObject effect;
    public int energyCost;
    public string type;
    public string name;

    public string soundeffect;

    public bool hasCondition;
    public ShipConditions condition;
    public bool isPowered;

    public bool autoFire;
    public bool fired;
    public bool hasATarget;
    /// <summary>
    /// Records that auto-fire was on when engagement ended, so update can switch it back on at the
    /// next engagement.
    /// </summary>
    bool resetAutoFire;
    public bool isEngaged;
    public string prevName = "";

    public float bulletSpeed = 0.05f;
    public int shotNumber = 1;
    public string onScreenString = "";
    public string inventoryString = "";
    public string gunString = "";

    public ShipGun()
    {

    }

    public void update(bool hasTarget, bool engaged)
    {
        isEngaged = engaged;
        if (autoFire == true)
        {
            if (engaged == false)
            {
                autoFire = false;
                resetAutoFire = true;
            }
        }
        else
        {
            if (engaged == true)
            {
                if (resetAutoFire == true)
                {
                    resetAutoFire = false;
                    autoFire = true;
                }
            }
        }

        if (isPowered == true && currentCharge < chargeTime && PauseManager.tacticalPause == false)
        {
            // Charge grows by 0.075 per second, scaled by modspeed. At modspeed 1 a charge time of
            // 30 takes 400 seconds; at modspeed 10 it takes 40.
            currentCharge += 0.075f * SettingsManager.modspeed * Time.deltaTime;
        }
        else if (isPowered == false)
        {
            if (currentCharge > 0f)
            {
                currentCharge = 0f;
            }
        }

        if (hasTarget == true)
        {
            if (hasATarget == false)
            {
                hasATarget = true;
            }

            // Firing needs a target, an active combat UI, auto-fire, a full charge and no tactical
            // pause.
            if (UI_Combat.Active() == true)
            {
                if (autoFire == true)
                {
                    if (currentCharge >= chargeTime)
                    {
                        if (PauseManager.tacticalPause == false)
                        {
                            fireGun();
                        }

                    }
                }
            }
        }

        if (hasATarget != hasTarget)
        {
            hasATarget = hasTarget;
        }
    }

    public TactBullet GenerateABullet(Vector2 start, Vector2 end, bool hostile, int indexer)
    {
        // The sprite key is "tact" plus type, so a particle gun's shots use "tactparticle". The
        // accuracy of 100 gives TactBullet its smallest spread.
        TactBullet paintBall = new TactBullet("tact" + type);
        paintBall.setData(start, end, bulletSpeed, this, hostile, 100f, indexer);
        return paintBall;
    }

    /// <summary>
    /// Empties the charge and raises fired; this class sets fired but does not clear it.
    /// </summary>
    public void fireGun()
    {
        currentCharge = 0f;
        fired = true;
    }

    public string getSoundEffect()
    {
        return soundeffect;
    }

    public void SetupShipGun(string guntype, string gunName, float attackPower, float CoolDown, float traveltime, int costToPower, bool UsesAnEnergyModifer, float energyModifer, FXObject specialEffect, string sound)
    {
        name = gunName;
        attackpower = attackPower;
        chargeTime = CoolDown;
        energyCost = costToPower;
        usesEnergyModifer = UsesAnEnergyModifer;
        energyMultiplyer = energyModifer;
        soundeffect = sound;
        effect = specialEffect;
        type = guntype;
        currentCharge = 0f;
    }
}
