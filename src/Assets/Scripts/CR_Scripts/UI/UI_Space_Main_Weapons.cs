/*
 * Lists the visible ship's first six gun positions as stacked slot rows and lets the player toggle
 * each gun's autoFire by clicking its button or pressing keys 1 to 6. Update hides rows for empty
 * positions, refreshes the rest from their gun, and flips autoFire when a slot's button reports a
 * click.
 */
using UnityEngine;

public class UI_Space_Main_Weapons : UIBox {
    private UI_Space_Main_Weapons_Slot[] slots;

    public UI_Space_Main_Weapons() {
        SetupUIBox(140, 81, false, false, false, false);
        slots = new UI_Space_Main_Weapons_Slot[6];
        // Top row centre with height 81: 40.5 - 6.5 - 4 = 30; each 12-high row then steps down,
        // giving 30, 18, 6, -6, -18 and -30.
        float y = height / 2 - 13*0.5f-4;
        for (int i = 0; i < slots.Length; i++) {
            slots[i] = new UI_Space_Main_Weapons_Slot(width - 10, 12);
            slots[i].slotNo = (i + 1);
            slots[i].y = y;
            AddChild(slots[i]);
            y -= slots[i].height;
        }
    }

    /// <summary>
    /// Key n+1 presses slot n's button through SetClicked, so a key press goes through the same
    /// Clicked path as the mouse.
    /// </summary>
    public bool HandleKeys(int i) {
        if(i == 0) {
            if (Input.GetKeyDown(KeyCode.Alpha1)) {
                slots[i].SetClicked();
                return true;
            }
        }
        if (i == 1) {
            if (Input.GetKeyDown(KeyCode.Alpha2)) {
                slots[i].SetClicked();
                return true;
            }
        }
        if (i == 2) {
            if (Input.GetKeyDown(KeyCode.Alpha3)) {
                slots[i].SetClicked();
                return true;
            }
        }
        if (i == 3) {
            if (Input.GetKeyDown(KeyCode.Alpha4)) {
                slots[i].SetClicked();
                return true;
            }
        }
        if (i == 4) {
            if (Input.GetKeyDown(KeyCode.Alpha5)) {
                slots[i].SetClicked();
                return true;
            }
        }
        if (i == 5) {
            if (Input.GetKeyDown(KeyCode.Alpha6)) {
                slots[i].SetClicked();
                return true;
            }
        }
        return false;
    }

    public void Update() {
        Ship ship = ShipManager.getCurrentlyVisibleShip();
        if (ship == null) return;
        for (int i = 0; i < slots.Length; i++) {
            if (ship.getGuns()[i] == null) {
                if (slots[i].isVisible == true) {
                    slots[i].isVisible = false;
                }
            }else {
                if (slots[i].isVisible == false) {
                    slots[i].isVisible = true;
                }
                slots[i].Update(ship.getGuns()[i], ship.hasTactical);
                // Keys are handled before Clicked is read so a press counts in the same frame; a
                // click is only honoured from a key or while the box is clickable, and it is then
                // marked as using the left button.
                bool k = HandleKeys(i);
                bool keyused = false;
                if (k || Clickable()) {
                    keyused = true;
                }
                if ((slots[i].Clicked() && keyused)) {
                    MouseManager.registerLeftUsed();
                    if (ship.getGuns()[i].autoFire) {
                        ship.getGuns()[i].autoFire = false;
                    }else {
                        ship.getGuns()[i].autoFire = true;
                    }
                }
            }
        }
    }
}
