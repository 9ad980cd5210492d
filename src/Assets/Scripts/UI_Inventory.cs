/*
 * Keeps the player's items in a static list that persists while the window is closed. While the
 * window is open, the items are shown in stacked cargo containers: container 0 first, then one
 * container per ship after the lead ship. Opening the window sorts the items into container slots,
 * and each frame any item newly found in a slot is added to the list. A cached flag lets
 * InventoryFull answer without a window, building a temporary one whenever the cache is unknown.
 * Every add or remove, and SetItems, resets that cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UI_Inventory:UIBox
{

    private static UI_Inventory instance;

    private static List<CRInventoryItem> items = new List<CRInventoryItem>();

    private FLabel dyLabel;

    private List<UI_Inventory_Cargo> containers;

    public int itemAMT;

    /// <summary>
    /// full caches whether the inventory is full: -99 means unknown, 1 means full and 0 means not
    /// full.
    /// </summary>
    private static int full = -99;
    private static int pfull = -99;


    public static void SetItems(List<CRInventoryItem> newItems)
    {
        full = -99;
        items = newItems;
    }

    public static Vector2 lastSpot = Vector2.zero;

    int lastDY = -999;



    public UI_Inventory()
    {
        Clear();
        pfull = -99;
        full = -99;
        instance = this;
        containers = new List<UI_Inventory_Cargo>();
        // There is one cargo container per ship after index 0; with 3 ships this gives container 0
        // plus 2 ship containers.
        int amttocheck = ShipManager.getAllShips().Count -1;
        UI_Inventory_Cargo con = new UI_Inventory_Cargo(null, 2,0);
        con.containerType = 0;
        con = new UI_Inventory_Cargo(null, 2,0);
        containers.Add(con);
        // The total height is 10, plus container 0's height, plus each ship container's height,
        // plus 12.
        int heighttry = 10 + (int)con.height;

            float pos = 0;
            for (int i =0; i< amttocheck; i++)
            {
                int shipIndex = i + 1;
                UI_Inventory_Cargo c = new UI_Inventory_Cargo(ShipManager.getShipByIndex(shipIndex).shipName + " Cargo", 1,shipIndex);
                c.containerType = shipIndex;
                heighttry += (int)c.height;
                containers.Add(c);
            }

        heighttry += 12;
        SetupUIBox(con.width, heighttry, false, true, true, false);
        AddTitle("INVENTORY");

        // This puts the top of container 0 22 units below the top of the box.
        con.y = heighttry / 2 - con.height / 2 - 10 - 12;
        AddChild(con);
        pos = con.y;


        dyLabel =  new FLabel("emulogic", "DY: 0");
        dyLabel.alignment = FLabelAlignment.Right;
        AddChild(dyLabel);
        dyLabel.x = width / 2 - 6;
        dyLabel.y = heighttry / 2 - 16;

        // The first ship container goes directly under container 0, edge to edge. Each later
        // container moves down from the previous position by its own height.
        for (int i = 1; i < containers.Count; i++)
        {
            if (i == 1)
            {
                pos = con.y - con.height / 2 - containers[i].height/2;
            }
            else
            {
                pos = pos - containers[i].height;
            }
            AddChild(containers[i]);
            containers[i].y = pos;
        }

        SortItemstoContainers();

        SetAsCurrentBox();
        CRSoundManager.playSoundEffect("ui_up");

        // The default spot, near the top-right of the screen, is computed only once. Because
        // lastSpot is static, later openings reuse the last position.
        if (lastSpot == Vector2.zero)
        {
            lastSpot.x = Futile.screen.halfWidth - width/2 - 8;
            lastSpot.y =  Futile.screen.halfHeight - heighttry / 2 - 32;
        }

        LoadCheck();

        scaleY = 0;
        initialMovement = true;
        desiredPosition = lastSpot;

        // The window starts at the current scene's HUD button, with desiredPosition set to
        // lastSpot and origin recording that starting point.
        if (CrewmenManager.onPlanet)
        {
            SetPosition(UI_Planets.buttonPos);
        }
        else
        {
            SetPosition(UI_Space.buttonPos);
        }
        origin = GetPosition();


    }

    /// <summary>
    /// Works in three passes. The first places each item in its own container and slot, but defers
    /// any item that claims container 0 slot 0 when that slot is already taken, and collects items
    /// whose container index no longer exists. The second moves the deferred items to any free
    /// spot, and the third does the same for the collected ones.
    /// </summary>
    public void SortItemstoContainers()
    {
        List<CRInventoryItem> badItems = new List<CRInventoryItem>();
        for (int i = 0; i < items.Count; i++)
        {
            if(items[i].containerIndex < containers.Count)
            {
                if(items[i].containerIndex == 0 && items[i].slot == 0 && containers[0].GetSlot(0).item != null)
                {

                }
                else
                {
                    containers[items[i].containerIndex].PlaceItemToSlot(items[i]);
                }
            }
            else
            {
                // An item whose index is past the end lands here, for example index 3 when only 2
                // containers exist.
                badItems.Add(items[i]);
            }
        }

        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].containerIndex < containers.Count && (items[i].containerIndex == 0 && items[i].slot == 0 && containers[0].GetSlot(0).item != null) && items[i] != containers[0].GetSlot(0).item)
            {
                AddItemToAnySpot(items[i]);
            }
            
        }

        for (int i = 0; i < badItems.Count; i++)
        {
            AddItemToAnySpot(badItems[i]);
        }
    }

    public static List<CRInventoryItem> GetItems()
    {
        return items;
    }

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

    public static void Clear()
    {
        // The window does not close while UIItemSlot reports an entry or a held item.
        if(UIItemSlot.HasEntry() || UIItemSlot.GetHeldItem() != null)
        {
            return;
        }
        if(instance != null)
        {
            // Caches the window's fullness before the window is destroyed.
            if (instance.Full())
            {
                full = 1;
            }
            else
            {
                full = 0;
            }
            CRSoundManager.playSoundEffect("ui_down");
            instance.RemoveAllChildren();
            instance.RemoveFromContainer();
            instance = null;
               
        }
    }

    public static bool Active()
    {
        if(instance != null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Requires an open window, because instance is not checked here.
    /// </summary>
    public static void Update()
    {
        instance.UpdateMethod();
    }

    public void UpdateMethod()
    {
        Debug.Log("updating");
        UpdateScale();
        HandleInitialMovement();

        lastSpot = GetPosition();
        if (XButtonClicked)
        {
            Clear();
            return;
        }
        bool click = Clickable();

        HandleDrag();
        int amts = itemAMT;
        itemAMT = 0;

        // The label is rewritten only when DY has changed.
        if(StatsAndModiferManager.getDY() != lastDY)
        {
            lastDY = StatsAndModiferManager.getDY();
            dyLabel.text = "DY: $" + lastDY;
        }

        for (int i = 0; i < containers.Count; i++ )
        {
            containers[i].Update((int)sortZ, click);
            itemAMT += containers[i].itemAMT;
        }

        // When the total item count changes from the last frame, any slot item not already in
        // items (compared by reference) is appended to the list.
        if(amts != itemAMT)
        {
            for(int i = 0; i < containers.Count; i++)
            {
                foreach(UIItemSlot u in containers[i].GetSlots())
                {
                    if(u.item != null)
                    {
                        bool has = false;
                        foreach(CRInventoryItem it in items)
                        {
                            if(it == u.item)
                            {
                                has = true;
                                break;
                            }
                        }
                        if (!has)
                        {
                            items.Add(u.item);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses the first container that is not full. If every container is full, nothing is added.
    /// </summary>
    public void AddItemToAnySpot(CRInventoryItem item)
    {
        for(int i = 0; i < containers.Count; i++)
        {
            if (!containers[i].Full())
            {
                containers[i].AddItemToAnySpot(item);
                return;
            }
        }
    }

    public static bool InventoryFull()
    {
        // Recomputes when the cache is unknown or a window is open. With no window, it builds a
        // temporary one to measure and then closes it again; otherwise it answers from the cache.
        if (full < 0 || instance != null)
        {
            bool istemp = false;

            if (instance == null)
            {
                instance = new UI_Inventory();
                istemp = true;
            }
            bool full2 = instance.Full();
            if (istemp)
            {
                Clear();
            }

            if (full2)
            {
                full = 1;
                return true;
            }
            else
            {
                full = 0;
            }
        }
        else if (full > 0)
        {
            return true;
        }
        return false;
    }

    public static bool PlanetInventoryFull()
    {
        return InventoryFull();
    }

    public bool Full()
    {
        for (int i = 0; i < containers.Count; i++)
        {
            if (!containers[i].Full())
            {
                return false;
            }
        }
        return true;
    }

    public void ClearItemFromInventory(CRInventoryItem item)
    {
        foreach(UI_Inventory_Cargo c in containers)
        {
            c.RemoveItem(item);
        }
    }

    /// <summary>
    /// With the window open, the item goes into a slot and joins items through UpdateMethod's count
    /// check. Otherwise it is appended to the list and placed by SortItemstoContainers the next
    /// time the window opens.
    /// </summary>
    public static void AddItem(CRInventoryItem item)
    {
        full = -99;
        if (instance != null)
        {
            instance.AddItemToAnySpot(item);
        }
        else
        {
            items.Add(item);
        }
    }

    public static void AddItemButCheckStack(CRInventoryItem item)
    {
        full = -99;
        for (int i = 0; i < items.Count; i++)
        {
            // The item merges into the first entry with the same saveName whose combined count
            // fits maxStack. An existing 3 plus a new 2 merges under a maxStack of 5 but not under
            // 4. Only the static list is searched.
            if(items[i].saveName == item.saveName && items[i].numberInStack + item.numberInStack <= items[i].maxStack)
            {
                items[i].updateStacks(item.numberInStack);
                return;
            }
        }

        if (instance != null)
        {
            instance.AddItemToAnySpot(item);
        }
        else
        {

            items.Add(item);

        }
    }

    public static List<CRInventoryItem> GetGroundItems()
    {
        List<CRInventoryItem> it = new List<CRInventoryItem>();

        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].containerIndex == 0)
            {
                it.Add(items[i]);
            }
        }

        return it;
    }


    /// <summary>
    /// Counts only the items whose containerIndex is 0; 10 or more counts as full, whatever the
    /// slots hold.
    /// </summary>
    public static bool GroundInventoryFull()
    {
        int amt = 0;
        for(int i =0; i< items.Count; i++)
        {
            if(items[i].containerIndex == 0)
            {
                amt++;
            }
        }
        if(amt >= 10)
        {
            return true;
        }
        return false;
    }


    public static void RemoveItemFromInventory(CRInventoryItem item)
    {
        full = -99;
        for (int i = 0; i < items.Count; i++)
        {
            // Matches by reference and removes only the first match, detaching its sprite and
            // clearing it from any open containers.
            if (items[i] == item)
            {
                items[i].RemoveFromContainer();
                if(instance != null)
                {
                    instance.ClearItemFromInventory(item);
                }
                items.RemoveAt(i);
                return;
            }
        }
    }


}
