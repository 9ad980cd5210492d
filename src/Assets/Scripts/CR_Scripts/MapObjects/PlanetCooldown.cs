/*
 * Shows a planet's respawn cooldown as a five-stage timer sprite plus a hover text of minutes
 * left, measured in game time from the stored start day, hour and minute. Once the elapsed minutes
 * reach SettingsManager.maxRespawnLimit, complete latches true and the sprite stops changing.
 */
using System;
using UnityEngine;

public class PlanetCooldown : CRInfoObject {
    public int timerMins;
    public int timerHours;
    public int timerDays;
    public int lastAMT;
    private int lastAMTT;
    public bool complete;

    public PlanetCooldown() {
        setSprite("timer0");
    }
    public void Update() {
        if (container != null) {
            if (boundingBox().Contains(container.GetLocalMousePosition())) {
                int newS = SettingsManager.maxRespawnLimit - MinutesPassed();
                // lastAMTT caches the shown value so the hover string is rebuilt only when the
                // remaining minutes change.
                if (newS != lastAMTT) {
                    lastAMTT = newS;
                    hoverInfo =  "Respawn: " + newS + " mins";
                }
            }
        }
        if (complete || MinutesPassed() >= SettingsManager.maxRespawnLimit) {
            complete = true;
            Debug.Log("done");
            return;
        }
        int amt = 0;
        // Integer division: a limit of 60 gives steps of 12, so 30 minutes elapsed falls in the
        // third band and shows timer2.
        float oneStep = SettingsManager.maxRespawnLimit / 5;
        float timesDif = MinutesPassed();

        if (timesDif < oneStep) {
            amt = 0;
        }else if (timesDif >= oneStep && timesDif < oneStep * 2) {
            amt = 1;
        }else if (timesDif >= oneStep * 2 && timesDif < oneStep * 3) {
            amt = 2;
        }else if (timesDif >= oneStep * 3 && timesDif < oneStep * 4) {
            amt = 3;
        }else if (timesDif >= oneStep * 4) {
            amt = 4;
        }

        if (amt != lastAMT) {
            lastAMT = amt;
            setSprite("timer" + amt);
        }
    }

    // game minutes since the cooldown started
    private int MinutesPassed() {
        return StatsAndModiferManager.MinutesBetween(timerDays, timerHours, timerMins, StatsAndModiferManager.timeDAYS, StatsAndModiferManager.timeHOURS, StatsAndModiferManager.timeMINUTES);
    }
}
