/*
 * Holds the cargo pods, laid out two columns by three rows, up to six, each drawn over a faint
 * placeholder at the same spot. pods is the live list, and cargoPods is a parallel counter that
 * addACargoPod uses to choose a grid cell. Capacity checks use pods.Count times four, except the
 * non-stacking add, which uses cargoPods. Adding tries stacking first and then the lowest-index
 * pod with room; both removal methods decrement pods and cargoPods together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class IUICargoHold : INVUIelement
{
  private List<IUICargoPod> pods;
  private List<CRobject> tempPods;
  /// <summary>
  /// Kept in step with pods.Count by addACargoPod, removePod and RemoveAPod.
  /// </summary>
  private int cargoPods;

  public IUICargoHold()
  {
    pods = new List<IUICargoPod>();
    tempPods = new List<CRobject>();
    UpdateTempPods();
  }

  public int getPodCount() => pods.Count;

  public void removePod(int i)
  {
    if (i >= pods.Count)
      return;
    pods[i].RemoveAllChildren();
    pods[i].RemoveFromContainer();
    pods.RemoveAt(i);
    --cargoPods;
  }

  /// <summary>
  /// Free slots are four per pod minus the items held, and each stack counts as one. For example, 3
  /// pods holding 5 items leave 7.
  /// </summary>
  public int inventorySpace()
  {
    int num = pods.Count * 4;
    for (int index = 0; index < pods.Count; ++index)
      num -= pods[index].items.Count;
    return num;
  }

  /// <summary>
  /// A new list is built on each call, so changing it leaves the pods untouched.
  /// </summary>
  public List<CRInventoryItem> getAllItems()
  {
    List<CRInventoryItem> allItems = new List<CRInventoryItem>();
    foreach (IUICargoPod pod in pods)
      allItems.AddRange((IEnumerable<CRInventoryItem>) pod.items);
    return allItems;
  }

  public void updateCargoPod(int a) => pods[a].checkAllItemSlots();

  /// <summary>
  /// Only items found in some pod are detached.
  /// </summary>
  public void snapBackItem(CRInventoryItem item)
  {
    bool flag = false;
    foreach (CRInventoryItem allItem in this.getAllItems())
    {
      if (allItem == item)
      {
        flag = true;
        break;
      }
    }
    if (!flag)
      return;
    item.RemoveFromContainer();
  }

  public bool ShouldSwap()
  {
    foreach (CRInventoryItem allItem in getAllItems())
      allItem.boundingBox().Contains(allItem.GetLocalMousePosition());
    return false;
  }

  public void seekOutNewSlot(CRInventoryItem item)
  {
    bool flag = false;
    for (int index = 0; index < pods.Count; ++index)
    {
      if (!flag)
        flag = pods[index].checkForANewSlotANDpod(item);
    }
  }

  public bool checkForSlotReturnBool(CRInventoryItem item)
  {
    for (int index = 0; index < pods.Count; ++index)
    {
      if (pods[index].checkForANewSlotANDpod(item))
        return true;
    }
    return false;
  }

  public bool checkForItemStack(CRInventoryItem item, CRInventoryItem parentItem)
  {
    for (int index = 0; index < pods.Count; ++index)
    {
      if (pods[index].checkForSameItemAndStack(item, parentItem))
        return true;
    }
    return false;
  }

  /// <summary>
  /// The first pod with an item under the mouse wins, and later pods are not queried.
  /// </summary>
  public CRInventoryItem tryAndGrabAnItem()
  {
    CRInventoryItem crInventoryItem = null;
    bool flag = false;
    for (int index = 0; index < pods.Count; ++index)
    {
      if (!flag)
      {
        crInventoryItem = pods[index].checkForItemAtMousPos();
        if (crInventoryItem != null)
          flag = true;
      }
    }
    return crInventoryItem;
  }

  public void checkAllSlots()
  {
    for (int index = 0; index < pods.Count; ++index)
      pods[index].checkAllItemSlots();
  }

  public void removeItemFromCargo(CRInventoryItem item)
  {
    for (int index = 0; index < this.getAllItems().Count; ++index)
    {
      if (this.getAllItems()[index] == item)
        break;
    }
  }

  /// <summary>
  /// Full when the item count reaches four per pod. With zero pods, 0 &gt;= 0 makes the hold count
  /// as full.
  /// </summary>
  public bool checkForFull()
  {
    int num1 = pods.Count * 4;
    int num2 = 0;
    for (int index = 0; index < pods.Count; ++index)
      num2 += pods[index].items.Count;
    if (num2 >= num1)
      return true;
    return false;
  }

  public void addAnItemToCargo(CRInventoryItem item, bool pleaseStack)
  {
    if (item == null)
      return;
    // Without stacking, index1 starts at 99 as "no pod" and takes the first pod holding fewer than
    // 4 items; for pods holding 4, 4 and 2, that is pod 2. The item is dropped if the total is at
    // capacity or no pod has room.
    if (!pleaseStack)
    {
      int num1 = cargoPods * 4;
      int num2 = 0;
      int index1 = 99;
      for (int index2 = 0; index2 < pods.Count; ++index2)
      {
        num2 += pods[index2].items.Count;
        if (index2 < index1 && pods[index2].items.Count < 4)
          index1 = index2;
      }
      if (num2 >= num1 || index1 >= pods.Count)
        return;
      pods[index1].addItemToPod(item);
    }
    else
    {
      // With stacking, the first pod with a matching non-full stack gains one and the passed item
      // is destroyed; otherwise the item goes through the non-stacking path.
      for (int index = 0; index < pods.Count; ++index)
      {
        if (pods[index].searchAndStackAndItem(item))
        {
          item.RemoveAllChildren();
          item.RemoveFromContainer();
          return;
        }
      }
      this.addAnItemToCargo(item, false);
    }
  }

  public IUICargoPod getPod(int i)
  {
    if (i > -1 && i < pods.Count)
      return pods[i];
    return null;
  }

  /// <summary>
  /// Builds six placeholders at x = 145 or 145 + width + 2, and y = 158, 158 - height - 2 or 158 -
  /// 2*height - 4. Each has a translucent copy carrying the "Ship i Cargo Slot" label and a solid
  /// black copy behind it.
  /// </summary>
  public void UpdateTempPods()
  {
    // Old placeholders are destroyed first, so calling this again does not stack duplicates.
    foreach (CRobject tempPod in tempPods)
    {
      tempPod.RemoveAllChildren();
      tempPod.RemoveFromContainer();
    }
    tempPods.Clear();
    float x = 145f;
    float y = 158f;
    for (int i = 0; i < 6; ++i)
    {
      CRobject crObject1 = new CRobject();
      crObject1.setSprite("closedcargopod");
      CRobject crObject2 = new CRobject();
      crObject2.setSprite("closedcargopod");
      crObject2.alpha = 0.2f;
      if (i == 0)
      {
        this.tempPods.Add(crObject2);
        crObject2.x = x;
        crObject2.y = y;
        this.AddChild(crObject2);
      }
      else if (i == 1)
      {
        this.tempPods.Add(crObject2);
        crObject2.x = x + crObject2.width + 2f;
        crObject2.y = y;
        this.AddChild(crObject2);
      }
      else if (i == 2)
      {
        this.tempPods.Add(crObject2);
        crObject2.x = x;
        crObject2.y = y - 2f - crObject2.height;
        this.AddChild(crObject2);
      }
      else if (i == 3)
      {
        this.tempPods.Add(crObject2);
        crObject2.x = x + crObject2.width + 2f;
        crObject2.y = y - 2f - crObject2.height;
        this.AddChild(crObject2);
      }
      else if (i == 4)
      {
        this.tempPods.Add(crObject2);
        crObject2.x = x;
        crObject2.y = y - 4f - crObject2.height * 2f;
        this.AddChild(crObject2);
      }
      else if (i == 5)
      {
        this.tempPods.Add(crObject2);
        crObject2.x = x + crObject2.width + 2f;
        crObject2.y = y - 4f - crObject2.height * 2f;
        this.AddChild(crObject2);
      }
      crObject2.MoveToBack();
      this.AddChild(crObject1);
      crObject1.SetPosition(crObject2.GetPosition());
      crObject1.MoveToBack();
      crObject1.setShader(FShader.SolidColored);
      crObject1.setColor(Color.black);
      FLabel fLabel = new FLabel("emulogic", "Ship " + i + "\nCargo Slot");
      fLabel.color = Color.black;
      this.tempPods[i].AddChild(fLabel);
    }
  }

  public void RemoveAPod()
  {
    IUICargoPod pod = pods[pods.Count - 1];
    if (pod == null)
      return;
    // Every item in the last pod gets updateStacks(-1) before the pod's list is cleared and the
    // pod is removed.
    foreach (CRInventoryItem crInventoryItem in pod.items)
      crInventoryItem.updateStacks(-1);
    pod.items.Clear();
    pod.RemoveAllChildren();
    pod.RemoveFromContainer();
    pods.RemoveAt(pods.Count - 1);
    --cargoPods;
  }

  /// <summary>
  /// The cell follows the count: pods 0 and 1 fill the top row, 2 and 3 the middle, 4 and 5 the
  /// bottom. Requests beyond six are ignored. The fifth pod takes its x from pods[0] and its row
  /// from pods[1], which match the placeholder grid while those pods stay in place.
  /// </summary>
  public void addACargoPod()
  {
    IUICargoPod pod = new IUICargoPod();
    float x = 145f;
    float y = 158f;
    if (cargoPods == 0)
    {
      this.pods.Add(pod);
      pod.x = x;
      pod.y = y;
      this.AddChild(pod);
      ++cargoPods;
    }
    else if (cargoPods == 1)
    {
      this.pods.Add(pod);
      pod.x = x + pod.width + 2f;
      pod.y = y;
      this.AddChild(pod);
      ++cargoPods;
    }
    else if (cargoPods == 2)
    {
      this.pods.Add(pod);
      pod.x = x;
      pod.y = y - 2f - pod.height;
      this.AddChild(pod);
      ++cargoPods;
    }
    else if (cargoPods == 3)
    {
      this.pods.Add(pod);
      pod.x = x + pod.width + 2f;
      pod.y = y - 2f - pod.height;
      this.AddChild(pod);
      ++cargoPods;
    }
    else if (cargoPods == 4)
    {
      this.pods.Add(pod);
      pod.x = pods[0].x;
      pod.y = pods[1].y - 4f - pods[1].height * 2f;
      this.AddChild(pod);
      ++cargoPods;
    }
    else
    {
      if (cargoPods != 5)
        return;
      this.pods.Add(pod);
      pod.x = x + pod.width + 2f;
      pod.y = y - 4f - pod.height * 2f;
      this.AddChild(pod);
      ++cargoPods;
    }
  }
}
