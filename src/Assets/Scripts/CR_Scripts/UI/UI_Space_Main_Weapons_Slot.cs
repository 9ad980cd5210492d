/*
 * Draws one weapon row: a black backing, a coloured bar that shows the gun's charge, the gun name
 * over it, and an ON/OFF button on the right. Update is called each frame with the gun and whether
 * the ship has tactical, and walks an order of states: no power, a new gun or regained power, then
 * button refresh, then the bar colour for charge or the no-tactical warning. The autoFire and
 * labelState fields cache what is drawn so the button and label are only rewritten when the state
 * changes.
 */
using UnityEngine;

public class UI_Space_Main_Weapons_Slot : CRobject {
    public ShipGun gun;
    private UIButton onofffbutton;
    private FLabel nameLabel;
    public int slotNo;
    public bool hasPower = true;
    /// <summary>
    /// Last button state drawn: 1 is OFF, 2 is ON; 99 and 999 match neither, forcing the next
    /// Update to redraw the button.
    /// </summary>
    private int autoFire = 99;
    
    private WTPolygonSprite bar;
    /// <summary>
    /// 99 means the gun name is shown, 2 means "NO TACTICAL".
    /// </summary>
    private int labelState = 99;
    public UI_Space_Main_Weapons_Slot(float w, float h) {
        width = w;
        height = h;

        Vector2[] vectors = new Vector2[] { new Vector2(-w / 2, h / 2), new Vector2(w / 2, h / 2), new Vector2(w / 2, -h / 2), new Vector2(-w / 2, -h / 2) };
        WTPolygonSprite bg = new WTPolygonSprite(new WTPolygonData(vectors));
        bg.color = HexToColor(DBblack());
        AddChild(bg);

        SetActualSprite(bg);
        setColor(HexToColor(DBblack()));

        onofffbutton = new UIButton("ui_button_32x10");
        onofffbutton.AddLabel("OFF");
        onofffbutton.x = width / 2 - 6 - onofffbutton.width / 2;
        AddChild(onofffbutton);
        onofffbutton.setColor(HexToColor(DBred()));
        onofffbutton.SetOriginalColor(HexToColor(DBred()));
        onofffbutton.SetHoverInfo("Turn Weapon On");

        h -= 2;
        // The bar is inset by 1 and stops 7 units short of the button, with h reduced by 2 so a
        // border of backing shows.
        vectors = new Vector2[] { new Vector2(-w / 2 + 1, h / 2), new Vector2(w / 2 - onofffbutton.width - 7, h / 2), new Vector2(w / 2 - onofffbutton.width - 7, -h / 2), new Vector2(-w / 2 + 1, -h / 2) };
        bar = new WTPolygonSprite(new WTPolygonData(vectors));
        AddChild(bar);
        bar.color = HexToColor(DBpurple());


        nameLabel = new FLabel("emulogic", "empty");
        AddChild(nameLabel);
        nameLabel.alignment = FLabelAlignment.Left;
        nameLabel.x = -width / 2 + 1;
        nameLabel.color = HexToColor(DBblack());
    }

    public void SetColors(Color color) {
        bar.color = color;
    }

    public void SetButtonColor(Color color) {
        onofffbutton.SetOriginalColor(color);
        onofffbutton.setColor(color);
    }

    /// <summary>
    /// Turns the button black; Update treats a black button as a request to redraw the name and
    /// ON/OFF state.
    /// </summary>
    public void Clear() {
        nameLabel.text = "";
        SetButtonColor(HexToColor(DBblack()));
        onofffbutton.SetColor(HexToColor(DBblack()));
    }

    public Color GetCurrentcolor() {
        return bar.color;
    }

    public void SetClicked() {
        onofffbutton.SetClicked();
    }

    public bool Clicked() {
        return onofffbutton.Clicked();
    }

