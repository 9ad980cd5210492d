/*
 * Shows one event as a modal dialog with its text, an optional animated portrait and up to three
 * answer lines, and applies the effect of the answer the player clicks. A single static instance
 * is created per event; the constructor closes any earlier one, and Clear tears it down and may
 * mark the event complete. Each frame the static Update drives hover colouring, the text box, the
 * portrait, and click handling. useOption matches the event's flags against the chosen answer
 * number, runs one effect, and then either shows follow-up text and waits for any click to close,
 * or closes at once.
 */
using System;
using System.Linq;
using UnityEngine;

public class UI_Events : UIBoxEventComm
{
    /// <summary>
    /// This field holds the one open dialog. The constructor replaces it, and Clear sets it to
    /// null, which makes Active return false.
    /// </summary>
    private static UI_Events instance;

    public CRevent currentEvent;
    /// <summary>
    /// UpdateMethod refreshes this every frame. It is static, so it keeps its value after the
    /// window closes.
    /// </summary>
    public static Vector2 lastSpot = Vector2.zero;

    /// <summary>
    /// setupNewEvent captures this only under its music condition; otherwise it stays null.
    /// </summary>
    public string currentMusic;

    /// <summary>
    /// Once this is set, the next left or right press anywhere closes the dialog.
    /// </summary>
    bool clickToDismiss = false;
    private FLabel option1Label;
    private FLabel option2Label;
    private FLabel option3Label;

    public UI_Events(CRevent newevent)
    {
        // This closes any earlier event window first. That also marks the earlier event complete
        // if it is still EventsManager's current event.
        Clear();
        instance = this;
        currentEvent = newevent;

        // setupNewEvent replaces these initial texts; these lines only fix the positions. Each
        // label's left edge is 5 in from the strip's edge, the first row is 15 below the strip's
        // top, and each later row is 14 lower.
        option1Label = new FLabel("emulogic", "Land");
        option1Label.alignment = FLabelAlignment.Left;
        option1Label.y = answerWindow.height / 2 - 15;
        option1Label.x = -(answerWindow.width / 2) + 5;

        answerWindow.AddChild(option1Label);
        option2Label = new FLabel("emulogic", "Run");
        option2Label.alignment = FLabelAlignment.Left;
        option2Label.y = option1Label.y - 14;
        option2Label.x = option1Label.x;

        answerWindow.AddChild(option2Label);
        option3Label = new FLabel("emulogic", "Poop");
        option3Label.alignment = FLabelAlignment.Left;
        option3Label.y = option2Label.y - 14;
        option3Label.x = option1Label.x;
        answerWindow.AddChild(option3Label);
        setupNewEvent(newevent);
        SetAsCurrentBox();
        CRSoundManager.playSoundEffect("ui_up");
        LoadCheck();

        // The window starts at a vertical scale of 0, and UpdateMethod calls UpdateScale on it
        // every frame.
        scaleY = 0;

    }

    /// <summary>
    /// This does nothing when no window is open. Completion is registered only when the shown event
    /// is still EventsManager.getEvent(), so closing the window never completes a different event.
    /// </summary>
    public static void Clear()
    {
        if (instance != null)
        {
            CRSoundManager.playSoundEffect("ui_down");
           
            if (instance.currentEvent == EventsManager.getEvent())
            {
                EventsManager.registerEventcomplete();
            }
            instance.RemoveAllChildren();
            instance.RemoveFromContainer();
            instance = null;

        }
    }

    /// <summary>
    /// This dereferences instance without checking it, so call it only while Active() is true.
    /// </summary>
    public static void Update()
    {
        instance.UpdateMethod();
    }

