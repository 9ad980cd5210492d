/*
 * Bottom panel of the planet screen, screen width less 8 and 120 high. It holds a status block
 * top-left, the command row under it, a crew display box bottom-left and a minimap bottom-right.
 * Update, called through UI_Planets each frame, removes any space-screen instance and applies
 * tutorial gating, and otherwise updates its four parts. HideOther and ShowALl switch the same
 * five parts off and on together.
 */
using System;
using System.Linq;
using UnityEngine;

public class UI_Planets_Main : UIBox
{
    UI_Planets_Status status;

    UIBox crewBox;
    UI_Planets_Commands commands;

    CrewDisplayManager display;

    UI_Planets_Main_Minimap minimap;
    public float originalHeight;

    public UI_Planets_Main()
    {
        SetupUIBox(Futile.screen.width - 8, 40 * 3, false, false, false, false);
        

        width = Futile.screen.width - 8;
        height = 40 * 3;

        status = new UI_Planets_Status();
        status.x = -width / 2 + status.width / 2;
        status.y = height / 2 - status.height / 2;
        AddChild(status);

        // Same width rule as UI_Planets_Commands, so the crew box matches the command row above
        // it.
        float boxWidth = 40 * 7;

        if (Futile.screen.halfWidth > 40 * 7)
        {
            boxWidth = Futile.screen.halfWidth;
        }

        crewBox = new UIBox();
        crewBox.SetupUIBox(boxWidth, 40, false, false, false, false);
        crewBox.y = -height / 2 + crewBox.height / 2;
        crewBox.x = -this.width / 2 + crewBox.width / 2;
        AddChild(crewBox);

        display = new CrewDisplayManager();
        // 40 / 2 is integer 20, so this passes boxWidth - 12; e.g. 268 for a 280 box.
        display.SetHorizontal(boxWidth -40 / 2 + 8);
        crewBox.AddChild(display);

        commands = new UI_Planets_Commands();
        commands.y = status.y - status.height / 2 - commands.height / 2;
        commands.x = -this.width / 2 + commands.width / 2;
        AddChild(commands);

        minimap = new UI_Planets_Main_Minimap();
        minimap.x = this.width / 2 - minimap.width / 2;
        minimap.y = -height / 2 + minimap.height / 2;
        AddChild(minimap);
    }


    public void HideOther()
    {
        status.isVisible = false;
        crewBox.isVisible = false;
        commands.isVisible = false;
        display.isVisible = false;
        minimap.isVisible = false;
    }

    public void ShowALl()
    {
        status.isVisible = true;
        crewBox.isVisible = true;
        commands.isVisible = true;
        display.isVisible = true;
        minimap.isVisible = true;
    }

    public void Update()
    {
        if (UI_Space.Exists())
        {
            UI_Space.ClearInstance();
        }

        if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() <= 0)
        {
            return;
        }

        // Between tutorial levels 1 and 8 the hidden panel waits for quest item 5 to equal 1, then
        // restores the height stored by UI_Planets and shows itself. The loop calls MoveCamera ten
        // times with the first crewman's position, which needs at least one crewman. Either way
        // the parts are not updated that frame.
        if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() <= 8 && !isVisible)
        {
            if (StatsAndModiferManager.GetQuestItems()[5] == 1)
            {
                height = originalHeight;
                isVisible = true;

                for(int i=0; i<10; i++)
                    PlanetManager.getLevel().MoveCamera(CrewmenManager.getAllCrewmen()[0].GetPosition());
            }

            return;
        }


        status.Update();
        display.Update();
        commands.Update();
        minimap.Update();
       
    }

    /// <summary>
    /// Tests the mouse, in the parent's coordinates, against this panel's bounds.
    /// </summary>
    public bool Hovering()
    {
        if (boundingBox().Contains(container.GetLocalMousePosition()))
        {
            return true;
        }
        return false;
    }

}
