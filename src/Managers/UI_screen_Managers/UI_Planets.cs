/*
 * Builds and runs the landed-planet HUD as a single live screen. The constructor first tears down
 * any previous instance. It then lays out a top bar and a button bar directly on Futile.stage, and
 * a bottom panel, pause button and pause indicator as its own children. A static instance
 * reference lets the static Update, Hovering, Buttons and Main calls reach that screen, and Update
 * also ticks the shared side panels whenever they report active. Tutorial progress decides whether
 * the whole screen, the bottom panel or the button bar is shown.
 */
using System;
using System.Linq;
using UnityEngine;

public class UI_Planets : UIBox
{
    CRobject topob;
    /// <summary>
    /// Screen position of the button bar, captured once at construction and shared statically.
    /// </summary>
    public static Vector2 buttonPos;
    /// <summary>
    /// Resting y of the button bar; the tutorial logic parks the bar at 99999 and puts it back to
    /// this value.
    /// </summary>
    float buttonY;

    static UI_Planets instance;
    public UI_Planets_Main main;
    UI_Planets_Buttons buttons;


    FLabel pauseLabel;

    UIBox pauseBox;
    UI_PauseButton pausebtn;
    /// <summary>
    /// Last tutorial level recorded by HideUIBasedOnTutorial; starting at -99 means the first check
    /// normally records the current level.
    /// </summary>
    int tutorialCounter = -99;

    public UI_Planets()
    {
        // Tears down any screen left from before, so only one UI_Planets is live and the static
        // accessors reach this one.
        ClearInstance();
        instance = this;

        UI_Alert.Clear();

        shouldSortByZ = true;

        SetupUIBoxMechanic(Futile.screen.width, Futile.screen.height, true, false, false, false, true);

        topob = new CRobject();
        topob.setSprite("ui_screentop_new");
        // Places the top bar flush with the top edge of the screen; it sits on the stage, not in
        // this box, so it has to be removed separately in RemoveFrameAndButtons.
        topob.y = Futile.screen.halfHeight - topob.height / 2;
        Futile.stage.AddChild(topob);
        topob.sortZ = 998;

        main = new UI_Planets_Main();
        AddChild(main);

        // Puts the panel's lower edge 4 units above the bottom of this box; e.g. box height 240
        // and panel height 120 give y = -120 + 60 + 4 = -56.
        main.y = -height / 2 + main.height / 2 + 4;


        buttons = new UI_Planets_Buttons();
        // Right-aligns the button bar and hangs it just under the top bar.
        buttons.x = Futile.screen.halfWidth - buttons.width / 2;
        buttons.y = topob.y - topob.height / 2 - buttons.height / 2;
        Futile.stage.AddChild(buttons);
        buttons.sortZ = 999;

        buttonPos = buttons.GetPosition();
        buttonY = buttons.y;


        pausebtn = new UI_PauseButton(true);
        pausebtn.x = width / 2 - pausebtn.width / 2;
        // Right edge of the screen, resting on top of the bottom panel.
        pausebtn.y = main.y + main.height / 2 + pausebtn.height / 2;
        AddChild(pausebtn);

        pauseLabel = new FLabel("emulogic", "PAUSED");
        pauseLabel.color = ColorudBox8BitePalette.HexToColor(ColorudBox8BitePalette.DBcyan());

        pauseBox = new UIBox();
        pauseBox.SetupUIBox(44, 20, false, false, false, false);
        // The pause indicator hangs 15 units below the top edge; UpdateIt shows it only during
        // tactical pause.
        pauseBox.y = height / 2 - 15 - pauseBox.height / 2;
        AddChild(pauseBox);
        pauseBox.sortZ = 10;
        pauseBox.AddChild(pauseLabel);

        // Before tutorial level 1 the whole screen is hidden and the bottom panel collapsed to
        // zero height.
        if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() <= 0)
        {
            isVisible = false;
            main.height = 0;
        }

