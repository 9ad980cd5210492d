/*
 * Shows and edits how a ship's spare energy is split between engines, stations and weapons. The
 * constructor stacks three rows, each holding a red minus button, a meter and a green plus button,
 * with a label under the meter. Each Update refreshes the buttons and then reads the currently
 * visible ship from ShipManager. If there is one, it redraws the meters, rewrites any label whose
 * value changed, and passes the ship to HandleClicks, which moves single units between
 * ship.currentEnergy and the chosen system. With no visible ship, nothing is redrawn and clicks go
 * unhandled.
 */
using UnityEngine;

public class UI_Space_Main_Energy : UIBox
{

    private UI_Meter engineMeter;
    private UI_Meter stationMeter;
    private UI_Meter weaponMeter;
    private FLabel engineLabel;
    private FLabel stationLabel;
    private FLabel weaponLabel;
    private UIButton plusEngine;
    private UIButton negEngine;
    private UIButton plusStation;
    private UIButton negStation;
    private UIButton plusWeapon;
    private UIButton negWeapon;
    /// <summary>
    /// These caches hold the last value written into each label. They start at -999 so that the
    /// first comparison against a ship value differs and the labels get filled in.
    /// </summary>
    private int engine = -999;
    private int station = -999;
    private int weapon = -999;

