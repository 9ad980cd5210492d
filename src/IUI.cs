/*
 * Builds and runs the inventory screen: a framed container with an away-mission cargo panel, a
 * details panel and a cargo hold made of pods, plus a back button and a jettison button. The
 * constructor replaces any earlier screen held in the static instance and lays out the children
 * with explicit sortZ values. It then adds one pod, and with save data one more per ship counted.
 * Each update refreshes the $ label only when its value changes, drives the details panel, shows
 * item info on right-click and tracks whether the hold has run out of room. Installing an item
 * takes two calls: installItem queues the item and a generated station, and finishedInstallingItem
 * then consumes or discards them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class IUI : FContainer
{ 
    /// <summary>
    /// While true, addItemToInventory asks the hold not to stack, so each incoming item takes a
    /// slot of its own.
    /// </summary>
    public static bool firstLoad = true;
    private IUIcaptains captainsCargo;
    private IUIdetails details;
    public IUICargoHold cargoHold;
    public float height;
    public float width;
    private bool didGrabbedAnItem;
    private List<CRInventoryItem> grabbedItem;
    public bool pleasePlaceStation;
    /// <summary>
    /// Holds at most one station, because installItem clears the list before adding;
    /// finishedInstallingItem reads only index 0 here and in itemsToRemove.
    /// </summary>
    public List<Stations> stationToPlace;
    public List<CRInventoryItem> itemsToRemove;
    public bool equippedNewGun;
    private int cargoSpotsAvailable;
    /// <summary>
    /// Static and shared by every screen. It is written by update, clearAnItemFromInventory and
    /// addItemToInventory from the hold's free-space count.
    /// </summary>
    private static bool inventoryFull;
    public static  bool inventoryChanged;
    private int maxINVspace;
    private int currentINVspace;
    public int healAmount;
    private bool pleasejettison;
    private FLabel dylabel;
    private int prevDY;
    /// <summary>
    /// The newest screen. getallitems reads the hold through it.
    /// </summary>
    private static IUI instance;

    public IUI()
    {
        // Only one screen is kept. An older one is stripped of its children and detached before
        // this one becomes the instance.
        if (instance != null)
        {
            instance.RemoveAllChildren();
            instance.RemoveFromContainer();
            instance = null;
        }
        instance = this;
        stationToPlace = new List<Stations>();
        itemsToRemove = new List<CRInventoryItem>();
        grabbedItem = new List<CRInventoryItem>();
        // With z-sorting on, sortZ sets draw order: inner background 0, panels and hold 4, frame
        // 5, details 6, title 7.
        shouldSortByZ = true;
        FSprite bg = new FSprite("SUIinventory_frame");
        AddChild(bg);
        bg.sortZ = 5f;
        height = bg.height;
        width = bg.width;
        FLabel label = new FLabel("emulogic", "Fleet Cargo");
        label.x = label.textRect.width + 14f;
        label.y = height / 2f - 10.5f;
        label.sortZ = 7f;
        AddChild(label);
        // Flourishes are added only when half the frame is smaller than the screen in either
        // dimension. They sit 1 unit inside the frame's left and right edges and are sent behind
        // the other children.
        if (width / 2f < Futile.screen.width || height / 2f < Futile.screen.height)
        {
            FSprite flourish1 = new FSprite("IUI_flourish_right");
            flourish1.x = width / 2f - 1f;
            flourish1.y -= flourish1.height / 2f + 38f;
            AddChild(flourish1);
            flourish1.MoveToBack();
            FSprite flourish2 = new FSprite("IUI_flourish_left");
            flourish2.x = -(width / 2f) + 1f;
            flourish2.y -= flourish2.height / 2f + 38f;
            AddChild(flourish2);
            flourish2.MoveToBack();
        }
        captainsCargo = new IUIcaptains();
        captainsCargo.y = -(captainsCargo.height / 2f);
        captainsCargo.x = -captainsCargo.width / 2f + 1f;
        AddChild(captainsCargo);
        captainsCargo.sortZ = 4f;
        details = new IUIdetails();
        details.y = details.height / 2f + 20f;
        details.x = -details.width / 2f - 4f;
        AddChild(details);
        details.sortZ = 6f;
        cargoHold = new IUICargoHold();
        cargoHold.x = -bg.width / 2f + bg.width / 4f + 4f;
        cargoHold.y = -bg.height / 4f + 10f;
        AddChild(cargoHold);
        cargoHold.sortZ = 4f;
        FSprite bg2 = new FSprite("SUIinventory_bg");
        AddChild(bg2);
        bg2.sortZ = 0f;
        bg2.MoveToBack();
        BackButton back = new BackButton();
        back.y = -(height / 2f) + back.height / 2f;
        back.y += 1f;
        back.x = width / 2f + back.width / 2f;
        AddChild(back);
        // One pod is always added. With save data, one more is added per saved ship plus each
        // bought ship not named "delete", with a minimum of one. For example, 2 saved ships and 1
        // such bought ship give a = 3, so 4 pods are requested. The hold places no more than six.
        cargoHold.addACargoPod();
        if (SaveDataManager.hasSaveData())
        {
            int a = SaveDataManager.getSavedShips().Count;
            if (ShipManager.boughtShips != null)
            {
                foreach (Ship boughtShip in ShipManager.boughtShips)
                {
                    if (boughtShip.shipSaveName != "delete")
                        ++a;
                }
            }
            // Even save data with no ships yields an extra pod.
            if (a <= 0)
                a = 1;
            for (int i = 0; i < a; ++i)
                cargoHold.addACargoPod();
        }
        dylabel = new FLabel("emulogic", "$0");
        dylabel.scale = 0.4f;
        // The label is parented to the captains panel, drawn one step above it and right-aligned
        // near that panel's top-right corner.
        dylabel.sortZ = captainsCargo.sortZ + 1f;
        dylabel.alignment = FLabelAlignment.Right;
        dylabel.x = captainsCargo.width / 2f - 6f;
        dylabel.y = captainsCargo.height / 2f - 30f;
        captainsCargo.AddChild(dylabel);
        // The button belongs to details but is added to this container, so its position is in the
        // screen's own coordinates, just above the captains panel.
        details.jettisonButton.x = -(width / 2f) + details.jettisonButton.width - 6f;
        details.jettisonButton.y = captainsCargo.y + 51f;
        AddChild(details.jettisonButton);
        details.jettisonButton.sortZ = 6f;
    }

    public bool HOldingItem() => didGrabbedAnItem;

    public void RemoveItemFromcaptainsInveotry(CRInventoryItem item)
    {
        captainsCargo.removeItemFromInventory(item);
    }

    /// <summary>
    /// Forwards to UI_Inventory, not to this screen's hold; the same holds for
    /// addItemTotheInventory.
    /// </summary>
    public static void removeItemFromTheInventory(CRInventoryItem item) => UI_Inventory.RemoveItemFromInventory(item);

    public void REmovePod() => cargoHold.RemoveAPod();

    public static void addItemTotheInventory(CRInventoryItem item) => UI_Inventory.AddItemButCheckStack(item);

    /// <summary>
    /// With no screen open, a new empty list is returned, so callers get a list rather than null.
    /// </summary>
    public static List<CRInventoryItem> getallitems()
    {
        if (IUI.instance != null)
            return instance.getAllItems();

        List <CRInventoryItem> a = new List<CRInventoryItem>();

        return a;
    }

    public void addItemToCaptainsInventory(CRInventoryItem item)
    {
        captainsCargo.addItemToInventory(item);
    }

    public void clearCaptainsInventory() => captainsCargo.clear();

    public List<CRInventoryItem> getCaptainsItems() => captainsCargo.getItems();

    public static bool isInventoryFull() => false;

    public List<CRInventoryItem> getAllItems() => cargoHold.getAllItems();

    /// <summary>
    /// snapBackItem detaches each hold item from its container before it is made visible again;
    /// captain items are re-parented to their panel.
    /// </summary>
    public void snapAllItems()
    {
        foreach (CRInventoryItem allItem in cargoHold.getAllItems())
        {
            cargoHold.snapBackItem(allItem);
            allItem.isVisible = true;
        }
        captainsCargo.SnapAllItemsToTheirSpots();
    }

    public void update()
    {
        // getDY is polled every frame, but the label text is rebuilt only when the value differs
        // from the last one shown.
        if (StatsAndModiferManager.getDY() != prevDY)
        {
            prevDY = StatsAndModiferManager.getDY();
            dylabel.text = "$" + prevDY;
        }
        details.update();
        // Hovering any item, in the hold or in the captains panel, shows the grab cursor.
        // Releasing the right button posts the item's name and detail string as an inventory
        // alert, which details.update takes into its text box on the next frame.
        foreach (CRInventoryItem allItem in cargoHold.getAllItems())
        {
            if (allItem.boundingBox().Contains(allItem.container.GetLocalMousePosition()))
            {
                MouseManager.grabberCursor();
                if (Input.GetMouseButtonUp(1))
                {
                    List<string> stringList = new List<string>();
                    stringList.Add(allItem.itemName);
                    stringList.Add(allItem.detailString);
                    TextAlertManager.newInventoryStringAlert(stringList);
                }
            }
        }
        foreach (CRInventoryItem allItem in captainsCargo.getItems())
        {
            if (allItem.boundingBox().Contains(allItem.container.GetLocalMousePosition()))
            {
                MouseManager.grabberCursor();
                if (Input.GetMouseButtonUp(1))
                {
                    List<string> stringList = new List<string>();
                    stringList.Add(allItem.itemName);
                    stringList.Add(allItem.detailString);
                    TextAlertManager.newInventoryStringAlert(stringList);
                }
            }
        }
        // The full flag is recomputed only when the free-slot count changes: zero or fewer sets
        // it, any positive count clears it.
        if (cargoHold.inventorySpace() != cargoSpotsAvailable)
        {
            cargoSpotsAvailable = cargoHold.inventorySpace();
            if (!IUI.inventoryFull && cargoSpotsAvailable <= 0)
                inventoryFull = true;
            else if (IUI.inventoryFull && cargoSpotsAvailable > 0)
                inventoryFull = false;
        }
    }

    public void removePod(int i) => cargoHold.removePod(i);

    /// <summary>
    /// Callers must follow this with finishedInstallingItem, which reads index 0 of both
    /// itemsToRemove and stationToPlace.
    /// </summary>
    public void installItem(CRInventoryItem item)
    {
        itemsToRemove.Add(item);
        pleasePlaceStation = true;
        stationToPlace.Clear();
        Stations station = MasterItemGenerator.GenerateStationByString(item.stringForItem());
        stationToPlace.Add(station);
    }

    /// <summary>
    /// On success, a stack of one is detached and removed from both areas, while a larger stack
    /// gets updateStacks(-1) and is re-snapped. On failure, the generated station is torn down and
    /// the item is left as it was.
    /// </summary>
    public void finishedInstallingItem(bool didIt)
    {
        pleasePlaceStation = false;
        if (didIt)
        {
            IUI.inventoryChanged = true;
            bool flag = false;
            if (itemsToRemove[0].numberInStack <= 1)
            {
                itemsToRemove[0].RemoveFromContainer();
                itemsToRemove[0].RemoveAllChildren();
            }
            else
            {
                itemsToRemove[0].updateStacks(-1);
                flag = true;
            }
            stationToPlace.Clear();
            if (!flag)
                clearAnItemFromInventory(itemsToRemove[0]);
            else
            {
                captainsCargo.snapItemToPos(itemsToRemove[0]);
                cargoHold.snapBackItem(itemsToRemove[0]);
            }
            itemsToRemove.Clear();
        }
        else
        {
            stationToPlace[0].RemoveFromContainer();
            stationToPlace[0].RemoveAllChildren();
            stationToPlace.Clear();
            itemsToRemove.Clear();
        }
    }

    /// <summary>
    /// The shared full flag is written only when the hold's checkForFull result differs from it.
    /// </summary>
    public void clearAnItemFromInventory(CRInventoryItem item)
    {
        cargoHold.removeItemFromCargo(item);
        captainsCargo.removeItemFromInventory(item);
        if (cargoHold.checkForFull() == IUI.inventoryFull)
            return;
        IUI.inventoryFull = cargoHold.checkForFull();
    }

    /// <summary>
    /// Stacking is off during first load and on afterwards.
    /// </summary>
    public void addItemToInventory(CRInventoryItem item)
    {
        bool pleaseStack = true;
        if (IUI.firstLoad)
            pleaseStack = false;
        cargoHold.addAnItemToCargo(item, pleaseStack);
        if (cargoHold.checkForFull() == IUI.inventoryFull)
            return;
        IUI.inventoryFull = cargoHold.checkForFull();
    }
}
