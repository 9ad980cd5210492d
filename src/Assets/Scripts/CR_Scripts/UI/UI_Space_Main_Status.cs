/*
 * Draws the status strip for the ship ShipManager currently shows: its name, condition icons,
 * shield and armour readouts with meters, and a row of energy, speed, accuracy, damage and
 * auto-repair figures. Update refreshes the meters and condition icons every frame but rebuilds
 * the text labels only every 0.3 seconds through UpdateShipStats, which compares each figure with
 * a cached copy and touches a label only when its value changed. Every step reads the ship afresh
 * from ShipManager, so switching ships needs no extra call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Space_Main_Status : UIBox {
    /// <summary>
    /// Seconds between label refreshes; updateamt counts down from it.
    /// </summary>
    private float updateamtOG = 0.3f;
    /// <summary>
    /// Starts far below any real value so the first UpdateShipStats always writes the shield and
    /// armour labels.
    /// </summary>
    private float sheilds = -1000;
    private float armor = -1000;
    private float updateamt;
    public FLabel nameLabel;
    private float speed;
    private float energy;
    private float accuracy;
    private float damage;
    private float repair;
    private FLabel energyLabel;
    private FLabel speedLabel;
    private FLabel accuracyLabel;
    private FLabel damageLabel;
    private FLabel repairLabel;
    private List<CRInfoObject> conditions;
    private FLabel armorLabel;
    private FLabel shieldLabel;
    private UI_Meter armorMeter;
    private UI_Meter shieldMeter;

    public UI_Space_Main_Status() {
        conditions = new List<CRInfoObject>();
        float w = 280;
        // The box is at least 280 wide and grows to half the screen width on wider screens.
        if (Futile.screen.halfWidth > 280) {
            w = Futile.screen.halfWidth;
        }
        SetupUIBox(w, 40, false, false, false, false);

        nameLabel = new FLabel("emulogic", "N/A");
        nameLabel.alignment = FLabelAlignment.Left;
        nameLabel.color = HexToColor(DBcyan());
        nameLabel.y = height /2 -9;
        nameLabel.x = -width/2 + 6;
        AddChild(nameLabel);

        // *****************************regularStats
        energyLabel = new FLabel("emulogic", "ENERGY: 0");
        energyLabel.color = HexToColor(DBblue());
        energyLabel.alignment = FLabelAlignment.Left;
        energyLabel.x = nameLabel.x;
        energyLabel.y = -height / 2 + 8;
        AddChild(energyLabel);
        // Five columns across the width less padding; at width 280 each is 51.8, and the fixed
        // offsets after it nudge each label to fit its text.
        float w2 = (width - 16) / 5;
        w2 -= 1;
        speedLabel = new FLabel("emulogic", "SPEED: 0");
        speedLabel.color = HexToColor(DByellow());
        speedLabel.alignment = FLabelAlignment.Left;
        speedLabel.x = energyLabel.x + w2 - 6;
        speedLabel.y = energyLabel.y;
        AddChild(speedLabel);
        accuracyLabel = new FLabel("emulogic", "ACCURACY: 0%");
        accuracyLabel.color = HexToColor(DBlime());
        accuracyLabel.alignment = FLabelAlignment.Left;
        accuracyLabel.x = speedLabel.x + w2 - 6;
        accuracyLabel.y = energyLabel.y;
        AddChild(accuracyLabel);
        damageLabel = new FLabel("emulogic", "DAMAGE: +0%");
        damageLabel.color = HexToColor(DBred());
        damageLabel.alignment = FLabelAlignment.Left;
        damageLabel.x = accuracyLabel.x + w2 + 13;
        damageLabel.y = energyLabel.y;
        AddChild(damageLabel);
        repairLabel = new FLabel("emulogic", "AUTO REPAIR: 0");
        repairLabel.color = HexToColor(DBlightgrey());
        repairLabel.alignment = FLabelAlignment.Left;
        repairLabel.x = damageLabel.x + w2 + 5;
        repairLabel.y = energyLabel.y;
        AddChild(repairLabel);

    
        shieldLabel = new FLabel("emulogic", "SHIELDS: 999");
        shieldLabel.color = HexToColor(DBcyan());
        shieldLabel.alignment = FLabelAlignment.Left;
        shieldLabel.x = nameLabel.x;
        AddChild(shieldLabel);
        shieldMeter = new UI_Meter(76, 8, 10, HexToColor(DBcyan()), true);
        // Places the meter just right of the label text, measured from the initial "SHIELDS: 999"
        // string.
        shieldMeter.x = shieldLabel.x + shieldMeter.width / 2 + shieldLabel.textRect.width;
        AddChild(shieldMeter);
        armorLabel = new FLabel("emulogic", "ARMOR: 999");
        armorLabel.color = HexToColor(DBcyan());
        armorLabel.alignment = FLabelAlignment.Left;
        armorLabel.x = nameLabel.x + width /2 -5;
        AddChild(armorLabel);
        armorMeter = new UI_Meter(76, 8, 10, HexToColor(DBcyan()), true);
        armorMeter.x = armorLabel.x + armorMeter.width / 2 + armorLabel.textRect.width;
        AddChild(armorMeter);
    }

    /// <summary>
    /// When the number of conditions differs, all icons are destroyed and rebuilt; otherwise only
    /// icons whose hover text changed get a new sprite and text, matched by index.
    /// </summary>
    public void HandleConditions() {
        if (conditions.Count != ShipManager.getCurrentlyVisibleShip().getAllShipConditions().Count) {
            for (int i = 0; i < conditions.Count; i++) {
                conditions[i].RemoveAllChildren();
                conditions[i].RemoveFromContainer();
            }
            conditions.Clear();
        }
        for(int i = 0; i < ShipManager.getCurrentlyVisibleShip().getAllShipConditions().Count; i++) {
            if (i + 1 > conditions.Count) {
                CRInfoObject info = new CRInfoObject();
                info.setSprite(ShipManager.getCurrentlyVisibleShip().getAllShipConditions()[i].imageString);
                info.hoverInfo = ShipManager.getCurrentlyVisibleShip().getAllShipConditions()[i].hoverInfo;
                info.y = nameLabel.y;
                // Icons follow the ship name, taking 6 units per character plus a gap of 2, then
                // one icon width per index; the position is fixed when the icon is made.
                info.x = nameLabel.x + nameLabel.text.Length * 6 + 2 + info.width * i;
                this.AddChild(info);
                conditions.Add(info);
            }else if(ShipManager.getCurrentlyVisibleShip().getAllShipConditions()[i].hoverInfo != conditions[i].hoverInfo) {
                conditions[i].setSprite(ShipManager.getCurrentlyVisibleShip().getAllShipConditions()[i].imageString);
                conditions[i].hoverInfo = ShipManager.getCurrentlyVisibleShip().getAllShipConditions()[i].hoverInfo;
            }
        }
    }

    public void Update() {
        if (ShipManager.getCurrentlyVisibleShip() == null) return;
        // Condition hover text is only checked while the pointer is inside this box.
        if (boundingBox().Contains(container.GetLocalMousePosition())) {
            if (conditions.Count > 0) {
                for (int i = 0; i < conditions.Count; i++) {
                    HoverInfoManager.checkIfHovering(conditions[i], (int)sortZ);
                }
            }
        }
        shieldMeter.Update(ShipManager.getCurrentlyVisibleShip().shields, ShipManager.getCurrentlyVisibleShip().shieldOrig);
        armorMeter.Update(ShipManager.getCurrentlyVisibleShip().armor, ShipManager.getCurrentlyVisibleShip().armorOrig);
        HandleConditions();
        // With updateamt at 0 the labels refresh and the timer resets to 0.3; the next refresh
        // waits until deltaTime has drained it to zero or below.
        if(updateamt <= 0) {
            updateamt = updateamtOG;
            if (nameLabel.text != ShipManager.getCurrentlyVisibleShip().shipName) {
                nameLabel.text = ShipManager.getCurrentlyVisibleShip().shipName;
            }
            UpdateShipStats();
        }else {
            updateamt -= Time.deltaTime;
        }
    }

    public void UpdateShipStats() {
        Ship ship = ShipManager.getCurrentlyVisibleShip();
        if (sheilds != ship.shields) {
            sheilds = ship.shields;
            // Truncates to one decimal: 12.37 shows as 12.3.
            shieldLabel.text = "SHIELDS: " + Mathf.Floor(sheilds * 10) / 10;
            // Percent of the original value: 30 of 120 is 25, which is yellow; above 50 is cyan,
            // 20 or less is red.
            float oneAmt = 100 / ship.shieldOrig;
            float pert = ship.shields * oneAmt;
            if (pert > 50) {
                shieldLabel.color = HexToColor(DBcyan());
            } else if (pert > 20) {
                shieldLabel.color = HexToColor(DByellow());
            } else {
                shieldLabel.color = HexToColor(DBred());
            }
        }
        if (armor != ship.armor) {
            armor = ship.armor;
            armorLabel.text = "ARMOR: " + Mathf.Floor(armor * 10) / 10;
            float oneAmt = 100 / ship.armorOrig;
            float pert = ship.armor * oneAmt;
            if (pert > 50) {
                armorLabel.color = HexToColor(DBcyan());
            } else if (pert > 20) {
                armorLabel.color = HexToColor(DByellow());
            } else {
                armorLabel.color = HexToColor(DBred());
            }
        }
        if (energy != ship.currentEnergy) {
            energy = ship.currentEnergy;
            energyLabel.text = "ENERGY: " + energy;
        }
        float newS = 0;
        if (ship.hasNavigation) {
            // The 0.01, the two multiplications by 100, the floor and the division reduce to
            // travel speed plus navBonus/1000, truncated to two decimals: speed 1.5 with navBonus
            // 20 shows 1.52. Ships without navigation show 0.
            newS = (ship.GetTravelSpeed() + ShipManager.getInstance().navBonus * 0.001f) * 0.01f;
            newS *= 100;
            newS *= 100;
            newS = Mathf.Floor(newS);
            newS /= 100;
        }
        if (newS != speed) {
            speed = newS;
            speedLabel.text = "SPEED: " + speed;
        }
        float newD = 0;
        if (ship.hasTactical) {
            // Shown with a leading plus; ships without tactical show 0.
            newD = 100 + (ship.tactAMT + ShipManager.getInstance().damageBonus + CrewmenManager.GetDamageMod());
        }
        if (newD != damage) {
            damage = newD;
            damageLabel.text = "DAMAGE: +" + damage + "%";
        }
        float accu = ship.GetAccuracy() + ShipManager.getInstance().accuracyBonus;
        // Accuracy is capped at 100 for display.
        if(accu > 100) {
            accu = 100;
        }
        if (accu != accuracy) {
            accuracy = accu;
            accuracyLabel.text = "ACCURACY: " + accuracy + "%";
        }
        // Auto repair shows the ship's engAMT as is.
        float newR = (float)ship.engAMT;
        if (repair != newR) {
            repair = newR;
            repairLabel.text = "AUTO REPAIR: " + newR;
        }
    }
}
