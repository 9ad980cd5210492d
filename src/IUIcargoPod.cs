/*
 * Represents one cargo pod with room for four items on a 2x2 grid. The public items list is what
 * the hold reads to count space and collect items. Stacking merges either by name alone, adding
 * one, or under the mouse, adding the dragged stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class IUICargoPod : INVUIelement
{
    public List<CRInventoryItem> items;
    private bool slot1taken;
    private bool slot2taken;
    private bool slot3taken;
    private bool slot4taken;
    private Vector2 slot1;
    private Vector2 slot2;
    private Vector3 slot3;
    private Vector2 slot4; 

	public IUICargoPod()
	{
        items = new List<CRInventoryItem>();
        setSprite("SUIinventory_cargopod");
        setSlotVecs();
	}

    private void setSlotVecs()
    {
        // Slot centres lie 18 units from the pod centre on each axis.
        slot1 = new Vector2(-18, 18);
        slot2 = new Vector2(18, slot1.y);
        slot3 = new Vector2(slot1.x, -18);
        slot4 = new Vector2(slot2.x, slot3.y);
    }

    /// <summary>
    /// When items overlap, the last one in the list that lies under the mouse is returned; null if
    /// none.
    /// </summary>
    public CRInventoryItem checkForItemAtMousPos()
    {
        Vector2 localMousePosition = this.GetLocalMousePosition();
        CRInventoryItem crInventoryItem = null;
        foreach (CRInventoryItem crInventoryItem1 in this.items)
        {
            if (crInventoryItem1.boundingBox().Contains(localMousePosition))
                crInventoryItem = crInventoryItem1;
        }
        return crInventoryItem;
    }

    /// <summary>
    /// The first item with the same saveName that is below maxStack gains one. The passed item is
    /// not added, and the hold then destroys it.
    /// </summary>
    public bool searchAndStackAndItem(CRInventoryItem item)
    {
        foreach (CRInventoryItem crInventoryItem in this.items)
        {
            if (item.saveName == crInventoryItem.saveName && crInventoryItem.numberInStack < crInventoryItem.maxStack)
            {
                crInventoryItem.updateStacks(1);
                return true;
            }
        }
        return false;
    }

    public void addItemToPod(CRInventoryItem item)
    {
        // A null item is ignored. No four-item check happens here; the hold picks a pod with room.
        if (item == null)
            return;
        item.updateStacks(0);
        this.items.Add(item);
        this.getInventorySpot(item);
        this.actuallyPlaceItem(item);
    }

    public void addItemToPodWithSlot(CRInventoryItem item)
    {
        item.updateStacks(0);
        this.items.Add(item);
        this.itemSnapBack(item);
    }

    private void getInventorySpot(CRInventoryItem item)
    {
    }

    private void actuallyPlaceItem(CRInventoryItem item)
    {
    }

    public void checkAllItemSlots()
    {
        this.slot1taken = false;
        this.slot2taken = false;
        this.slot3taken = false;
        this.slot4taken = false;
    }

    public void itemSnapBack(CRInventoryItem item) => this.checkAllItemSlots();

    /// <summary>
    /// Same rules as the captains panel: a different item under the mouse, same saveName, and a
    /// combined count no greater than maxStack.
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

    public bool checkForANewSlotANDpod(CRInventoryItem item) => false;

    public void removeItem(CRInventoryItem item)
    {
        this.items.Remove(item);
        this.checkAllItemSlots();
    }
}
