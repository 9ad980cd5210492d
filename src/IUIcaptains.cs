/*
 * Runs the away-mission cargo panel, which keeps up to ten items over a fixed grid of five columns
 * and two rows. items holds the items, and slotsTaken is rebuilt by checkAllSlots: a slot is taken
 * when its centre, converted into an item's container space, lies inside that item's bounding box.
 * Dragging uses grabbedIndex, with 9999 meaning nothing is grabbed. checkForMouseEvents sets it
 * and resets it at once, and the release and removal methods reset it as well. Snapping re-parents
 * an item to this panel without moving it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class IUIcaptains : INVUIelement
{
    private List<CRInventoryItem> items;
    private bool[] slotsTaken;
    private Vector2[] slots;
    private FLabel captains;
    /// <summary>
    /// 9999 is the "none" sentinel; any other value is used as an index into items.
    /// </summary>
    private int grabbedIndex = 9999;

    public static bool full;

    public IUIcaptains()
    {
        this.setSprite ("SUIinventory_players");
        this.items = new List<CRInventoryItem> ();
        this.slotsTaken = new bool[10];
        this.slots = new Vector2[10];
        this.setSlotVecs ();
        this.captains = new FLabel("emulogic", "Away Mission Cargo");
        this.captains.x = -(this.width / 2f) + 56f;
        this.captains.y = 19.5f;
        this.AddChild(this.captains);
    }

    public void clear()
    {
        foreach (CRInventoryItem crInventoryItem in this.items)
        {
            crInventoryItem.RemoveAllChildren();
            crInventoryItem.RemoveFromContainer();
        }
        this.items.Clear();
    }

    public List<CRInventoryItem> getItems() => this.items;

    private void setSlotVecs()
    {
        for (int index = 0; index < 10; ++index)
            this.slotsTaken[index] = false;
        // Top row: five slots 36 apart, starting 25 in from the left edge and 83 below the top.
        // The bottom row sits 38 lower. With a width of 200, slot 0 is at x = -75 and slot 4 at x
        // = 69.
        this.slots[0] = new Vector2(-this.width / 2f + 25f, this.height / 2f - 37f - 46f);
        this.slots[1] = new Vector2(this.slots[0].x + 36f, this.slots[0].y);
        this.slots[2] = new Vector2(this.slots[1].x + 36f, this.slots[0].y);
        this.slots[3] = new Vector2(this.slots[2].x + 36f, this.slots[0].y);
        this.slots[4] = new Vector2(this.slots[3].x + 36f, this.slots[0].y);
        this.slots[5] = new Vector2(this.slots[0].x, this.slots[0].y - 38f);
        this.slots[6] = new Vector2(this.slots[1].x, this.slots[5].y);
        this.slots[7] = new Vector2(this.slots[2].x, this.slots[5].y);
        this.slots[8] = new Vector2(this.slots[3].x, this.slots[5].y);
        this.slots[9] = new Vector2(this.slots[4].x, this.slots[5].y);
    }

    public void directlyAddItemToCaptains(CRInventoryItem item)
    {
    }

    public void addItemToInventory(CRInventoryItem item)
    {
        item.updateStacks(0);
        bool flag = false;
        for (int index = 0; index < this.items.Count; ++index)
        {
            if (this.items[index] == item)
                flag = true;
        }
        // An item already held, or an eleventh item, is ignored without any signal to the caller.
        if (this.items.Count >= 10 || flag)
            return;
        // Slot occupancy is recounted from the current items before the new one joins.
        this.checkAllSlots();
        this.items.Add(item);
        this.findASpotforItem(item);
        this.addItemAsChild(item);
        this.snapItemToPos(item);
    }

    /// <summary>
    /// Merges only into a different item under the mouse that is not parentItem, has the same
    /// saveName, and whose combined count fits maxStack. For example, 3 + 2 with a max of 5 merges,
    /// but 3 + 3 does not. The caller decides what happens to the dragged item.
    /// </summary>
    public bool checkForSameItemAndStack(CRInventoryItem item, CRInventoryItem parentItem)
    {
        for (int index = 0; index < this.items.Count; ++index)
        {
            if (this.items[index].boundingBox().Contains(this.items[index].container.GetLocalMousePosition()) && item != this.items[index] && parentItem != this.items[index] && item.saveName == this.items[index].saveName && this.items[index].numberInStack + item.numberInStack <= this.items[index].maxStack)
            {
                this.items[index].updateStacks(item.numberInStack);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Unlike addItemToInventory there is no ten-item limit; an item already held only triggers a
    /// slot recount.
    /// </summary>
    public void addDraggedItemToInventory(CRInventoryItem item)
    {
        item.updateStacks(0);
        bool flag = false;
        for (int index = 0; index < this.items.Count; ++index)
        {
            if (this.items[index] == item)
                flag = true;
        }
        if (!flag)
        {
            this.items.Add(item);
            this.addItemAsChild(item);
        }
        this.checkAllSlots();
    }

    public void checkAllSlots()
    {
        // Occupancy is rebuilt from scratch each call, and items with no container are skipped.
        for (int index1 = 0; index1 < this.slotsTaken.Length; ++index1)
            this.slotsTaken[index1] = false;
        foreach (CRInventoryItem crInventoryItem in this.items)
        {
            if (crInventoryItem.container == null)
                continue;
            for (int index2 = 0; index2 < this.slots.Length; ++index2)
            {
                Vector2 vector2 = this.LocalToOther(this.slots[index2], crInventoryItem.container);
                if (crInventoryItem.boundingBox().Contains(vector2))
                    this.slotsTaken[index2] = true;
            }
        }
    }

    private void findASpotforItem(CRInventoryItem item)
    {
    }

    /// <summary>
    /// Each item is detached, re-added to this panel and made visible.
    /// </summary>
    public void SnapAllItemsToTheirSpots()
    {
        for (int index = 0; index < this.items.Count; ++index)
        {
            CRInventoryItem child = this.items[index];
            child.RemoveFromContainer();
            this.AddChild(child);
            child.isVisible = true;
            this.snapItemToPos(this.items[index]);
        }
    }

    public void snapItemToPos(CRInventoryItem item)
    {
        bool flag = false;
        foreach (CRInventoryItem crInventoryItem in this.items)
        {
            if (crInventoryItem == item)
                flag = true;
        }
        // Items not in this panel's list are left alone.
        if (!flag)
            return;
        if (item.container != this)
        {
            item.RemoveFromContainer();
            this.AddChild(item);
        }
    }

    public void Update()
    {
    }

    /// <summary>
    /// Every item under the mouse gets sortZ 11, and the last such item in the list is returned.
    /// grabbedIndex is reset before returning, so hasInventoryGrabbed reads false afterwards.
    /// </summary>
    public CRInventoryItem checkForMouseEvents()
    {
        Vector2 localMousePosition = GetLocalMousePosition();
        for (int index = 0; index < items.Count; ++index)
        {
            if (items[index].boundingBox().Contains(localMousePosition))
            {
                items[index].sortZ = 11f;
                grabbedIndex = index;
            }
        }
        if (grabbedIndex != 9999)
        {
            int index = grabbedIndex;
            grabbedIndex = 9999;
            return items[index];
        }
        return null;
    }

    public CRInventoryItem getGrabbedItem() => this.items[this.grabbedIndex];

    public bool hasInventoryGrabbed() => this.grabbedIndex != 9999;

    /// <summary>
    /// Claims the first free slot whose centre lies inside the item. It is marked taken at once, so
    /// a second call finds it used until checkAllSlots rebuilds the flags.
    /// </summary>
    public bool checkForAnewSpotToUse(CRInventoryItem item)
    {
        bool flag = false;
        if (this.items.Count <= 10)
        {
            for (int index = 0; index < 10; ++index)
            {
                Vector2 vector2 = this.LocalToOther(this.slots[index], item.container);
                if (item.boundingBox().Contains(vector2) && !this.slotsTaken[index])
                {
                    this.slotsTaken[index] = true;
                    return true;
                }
            }
        }
        return flag;
    }

    public void mouseReleasedItemAndStillInInventory()
    {
        // The grabbed item is re-parented to this panel before the grab is cleared and occupancy
        // is recounted.
        if (this.grabbedIndex != 9999)
        {
            this.items[this.grabbedIndex].RemoveFromContainer();
            this.addItemAsChild(this.items[this.grabbedIndex]);
            this.snapItemToPos(this.items[this.grabbedIndex]);
        }
        this.grabbedIndex = 9999;
        this.checkAllSlots();
    }

    public void removeGrabbedItemFromInventory(CRInventoryItem item)
    {
        this.items.Remove(item);
        this.checkAllSlots();
        this.grabbedIndex = 9999;
    }

    /// <summary>
    /// Removes the first match and recounts slots; nothing happens if the item is absent.
    /// </summary>
    public void removeItemFromInventory(CRInventoryItem item)
    {
        for (int index = 0; index < this.items.Count; ++index)
        {
            if (this.items[index] == item)
            {
                this.items.Remove(item);
                this.checkAllSlots();
                break;
            }
        }
    }

    public void addItemAsChild(CRInventoryItem item)
    {
        this.AddChild(item);
        // This sets the panel's own sortZ, not the item's, which orders the panel among IUI's
        // children.
        this.sortZ = 5f;
    }
}
