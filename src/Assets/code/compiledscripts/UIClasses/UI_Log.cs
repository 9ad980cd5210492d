/*
 * Shows one quest log window at a time: an image pane with the selected entry's picture and title,
 * beside a text pane with its description and two arrow buttons. The constructor closes any
 * earlier window, builds entries from the flag array returned by
 * StatsAndModiferManager.GetQuestItems via CreateQuestLogItemByIndex, and opens on the entry with
 * the greatest QL. The static instance is shared by every static member. Active must be true
 * before Update, SetAlpha, DisplayCurrentSelection or setIndexAtItem is called, since they
 * dereference it. Each frame, UpdateIt animates and drags the window, handles the arrows and
 * closes it on the X button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UI_Log : UIBox
{
    /// <summary>
    /// Entries are held in load order. currentIndex points at positions in this list, not at
    /// logIndex.
    /// </summary>
    private List<QuestItem> items;
    private CRTextBox textBox;
    static UI_Log instance;
    private FLabel nameLabel;

    private QuestItem currentItem;
    /// <summary>
    /// 99 marks that nothing has been chosen yet, and DisplayCurrentSelection then picks by QL. At
    /// most 26 entries can be loaded, so a real position never reaches 99.
    /// </summary>
    private int currentIndex = 99;
    /// <summary>
    /// Greatest QL among the loaded entries; the entry with this QL gets the 'Current Mission Log
    /// Item' marker.
    /// </summary>
    private int highestQL = 0;

    private UIButton leftBTN;
    private UIButton rightBT;
    private FLabel current;
    public static bool pleaseDisplay;

    UIBox imageBox;
    UIBox textWindow;

    /// <summary>
    /// Position of the last open window, kept across instances so that a new window is given it as
    /// desiredPosition.
    /// </summary>
    public static Vector2 lastSpot = Vector2.zero;

    public UI_Log() : base()
    {
        // Closes any window that is already open before this one takes the static slot. The new
        // instance is not assigned yet, so it is not affected.
        Clear ();
        instance = this;
        // box
        SetupUIBox (370, 180, false, true,true,false);
        // second box for image
        imageBox = new UIBox ();
        imageBox.SetupUIBox (180, 180, false, true, false,false);
        // Pins the image box to the left edge, 10 down. If SetupUIBox keeps the sizes passed, this
        // gives x = -185 + 90 = -95 and y = 90 - 90 - 10 = -10.
        imageBox.x = -(width / 2) + imageBox.width / 2;
        imageBox.y = height / 2 - imageBox.height / 2 - 10;
        AddChild (imageBox);
        // then another box for text
        textWindow = new UIBox ();
        // Takes the remaining width and sits just right of the image box. For widths of 370 and
        // 180 it is 190 wide, with x = -95 + 90 + 95 = 90.
        textWindow.SetupUIBox (width-imageBox.width,180, false, false, false,false);
        textWindow.x = imageBox.x+imageBox.width/2+textWindow.width/2;
        textWindow.y = imageBox.y;
        AddChild (textWindow);
        items = new List<QuestItem> ();
        int[] itemsArry = StatsAndModiferManager.GetQuestItems ();
        // This first pass reads only flags equal to exactly 1.
        for (int i = 0; i < itemsArry.Length; i++) {
            if (itemsArry [i] == 1) {
                addQuestLogItemByIndex (i);
            }
        }
        // now find the highest log item QL
        for (int i = 0; i < items.Count; i++) {
            // highestQL comes from this first pass, before items is cleared and refilled by
            // LoadItems, which also accepts other non-zero flags.
            if (items [i].QL >= highestQL) {
                highestQL = items [i].QL;
            }
        };
        // setup text
        textBox = new CRTextBox (1, 21, 29, 0.1f, FLabelAlignment.Left, false);
        // Anchors the text at the text pane's top-left, 10 below the top and 6 in from the left.
        textBox.top = textWindow.height / 2 - 10;
        textBox.x = -(textWindow.width / 2) + 6;
        textWindow.AddChild (textBox);
        nameLabel = new FLabel ("emulogic", "");
        nameLabel.y = height / 2 - 8;
        // The name label sits near the top, a quarter of the box width left of centre.
        nameLabel.x = -((width/2)/2)+5;
        AddChild (nameLabel);
        instance = this;
        leftBTN = new UIButton ("ui_button_16x16");
        rightBT = new UIButton ("ui_button_16x16");
        leftBTN.AddLeftArrow ();
        rightBT.AddRightArrow ();
        leftBTN.SetOriginalColor (BaseElement.HexToColor (DBnavy ()));
        rightBT.SetOriginalColor (BaseElement.HexToColor (DBnavy ()));
        // Both arrows share the bottom row of the text pane, 7 in from each side. rightBT's x is
        // computed from leftBTN.width.
        leftBTN.y = -(textWindow.height / 2) + 6 + leftBTN.height / 2;
        rightBT.y = leftBTN.y;
        leftBTN.x = -(textWindow.width / 2) + 7 + leftBTN.width / 2;
        rightBT.x = (textWindow.width / 2) - 7 - leftBTN.width / 2;
        textWindow.AddChild (leftBTN);
        textWindow.AddChild (rightBT);
        leftBTN.SetHoverInfo ("Previous Entry");
        rightBT.SetHoverInfo ("Next Entry");
        current = new FLabel ("emulogic", "Current Mission Log Item");
        current.color = HexToColor (DBcyan());
        current.y = -(height / 2) + 11;
        imageBox.AddChild (current);
        // The marker starts hidden; newActive shows it only for an entry whose QL equals
        // highestQL.
        current.isVisible = false;
        // Empties the list so that LoadItems starts from nothing and no entry is added twice.
        items.Clear ();
        LoadItems ();
        DisplayCurrentSelection ();
        SetAsCurrentBox ();
        // This opening sound pairs with the 'ui_down' sound that Clear plays.
        CRSoundManager.playSoundEffect ("ui_up");
        LoadCheck ();
        // inital anim vars
        scaleY = 0f;
        initialMovement = true;
        desiredPosition = lastSpot;
        if (CrewmenManager.onPlanet) {
            SetPosition (UI_Planets.buttonPos);
        } else {
            SetPosition (UI_Space.buttonPos);
        }
        // origin records the starting button position after SetPosition has applied it.
        origin = GetPosition ();


    }
        
    /// <summary>
    /// True from construction until Clear sets instance back to null.
    /// </summary>
    public static bool Active()
    {
        if (instance != null) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Calls straight through to the instance, so it throws when no window is open; check Active
    /// first.
    /// </summary>
    public static void Update()
    {
        instance.UpdateIt ();
    }

    public void UpdateIt ()
    {
        // update the inital movement stuffs for this class
        UpdateScale ();
        HandleInitialMovement ();
        // lastSpot is recorded after the opening movement step and before dragging, so a drag made
        // this frame is stored on the next call.
        lastSpot = GetPosition ();
        HandleDrag ();
        // other update stuff
        if (XButtonClicked) {
            // Clear sets instance to null. Returning here keeps this frame from touching the text
            // box and buttons of the removed window.
            Clear ();
            return;
        }
        textBox.update ();
        // Arrows act only with two or more entries. The left arrow steps currentIndex up, the
        // right arrow steps it down, and DisplayCurrentSelection wraps the result. Only one arrow
        // is honoured per frame.
        if (items.Count > 1) {
            if (Clickable()) {
                if (leftBTN.Clicked ()) {
                    currentIndex += 1;
                    DisplayCurrentSelection ();
                } else if (rightBT.Clicked ()) {
                    currentIndex -= 1;
                    DisplayCurrentSelection ();
                }
            }
        }
        // Buttons are updated every frame, including frames where their clicks were ignored above.
        leftBTN.Update ((int)sortZ);
        rightBT.Update ((int)sortZ);
    }

    public static bool Hovering()
    {
        if (instance != null) {
            // Tests the mouse position, in the window's container space, against the window's
            // bounding box. Returns false when no window is open.
            if (instance.boundingBox ().Contains (instance.container.GetLocalMousePosition ())) {
                return true;
            }
        }
        return false;
    }

    public static void Clear()
    {
        // Does nothing when no window is open, so calling it twice plays the close sound only
        // once.
        if (instance != null) {
            CRSoundManager.playSoundEffect ("ui_down");
            instance.RemoveAllChildren ();
            instance.RemoveFromContainer ();
            instance = null;

        }
    }

    public void addQuestLogItemByIndex(int i)
    {
        // Indexes with no defined entry give null and are skipped.
        QuestItem item = CreateQuestLogItemByIndex (i);
        if (item != null) {
            items.Add (item);
        }
    }

    public static void SetAlpha (float a)
    {
        // Requires an open window, because instance is dereferenced directly.
        instance.alpha = a;
    }

    public static float GetAlpha ()
    {
        // A closed window reports 0.
        if (instance != null) {
            return instance.alpha;
        } else {
            return 0f;
        }
    }

    public void LoadItems()
    {
        int[] itemsArry = StatsAndModiferManager.GetQuestItems ();
        for (int i = 0; i < itemsArry.Length; i++) {
            // Any non-zero flag counts here, whatever its value. The array position is the entry
            // index passed on.
            if (itemsArry [i] != 0) {
                addQuestLogItemByIndex (i);
            }
        }
    }
  
    // Returns a new quest log entry for the given index, or null if there is none
    public static QuestItem CreateQuestLogItemByIndex(int i)
    {
        // Each call builds a new QuestItem, so every list gets its own display object. logIndex
        // always equals i, which is the value setIndexAtItem matches on.
        if (i == 0) {
            // Entries 0 and 17 set no QL, so they keep QuestItem's starting value. That value
            // decides whether they can ever be the opening entry or the marked one.
            QuestItem item = new QuestItem ();
            item.setSprite ("log_sakaricard");
            item.logIndex = 0;
            item.name = "Colony B KeyCard";
            item.description =
            "A special card granting access to a large map facility on Sakari Colony B. "+
                "The facility housed special products such as the Interscalteno starmap. "+
            "We need to get our starmap there - ransacking the abandoned colony has become pretty common.";
            return item;

        } else if (i == 1) {
            QuestItem item = new QuestItem ();
            item.setSprite ("log_xiwangnote1");
            item.logIndex = 1;
            // QL values do not follow index order. Across the entries they run from 1 (entry 5) up
            // to 23 (entry 22), which is the largest value set, so the opening selection is not
            // simply the last loaded entry.
            item.QL = 5;
            item.name = "Nomad's Locations";
            item.description =
            "A sloppy list of known caves and secluded locations across Xiwang. "+
                "All locations have been scratched off except one drop site - an underground cavern on Xiwang. "+
            "The site is added to our drop list. It's likely that Nomad Bryan would be there.";
            return item;

        } else if (i == 2) {
            QuestItem item = new QuestItem ();
            item.setSprite ("log_xiwangnote2");
            item.logIndex = 2;
            item.QL = 6;
            item.name = "Nomad's To Do List";
            item.description =
            "This to-do list shows colony raids (including Sakari), black market deals, and celebrity trivia. "+
                "A large mountain landing zone on Xiwang is listed, which is added to our drop list. "+
                "Maybe we can find something at the caves to force nomad Bryan out of hiding.";
            return item;

        } else if (i == 3) {
            QuestItem item = new QuestItem ();
            item.setSprite ("log_tnt");
            item.QL = 7;
            item.logIndex = 3;
            item.name = "TnT";
            item.description = 
            "Nomad Bryan's 'pet' was holding onto this for him. A specialized TnT which puts out a controlled blast. "+
                "This must be how Nomad Bryan holed himself up into Xiwang underground. "+
            "It should be useful for getting him out of his hiding spot.";
            return item;

        } 
        else if (i == 4) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_slab");
                item.logIndex = 4;
                item.name = "Ancient Slab";
                item.QL = 9;
                item.description = 
            "This slab is a pictograph depicting the abduction of aliens in order to harvest vital organs for unknown medical applications."+
                    " These operations seem very gruesome and were performed on living individuals. It's possible this is linked to the recent abductions in human space." +
            " We need to ask someone who knows about these ancient aliens.";
                return item;

        } else if (i == 5) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_padd");
                item.QL = 1;
                item.logIndex = 5;
                item.name = "Padd";
                item.description = 
                "A special Padd used to manage planetary missions. "+
                    "This padd is still functional. It's previous owner crashed on Trenzalore about a year ago after being attacked by an unknown alien ship. "+
                "The captain attempted to repair the crashed vessel, but died right before repairs were complete.";
                return item;

        } else if (i == 6) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_interscalteno");
                item.logIndex = 6;
                item.QL = 3;
                item.name = "Interscalteno";
                item.description = 
                "A powerful starmap allowing fleets to navigate hyperspace by 'skipping' in and out of regular space. "+
                    "4 Dimensions of travel are represented in a user friendly manner due to the device's immense calculations. " +
                    "These systems are incredibly expensive! Return to trade co for more information on where to start making money across the galaxy!";
                return item;
            } else if (i == 7) {
            QuestItem item = new QuestItem ();
            item.setSprite ("log_xiwangnote3");
            item.QL = 8;
            item.logIndex = 7;
            item.name = "Alien Artifact Catalogue";
            item.description = "Nomad Bryan was hired to poach several artifacts from an unknown blue world inside Kursha Space. "+
            "There seems to be a connection between this world, and the abduction of humans. We'll need to ask around about blue worlds with ruins in Kursha Space.";
            return item;

        } else if (i == 8) {
            QuestItem item = new QuestItem ();
            item.setSprite ("log_olokecard");
            item.logIndex = 8;
            item.QL = 10;
            item.name = "Oloke Chip";
            item.description =
                "This chip is in good condition, dating back to just before the end of the Old Empire. "+
                    "It has limited data about a research facility on Planet Oloke. "+
                    "It contains confusing information about attempts to mix the various alien technologies with Empire Tech. " +
            "It should allow access to someone in charge on Oloke.";
            return item;

        } else if (i == 9) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_worrydoll");
                item.logIndex = 9;
                item.QL = 11;
            item.name = "Worry Doll";
            item.description = "An elder on Oloke gave us this worry doll. She claims that abducted human spirits cry out in pain, and they name the Kaidun planet of 'Aibit' as their source.";
                return item;

            } 
            else if (i == 10) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_skull");
                item.logIndex = 10;
                // Entries 10 and 23 both use QL 13. If both are loaded and 13 is the top value,
                // DisplayCurrentSelection opens the earlier one in the list, while newActive marks
                // either one.
                item.QL = 13;
            item.name = "Human Skull";
            item.description =
                "The skulls owner appears to have had many surgeries near its death, yet the augmentations were implanted at birth. "+
                    "There's a tag giving of medical data about the person who owned it, as well as the the patient's birthplace. " +
                "It faired from colonies lost before the Old Empire. No doubt they'll have valuable items and information. We've added these new planets to our starmaps";
                return item;

            } 
            else if (i == 11) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_buildorder");
                item.logIndex = 11;
            item.QL = 12;
            item.name = "Build Order";
            item.description = "A kursha clan on the planet Gadaad has been building the powerful ships for the Alien Abductors. "+
                "Whether they are the ones doing the abducting or not is uncertain. The kursha are cold, Calculated, and territorial. "+
                "Perhaps they are making a move on Human space? Gadaad might be the final battle to end human Abductions.";
                return item;

            } 
            else if (i == 12) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_brain");
                item.logIndex = 12;
                item.QL = 15;
            item.name = "Interscalteno chip";
            item.description = "We've discovered the the United Human Colonies has been kidnapping their own kind, and converting them into organic starmaps capable of incredible calculations."+
                    " They've made great strides in technology (and their profits!) based on this organic technology. This incomplete specimen serves as proof.";
                return item;

            } 
            else if (i == 13) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_brandcard");
                item.logIndex = 13;
                item.name = "Brand KeyCard";
                item.QL = 17;
            item.description = "The pirate planet Brand has many secrets, and this key can unlock a few of them. There are several warehouses and offices on Brand that will require this key.";
                return item;

            } 
            else if (i == 14) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_charm");
                item.logIndex = 14;
                item.QL = 19;
                item.name = "Charm";
                item.description = "There is a pirate who could help us broadcast out to human space about what has been happening. We were given this special charm which might convince this pirate to talk. The pirate is hiding out on the Gas Planet Ulu in Kursha space.";
                return item;

            } 
            else if (i == 15) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_floppy");
                item.logIndex = 15;
                item.name = "Horizon Report";
                item.QL = 16;
            item.description = "This disk contains all the data related to Station Horizon. It shows logs of where the humans picked up technology for Organic machines, how they hired a Kursha clan to create abduction ships, and then used station horizon to convert captured humans. It's easily copied and transmitted. We've been instructed to go to Brand to find someone who can help spread this information.";
                return item;

            } 
            else if (i == 16) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_ottcard");
                item.logIndex = 16;
                item.QL = 21;
            item.name = "Ott Chip";
            item.description = "This chip will open the doors for the Suna side of Ott Trenches. It's been well worn out over the years, and dates to the beginning of the old Empire. It would seem it's been in the hands of the same people developing the Interscalteno!";
                return item;

            } 
            else if (i == 17) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_cassette");
                item.logIndex = 17;
                item.name = "Important Recording";
                item.description = "We've been contacted by the general of the United Human Colonies military, as well as the developer of the Interscalteno. He's been supporting the Kursha on Ott, and the commander there needs to be taken out. Maybe if we can defeat his lackey we can find this mysterious general and end the abduction of Humans forever.";
                return item;

            } 
            else if (i == 18) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_ticket");
                item.QL = 22;
                item.logIndex = 18;
                item.name = "Ticket to the Show";
                item.description = "It's a very old Zoo ticket. Generations old. There are coordinates listed that are not on the starmap for a special zoo located rimward of Human space. From what we can gather, this is where the UHC General and top aides have been meeting up. If we go there hopefully we can stop his efforts.";
                return item;

            } 
            else if (i == 19) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_pin");
                item.logIndex = 19;
                item.name = "UHC pin";
                item.QL = 14;
            item.description = "A pin belonging to a battle dress uniform. A hermit on New Terra warned us that something is wrong within the UHC military. He attached the coordinates to Station Horizon spinward of human space. The station was completely hidden on our starmap. He seemed shaken by merely speaking of it. This may be dangerous.";
                return item;

            } 
            else if (i == 20) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_wanted");
                item.logIndex = 20;
                item.QL = 4;
                item.name = "WANTED";
                item.description = "WANTED: Nomad Bryan. $15,000 Reward. Dead or Alive. Nomad Bryan is wanted for crimes against the UHC. Spotted leading the powerful and mysterious Abduction ships towards human colonies. Wanted in the Kursha Empire for the theft of Ancient Artifacts. Rumored to be on the planet Xiwang.";
                return item;

            } 
            else if (i == 21) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_paper");
                item.logIndex = 21;
                item.name = "VANISHED";
                item.QL = 2;
            item.description = "VANISHED! Up to 18 million Sakari colonists gone overnight. Mysterious vessels entered Sakari airspace. Limited defense forces were no match for the powerful ships."+
                    " Footage shows strange blob like creatures capturing humans alive!"+
            " Does sakari hold clues to these strange aliens? - We've been told to go to Sakari (colony B) to upgrade our starmap.";
                return item;

            } 
            else if (i == 22) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_wreck");
                item.logIndex = 22;
                item.QL = 23;
                item.name = "The Generals Wreckage";
                item.description = "We found the general in Orbit around an old empire zoo. We took him on but he was able to crash his vessel on the surface before we could destroy him for good. "+
            "We'll need to find him on the surface of the zoo. It shouldn't take long - but we should be ready to fight.";
                return item;

            } else if (i == 23) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_penny");
                item.logIndex = 23;
                item.name = "Dynium Penny";
                item.description = "An old penny was given to us on Kibou along with the world 'Freedom'. Bring that word back to New Terra to gain access to a hermit there. The penny dates back to before the old empire. The UHC and New Terra were briefly allied. Dynium (dy) was the currency, but dynium vouchers in the form of coins were used instead.";
                item.QL = 13;
                return item;

            } 
            else if (i == 24) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_mask");
                item.logIndex = 24;
                item.QL = 18;
                item.name = "Rain Mask";
                item.description = "Long ago a very small civilization rose up on brand. They clung to a small area of fertile ground, and prayed to a rain god. They were wiped out when the hot planet went fully volcanic. A robot on Brand will tell us how to find the hidden pirate we're looking for if we bring back some water.";
                return item;

            } 
            else if (i == 25) {
                QuestItem item = new QuestItem ();
                item.setSprite ("log_comic");
                item.logIndex = 25;
                item.QL = 20;
                item.name = "Old Magazine";
                item.description = "We have been given the coordinates of a galaxy wide transmitter array on Ott. We can relay the Truth about the UHC abducting its citizens with it. We've been given this old empire propaganda magazine as a reminder of where to go, but also as a reminder that fate can be changed.";
                return item;

            }
        // Indexes outside 0 to 25, including negatives, fall through to null.
        return null;
    }


    public static void DisplayCurrentSelection()
    {
        // Requires an open window; a null list is left alone.
        if (instance.items == null) {
            return;
        }
        if (instance.items.Count > 0) {
            // if nothing is selected yet, select the item with the highest QL
            if (instance.currentIndex == 99) {
                // Strict > keeps the first entry among ties, and highestIndex stays 0 when no QL
                // exceeds 0. Example: QLs of 5, 13, 6 and 13 open position 1.
                int highQL = 0;
                int highestIndex = 0;
                for (int i = 0; i < instance.items.Count; i++) {
                    if (instance.items [i].QL > highQL) {
                        highestIndex = i;
                        highQL = instance.items [i].QL;
                    }
                }
                instance.currentIndex = highestIndex;
                instance.newActive (instance.items [instance.currentIndex]);
            } else {
                // Steps are only ±1, so resetting past either end is enough to wrap. With 4
                // entries, 4 becomes 0 and -1 becomes 3.
                if (instance.currentIndex >= instance.items.Count) {
                    instance.currentIndex = 0;
                }else if(instance.currentIndex < 0) {
                    instance.currentIndex = instance.items.Count - 1;
                }
                instance.newActive (instance.items [instance.currentIndex]);
            }

        }else {
            // With no entries, a placeholder with no sprite set is shown instead. It is not added
            // to items.
            QuestItem item = new QuestItem();
            item.description = "Ready to accept new data";
            item.name = "No Data";
            instance.newActive(item);
        }
    }
    public void newActive(QuestItem item){
        if (item == null) {
            return;
        }
        // Detaches the previous entry so the image box holds one entry picture at a time. The
        // entry object itself stays in items and is added again when selected later.
        if (currentItem != null) {
            currentItem.RemoveFromContainer ();
            currentItem = null;
        }
        currentItem = item;
        item.y = -1;
        imageBox.AddChild (item);
        // The text pane and the image box title are both updated on every change of entry.
        textBox.NewMessage (item.description);
        imageBox.AddTitle (item.name);

        // The marker compares against highestQL from the first loading pass, so any entry sharing
        // that QL is marked. The marker's x follows the entry's x.
        if (item != null && item.QL == highestQL) {
            current.isVisible = true;
            current.x = item.x;
        } else {
            current.isVisible = false;
        }
    }

	//Selects the correct item in the log based on its index
	public static void setIndexAtItem(int questLogIndex) {
        // Matches logIndex rather than list position, because missing entries shift positions. For
        // flags set at indexes 3 and 7, logIndex 7 sits at position 1. An unknown logIndex changes
        // nothing.
        for (int i = 0; i < instance.items.Count; i++) {
            if (instance.items [i].logIndex == questLogIndex) {
                instance.currentIndex = i;
                DisplayCurrentSelection ();
                return;
			}
		}
	}

}