    public void UpdateMethod()
    {
        UpdateScale();
        lastSpot = GetPosition();
        HandleHover();
        textBox.update();
        this.commupdate();

        // When follow-up text is showing, either mouse button closes the dialog. Both buttons are
        // then marked used so the same press does not also act elsewhere.
        if (clickToDismiss)
        {
            if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
            {
                clickToDismiss = false;
                UI_Events.Clear();
                EventsManager.registerEventcomplete();
                MouseManager.registerLeftUsed();
                MouseManager.registerRightUsed();
            }
        }

        // Options 1 and 2 are tested as an either-or pair; option 3 is tested separately after
        // them.
        if (MouseManager.useLeft() && Clickable())
        {
            if (clickedOption1())
            {
                useOption(1);
                MouseManager.registerLeftUsed();
            }
            else if (clickedOption2())
            {
                useOption(2);
                MouseManager.registerLeftUsed();
            }
            if (clickedOption3())
            {
                useOption(3);
                MouseManager.registerLeftUsed();
            }
        }
    }

    public void setupNewEvent(CRevent events)
    {

        textBox.NewMessage(events.eventText);
        AddTitle(events.eventTitle);

        // An empty eventAnimation means no portrait. Otherwise the name is prefixed, so "x" loads
        // "portrait_x". The portrait is kept so that commupdate can animate it.
        if (events.eventAnimation != "")
        {
            string portraitthing = "portrait_" + events.eventAnimation;
            Portrait portrait = new Portrait();
            portrait.setupSingleAnimation(portraitthing);
            this.AddPortrait(portrait);
            this.portrait = portrait;
        }

        // The current music is recorded only in space or once the tutorial is complete.
        if (!CrewmenManager.onPlanet || TutorialManager.TutorialComplete())
        {
            currentMusic = CRSoundManager.getCurrentMusicString();

        }

        if (events.soundString != "")
        {
            CRSoundManager.playSoundEffect(events.soundString);
        }

        // The raw texts are set first. Each non-blank option (not null, "" or a single space) then
        // gets a "> " prefix and the dark grey idle colour; blank options keep their raw text.
        option1Label.text = events.option1;
        option2Label.text = events.option2;
        option3Label.text = events.option3;

        if (option1Label.text != null && option1Label.text != "" && option1Label.text != " ")
        {
            option1Label.text = "> " + events.option1;
            option1Label.color = HexToColor(DBdarkgrey());
        }

        if (option2Label.text != null && option2Label.text != "" && option2Label.text != " ")
        {
            option2Label.text = "> " + events.option2;
            option2Label.color = HexToColor(DBdarkgrey());
        }

        if (option3Label.text != null && option3Label.text != "" && option3Label.text != " ")
        {
            option3Label.text = "> " + events.option3;
            option3Label.color = HexToColor(DBdarkgrey());
        }
    }

