/*
 * Builds a five-column grid of item slots inside a UI box and keeps them in a list whose positions
 * match each slot's number. Items are placed by their own slot index or into the first empty slot,
 * and are removed by matching the stored item. Update is meant to run each frame to refresh the
 * slots and their hover info.
 */
using System.Collections.Generic;
using UnityEngine;


public class UI_Inventory_Cargo : UIBox
{

    private List<UIItemSlot> slots;
    public int itemAMT;
    public int cargoIndex;
    public int containerType;

    /// <summary>
    /// Height grows by 35 per row, plus 15 with a title or 12 without. For two titled rows h is 85,
    /// and the first row sits at 85/2 - 28 = 14.
    /// </summary>
    public UI_Inventory_Cargo (string title, int rows, int myIndex) : base()
    {
        cargoIndex = myIndex;
        slots = new List<UIItemSlot> ();
        int h = 0;
        h+= rows*35;
        bool hasTitle = false;
        if (title != null && title != "") {
            hasTitle = true;
            h+= 15;
        }else{
            h+=12;
        }
        SetupUIBox (190, h, false, hasTitle, false, false);
        if (hasTitle) {
            AddTitle (title);
        }
        int xPos = -((int)width/2)+5;
        int tempXPos = xPos;
        int yPos = (h/2);
        if (hasTitle) {
            yPos-= 28;
        }else{
            yPos-= 22;
        }
        int itemNum = 0;
        int slotNum = 0;
        for (int j = 0; j < rows; j++) {
            for (int i = 0; i < 5; i++) {
                itemNum++;
                UIItemSlot newSlot = new UIItemSlot ();
                newSlot.isInventorySlot = true;
                newSlot.cargoPod = myIndex;
                newSlot.slot = slotNum;
                slotNum++;
                // x is the slot's centre, so each slot starts where the previous one ended. Slot
                // numbers run row by row, from 0 to rows*5-1.
                newSlot.x = tempXPos + newSlot.width / 2;
                newSlot.y = yPos;
                AddChild (newSlot);
                newSlot.sortZ = 2;
                tempXPos += (int)newSlot.width;
                slots.Add (newSlot);
                if (i == 4) {
                    tempXPos = xPos;
                    itemNum = 0;
                    yPos -= (int)newSlot.height + 1;
                }
            }
        }

    }

    public List<UIItemSlot> GetSlots()
    {
        return slots;
    }
    public UIItemSlot GetSlot(int i)
    {
        return slots[i];
    }
    public void PlaceItemToSlot(CRInventoryItem item){
        // item.slot must be a valid index into slots, or the list indexer throws.
        slots [item.slot].SetItem (item);
    }
    public void RemoveItem(CRInventoryItem item){
        foreach (UIItemSlot slot in slots) {
            if (slot.item != null && slot.item == item) {
                item.RemoveFromContainer ();
                slot.ClearItem ();
            }
        }
    }

    public void Update (int sortz,bool canClick)
    {
        
        for (int i = 0; i < slots.Count; i++) {
            slots [i].Update (canClick);
            if (slots [i].item != null) {
                if (!slots [i].Snagged ()) {
                    HoverInfoManager.checkIfHovering ((CRInfoObject)slots [i].item,sortz);
                }
                // Adds one for each occupied slot on every call and is not reset here.
                itemAMT++;
            }
        }

    }

    /// <summary>
    /// With no slots this returns true.
    /// </summary>
    public bool Full()
    {
        for (int i = 0; i < slots.Count; i++) {
            if (!slots [i].HasItem ()) {
                return false;
            }
        }
        return true;
    }

    public void AddItemToAnySpot(CRInventoryItem item){
        for (int i = 0; i < slots.Count; i++) {
            // Takes the first free slot in row order. When all slots are full, the item is left
            // unplaced and nothing reports it.
            if (!slots [i].HasItem ()) {
                slots [i].SetItem (item);
                break;
            }
        }

    }


}
