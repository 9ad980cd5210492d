/*
 * Provides the five-button bar on the planet screen: inventory, crew, log, launch and save. The
 * constructor builds identical navy buttons with icons and hover text and lays them out in a row
 * over a background sprite. Update, called by UI_Planets each frame, refreshes mouse state, button
 * visuals and hover info before HandleButtons acts on clicks. Inventory, crew and log toggle their
 * panels on PlanetManager's instance, launch raises the take-off flag and save opens the in-game
 * menu.
 */
using UnityEngine;

public class UI_Planets_Buttons : UIBox
{

    public UIButton inventorybtn;
    public UIButton crewbtn;
    public UIButton logbtn;
    public UIButton savebtn;
    public UIButton launchbtn;

    public UI_Planets_Buttons()
    {
        uniqueMouse = true;

        inventorybtn = new UIButton("ui_button_16x16");
        inventorybtn.overrideHoverinfo = true;

        crewbtn = new UIButton("ui_button_16x16");
        crewbtn.overrideHoverinfo = true;

        logbtn = new UIButton("ui_button_16x16");
        logbtn.overrideHoverinfo = true;

        savebtn = new UIButton("ui_button_16x16");
        savebtn.overrideHoverinfo = true;

        launchbtn = new UIButton("ui_button_16x16");
        launchbtn.overrideHoverinfo = true;

        crewbtn.SetOriginalColor(ColorudBox8BitePalette.HexToColor(ColorudBox8BitePalette.DBnavy()));
        logbtn.SetOriginalColor(ColorudBox8BitePalette.HexToColor(ColorudBox8BitePalette.DBnavy()));
        savebtn.SetOriginalColor(ColorudBox8BitePalette.HexToColor(ColorudBox8BitePalette.DBnavy()));
        inventorybtn.SetOriginalColor(ColorudBox8BitePalette.HexToColor(ColorudBox8BitePalette.DBnavy()));
        launchbtn.SetOriginalColor(ColorudBox8BitePalette.HexToColor(ColorudBox8BitePalette.DBnavy()));

        crewbtn.excludeIconColor = true;
        logbtn.excludeIconColor = true;
        savebtn.excludeIconColor = true;
        inventorybtn.excludeIconColor = true;
        launchbtn.excludeIconColor = true;

        inventorybtn.AddIcon("icon_inventory");
        crewbtn.AddIcon("icon_crewfile");
        logbtn.AddIcon("icon_log");
        savebtn.AddIcon("icon_save");
        launchbtn.AddIcon("icon_launch");


        // The bar is 96 by 28; the background sprite is right-aligned inside it.
        SetupUIBox(96, 28, false, false, false, false);
        CRobject background = new CRobject();
        background.setSprite("ui_buttons_new");
        AddChild(background);
        background.MoveToBack();
        background.x = width / 2 - background.width / 2;

        

        AddChild(inventorybtn);
        // Buttons go left to right with 1-unit gaps in the order inventory, crew, log, launch,
        // save; with 16-wide buttons the centres land at -34, -17, 0, 17, 34, centred on the bar.
        inventorybtn.x = -width / 2 + 5 + inventorybtn.width / 2+1;

        crewbtn.x = inventorybtn.x + inventorybtn.width + 1;
        logbtn.x = crewbtn. x + crewbtn.width + 1;
        launchbtn.x = logbtn.x + logbtn.width + 1;
        savebtn.x = launchbtn.x + launchbtn.width + 1;

        AddChild(crewbtn);
        AddChild(logbtn);
        AddChild(savebtn);
        AddChild(launchbtn);

        savebtn.SetHoverInfo("Save (ESC)");
        logbtn.SetHoverInfo("Mission Log (L)");
        crewbtn.SetHoverInfo("Crew Equipment (C)");
        inventorybtn.SetHoverInfo("Inventory (I)");
        launchbtn.SetHoverInfo("Launch");
    }


    /// <summary>
    /// Mouse state, button visuals and hover info are refreshed first, so HandleButtons reads this
    /// frame's clicks.
    /// </summary>
    public void Update()
    {
        HandleMouseMovements();
        savebtn.Update(10);
        logbtn.Update(10);
        crewbtn.Update(10);
        inventorybtn.Update(10);
        launchbtn.Update(10);

        HoverInfoManager.checkIfHovering(savebtn, 10, this);
        HoverInfoManager.checkIfHovering(logbtn, 10, this);
        HoverInfoManager.checkIfHovering(crewbtn, 10, this);
        HoverInfoManager.checkIfHovering(inventorybtn, 10, this);
        HoverInfoManager.checkIfHovering(launchbtn, 10, this);

        HandleButtons();
    }

    /// <summary>
    /// The else-if chain handles at most one button per frame, checked in the order inventory,
    /// crew, log, launch, save.
    /// </summary>
    public void HandleButtons()
    {

        if (inventorybtn.Clicked())
        {
           
            // Toggle: opens the panel at sortZ 101 on PlanetManager's instance, or closes it if it
            // is already open.
            if (!UI_Inventory.Active())
            {
                UI_Inventory ui = new UI_Inventory();
                ui.sortZ = 101;

                PlanetManager.getInstance().AddChild(ui);

                // Opening the inventory dismisses the tutorial arrows when the first one is
                // attached to this button.
                if (!TutorialManager.TutorialComplete() && TutorialManager.GetArrows().Count > 0)
                {
                    if(TutorialManager.GetArrows()[0].container == inventorybtn)
                        TutorialManager.ClearArrows();
                }

            }
            else
            {
                UI_Inventory.Clear();
            }
        }

        else if (crewbtn.Clicked())
        {
           
            if (!UI_Space_Crew.Active())
            {
                UI_Space_Crew ui = new UI_Space_Crew();
                ui.sortZ = 101;

                PlanetManager.getInstance().AddChild(ui);
            }
            else
            {
                UI_Space_Crew.Clear();
            }
        }
        else if (logbtn.Clicked())
        {
            
            if (!UI_Log.Active())
            {
                UI_Log ui = new UI_Log();
                ui.sortZ = 101;

                PlanetManager.getInstance().AddChild(ui);
            }
            else
            {
                UI_Log.Clear();
            }
        }

        else if (launchbtn.Clicked())
        {
            // Only sets PlanetManager's takeOff flag; nothing else happens here.
            PlanetManager.getInstance().takeOff = true;
        }

        else if (savebtn.Clicked())
        {
            // Same conditions as Escape in UI_Planets.UpdateIt, but the menu goes into this bar's
            // container at sortZ 1000 and is moved to the front.
            if (!PauseManager.pause && !PlanetManager.isTakingOff())
            {
                if (PlanetManager.getInstance().landed && TutorialManager.TutorialLevel() > 1)
                {
                    MouseManager.registerLeftUsed();

                    IGmainMenu mm = new IGmainMenu();
                    container.AddChild(mm);
                    mm.sortZ = 1000;
                    mm.MoveToFront();

                    PauseManager.pause = true;
                }
            }
            
        }

    }



}