    public UI_Space_Main_Energy() : base()
    {

        this.SetupUIBox(140, 81, false, false, false, false);

        this.negEngine = new UIButton("ui_button_16x16");
        this.negEngine.setColor(HexToColor(DBred()));
        // The first row's button top sits 8 below the box's top edge, and the button's left edge
        // is 6 in from the left.
        this.negEngine.y = this.height/2f - 8 - this.negEngine.height/2f;
        this.negEngine.x = -this.width/2 + this.negEngine.width/2 + 6;
        this.AddChild(this.negEngine);

        this.engineMeter = new UI_Meter(80, 8, 12, HexToColor(DByellow()), false);
        // The meter is raised 4 above its button's centre. The label is then placed 5 below the
        // meter's lower edge, centred horizontally in the box.
        this.engineMeter.y = this.negEngine.y + 4;
        this.engineMeter.x = this.negEngine.x + this.negEngine.width/2f + 8 + this.engineMeter.width/2f;
        this.AddChild(this.engineMeter);

        this.plusEngine = new UIButton("ui_button_16x16");
        this.plusEngine.y = this.negEngine.y;
        this.plusEngine.setColor(HexToColor(DBgreen()));
        this.plusEngine.x = this.engineMeter.x + this.engineMeter.width/2f + 8 + this.plusEngine.width/2f;
        this.AddChild(this.plusEngine);

        this.engineLabel = new FLabel("emulogic", "ENGINES: 0");
        this.engineLabel.color = HexToColor(DByellow());
        this.engineLabel.y = this.engineMeter.y - this.engineMeter.height/2f - 5;
        this.AddChild(this.engineLabel);

        this.negStation = new UIButton("ui_button_16x16");
        this.negStation.setColor(HexToColor(DBred()));
        // Each later row starts 8 below the bottom of the previous row's button, so all three rows
        // share one spacing.
        this.negStation.y = this.plusEngine.y - this.plusEngine.height/2f - 8 - this.negStation.height/2f;
        this.negStation.x = -this.width/2 + this.negStation.width/2 + 6;
        this.AddChild(this.negStation);

        this.stationMeter = new UI_Meter(80, 8, 12, HexToColor(DBlightgrey()), false);
        this.stationMeter.y = this.negStation.y + 4;
        this.stationMeter.x = this.negStation.x + this.negStation.width/2f + 8 + this.stationMeter.width/2f;
        this.AddChild(this.stationMeter);

        this.plusStation = new UIButton("ui_button_16x16");
        this.plusStation.setColor(HexToColor(DBgreen()));
        this.plusStation.y = this.negStation.y;
        this.plusStation.x = this.stationMeter.x + this.stationMeter.width/2f + 8 + this.plusStation.width/2f;
        this.AddChild(this.plusStation);

        this.stationLabel = new FLabel("emulogic", "STATIONS: 0");
        this.stationLabel.color = HexToColor(DBlightgrey());
        this.stationLabel.y = this.stationMeter.y - this.stationMeter.height/2f - 5;
        this.AddChild(this.stationLabel);

        this.negWeapon = new UIButton("ui_button_16x16");
        this.negWeapon.setColor(HexToColor(DBred()));
        this.negWeapon.y = this.plusStation.y - this.plusStation.height/2f - 8 - this.negWeapon.height/2f;
        this.negWeapon.x = -this.width/2 + this.negWeapon.width/2 + 6;
        this.AddChild(this.negWeapon);

        this.weaponMeter = new UI_Meter(80, 8, 12, HexToColor(DBred()), false);
        this.weaponMeter.y = this.negWeapon.y + 4;
        this.weaponMeter.x = this.negWeapon.x + this.negWeapon.width/2f + 8 + this.weaponMeter.width/2f;
        this.AddChild(this.weaponMeter);

        this.plusWeapon = new UIButton("ui_button_16x16");
        this.plusWeapon.setColor(HexToColor(DBgreen()));
        this.plusWeapon.y = this.negWeapon.y;
        this.plusWeapon.x = this.weaponMeter.x + this.weaponMeter.width/2f + 8 + this.plusWeapon.width/2f;
        this.AddChild(this.plusWeapon);

        this.weaponLabel = new FLabel("emulogic", "WEAPONS: 0");
        this.weaponLabel.color = HexToColor(DBred());
        this.weaponLabel.y = this.weaponMeter.y - this.weaponMeter.height/2f - 5;
        this.AddChild(this.weaponLabel);


        plusWeapon.AddPlus();
        plusEngine.AddPlus();
        plusStation.AddPlus();
        negWeapon.AddNeg();
        negEngine.AddNeg();
        negStation.AddNeg();

        plusWeapon.SetOriginalColor(HexToColor(DBgreen()));
        plusEngine.SetOriginalColor(HexToColor(DBgreen()));
        plusStation.SetOriginalColor(HexToColor(DBgreen()));
        negWeapon.SetOriginalColor(HexToColor(DBred()));
        negEngine.SetOriginalColor(HexToColor(DBred()));
        negStation.SetOriginalColor(HexToColor(DBred()));
        plusEngine.SetHoverInfo("Add Engine Energy");
        negEngine.SetHoverInfo("Remove Engine Energy");
        plusStation.SetHoverInfo("Add Station Energy");
        negStation.SetHoverInfo("Remove Station Energy");
        plusWeapon.SetHoverInfo("Add Weapon Energy");
        negWeapon.SetHoverInfo("Remove Weapon Energy");

    }

    public void Update()
    {

        plusEngine.Update(10);
        negEngine.Update(10);
        plusStation.Update(10);
        negStation.Update(10);
        plusWeapon.Update(10);
        negWeapon.Update(10);

        // When no ship is visible, the meters and labels keep whatever they last showed.
        Ship ship = ShipManager.getCurrentlyVisibleShip();
        if(ship != null)
        {
            // Each meter is given 12 as its scale value, matching the 12-unit ceiling that
            // HandleClicks enforces per system.
            this.stationMeter.Update(ship.systemEnergy, (float)12);
            this.weaponMeter.Update(ship.weaponEnergy, (float)12);
            this.engineMeter.Update(ship.engineEnergy, (float)12);

            // Label text is rebuilt only when the value changes, instead of on every frame.
            if(ship.systemEnergy != station)
            {
                station = ship.systemEnergy;
                this.stationLabel.text = "STATIONS: " + station;
            }
            if(ship.weaponEnergy != this.weapon)
            {
                this.weapon = ship.weaponEnergy;
                this.weaponLabel.text = "WEAPONS: " + weapon;
            }
            if(ship.engineEnergy != engine)
            {
                this.engine = ship.engineEnergy;
                this.engineLabel.text = "ENGINES: " + engine;
            }

            HandleClicks(ship);
        }


    }