    /// <summary>
    /// Applies the effect of answer i, which is 1 to 3. The flags are checked in a fixed order, and
    /// only the first branch whose flag is set and whose option number equals i runs. Most branches
    /// then show the after-text for i and wait for a dismissing click, or, when that text is empty,
    /// register completion and close the window.
    /// </summary>
    public void useOption(int i)
    {
        // This branch ignores i. Whenever giveBrainsSlug is set, any answer gives a brain slug to
        // a random crewman and sets the achievement.
        if (this.currentEvent.giveBrainsSlug)
        {
            MouseManager.registerLeftUsed();
            // Random.Range with int bounds excludes the upper bound, so with 3 crew the index is
            // 0, 1 or 2.
            CrewmenManager.getCrewmanByIndex(UnityEngine.Random.Range(0, CrewmenManager.getAllCrewmen().Count)).addBrainSlug();
            SteamConnector.SetAchievements("achievement_24");
            
        }

        else if(currentEvent.isLeave && currentEvent.leaveOPtion == i)
        {
            MouseManager.registerLeftUsed();
            if (currentEvent.getAfterEventForInt(i) != "")
            {
                clickToDismiss = true;
                textBox.NewMessage(currentEvent.getAfterEventForInt(i));
            }
            else
            {
                EventsManager.registerEventcomplete();
                UI_Events.Clear();
            }
        }
        else if (this.currentEvent.isExplore && currentEvent.exploreOPtion == i)
        {
            MouseManager.registerLeftUsed();
            // The first entry of itemsOrLevelToGenerate names the level. It is used both to
            // generate the map and to look up saved planet data. The lead ship at index 0 is the
            // one that lands.
            PlanetMap map = MasterItemGenerator.generatePlanetLevelByString(currentEvent.itemsOrLevelToGenerate[0]);
            if (map == null)
            {
                Debug.Log("ugh");
            }
            else
            {
                Debug.Log(map.saveString);
            }
            PlanetManager.landOnPlanet(ShipManager.getShipByIndex(0), map);
            SaveDataManager.AttemptToLoadPlanetData(currentEvent.itemsOrLevelToGenerate[0]);

            SceneManager.switchToNewScene(PlanetManager.getInstance());
           
            // After the scene switch, this clears the yes/no box, bullets, nearby events, the
            // space state and the space UI, and shows the loading screen. The return skips the
            // final clickToDismiss assignment.
            UI_Yesno.Clear();
            ShipManager.ClearBullets();
            EventsManager.ClearSurroundingEvents();
            LoadingScreen.Display();
            SpaceManager.clear();
            UI_Space.ClearAll();
            return;
        }
        else if (this.currentEvent.isDamagePlayer && currentEvent.damagePlayerOption == i)
        {
            MouseManager.registerLeftUsed();
            ShipManager.getCurrentlyVisibleShip().doDamageToShip(currentEvent.amountToDamage);
            ShipManager.getCurrentlyVisibleShip().setAndRattleShip(currentEvent.amountToDamage);
            // On a planet, armor at or below 0 after the hit is set back to 1, so an event there
            // never leaves the visible ship at zero armor.
            if(CrewmenManager.onPlanet && ShipManager.getCurrentlyVisibleShip().armor <= 0)
            {
                ShipManager.getCurrentlyVisibleShip().armor = 1;
            }

            if (currentEvent.getAfterEventForInt(i) != "")
            {
                clickToDismiss = true;
                textBox.NewMessage(currentEvent.getAfterEventForInt(i));

            }
            else
            {
                EventsManager.registerEventcomplete();
                UI_Events.Clear();
            }
        }
       else if(this.currentEvent.isGetItem && currentEvent.getItemOption == i)
        {
            MouseManager.registerLeftUsed();
            // The new item joins an existing stack when one has room. This branch always shows the
            // after-text and waits for a click, even when that text is empty.
            UI_Inventory.AddItemButCheckStack(MasterItemGenerator.GenerateInventoryItemByString(currentEvent.thingToGenerate));
            clickToDismiss = true;
            textBox.NewMessage(currentEvent.getAfterEventForInt(i));
        }

        else if (currentEvent.isNOthing && currentEvent.nothingOption == i)
        {
            MouseManager.registerLeftUsed();
            clickToDismiss = true;
            textBox.NewMessage(currentEvent.getAfterEventForInt(i));


        }
        else if (currentEvent.isGenerateRandomCrewman && currentEvent.generateCrewmanOption == i)
        {
            MouseManager.registerLeftUsed();
            Crewmen c = null;

            // isUnique builds a special NPC from thingToGenerate; otherwise a random hireable
            // crewman is built from the same string.
            if (currentEvent.isUnique)
            {
                c = CrewGenerator.generateSpecialNPC(currentEvent.thingToGenerate);
            }
            else
            {
                c = CrewGenerator.createRandomHireableCrewmen(currentEvent.thingToGenerate);
            }

            // In space the crewman only joins the hire list. On a planet they join the game at
            // once, with a level-up effect attached, a HUD alert and a minor-update entry.
            if (!CrewmenManager.onPlanet)
            {
                CrewmenManager.addCrewToHire(c);
                
            }
            else
            {
                FXObject fx = new FXObject();
                fx.callLevelUpEffect();
                c.AddChild(fx);
                SpecialFX.runSpecialEffect(fx);
                CrewmenManager.addCrewmanToGame(c);
                
                // The names are joined without a space, so "Ann" and "Lee" give "Hired AnnLee".
                TextAlertManager.newHUDdetailstring("Hired " + c.firstName + c.lastName);

                UI_MinorUpdates.NewUpdate("Hired " + c.firstName + c.lastName);
            }
           

            if (currentEvent.getAfterEventForInt(i) != "")
            {
                clickToDismiss = true;
                textBox.NewMessage(currentEvent.getAfterEventForInt(i));

            }
            else
            {
                EventsManager.registerEventcomplete();
                UI_Events.Clear();
            }
        }

        else if (currentEvent.isGetMoney && currentEvent.moneyOption == i)
        {
            MouseManager.registerLeftUsed();
            // amountToDamage also serves as the amount of money given here.
            StatsAndModiferManager.addDy(currentEvent.amountToDamage);
            CRSoundManager.playSoundEffect("gotcoin");
            
            if (currentEvent.getAfterEventForInt(i) != "")
            {
                clickToDismiss = true;
                textBox.NewMessage(currentEvent.getAfterEventForInt(i));

            }
            else
            {
                EventsManager.registerEventcomplete();
                UI_Events.Clear();
            }
        }
           
        else if (currentEvent.isKillCrewman && currentEvent.killCrewOption == i)
        {
            MouseManager.registerLeftUsed();
            Crewmen c = null;
            // effectRandomCrewman picks any crewman at random; otherwise crewmanToEffect is used
            // as an index into the crew list.
            if (currentEvent.effectRandomCrewman)
            {
                 c = CrewmenManager.getCrewmanByIndex(UnityEngine.Random.Range(0, CrewmenManager.getAllCrewmen().Count));
            }
            else
            {
                 c = CrewmenManager.getCrewmanByIndex(currentEvent.crewmanToEffect);
            }
            c.setHealth(0);
            if (currentEvent.getAfterEventForInt(i) != "")
            {
                clickToDismiss = true;
                textBox.NewMessage(currentEvent.getAfterEventForInt(i));

            }
            else
            {
                EventsManager.registerEventcomplete();
                UI_Events.Clear();
            }
        }
        else if (currentEvent.isGiveSick && currentEvent.sickOPtion == i)
        {
            MouseManager.registerLeftUsed();
            Crewmen c = null;
            if (currentEvent.effectRandomCrewman)
            {
                 c = CrewmenManager.getCrewmanByIndex(UnityEngine.Random.Range(0, CrewmenManager.getAllCrewmen().Count));
            }
            else
            {
                c = CrewmenManager.getCrewmanByIndex(currentEvent.crewmanToEffect);
            }
            // Crewmen of race "dronecopter" are exempt. Any other crewman gets sickCounter set to
            // amountToDamage, replacing its earlier value.
            if (c.race != "dronecopter")
            {
                c.sickCounter = currentEvent.amountToDamage;
            }
            if (currentEvent.getAfterEventForInt(i) != "")
            {
                clickToDismiss = true;
                textBox.NewMessage(currentEvent.getAfterEventForInt(i));

            }
            else
            {
                EventsManager.registerEventcomplete();
                UI_Events.Clear();
            }
        }
        else if (currentEvent.generateEncounter && currentEvent.generateOption == i)
        {
            MouseManager.registerLeftUsed();
            // The whole itemsOrLevelToGenerate list goes to combat, not just its first entry.
            UI_Combat.beginCombat(currentEvent.itemsOrLevelToGenerate, true);
            if (currentEvent.getAfterEventForInt(i) != "")
            {
                clickToDismiss = true;
                textBox.NewMessage(currentEvent.getAfterEventForInt(i));

            }
            else
            {
                EventsManager.registerEventcomplete();
                UI_Events.Clear();
            }
        }
        else if (currentEvent.isGiveCondition && currentEvent.conditionOption == i)
        {
            MouseManager.registerLeftUsed();
            // Each ship receives its own clone of the event's condition.
            foreach (Ship ship in ShipManager.getAllShips())
            {
                ship.CloneConditionToShip(currentEvent.condition);
            }

            if (currentEvent.getAfterEventForInt(i) != "")
            {
                clickToDismiss = true;
                textBox.NewMessage(currentEvent.getAfterEventForInt(i));

            }
            else
            {
                EventsManager.registerEventcomplete();
                UI_Events.Clear();
            }
        }
       
        else if (currentEvent.isGivePLAYERCondition && currentEvent.conditionPLAYEROption == i)
        {
            MouseManager.registerLeftUsed();
            // Each crewman receives a clone of conditionPLAYER.
            foreach (Crewmen crewman in CrewmenManager.getAllCrewmen())
            {
               crewman.CloneConditionToActor(currentEvent.conditionPLAYER);
            }

            if (currentEvent.getAfterEventForInt(i) != "")
            {
                clickToDismiss = true;
                textBox.NewMessage(currentEvent.getAfterEventForInt(i));

            }
            else
            {
                EventsManager.registerEventcomplete();
                UI_Events.Clear();
            }
        }
        else if (currentEvent.isWormhole && currentEvent.wormholeOption == i)
        {
            MouseManager.registerLeftUsed();
            // Picks a random star, then offsets the position by an int from -32 to 31 on each
            // axis, since the upper bound is excluded. A star at (100, 50) can give anything from
            // (68, 18) to (131, 81).
            int index = UnityEngine.Random.Range(0, StarmapManager.GetStars().Count);
            var pos = StarmapManager.GetStars()[index].GetPosition();
            pos.x += UnityEngine.Random.Range(-32, 32);
            pos.y += UnityEngine.Random.Range(-32, 32);
            UI_Space.Main().Map().SetPlayerPosition(pos);
            SpaceManager.ResetStars = true;

            if (currentEvent.getAfterEventForInt(i) != "")
            {
                clickToDismiss = true;
                textBox.NewMessage(currentEvent.getAfterEventForInt(i));

            }
            else
            {
                EventsManager.registerEventcomplete();
                UI_Events.Clear();
            }
        }

        else if (currentEvent.leakLeadShip && currentEvent.leakLeadShipOption == i)
        {
            MouseManager.registerLeftUsed();
            // The hull leak always goes to the lead ship at index 0.
            ShipManager.AddRandomHullLeakToShip(ShipManager.getShipByIndex(0));
            if (currentEvent.getAfterEventForInt(i) != "")
            {
                clickToDismiss = true;
                textBox.NewMessage(currentEvent.getAfterEventForInt(i));

            }
            else
            {
                EventsManager.registerEventcomplete();
                UI_Events.Clear();
            }
        }
        else if (currentEvent.generatesPlanetEnemies && currentEvent.planetEnemyOPtion == i)
        {
            MouseManager.registerLeftUsed();

            // Each name spawns one enemy, and names that yield null are skipped.
            foreach(string s in currentEvent.itemsOrLevelToGenerate)
            {
                Enemy e = EnemyCreator.createEnemyByString(s);
                if (e != null)
                {
                    // Each enemy spawns at the centre of the planet ship's box, then moves by a
                    // random x within half the ship's width either side. desiredPosition.x is set
                    // to that same x so the enemy's target matches where it spawned.
                    e.setTotallyAtPosition(PlanetManager.getship().ADJboundingBox().center);
                    e.x += UnityEngine.Random.Range(-PlanetManager.getship().width / 2, PlanetManager.getship().width / 2);
                    e.desiredPosition.x = e.x;
                    PlanetManager.getLevel().area.map.AddChild(e);
                    PlanetEnemyManager.addEnemyToTheList(e);
                    e.sortZ = 4;
                }
            }

            if (currentEvent.getAfterEventForInt(i) != "")
            {
                clickToDismiss = true;
                textBox.NewMessage(currentEvent.getAfterEventForInt(i));

            }
            else
            {
                EventsManager.registerEventcomplete();
                UI_Events.Clear();
            }
        }
        else if (currentEvent.addsShip && currentEvent.addSHipOption == i)
        {
            MouseManager.registerLeftUsed();
            Ship s = ShipGenerator.generateShipByString(currentEvent.thingToGenerate);
            ShipManager.boughtShips.Add(s);
            if (currentEvent.getAfterEventForInt(i) != "")
            {
                clickToDismiss = true;
                textBox.NewMessage(currentEvent.getAfterEventForInt(i));

            }
            else
            {
                EventsManager.registerEventcomplete();
                UI_Events.Clear();
            }
        }
        else if (currentEvent.scrambles && currentEvent.scrambleOption == i)
        {
            // This branch has no effect beyond its after-text.
            MouseManager.registerLeftUsed();

            if (currentEvent.getAfterEventForInt(i) != "")
            {
                clickToDismiss = true;
                textBox.NewMessage(currentEvent.getAfterEventForInt(i));

            }
            else
            {
                EventsManager.registerEventcomplete();
                UI_Events.Clear();
            }
        }
        else if (currentEvent.swapsGenders && currentEvent.swapGenderOption == i)
        {
            MouseManager.registerLeftUsed();


            // Swaps isMale and isFemale and appends a suffix to firstName. Crewmen with neither
            // flag set are left unchanged. Only the Human and Anoa races get their hair rebuilt,
            // and each rebuilt hair sprite is layered one above the head.
            foreach (Crewmen c in CrewmenManager.getAllCrewmen())
            {
                if (c.isMale)
                {
                    c.isFemale = true;
                    c.isMale = false;
                    c.firstName += "ina";
                    if (c.race == "Human" || c.race == "human" || c.race == "Anoa" || c.race == "anoa")
                    {
                        if (c.race == "Human" || c.race == "human")
                        {

                            // For a Human turning female, "f" is prepended to hairColor, so
                            // "brown" becomes "fbrown", and the hair is recreated.
                            if (c.hairOrAccessory != null)
                            {
                                c.RemoveChild(c.hairOrAccessory);
                                c.hairColor = "f" + c.hairColor;
                                CrewGenerator.createHair(c);
                                c.AddChild(c.hairOrAccessory);
                                c.hairOrAccessory.sortZ = c.head.sortZ + 1;


                            }
                        }
                        else
                        {
                            // For an Anoa turning female, hair changes only when hairColor starts
                            // with 'm'; that letter becomes 'f', so "mblue" becomes "fblue".
                            if(c.hairOrAccessory != null && !string.IsNullOrEmpty(c.hairColor) && c.hairColor[0] == 'm')
                            {
                                c.RemoveChild(c.hairOrAccessory);
                                string hairCOl = "f";
                                for (int t = 1; t < c.hairColor.Length; t++ )
                                {
                                    hairCOl += c.hairColor[t];
                                }
                                c.hairColor = hairCOl;
                                CrewGenerator.createHair(c);
                                c.AddChild(c.hairOrAccessory);
                                c.hairOrAccessory.sortZ = c.head.sortZ + 1;
                            }
                        }
                    }
                }
                else if (c.isFemale)
                {
                    c.isMale = true;
                    c.isFemale = false;
                    c.firstName += "son";
                    if (c.race == "Human" || c.race == "human" || c.race == "Anoa" || c.race == "anoa")
                    {
                        // For a crewman turning male, hair changes only when hairColor starts with
                        // 'f'. A Human drops that letter ("fbrown" becomes "brown"), while an Anoa
                        // swaps it for 'm' ("fblue" becomes "mblue").
                        if (c.hairOrAccessory != null && !string.IsNullOrEmpty(c.hairColor) && c.hairColor[0] == 'f')
                        {
                            c.RemoveChild(c.hairOrAccessory);
                            string hairCOl = "";
                            if(c.race == "Anoa" || c.race == "anoa")
                            {
                                hairCOl = "m";
                            }
                            for (int w = 1; w < c.hairColor.Length; w++)
                            {
                                hairCOl += c.hairColor[w];
                            }
                            c.hairColor = hairCOl;
                            CrewGenerator.createHair(c);
                            c.AddChild(c.hairOrAccessory);
                            c.hairOrAccessory.sortZ = c.head.sortZ + 1;
                        }
                    }
                }
            }
            if (currentEvent.getAfterEventForInt(i) != "")
            {
                clickToDismiss = true;
                textBox.NewMessage(currentEvent.getAfterEventForInt(i));

            }
            else
            {
                EventsManager.registerEventcomplete();
                UI_Events.Clear();
            }
        }
        else if (currentEvent.killsHair && currentEvent.killHairOption == i)
        {
            MouseManager.registerLeftUsed();


            foreach (Crewmen c in CrewmenManager.getAllCrewmen())
            {
                // Empties hairColor and detaches the hair sprite and its children from the scene.
                if (c.hairOrAccessory != null)
                {
                    c.hairColor = "";
                    c.hairOrAccessory.RemoveAllChildren();
                    c.hairOrAccessory.RemoveFromContainer();
                }

            }
            if (currentEvent.getAfterEventForInt(i) != "")
            {
                clickToDismiss = true;
                textBox.NewMessage(currentEvent.getAfterEventForInt(i));

            }
            else
            {
                EventsManager.registerEventcomplete();
                UI_Events.Clear();
            }
        }
        // Every branch except exploration reaches this line, since exploration returns first. So
        // an answer that matches no branch still leaves the dialog waiting for a dismissing click.
        clickToDismiss = true;
    }
    /// <summary>
    /// Returns true when option 1's text is not exactly "" and the mouse is inside its hitbox;
    /// options 2 and 3 below work the same way.
    /// </summary>
    public bool clickedOption1()
    {
        if (option1Label.text != "" && CheckOnOPtionForClick(option1Label))
        {
            return true;
        }
        return false;
    }
    public bool clickedOption2()
    {
        if (option2Label.text != "" && CheckOnOPtionForClick(option2Label))
        {
            return true;
        }
        return false;
    }
    public bool clickedOption3()
    {
        if (option3Label.text != "" && CheckOnOPtionForClick(option3Label))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Advances the portrait animation, if a portrait was set.
    /// </summary>
    public void commupdate()
    {
        if (portrait != null)
        {
        	 portrait.animate();
        }
       
    }


    /// <summary>
    /// The hitbox is measured in the answer strip's local coordinates. It starts at the label's
    /// left edge, since the labels are left-aligned, and is 5 units wide per character and 10 tall,
    /// centred on the label's y. For example, "&gt; Run" has 5 characters and gives a 25 by 10 box
    /// from y-5 to y+5.
    /// </summary>
    private bool CheckOnOPtionForClick(FLabel label)
    {
        bool hovering = false;
        Rect box = new Rect(label.x, label.y - 5, label.text.Length * 5, 10);

        Vector2 mousePos = label.container.GetLocalMousePosition();
        if (box.Contains(mousePos))
        {
            hovering = true;
        }

        return hovering;
    }

    /// <summary>
    /// A hovered label turns lime and any other label turns dark grey. Checking the current colour
    /// first means the hover sound plays once as the pointer enters, not on every frame.
    /// </summary>
    private void HandleHover()
    {
        if (CheckOnOPtionForClick(option1Label))
        {
            if (HexToColor(DBlime()) != option1Label.color )
            {
                option1Label.color = HexToColor(DBlime());
                CRSoundManager.playSoundEffect("hoveroption");
            }
            
        }
        else if (option1Label.color != HexToColor(DBdarkgrey()))
        {
            option1Label.color = HexToColor(DBdarkgrey());
        }

        if (CheckOnOPtionForClick(option2Label))
        {
            if(HexToColor(DBlime()) != option2Label.color)
            {
                option2Label.color = HexToColor(DBlime());
                CRSoundManager.playSoundEffect("hoveroption");
            }
            
        }
        else if (option2Label.color != HexToColor(DBdarkgrey()))
        {
            option2Label.color = HexToColor(DBdarkgrey());
        }

        if (CheckOnOPtionForClick(option3Label))
        {
            if (HexToColor(DBlime()) != option3Label.color)
            {
                option3Label.color = HexToColor(DBlime());
                CRSoundManager.playSoundEffect("hoveroption");
            }
           
        }
        else if (option3Label.color != HexToColor(DBdarkgrey()))
        {
            option3Label.color = HexToColor(DBdarkgrey());
        }
    }

    /// <summary>
    /// Returns true only while a window is open and the mouse is inside its bounding box, measured
    /// in its parent's coordinates.
    /// </summary>
    public static bool Hovering()
    {
        if (instance != null)
        {
            if (instance.boundingBox().Contains(instance.container.GetLocalMousePosition()))
            {
                return true;
            }
        }
        return false;
    }

    public static bool Active()
    {
        if(instance != null)
        {
            return true;
        }
        return false;
    }
 }