    public void Update(ShipGun shipsGun, bool hasTact) {
        bool hadNoPower = false;
        // Without power the row shows NO POWER and a red OFF only on the first such frame, then
        // returns before the button is updated.
        if (!shipsGun.isPowered) {
            if (hasPower) {
                hasPower = false;
                autoFire = 99;
                nameLabel.text = "NO POWER";
                onofffbutton.AddLabel("OFF");
                onofffbutton.SetOriginalColor(HexToColor(DBred()));
                onofffbutton.SetColor(HexToColor(DBred()));
                SetColors(HexToColor(DBpurple()));
            }
            return;
        }
        else {
            if (!hasPower) {
                hasPower = true;
                hadNoPower = true;
            }
        }

        onofffbutton.Update(10);
        // A different gun or regained power resets the name and label state and returns, leaving
        // the button to be redrawn on the next frame.
        if(gun != shipsGun || hadNoPower) {
            gun = shipsGun;
            nameLabel.text = gun.name;
            labelState = 99;
            return;
        }
        if (onofffbutton.currentColor() == HexToColor(DBblack())) {
            nameLabel.text = gun.name;
            if (!gun.autoFire) {
                autoFire = 1;
                onofffbutton.AddLabel("OFF");
                onofffbutton.SetOriginalColor(HexToColor(DBred()));
                onofffbutton.SetColor(HexToColor(DBred()));
                onofffbutton.SetHoverInfo("Turn Weapon On (" + this.slotNo +")");
            }else if (gun.autoFire) {
                autoFire = 2;
                onofffbutton.AddLabel("ON");
                onofffbutton.SetOriginalColor(HexToColor(DBgreen()));
                onofffbutton.SetColor(HexToColor(DBgreen()));
                onofffbutton.SetHoverInfo("Turn Weapon Off (" + this.slotNo + ")");
            }
        }
        // Redraws the button only when gun.autoFire disagrees with the cached state, so a toggle
        // made from the list shows up within one frame.
        if (!gun.autoFire && autoFire != 1) {
            autoFire = 1;
            onofffbutton.AddLabel("OFF");
            onofffbutton.SetOriginalColor(HexToColor(DBred()));
            onofffbutton.SetColor(HexToColor(DBred()));
            onofffbutton.SetHoverInfo("Turn Weapon On  (" + this.slotNo + ")");
        }else if (gun.autoFire && autoFire != 2) {
            autoFire = 2;
            onofffbutton.AddLabel("ON");
            onofffbutton.SetOriginalColor(HexToColor(DBgreen()));
            onofffbutton.SetColor(HexToColor(DBgreen()));
            onofffbutton.SetHoverInfo("Turn Weapon Off (" + this.slotNo + ")");
        }
        if (hasTact) {
            if (labelState != 99) {
                labelState = 99;
                SetLabel(gun.name);
            }
            // Charge percent: chargeTime 4 with currentCharge 3 gives 75, which is yellow; below
            // 25 is red, 90 or more lime.
            float onOf = 100 / gun.chargeTime;
            float amt = onOf * gun.currentCharge;
          
            if (amt < 25) {
                if (GetCurrentcolor() != HexToColor(DBred())) {
                    SetColors(HexToColor(DBred()));
                }
            }else if(amt < 90) {
                if (GetCurrentcolor() != HexToColor(DByellow())) {
                    SetColors(HexToColor(DByellow()));
                }
            }else if (amt >= 90) {
                if (GetCurrentcolor() != HexToColor(DBlime())) {
                    SetColors(HexToColor(DBlime()));
                }
            }
        }else { 
            if (labelState != 2) {
                labelState = 2;
                SetLabel("NO TACTICAL");
                onofffbutton.SetHoverInfo("No Tactical");
            }
            // Sets autoFire to 999 so that the OFF/ON check above redraws the button on the next
            // frame.
            if (GetCurrentcolor() != HexToColor(DBred())) {
                labelState = 2;
                SetColors(HexToColor(DBred()));
                onofffbutton.SetOriginalColor(HexToColor(DBred()));
                onofffbutton.SetColor(HexToColor(DBred()));
                SetLabel("NO TACTICAL");
                onofffbutton.SetHoverInfo("No Tactical");
                
                autoFire = 999;
            }
        }
    }

    public void SetLabel(string str) {
        if (nameLabel.text != str) {
            nameLabel.text = str;
        }
    }
}
