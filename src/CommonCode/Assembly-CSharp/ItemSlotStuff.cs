/*
 * An equipment or storage slot for dragging items with the mouse, built on static state that every
 * slot shares: snaggedSlot is the slot whose item is currently held, and entry is a station
 * placement preview for the ship tech view. A left press inside a slot snags its item onto the
 * stage, and HandleHeldItem keeps it under the mouse. On the release frame each slot's Update
 * tests its own case in turn: heal or repair, a move into an empty slot, a stack merge, a station
 * taken from the ship, or a swap. An item still held after the release is put back in its source
 * slot, which may offer to destroy it through a yes/no dialog; Update consumes that dialog's
 * answer first. CanEquipItem filters items by the require flags, and SetItem parents an item to a
 * slot.
 */
using System;
using System.Linq;
using UnityEngine;

public class UIItemSlot : UIBox {
	//Snagged slot is the slot currently holding the item the mouse has grabbed
	//Entry is used to snag items from the station tech view
	private static UIItemSlot snaggedSlot;
	private static StationEntry entry;
	//requires including the correct types of items
	public bool requiresShipGun;
	public bool requiresPlayerGun;
	public bool requiresArmor;
	public bool requiresStation;
	public bool onlyOne; //the granularity piece, decreases stack count by 1
	public bool requiresHelmetArmor;
	public bool requiresAugment;
	public bool requiresChestArmor;
	public bool requiresLegArmor;
	public bool noGrabbing; //unable to snag
	public bool isInventorySlot;
	public bool isCrewSlot;
	public bool lockOut;
	public CRInventoryItem item;
	private CRobject statusSprite;
	public int cargoPod; //for station storage, which pod does this item reside in?
	public int slot; //which of the 4 slots?
	public UIItemSlot(){
		SetupUIBox(36,36,false,false,false,false);
	}
	/// <summary>
	/// The icon is added to the slot's container rather than to the slot, so the slot must already
	/// be placed in a container. Any visible highlight is hidden.
	/// </summary>
	public void LockOut(){
		//an icon appears over the slot indicating it is inaccessible
		statusSprite = new CRobject();
		statusSprite.setSprite("icon_notallowed");
		container.AddChild(statusSprite);
		statusSprite.SetPosition(GetPosition());
		lockOut = true;
		if (highlight != null && highlight.alpha > 0){
			highlight.alpha = 0;}
	} 
	
	public void ClearStatusSprite(){
		//move down slightly and remove from display
		if (statusSprite != null){
			statusSprite.y += 100;
			if (statusSprite.container != null){
				statusSprite.container.RemoveChild(statusSprite);}
			statusSprite.RemoveFromContainer();
			statusSprite.RemoveAllChildren();
		}
	}
	
	public void ClearLockout(){
		//remove from display and lower the lockout flag
		lockOut = false;
		ClearStatusSprite();
	}
	
	public void DoubleCheckLockoutIcons(){
		//sometimes, the icons get stuck. Never been caught, so this attempts to prevent it
		ClearStatusSprite();
	}
	
	public static bool ItemGrabbed(){
		//mouse grabbed
		if (snaggedSlot != null){
			return true;}
		return false;
	}
	
	public bool Snagged(){
		//is the snagged item on this specific slot?
		if (snaggedSlot == this){
			return true;}
		return false;
	}
	
	/// <summary>
	/// A slot with no require flags accepts every item. Each flag that is set adds one condition,
	/// and the item must meet all of them.
	/// </summary>
	public bool CanEquipItem(CRInventoryItem i){
		//can this slot hold this item?
		if (requiresShipGun && !i.isEquipment()){
			return false;}
		if (requiresHelmetArmor && !i.isHeadPeice){
			return false;}
		if (requiresChestArmor && !i.isChestPeice){
			return false;}
		if (requiresLegArmor && !i.isLeggings){
			return false;}
		if (requiresAugment && !i.isUpgrade){
			return false;}
		if (requiresPlayerGun && !i.isPlayerGun){
			return false;}
		return true;
	}
	
