/*
 * An arrow button that can be switched between clickable and blocked, which tints it red when it
 * has a sprite. It can also blink by cycling through six colors while blink is set.
 */
using UnityEngine;

public class UIArrow : CRInfoObject {
    public bool wasClicked;
    private bool noclicking;
    public bool blink;
    private int colorPount;
    private float cooldown = 0.6f;
    private float cooldownOG = 0.6f;

    /// <summary>
    /// Hit-tests only the current mouse position in the parent's space and checks no button.
    /// wasClicked is set here but not cleared.
    /// </summary>
    public bool Clicked() {
        if (!noclicking && container != null) {
            if (boundingBox().Contains(container.GetLocalMousePosition())) {
                wasClicked = true;
                return true;
            }
        }
        return false;
    }
    public bool Unclickable() {
        return noclicking;
    }
    public void Update() {
        if (blink) {                                
            // The 0.6 cooldown drains at 0.1 × modspeed per second, so each color stage lasts 6
            // seconds at modspeed 1.
            cooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
            if (cooldown <= 0f) {
                cooldown = cooldownOG;
                colorPount++;
                // Wraps the stage back to 0 after 5, so the cycle is black, purple, navy, blue,
                // cyan, white.
                if (colorPount > 5) {
                    colorPount = 0;
                }
                ColorBasedOnStage();
            }
        }
    }
    private void ColorBasedOnStage() {
        if (colorPount == 0) {
            setColor(HexToColor(DBblack()));
        } else if (colorPount == 1) {
            setColor(HexToColor(DBpurple()));
        } else if (colorPount == 2) {
            setColor(HexToColor(DBnavy()));
        } else if (colorPount == 3) {
            setColor(HexToColor(DBblue()));
        } else if (colorPount == 4) {
            setColor(HexToColor(DBcyan()));
        } else if (colorPount == 5) {
            setColor(Color.white);
        }
    }
    public void CLearBlink() {
        blink = false;
        setColor(UnityEngine.Color.white);
    }
    public bool NoClick() {
        return noclicking;
    }
    public void SwitchToOkToClick() {
        noclicking = false;
        // Only tints when a sprite is set.
        if (spriteString != "") {
            setColor(UnityEngine.Color.white);
        }
    }
    public void SwitchToNoClick() {
        noclicking = true;
        if (spriteString != "") {
            setColor(HexToColor(DBred()));
        }
    }
}
