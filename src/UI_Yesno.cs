/*
 * Shows a yes/no dialog as a static singleton: creating one closes any open dialog (playing
 * "ui_down") and then plays "ui_up". Callers poll IsYes and IsNo after the static Update has
 * refreshed the buttons. The dialog can also hold a pending item move, a source slot and a target
 * slot. IsDecidingAugment reports whether that move involves an upgrade item, and SetItemToNewSlot
 * carries it out.
 */
using UnityEngine;

public class UI_Yesno : UIBox
{
	private static UI_Yesno instance;
	
	private CRTextBox textbox;
	
	public UIButton yesButton;
	public UIButton noButton;
	public bool dragger;
	public UIItemSlot itemToDecide;
	public UIItemSlot SlotToUse;
	public UIItemSlot itemToDelete;
	public UI_Yesno(string title, string detail, bool oktoDrag)
	{
		dragger = oktoDrag;
		Clear();
		instance = this;
		bool drag = oktoDrag;
		SetupUIBox(90,72,false,true,drag,false);
		AddTitle(title);
		textbox = new CRTextBox(1,4,14,0.1f,FLabelAlignment.Left,false);//gap = 12 for 100 and 14 = 90
		textbox.x = (-width/2) +5;
		textbox.top = (height/2)-15;
		AddChild(textbox);
		textbox.NewMessage(detail);
		
		
		yesButton = new UIButton("ui_button_20x10");
		noButton = new UIButton("ui_button_20x10");
		yesButton.AddLabel("YES");
		noButton.AddLabel("NO");
		yesButton.y = (-height/2)+8+(yesButton.height/2);
		yesButton.x = (-width/2)+(yesButton.width/2) + 10;
		noButton.y = yesButton.y;
		noButton.x = (width/2) - (noButton.width/2) - 10;
		// stickyClick is set on both buttons so that callers polling IsYes or IsNo can see the
		// click.
		yesButton.stickyClick = true;
		noButton.stickyClick = true;
		AddChild(yesButton);
		AddChild(noButton);
		yesButton.SetOriginalColor(CRUtils.HexToColor(CRUtils.DBnavy()));
		noButton.SetOriginalColor(CRUtils.HexToColor(CRUtils.DBnavy()));
		
		
		CRSoundManager.playSoundEffect("ui_up");
	}
	public static bool HasItemToDelete()
	{
		if(instance != null && instance.itemToDelete != null)
		{
			return true;
		}
		return false;
	}
	public void SetYes()
	{
		
			yesButton.SetClicked();
			yesButton.stickyClick = true;
		
	}
	public static bool ClickingInBounds()
	{
		if(instance != null)
		{
			if(instance.container != null)
			{
				if(instance.boundingBox().Contains(instance.container.GetLocalMousePosition()))
				{
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Both this and ClearItemToDecide need an open dialog.
	/// </summary>
	public static void AddItemToDecide(UIItemSlot item, UIItemSlot goalSlot)
	{
		instance.itemToDecide = item;
		instance.SlotToUse = goalSlot;
	}
	public static void ClearItemToDecide()
	{
		instance.itemToDecide = null;
		instance.SlotToUse = null;
	}
	/// <summary>
	/// True only when both slots are set and the source item is an upgrade.
	/// </summary>
	public static bool IsDecidingAugment()
	{
		if(instance.itemToDecide != null &&
			instance.SlotToUse != null &&
			instance.itemToDecide.item != null &&
			instance.itemToDecide.item.isUpgrade == true)
		{
			Debug.Log("deciding");
			return true;
		}
		
		return false;
	}
	/// <summary>
	/// Copies the item into the target slot, empties the source, then forgets both slots. It
	/// requires both slots and the source item to be set.
	/// </summary>
	public static void SetItemToNewSlot()
	{
		instance.SlotToUse.SetItem(instance.itemToDecide.item);
		instance.itemToDecide.ClearItem();
		ClearItemToDecide();
	}
	public static bool IsYes()
	{
		if(instance != null)
		{
			if(instance.yesButton.Clicked() == true)
			{
				return true;
			}
		}
		return false;
	}
	public static bool IsNo()
	{
		if(instance != null)
		{
			if(instance.noButton.Clicked() == true)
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
	
	public static void Update()
	{
		if(instance != null)
		{
			instance.UpdateMethod();
		}
	}
	public static UI_Yesno GetInstance()
	{
		return instance;
	}
	public void UpdateMethod()
	{
		// The close button ends the dialog before drag handling or the button updates run this
		// frame.
		if(XButtonClicked == true)
		{
			Clear();
			return;
		}
		if(dragger == true)
		{
			HandleDrag();
		}
		
		textbox.update();
		// The buttons are updated with the dialog's own sort depth, truncated to an integer.
		yesButton.Update((int)sortZ);
		noButton.Update((int)sortZ);
	}
	public static void Clear()
	{
		if(instance != null)
		{
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;
			CRSoundManager.playSoundEffect("ui_down");
		}
	}
}