    private void HandleClicks(Ship ship)
    {
        // Clickable gates all six buttons. The else-if chain applies at most one transfer per
        // frame.
        if (Clickable())
        {
            if (plusEngine.Clicked())
            {
                // The left click is marked as used as soon as the button reports a click, even
                // when the limits below block the transfer.
                MouseManager.registerLeftUsed();
                {
                    // Adding one unit needs the system to be below 12 and spare energy above 0.
                    // For example, engine 11 and current 1 becomes engine 12 and current 0. A
                    // further click then changes nothing.
                    if (ship.engineEnergy < 12)
                    {
                        if (ship.currentEnergy > 0)
                        {
                            ship.engineEnergy += 1;
                            ship.currentEnergy -= 1;
                            if (ship.currentEnergy < 0)
                            {
                                ship.currentEnergy = 0;
                            }
                        }
                    }
                }
            }
            else if (plusWeapon.Clicked())
            {
                MouseManager.registerLeftUsed();
                
                    // This follows the same rule as the engine row: below 12 and with spare
                    // energy, one unit moves from currentEnergy into weaponEnergy.
                    if (ship.weaponEnergy < 12)
                    {
                        if (ship.currentEnergy > 0)
                        {
                            ship.weaponEnergy += 1;
                            ship.currentEnergy -= 1;
                            if (ship.currentEnergy < 0)
                            {
                                ship.currentEnergy = 0;
                            }
                        }
                    }
                
            }
            else if (plusStation.Clicked())
            {
                MouseManager.registerLeftUsed();
                
                    // This follows the same rule for stations, moving one unit from currentEnergy
                    // into systemEnergy.
                    if (ship.systemEnergy < 12)
                    {
                        if (ship.currentEnergy > 0)
                        {
                            ship.systemEnergy += 1;
                            ship.currentEnergy -= 1;
                            if (ship.currentEnergy < 0)
                            {
                                ship.currentEnergy = 0;
                            }
                        }
                    }
                
            }
            else if (negStation.Clicked())
            {
                MouseManager.registerLeftUsed();
                
                    // Removing one unit needs the system to be above 0. The unit goes back to
                    // currentEnergy, capped at energyMax. For example, with energyMax 10, current
                    // 10 and stations 3, the result is stations 2 and current 10, so the returned
                    // unit is not kept anywhere.
                    if (ship.systemEnergy > 0)
                    {
                        ship.systemEnergy -= 1;
                        ship.currentEnergy += 1;
                        if (ship.currentEnergy > ship.energyMax)
                        {
                            ship.currentEnergy = ship.energyMax;
                        }
                        if (ship.systemEnergy < 0)
                        {
                            ship.systemEnergy = 0;
                        }
                    }
                
            }
            else if (negWeapon.Clicked())
            {
                MouseManager.registerLeftUsed();
                
                    // This follows the same rule as stations: one weapon unit goes back to
                    // currentEnergy, which is capped at energyMax.
                    if (ship.weaponEnergy > 0)
                    {
                        ship.weaponEnergy -= 1;
                        ship.currentEnergy += 1;
                        if (ship.currentEnergy > ship.energyMax)
                        {
                            ship.currentEnergy = ship.energyMax;
                        }
                        if (ship.weaponEnergy < 0)
                        {
                            ship.weaponEnergy = 0;
                        }
                    }
                
            }
            else if (negEngine.Clicked())
            {
                MouseManager.registerLeftUsed();
                {
                    // This follows the same rule for engines: one unit goes back to currentEnergy,
                    // which is capped at energyMax.
                    if (ship.engineEnergy > 0)
                    {
                        ship.engineEnergy -= 1;
                        ship.currentEnergy += 1;
                        if (ship.currentEnergy > ship.energyMax)
                        {
                            ship.currentEnergy = ship.energyMax;
                        }
                        if (ship.engineEnergy < 0)
                        {
                            ship.engineEnergy = 0;
                        }
                    }
                }
            }
        }
    }

}