	public void Update(bool canClick){ //canClick is for doubling mice
		
		// A locked-out slot ignores all input, including drops aimed at it.
		if (lockOut){
			return;}
		
		// While a destroy dialog is pending, every slot returns here, which blocks drag handling.
		// A yes removes the dialog's slot item from display and from the inventory, then empties
		// that slot.
		if (UI_Yesno.Active() && UI_Yesno.HasItemToDelete()){
		//if we need to double check after dropping an item
			if (UI_Yesno.IsNo()){
				UI_Yesno.Clear();					
			}else if (UI_Yesno.IsYes()){
				UI_Yesno.GetInstance().itemToDelete.item.RemoveAllChildren();
				UI_Yesno.GetInstance().itemToDelete.item.RemoveFromContainer();
				UI_Inventory.RemoveItemFromInventory(UI_Yesno.GetInstance().itemToDelete.item);
				UI_Yesno.GetInstance().itemToDelete.item = null;
				UI_Yesno.Clear();}
			if (CrewmenManager.onPlanet){
				UI_Yesno.Update();}
			return;}

		
		//red highlight if the mouse isn't able to snag the item
		UpdateHighlight();
			
		// A snag needs a free mouse (nothing held), an item in this slot, the pointer inside the
		// box and grabbing allowed. The item moves to the stage at sortZ 1000 so it draws above
		// the UI, and the left click is registered with MouseManager as used.
		if (Input.GetMouseButtonDown(0)){
			if (canClick && GetHeldItem() == null && item != null){
				if (boundingBox().Contains(container.GetLocalMousePosition()) && !noGrabbing){
					CRSoundManager.playSoundEffect("click");
					snaggedSlot = this;
					MouseManager.registerLeftUsed();
					snaggedSlot.item.sortZ = 1000;
					snaggedSlot.item.RemoveFromContainer();
					Futile.stage.AddChild(snaggedSlot.item);
	
				}
		}
			
		}
		
		// While the left button is held, the method always returns here, so the release handling
		// below runs only on frames where the button is up.
		if (Input.GetMouseButton(0)){
				if (snaggedSlot != null && CanEquipItem(snaggedSlot.item)){
					FlashHighlight();
				}
			// A right-button release over another slot peels one item off the held stack. On an
			// empty slot it makes a fresh single copy, so 4 held become 3 held plus 1 placed. On a
			// slot with the same saveName that is below maxStack, one item moves across. The held
			// stack must have more than one item.
			if (Input.GetMouseButtonUp(1)){ //right mouse, trying to peel a stack
				if (snaggedSlot != null && snaggedSlot != this){
		
				if (boundingBox().Contains(container.GetLocalMousePosition())){
					if (item == null){
						if (snaggedSlot.item.numberInStack > 1 && CanEquipItem(snaggedSlot.item)){
							CRInventoryItem i = MasterItemGenerator.GenerateInventoryItemByString(snaggedSlot.item.saveName);
							SetItem(i);
							snaggedSlot.item.updateStacks(-1);
							return;}}
					else{
						if (snaggedSlot.item.numberInStack > 1 && item.saveName == snaggedSlot.item.saveName && item.numberInStack < item.maxStack){
							snaggedSlot.item.updateStacks(-1);
							item.updateStacks(1);
							return;}
					}
					

				}
				}
		}
			return;}
		
			if (Input.GetMouseButtonUp(0)){
				
				if (snaggedSlot != null && snaggedSlot.item != null && entry == null && UI_Space_Ship.Active() && UI_Space_Ship.HOveringTechView() && snaggedSlot.item == item && snaggedSlot.item.isaStation() && entry != null && entry.foundSpot && UI_Space_Ship.CanAdjust()){
				//*******
				//*******
				//*******
				//TRYING TO UPGRADE A STATION
				//*******
				//*******
				//*******
				item.RemoveFromContainer();
					item = null;
					ClearEntry();
				}
				else if (snaggedSlot != null && snaggedSlot.item != null && snaggedSlot.item.heals && !snaggedSlot.item.isSpaceOnly() && UI_Space_Crew.Active() && UI_Space_Crew.IsHoveringCrewArmorBox()){
				//*******
				//*******
				//*******
				//USING AN ITEM ON A Crew member to heal
				//*******
				//*******
				//*******
					UI_Space_Crew.HealCrewmanForAmount(snaggedSlot.item.healAmount);
					// If the held stack has several items it loses one and returns to its source
					// slot, so 3 becomes 2. A single item is removed from the inventory and the
					// source slot is emptied.
					if (snaggedSlot.item.numberInStack > 1){
						snaggedSlot.item.updateStacks(-1);
						snaggedSlot.AddChild(snaggedSlot.item);
						snaggedSlot.item.SetPosition(Vector2.zero);
						snaggedSlot = null;
					}
					else{
						snaggedSlot.item.RemoveAllChildren();
						snaggedSlot.item.RemoveFromContainer();
					
						UI_Inventory.RemoveItemFromInventory(snaggedSlot.item);
						snaggedSlot.item = null;
						snaggedSlot = null;}
				}else
				
			
				if (snaggedSlot != null && snaggedSlot.item != null && snaggedSlot.item.heals && snaggedSlot.item.isSpaceOnly() && UI_Space_Ship.Active() && UI_Space_Ship.HOveringTechView() && UI_Space_Ship.CanAdjust()){
					
					//*******
					//*******
					//*******
					//USING AN ITEM ON A SHIP TO REPAIR IT
					//*******
					//*******
					//*******
					
					UI_Space_Ship.HealShipForAmount(snaggedSlot.item.healAmount);
					if (snaggedSlot.item.numberInStack > 1){
						snaggedSlot.item.updateStacks(-1);
						snaggedSlot.AddChild(snaggedSlot.item);
						snaggedSlot.item.SetPosition(Vector2.zero);
						snaggedSlot = null;
					}
					else{
						if (snaggedSlot.item != null){
						snaggedSlot.item.RemoveAllChildren();
						snaggedSlot.item.RemoveFromContainer();
					
						UI_Inventory.RemoveItemFromInventory(snaggedSlot.item);
						snaggedSlot.item = null;
						snaggedSlot = null;
						UnityEngine.Debug.Log("removed it");}}}
				else{
					//*******
					//*******
					//*******
					//MOVING AN ITEM TO OPEN SLOT
					//*******
					//*******
					//*******
					if (snaggedSlot != null && item == null){
				
				if (boundingBox().Contains(container.GetLocalMousePosition())){

				if (CanEquipItem(snaggedSlot.item)){
				
					// An augment dropped on a crew slot is refused with an alert, and stays held,
					// if the crewman already has a shield, a zap zat or a srill, or is flagged
					// nosrill. Otherwise the item is hidden, the hold is released and both slots
					// go to a confirm dialog, so nothing moves until the player answers.
					if (snaggedSlot.item.isUpgrade && requiresAugment && UI_Space_Crew.Active()){
						if (MasterItemGenerator.GenerateUpgradeByString(snaggedSlot.item.stringForItem()).isShield && UI_Space_Crew.GetCurrentCrewman().shield != null){
							UI_Alert.NewAlert("DOUBLE", "This crewmen already has a Shield");
							return;}
						
						if (MasterItemGenerator.GenerateUpgradeByString(snaggedSlot.item.stringForItem()).isZapZat && UI_Space_Crew.GetCurrentCrewman().pet != null){
							UI_Alert.NewAlert("DOUBLE", "This crewmen already has a zap zat");
							return;}
						
						if (MasterItemGenerator.GenerateUpgradeByString(snaggedSlot.item.stringForItem()).isKrill && UI_Space_Crew.GetCurrentCrewman().krill != null){
							UI_Alert.NewAlert("DOUBLE", "This crewmen already has a Srill");
							return;}
						if (MasterItemGenerator.GenerateUpgradeByString(snaggedSlot.item.stringForItem()).isKrill && UI_Space_Crew.GetCurrentCrewman().nosrill){
							UI_Alert.NewAlert("INCOMPATIBLE", "This crewman can't equip the srill");
							return;}
						
					UI_Yesno yesno = new UI_Yesno("EQUIP?", "WARNING: augments may only be used once, and can't be removed! ", false);
						UI_Space_Crew.GetInstance().AddChild(yesno);
						yesno.sortZ = 100;
						yesno.itemToDecide = snaggedSlot;
						yesno.SlotToUse = this;
					snaggedSlot.item.isVisible = false;
				snaggedSlot = null;
				entry = null;
							Debug.Log("found it");
						return;}
					
					// An onlyOne slot takes a fresh single copy while the held stack keeps the
					// rest, so 5 becomes 4 held plus 1 here. snaggedSlot stays set, so the
					// remainder is still being dragged.
					if (onlyOne && snaggedSlot.item.numberInStack > 1){
						snaggedSlot.item.updateStacks(-1);
						CRInventoryItem i = MasterItemGenerator.GenerateInventoryItemByString(snaggedSlot.item.saveName);
						SetItem(i);
					CRSoundManager.playSoundEffect("click");
				}
				else{
					// The source slot and the static hold are cleared before SetItem, so the item
					// is owned by exactly one slot.
					CRInventoryItem i = snaggedSlot.item;
					snaggedSlot.item = null;
					snaggedSlot = null;	
					entry = null;		
						SetItem(i);
				CRSoundManager.playSoundEffect("click");
					}
				
					
				}else{
					ClearEntry();
					if (entry != null){
						entry.RemoveAllChildren();
						entry.RemoveFromContainer();}
					if (snaggedSlot != null && snaggedSlot.item != null){
					snaggedSlot.item.isVisible = true;
					snaggedSlot.item.SetPosition(Vector2.zero);
					snaggedSlot.item.sortZ = 2;
					snaggedSlot.item.RemoveFromContainer();
					snaggedSlot.AddChild(snaggedSlot.item);}
					entry = null;
					snaggedSlot = null;}
					if (entry != null){
						ClearEntry();}
					// The return stops the stacking, station and swap cases from also running for
					// this same slot.
					return;}
					}
					//*******
					//*******
					//*******
					//STACKING ONTOP OF ANOTHER ITEM
					//*******
					//*******
					//*******
					if (snaggedSlot != null && snaggedSlot != this && snaggedSlot.item != null && item != null){
						if (item.saveName == snaggedSlot.item.saveName && item.numberInStack + snaggedSlot.item.numberInStack <= item.maxStack){
							if (boundingBox().Contains(container.GetLocalMousePosition())){
								item.updateStacks(snaggedSlot.item.numberInStack);
								snaggedSlot.item.RemoveAllChildren();
								snaggedSlot.item.RemoveFromContainer();
								UI_Inventory.RemoveItemFromInventory(snaggedSlot.item);
								snaggedSlot.ClearItem();
								snaggedSlot = null;}}}
					//*******
					//*******
					//*******
					//TAKING A STATION FROM THE SHIP
					//*******
					//*******
					//*******
					
					
					if (UI_Space_Ship.GetEntry() != null){
						
						if (item == null){
						if (boundingBox().Contains(container.GetLocalMousePosition())){
							CRInventoryItem im = MasterItemGenerator.GenerateInventoryItemByString(UI_Space_Ship.GetEntry().currentStation.inventoryItemString);
							if (im != null && CanEquipItem(im)){
								UI_Space_Ship.TookEntry();
					SetItem(im);
						
						CRSoundManager.playSoundEffect("click");}
						}}
				}else
					//*******
					//*******
					//*******
					//SWAPPING WITH ANOTHER ITEM
					//*******
					//*******
					//*******
					if (snaggedSlot != null && snaggedSlot.item != null && item != null && CanEquipItem(snaggedSlot.item) && snaggedSlot.CanEquipItem(item)){
						if (boundingBox().Contains(container.GetLocalMousePosition())){
							// When this is an onlyOne slot and the held stack has several items,
							// this slot's current item goes back to the inventory and a single
							// copy of the held item takes its place. A full inventory blocks this
							// with an alert.
							if (onlyOne && snaggedSlot.item.numberInStack > 1){
							Debug.Log("one off the top");
							if (UI_Inventory.InventoryFull()){
								UI_Alert.NewAlert("", "Inventory full");}
							else
							{
								UI_Inventory.AddItemButCheckStack(item);
								CRInventoryItem im = MasterItemGenerator.GenerateInventoryItemByString(snaggedSlot.item.saveName);
								
								snaggedSlot.item.updateStacks(-1);
								SetItem(im);}
							
							
							}else{
							Debug.Log("straight swap ");
							
							CRInventoryItem iref = snaggedSlot.item;
							CRInventoryItem iref2 = item;
							snaggedSlot.SetItem(iref2);
							SetItem(iref);

						}
							CRSoundManager.playSoundEffect("click");
						}}
				}
			}
					else{ //destroying the item being held...
						if (snaggedSlot != null && snaggedSlot == this){
							ClearEntry();
							if (snaggedSlot != null && snaggedSlot.item != null){
								
									// The destroy dialog opens only when the pointer is off the
									// space and planet UI. Its answer is handled at the top of
									// Update on later frames.
									if (!UI_Space.HoveringUI() && !UI_Planets.Hovering()){
									UI_Yesno yesno = new UI_Yesno("DESTROY", "Destroy "+snaggedSlot.item.itemName+"? You cannot undo this action", true);
									yesno.itemToDelete = snaggedSlot;
									Futile.stage.AddChild(yesno);
									yesno.sortZ = 100;}
								snaggedSlot.item.isVisible = true;
								snaggedSlot.item.SetPosition(Vector2.zero);
								snaggedSlot.item.sortZ = 2;
								snaggedSlot.item.RemoveFromContainer();
								snaggedSlot.AddChild(snaggedSlot.item);}
							entry = null;
							snaggedSlot = null;}}
							if (entry != null){
								ClearEntry();}
		

	}
	