        // For levels 1 to 8 only the bottom panel is hidden; its height is kept in originalHeight
        // so UI_Planets_Main.Update can restore it.
        if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() > 0 && TutorialManager.TutorialLevel() <= 8)
        {
            main.isVisible = false;
            main.originalHeight = main.height;
            main.height = 0;
        }

        fullFrame.MoveToFront();

        // The minor-updates strip sits at the left edge just above the panel's top; UpdateIt keeps
        // it there as the panel height changes.
        UI_MinorUpdates iu = new UI_MinorUpdates();
        iu.x = -Futile.screen.halfWidth + 8;
        iu.y = main.height / 2 + 1;
        main.AddChild(iu);
        iu.sortZ = main.sortZ;
    }

    /// <summary>
    /// Reads the live instance, so this only works between construction and ClearAll.
    /// </summary>
    public static UI_Planets_Buttons Buttons()
    {
        return instance.buttons;
    }

    /// <summary>
    /// Removes the bottom panel, then the frame, button bar and screen itself; the side panels are
    /// closed even when no screen exists.
    /// </summary>
    public static void ClearAll()
    {
        if(instance!= null)
        {
            instance.main.RemoveAllChildren();
            instance.main.RemoveFromContainer();
            instance.main = null;

            ClearInstance();
        }

        ClearMenus();
    }

    public static void ClearMenus()
    {        
        UI_Space_Crew.Clear();
        UI_Space_Planetary.Clear();
        UI_Space_Ship.Clear();

        UI_Trade.Clear();
        UI_Comms.Clear();
        UI_Events.Clear();
        UI_Yesno.Clear();
        UI_Inventory.Clear();
    }

   

    /// <summary>
    /// Returns false whenever no screen exists, even if a side panel is open. Side panels count
    /// only while active, but the pause button and alert are tested unconditionally.
    /// </summary>
    public static bool Hovering()
    {
        if(instance!=null)
        {
            
            if (instance.main.boundingBox().Contains(instance.main.container.GetLocalMousePosition())){
                return true;
            }
            if (instance.buttons.boundingBox().Contains(instance.buttons.container.GetLocalMousePosition()))
            {
                return true;
            }

            if(UI_Space_Crew.Active() && UI_Space_Crew.Hovering())
            {
                return true;
            }

            if (UI_PauseButton.Hovering())
                return true;

            if (UI_Space_Ship.Active() && UI_Space_Ship.Hovering())
            {
                return true;
            }

            

            if (UI_Inventory.Active()&& UI_Inventory.Hovering())
            { 
                return true;
            }


            if (UI_Space_Planetary.Active()&& UI_Space_Planetary.Hovering())
            {
                return true;
            }

           
            if (UI_Events.Active() && UI_Events.Hovering())
            {
                return true;
            }

            if (UI_Comms.Active() && UI_Comms.Hovering())
            {
                return true;
            }

            if (UI_Trade.active())
            {
                if (UI_Trade.Hovering())
                    return true;
            }
              

            if (UI_Alert.Hovering())
            {
                return true;
            }
        }

        return false;
    }

    public static UI_Planets_Main Main()
    {
        return instance.main;
    }

    /// <summary>
    /// Before level 1 the bar is parked at y 99999, far off screen. For levels up to 8 it stays
    /// parked until quest item 5 equals 1, then returns to buttonY. The inequality checks keep the
    /// move and log from repeating each frame; after the tutorial the bar is left where it is.
    /// </summary>
    public void HandleButtonsHidingForTutorial()
    {
        if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() <= 0)
        {
            if(buttons.y!=99999)
            {
                Debug.Log("moving buttons");
                buttons.y = 99999;
            }
            return;
        }

        if (!TutorialManager.TutorialComplete() && TutorialManager.TutorialLevel() <= 8)
        {
            if (StatsAndModiferManager.GetQuestItems()[5] == 1)
            {
                if (buttons.y != buttonY)
                {
                    Debug.Log("set buttons where it belongs");
                    buttons.y = buttonY;
                }
            }
            else
            {
                if (buttons.y != 99999)
                {
                    Debug.Log("moving buttons2");
                    buttons.y = 99999;
                }
            }
        
        }

        
    }

    /// <summary>
    /// Updates the screen and tutorial bar placement when a screen exists, then the alert, held
    /// item and each active side panel.
    /// </summary>
    public static void Update()
    {
        if (instance != null)
        {
            instance.UpdateIt();

            instance.HandleButtonsHidingForTutorial();
        }
        
        UI_MinorUpdates.Update();

        UI_Alert.Update();

        UIItemSlot.HandleHeldItem();

        if(UI_Trade.active())
        {
            UI_Trade.Update();
        }


        if (UI_Log.Active())
        {
            UI_Log.Update();
        }

        if (UI_Comms.Active())
        {
            UI_Comms.Update();
        }

        if (UI_Inventory.Active())
        {
            UI_Inventory.Update();
        }

        if (UI_Space_Crew.Active())
            UI_Space_Crew.Update();



    }

    
    public void UpdateIt()
    {
        main.Update();

        // Keeps the minor-updates strip on the panel's top edge, which moves when the tutorial
        // code restores the panel height.
        if (UI_MinorUpdates.getInstance().y != main.height / 2 + 1)
            UI_MinorUpdates.getInstance().y = main.height / 2 + 1;

        buttons.Update();

        pausebtn.Update();

        // Escape opens the in-game menu and pauses only when the screen is visible, the game is
        // unpaused and not taking off, the ship is landed and the tutorial is past level 1. The
        // save button in UI_Planets_Buttons uses the same test.
        if (Input.GetKeyUp(KeyCode.Escape) && instance.isVisible)
        {
            if (!PauseManager.pause && !PlanetManager.isTakingOff())
            {
                if (PlanetManager.getInstance().landed && TutorialManager.TutorialLevel() > 1)
                {
                    MouseManager.registerLeftUsed();

                    IGmainMenu mm = new IGmainMenu();
                    Futile.stage.AddChild(mm);
                    mm.sortZ = 180;

                    PauseManager.pause = true;
                }
            }

        }

        // Makes the pause box visible exactly while tactical pause is on.
        if(pauseBox.isVisible)
        {
            if(!PauseManager.tacticalPause)
            {
                pauseBox.isVisible = false;
            }
        }else if (!pauseBox.isVisible)
        {
            if (PauseManager.tacticalPause)
            {
                pauseBox.isVisible = true;
            }
        }
    }

    /// <summary>
    /// The button bar and top bar live on Futile.stage rather than in this box, so
    /// RemoveAllChildren on the screen would not reach them; they are detached here first.
    /// </summary>
    private static void RemoveFrameAndButtons()
    {
        instance.buttons.RemoveAllChildren();
        instance.buttons.RemoveFromContainer();
        instance.buttons = null;

        instance.fullFrame.RemoveAllChildren();
        instance.fullFrame.RemoveFromContainer();
        instance.fullFrame = null;

        instance.topob.RemoveFromContainer();
    }

    private static void ClearInstance()
    {

        if (instance != null)
        {
            RemoveFrameAndButtons();

            instance.RemoveAllChildren();
            instance.RemoveFromContainer();
            instance = null;

            
        }
    }

    public static void UpdateUIBasedonTutorial()
    {
        instance.HideUIBasedOnTutorial();
    }

    /// <summary>
    /// Only stores a changed tutorial level in tutorialCounter.
    /// </summary>
    public void HideUIBasedOnTutorial()
    {
        if (tutorialCounter != TutorialManager.TutorialLevel())
        {
            tutorialCounter = TutorialManager.TutorialLevel();
        }
    }
}
