/*
 * Lays out the main space HUD: a status box at the top left, the energy panel directly under it,
 * the weapons panel to its right, the map in the bottom-right corner and a crew display placed
 * higher up. Accessors hand these children to other code. Update passes the frame on only to
 * children that are visible, except the crew display, which is updated on every call.
 */
using UnityEngine;

public class UI_Space_Main : UIBox
{

    private UI_Space_Main_Status status;
    private UI_Space_Main_Energy energy;
    private UI_Space_Main_Weapons weapons;
    private UI_Space_Main_Map map;
    private CrewDisplayManager display;

    public UI_Space_Main() : base()
    {

        // The box is 14 narrower than the screen. Status and energy are still aligned to
        // -Futile.screen.halfWidth, which lies 7 further left than this box's own -width/2 edge.
        this.SetupUIBox(Futile.screen.width - 14, 120, false, false, false, false);

        this.status = new UI_Space_Main_Status();
        this.status.y = this.height / 2f - this.status.height / 2f;
        this.status.x = -(Futile.screen.halfWidth) + this.status.width / 2f;
        this.AddChild(status);

        this.energy = new UI_Space_Main_Energy();
        // The +1 makes the energy panel overlap the bottom of the status box by one pixel.
        this.energy.y = this.status.y - this.status.height / 2f - this.energy.height / 2f + 1;
        this.energy.x = -Futile.screen.halfWidth + this.energy.width / 2f;
        this.AddChild(energy);

        this.weapons = new UI_Space_Main_Weapons();
        this.weapons.y = this.energy.y;
        this.weapons.x = this.energy.x + this.energy.width / 2f + this.weapons.width / 2f;
        AddChild(weapons);

        this.map = new UI_Space_Main_Map();
        // This puts the map's right and bottom edges on the box's right and bottom edges.
        this.map.x = this.width / 2f - this.map.width / 2f;
        this.map.y = -(this.height / 2f) + this.map.height / 2f;
        this.AddChild(map);

        this.display = new CrewDisplayManager();
        this.display.y = Futile.screen.height - 84;
        this.display.x = -Futile.screen.halfWidth + 22;
        this.AddChild(display);
        display.sortZ = 10;

    }

    public Vector2 GetShipPos()
    {
        return this.map.GetShipPos();
    }

    public UI_Space_Main_Status Status()
    {
        return this.status;
    }

    public UI_Space_Main_Map Map()
    {
        return this.map;
    }

    public UI_Space_Main_Energy Energy()
    {
        return this.energy;
    }

    public UI_Space_Main_Weapons Weapons()
    {
        return this.weapons;
    }


    public void Update()
    {

        // Hidden map, status, energy and weapons panels skip their updates entirely.
        if (this.map.isVisible)
        {
            this.map.Update();
        }

        if (this.status.isVisible)
        {
            this.status.Update();
        }

        if (energy.isVisible)
        {
            energy.Update();
        }

        if (weapons.isVisible)
        {
            weapons.Update();
        }

        this.display.Update();

    }
}