	public static StationEntry GetEntry(){
		return entry;
	}
	
	public static bool HasEntry(){
		
		if (entry != null){
			return true;}
		return false;
	}
	
	/// <summary>
	/// Requires a snagged slot holding an item, because both are used without checks. It drops the
	/// preview reference and puts the held item back in its source slot.
	/// </summary>
	public static void ClearEntryClearSnagged(){
		entry = null;
					snaggedSlot.item.isVisible = true;
					snaggedSlot.item.SetPosition(Vector2.zero);
					snaggedSlot.item.sortZ = 2;
					snaggedSlot.item.RemoveFromContainer();
					snaggedSlot.AddChild(snaggedSlot.item);
					entry = null;
					snaggedSlot = null;
	}
	
	/// <summary>
	/// Moves the held item to the stage and onto the mouse position. For a station over the ship
	/// view while adjustable, one StationEntry preview is created and the item is hidden; moving
	/// off the ship view shows the item again. A held item with no container ends the hold. The
	/// preview follows the mouse except while the tech view is hovered.
	/// </summary>
	public static void HandleHeldItem(){
		if (snaggedSlot != null && snaggedSlot.item != null){
			if (snaggedSlot.item.isaStation() && UI_Space_Ship.Active() && UI_Space_Ship.CanAdjust()){
				if (UI_Space_Ship.Hovering()){
				if (entry == null){
					entry = new StationEntry(snaggedSlot.item);
					entry.sortZ = 1000;
					snaggedSlot.item.isVisible = false;
					Futile.stage.AddChild(entry);
				}}
				else
					if (!snaggedSlot.item.isVisible){
					snaggedSlot.item.isVisible = true;
					}
					
			}
			
			if (snaggedSlot.item.container == null){
				snaggedSlot = null;
				return;
				}
			if (snaggedSlot.item.container != Futile.stage){
				snaggedSlot.item.RemoveFromContainer();
				Futile.stage.AddChild(snaggedSlot.item);
				
			}
				
			Vector2 pos = Futile.stage.GetLocalMousePosition();
			snaggedSlot.item.x = pos.x;
			snaggedSlot.item.y = pos.y;
			if (entry != null && !UI_Space_Ship.HOveringTechView()){
			entry.x = pos.x;
			entry.y = pos.y;}
		}
	}
	
	/// <summary>
	/// Acts only when the preview belongs to this slot's item and sits on the stage. If it found a
	/// spot and the ship UI is active, the station is installed and one item is spent: a stack of 1
	/// empties the slot and leaves the inventory, while a larger stack drops by one. In every other
	/// case that passes the first check, the preview is removed and discarded.
	/// </summary>
	private void ClearEntry(){
		if (entry != null && item != null && entry.GetItem() != null && entry.GetItem() == item && entry != null && entry.container == Futile.stage){
			if (entry.foundSpot && UI_Space_Ship.Active()){
						UI_Space_Ship.InstallStation(entry);
						
						if (item.numberInStack <= 1){
							item.RemoveFromContainer();
							ClearItem();
							UI_Inventory.RemoveItemFromInventory(entry.GetItem());}
						else{
						item.updateStacks(-1);}
						
					
							entry = null;
					return;
					}
						
		entry.RemoveAllChildren();
		entry.RemoveFromContainer();
		entry = null;}}
	
	/// <summary>
	/// Slots that are not inventory slots take the item out of the inventory list. The item is
	/// centred, made visible and given hover text, and it records this slot's slot and cargoPod
	/// numbers.
	/// </summary>
	public void SetItem(CRInventoryItem newItem){
		//set the item in the slot to this new receiving item
		if (!isInventorySlot){
			UI_Inventory.RemoveItemFromInventory(newItem);}
		newItem.RemoveFromContainer();
		item = newItem;
		AddChild(item);
		item.x = 0;
		item.y = 0;
		item.isVisible = true;
		item.hoverInfo = item.itemName+" - "+item.detailString;
		item.slot = slot;
		item.containerIndex = cargoPod;
	}
	
	public static CRInventoryItem GetHeldItem(){
		//returns currently held item, used for dragging and dropping
		if (snaggedSlot != null){
			return snaggedSlot.item;}
		return null;		
	}
	
	public bool HasItem(){ //is there an item in this slot?
		if (item != null){
			return true;}
		return false;
	}
	
	public void ClearItem(){ //remove item, does not remove from inventory or otherwise dispose
		item = null;
	}
	
}
