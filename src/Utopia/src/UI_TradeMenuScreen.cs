/*
 * Runs a trade window for a market, shipyard or crew-hire stand, built as a UIBox with portrait,
 * text and answer sub-panels. Only one window lives at a time, in a static instance. The caller
 * fills the stand's stock through a populate method and then calls the static Update each frame,
 * which handles hover, scrolling, tab switching and clicks. Two BuySellobject lists back the
 * answer panel: stationsItems holds what the stand offers and shipsSellObjects holds what the
 * player can sell, and isShowingBuy picks which one is laid out and clicked. A row click stores
 * its index in itemToWorkWith, and the action buttons apply HandleBuySignal or HandleSellSignal to
 * that index, moving money and stock through the inventory, ship and crew managers.
 */
using System.Collections.Generic;

using UnityEngine;

using System;
using UnityEngine.SocialPlatforms;


public class UI_Trade : UIBox{

	public UIBox portraitWindow;
	public UIBox textWindow;
	public UIBox answerWindow;

	public CRTextBox textBox;

	/// <summary>
	/// Raised after a sale; updateIt then rebuilds and redisplays the sell list and lowers it
	/// again.
	/// </summary>
	private bool soldAnItem = false;
	private bool populateSellList = false;

	public bool noClicking = false;
	/// <summary>
	/// One-shot 10x and 100x purchase flags set by the buy10 and buy100 clicks; HandleBuySignal
	/// copies them to locals and lowers them before any early return.
	/// </summary>
	public bool buyten = false;
	public bool buyhundred = false;
	/// <summary>
	/// Raised by a buy or a partial-stack sale so the same mouse press does not also reach
	/// checkForClick and drop the selection; updateIt lowers it at the end of each pass, and
	/// checkForClick lowers it when it swallows a click.
	/// </summary>
	public bool dontDeclick = false;


	/// <summary>
	/// Single live window; the constructor clears any earlier one before taking this slot.
	/// </summary>
	private static UI_Trade instance = null;
	/// <summary>
	/// Refreshed every frame from the window's position, so the next window opened returns to the
	/// same place.
	/// </summary>
	public static Vector2 lastSpot  = Vector2.zero;

	public static float hheight = 0;
	public static float wwidth = 0;

	/// <summary>
	/// Holds the npc and then the player, filled by AddNPCS.
	/// </summary>
	List<CRactor>npcs;
	UI_ShipRepair repairscreen = null;

	List<string> itemsWanted;
	List<BuySellobject> stationsItems;
	List<BuySellobject> shipsSellObjects;

	/// <summary>
	/// moveItemList and the show methods mark rows selectedIndex through selectedIndex + maxSelect
	/// as visible, so up to seven rows show at once.
	/// </summary>
	int maxSelect = 6;
	/// <summary>
	/// Index of the first shown row in whichever list is displayed; moveItemList clamps it to
	/// 0..Count - maxSelect.
	/// </summary>
	int selectedIndex;

	UIButton upArrow;
	UIButton downArrow;

	CRobject buyOrSellBTN;
	CRobject selAllbtn;
	CRobject buy10;
	CRobject buy100;

	FAtlasElement buyElement;
	FAtlasElement sellElement;

	List<FSprite> inventoryImages;

	bool sellAll = false;

	Vector2 imagePoint;

	FLabel wantedOrNo;
	FLabel dylabel;

	int prevDy = 0;

	/// <summary>
	/// 999 means no row is selected; any other value indexes stationsItems in buy view or
	/// shipsSellObjects in sell view, and it is set back to 999 once its row is removed.
	/// </summary>
	int itemToWorkWith = 999;
	int prevToWorkWith = 999;

	public string currentRacial = "human";

	public bool isShip = false;
	public bool isItems = false;
	public bool isHIres = false;

	CRobject staticEffect;

	UIButton button1;
	UIButton button2;
	UIButton button3;

	NPC seller;

	/// <summary>
	/// True while the stand's stock is shown, false while the player's own items or fleet are
	/// shown.
	/// </summary>
	bool isShowingBuy = true;
	
	/// <summary>
	/// Builds a 320x200 box with a 102x113 portrait panel at the top left, a 218x113 text panel at
	/// the top right and a full-width answer panel 87 high along the bottom. The flags pick the
	/// mode: with neither isShipyard nor isCrew it is a market with buy and sell tabs, isShipyard
	/// adds a repairs tab, and isCrew shows no tabs.
	/// </summary>
	public UI_Trade(bool isShipyard, bool isTrade, bool isCrew, CRactor player, NPC npcd)
	{
		uniqueMouse = true;

		npcs = new List<CRactor>();

		isShowingBuy = true;

		// Removes any earlier window before this one becomes the instance, so only one trade
		// window stays on screen.
		Clear();
		instance = this;

		SetupUIBox(320, 200 , false, true, true, false);

		portraitWindow = new UIBox();
		portraitWindow.SetupUIBox(102, 113, true, true, false, false);
		portraitWindow.x = -width/2f + portraitWindow.width/2f;
		portraitWindow.y = height/2f - portraitWindow.height/2f - 10;
		AddChild(portraitWindow);

		portraitWindow.sortZ = 10f;

		textWindow = new UIBox();
		textWindow.SetupUIBox(218, 113, false, false, false, false);
		textWindow.x = width/2f - textWindow.width/2f;
		textWindow.y = portraitWindow.y;
		textWindow.sortZ = 5f;
		AddChild(textWindow);

		answerWindow = new UIBox();
		answerWindow.SetupUIBox(width, 87, false, false, false, false);
		answerWindow.sortZ = 4f;
		answerWindow.y = -height/2f + answerWindow.height/2f;
		AddChild(answerWindow);

		textBox = new CRTextBox(1, 11, 36, .1f, FLabelAlignment.Left);
		textBox.x = -textWindow.width/2f + 6f;
		textBox.top = textWindow.height/2f - 10f;
		textWindow.AddChild(textBox);

		if(!isCrew && !isShipyard){
			AddTitle("MARKET");
			button1 = new UIButton("ui_button_70x10");
			button1.AddLabel("MARKET");
			button1.SetHoverInfo("Items to Buy");
			isItems = true;
			button2 = new UIButton("ui_button_70x10");
			button2.SetHoverInfo("Items to Sell");
			button2.AddLabel("MY ITEMS");
			button1.SetOriginalColor(HexToColor(DBnavy()));
			button2.SetOriginalColor(HexToColor(DBnavy()));
		}else if(isShipyard){
			AddTitle("SHIPYARD");
			button1 = new UIButton("ui_button_70x10");
			button1.SetHoverInfo("Ships to Buy");
			button1.AddLabel("SHIPYARD");
			isShip = true;
			isItems = false;
			button2 = new UIButton("ui_button_70x10");
			button2.AddLabel("MY FLEET");
			button2.SetHoverInfo("Ships to Sell");
		
			button3 = new UIButton("ui_button_70x10");
			button3.AddLabel("REPAIRS");
			button3.SetHoverInfo("Repair a ship's armor");
			button1.SetOriginalColor(HexToColor(DBnavy()));
			button2.SetOriginalColor(HexToColor(DBnavy()));
			button3.SetOriginalColor(HexToColor(DBnavy()));
		}else if(isCrew){
			isHIres = true;
			AddTitle("HIRE");
		}
		
		if(button1 != null){

			// Tabs sit on the bottom-left edge, 5 px in and 7 px up, and the second and third tabs
			// share the first tab's row.
			button1.x = -width/2 + 5 + button1.width/2;
			button1.y = -height/2 + 7 + button1.height/2;

			button1.overrideHoverinfo = true;
			AddChild(button1);
		}
		if(button2 != null){
			button2.y = button1.y;
			button2.x -= 10;

			button1.overrideHoverinfo = true;
			AddChild(button2);
		}
		if(button3 != null){
			button3.y = button1.y;
			button3.x = -button1.x - 28;
			
			button1.overrideHoverinfo = true;
			AddChild(button3);
		}

		itemsWanted = new List<string>(); 
		hheight = height;
		wwidth = width;

		inventoryImages = new List<FSprite>();
		stationsItems = new List<BuySellobject>();
		shipsSellObjects = new List<BuySellobject>();

		upArrow = new UIButton("ui_button_16x16");
		upArrow.SetOriginalColor(HexToColor(DBnavy()));
		upArrow.AddUpArrow();
		// The scroll arrows stack at the right edge of the answer panel, each 7 px inside its top
		// or bottom.
		upArrow.y = answerWindow.height/2f - 7 - upArrow.height/2f;
		upArrow.x = width/2f - 20f;
		answerWindow.AddChild(upArrow);

		upArrow.sortZ = 2f;

		downArrow = new UIButton("ui_button_16x16");
		downArrow.AddDownArrow();
		downArrow.SetOriginalColor(HexToColor(DBnavy()));
		downArrow.y = -answerWindow.height/2f + 7 + downArrow.height/2f;
		downArrow.x = upArrow.x;
		answerWindow.AddChild(downArrow);

		downArrow.sortZ = 2f;

		// The action buttons start hidden, and populateOrHideItemImage shows whichever ones fit
		// the selected row. The buy/sell button swaps between the two atlas elements when the view
		// changes.
		buyOrSellBTN = new CRobject();
		buyOrSellBTN.setSprite("buyBTN");
		buyElement = Futile.atlasManager.GetElementWithName("buyBTN");
		sellElement = Futile.atlasManager.GetElementWithName("sellBTN");
		buyOrSellBTN.x = width/2f - 47f;
		buyOrSellBTN.y = answerWindow.height/2f - 6 - buyOrSellBTN.height/2f;
		answerWindow.AddChild(buyOrSellBTN);
		buyOrSellBTN.isVisible = false;

		selAllbtn = new CRobject();
		selAllbtn.setSprite("sellallBTN");
		answerWindow.AddChild(selAllbtn);
		selAllbtn.y = buyOrSellBTN.y - 3f - buyOrSellBTN.height;
		selAllbtn.isVisible = false;
		selAllbtn.x = buyOrSellBTN.x;

		buy10 = new CRobject();
		buy10.setSprite("buy10");
		answerWindow.AddChild(buy10);
		buy10.isVisible = false;
		// buy10 takes the sell-all slot, which is free in buy view because sell-all only shows in
		// sell view; buy100 sits one button height plus 3 px below it.
		buy10.SetPosition(selAllbtn.GetPosition());

		buy100 = new CRobject();
		buy100.setSprite("buy100");
		answerWindow.AddChild(buy100);
		buy100.isVisible = false;
		buy100.SetPosition(buy10.GetPosition());
		buy100.y -= 3f + buy100.height;

		imagePoint = Vector2.zero;
		wantedOrNo = new FLabel("emulogic", "");
		wantedOrNo.y = imagePoint.y - 35;
		portraitWindow.AddChild(wantedOrNo);
		wantedOrNo.sortZ = 100f;

		dylabel = new FLabel("emulogic", "DY: $" + 0);
		dylabel.color = HexToColor(DBcyan());
		dylabel.alignment = FLabelAlignment.Left;
		dylabel.x = -textWindow.width/2f + 6f;
		dylabel.y = -textWindow.height/2f + 15f;
		textWindow.AddChild(dylabel);

		// Overlays the portrait image; populateOrHideItemImage sets its alpha to 1 on each
		// selection and updateIt fades it back out.
		staticEffect = new CRobject();
		staticEffect.setSprite("trade_static");
		staticEffect.SetPosition(imagePoint);
		portraitWindow.AddChild(staticEffect);

		SetAsCurrentBox();


		CRSoundManager.playSoundEffect("ui_up");
		LoadCheck();


		// Backing sprite drawn behind all panels, offset by 2,1.
		secondaryDragger = new CRobject();
		secondaryDragger.setSprite("platbuyscreen");
		secondaryDragger.AddShadow();
		secondaryDragger.x += 2f;
		secondaryDragger.y += 1f;
		AddChild(secondaryDragger);
		secondaryDragger.MoveToBack();



		PROTECTSORTZVALUE = true;


		initialMovement = true;

		// The window is placed left of the screen at lastSpot's height, with lastSpot as
		// desiredPosition and initialMovement raised, and HandleInitialMovement in updateIt moves
		// it on from there.
		desiredPosition = lastSpot;
		Vector2 off = new Vector2(-Futile.screen.halfHeight - secondaryDragger.width/2f , lastSpot.y);
		SetPosition(off);


		origin = GetPosition();

	}


	public bool GetsDiscount(CRInventoryItem item){
		return false;

	}


	public void SetSellerNPCOnly(NPC sell){
		seller = sell;
	}



	/// <summary>
	/// Keeps npc and player in npcs, then shows clones of both in the portrait panel, facing each
	/// other and each 16 px plus its width from the centre: the player on the left facing right,
	/// the npc on the right facing left. In shipyard and hire modes the clones are hidden, because
	/// the panel then shows the selected ship or crewman.
	/// </summary>
	public void AddNPCS(CRactor npc, CRactor player){
		npcs.Clear();
		npcs.Add(npc);
		npcs.Add(player);

		CRactor npcActor = CrewGenerator.CloneActor(npc);
		npcActor.x = 16f + npcActor.width;
		npcActor.faceLeft();
		npcActor.standanim();
		portraitWindow.AddChild(npcActor);

		CRactor playerActor = CrewGenerator.CloneActor(player);
		playerActor.x = -16f - playerActor.width;
		playerActor.faceRight();
		playerActor.standanim();
		portraitWindow.AddChild(playerActor);

		if(isShip || isHIres){
			npcActor.isVisible = false;
			playerActor.isVisible = false;
		}

	}




	/// <summary>
	/// True only while a window exists and the mouse, in its container's space, lies inside its
	/// bounding box.
	/// </summary>
	public static bool Hovering(){

		if(instance != null){
			if(instance.boundingBox().Contains(instance.container.GetLocalMousePosition())){
				return true;
			}
		}

		return false;
	}

	public List<BuySellobject>getItems(){
		return stationsItems;
	}

	/// <summary>
	/// Tears down the live window with the close sound and empties the slot; does nothing when no
	/// window is open.
	/// </summary>
	public static void Clear(){
		if(instance != null){
			CRSoundManager.playSoundEffect("ui_down");
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;
		}
	}

	public static bool active(){
		if(instance != null){
			if(instance.isVisible){
				return true;
			}
		}
		return false;
	}



	/// <summary>
	/// Switches to the stand's stock only if the sell view is showing, and hides the action button.
	/// </summary>
	void HandleBuySignalRelease(){
		if(!isShowingBuy){
			showItemsTobuy();
			buyOrSellBTN.isVisible = false;
		}
	}



	/// <summary>
	/// Rebuilds the player's list before showing it, so it matches the current inventory or fleet.
	/// </summary>
	void HandleSellSignalRelease(){
		if(isShowingBuy){
			populateShipSellList();
			showItemsToSell();
			buyOrSellBTN.isVisible = false;
		}
	}

	/// <summary>
	/// Sends the action button to a buy or a sell of the selected row, and does nothing while the
	/// selection is 999. After a sale that removed the row, dontDeclick is false, so the selection
	/// and preview are cleared; a partial-stack sale keeps the row selected.
	/// </summary>
	void handleBuyOrSellClick(){


		if(itemToWorkWith != 999){


			if(isShowingBuy){
				HandleBuySignal();
			}else{
				
				
				shipsSellObjects[itemToWorkWith].getShip();
				
				HandleSellSignal();
				
				if(!dontDeclick){
					
					itemToWorkWith = 999;
					
					populateOrHideItemImage();
				}
				
			}	
		}

	}

	/// <summary>
	/// Sells the selected row of shipsSellObjects, and only in sell view. The price is getSellPrice
	/// for one unit, or under sell-all the sum of the per-unit prices over the stack, then reduced
	/// by the percent from getPercentDemandDiscount. Example: a 200 sale with two other stand rows
	/// of the same save name gets 10, so floor(200 * 0.10) = 20 comes off and 180 is paid.
	/// </summary>
	void HandleSellSignal(){
		if(!isShowingBuy){
			
			buyten = false;
			buyhundred = false;


			// Random.Range with int bounds returns 0 to 3, and clamping gives 1 to 3 with 0 folded
			// into 1, so MoneyCollect_01 plays half the time.
			string sone = "MoneyCollect_0";
			int carandi = UnityEngine.Random.Range(0, 4);
			if(carandi < 1){
				carandi = 1;
			}else if(carandi > 3){
				carandi = 3;
			}
			CRSoundManager.playSoundEffect(sone + carandi);
			
			BuySellobject item = shipsSellObjects[itemToWorkWith];

			int priceChange = 0;

			// The ship at index 0 is the one the player landed in; selling it is refused with a
			// message before any state changes.
			if(item.getShip() != null){
				if(item.getShip() == ShipManager.getShipByIndex(0)){
					List<string> newStrings = new List<string>();
					newStrings.Add("You can't sell the ship you landed in");
					newMessage(newStrings);
					return;
				}
			}

			int discount = 0;
			
			// sell item

			if(item != null){
				if(item.getItem() != null){
					
					
					float discPercent = getPercentDemandDiscount(shipsSellObjects[itemToWorkWith]);
					if(discPercent > 0){
						discount = (int)discPercent;
					}

					// A single unit removes the item and lets the selection clear. A larger stack
					// loses one unit and stays selected, while sell-all prices each unit, empties
					// the stack and removes the item.
					if(item.getItem().numberInStack <= 1){

						UI_Inventory.RemoveItemFromInventory(item.getItem());

						dontDeclick = false;

					}else{
						dontDeclick = true;

						if(!sellAll){
							item.getItem().updateStacks(-1);
							item.updateLabelWithNewStack();
						}else{
							int rete = item.getItem().numberInStack;
							for(int i = 0; i < rete; i++){

								priceChange += item.getSellPrice(1.0f, getItemWantedprecent(item));

								item.getItem().updateStacks(-1);
							}

							item.getItem().updateStacks(-1);
							item.updateLabelWithNewStack();

							UI_Inventory.RemoveItemFromInventory(item.getItem());

							dontDeclick = false;
						}


					}
					


				}else if(item.getShip() != null){
					
					// A sold ship leaves boughtShips and ShipManager, then goes back into
					// boughtShips with the save name "delete". The fleet limit in HandleBuySignal
					// and populateShipSellList both skip entries with that name.
					foreach(Ship s in ShipManager.boughtShips){
						if(s == item.getShip()){
							ShipManager.boughtShips.Remove(item.getShip());
							break;
						}
					}

					ShipManager.removeShip(item.getShip());
					ShipManager.boughtShips.Add(item.getShip());

					item.getShip().shipSaveName = "delete";

					dontDeclick = false;
				}
				
				sellAll = false;

				soldAnItem = true;
				
				int moneyChange = item.getSellPrice(1.0f, getItemWantedprecent(item));
				
				// Under sell-all the summed unit prices replace the single-unit price.
				if(priceChange != 0){
					moneyChange = priceChange;
				}
				
				if(discount > 0){
					int twoDiscount = (int)Mathf.Floor(moneyChange*(0.01f*discount));
					
					moneyChange -= twoDiscount;
				}

				StatsAndModiferManager.addDy(moneyChange);

				TextFX t = new TextFX("+$" + moneyChange, dylabel.GetPosition(), Color.green);
				t.SetPosition(dylabel.GetPosition());
				t.x += 10f;
				AddChild(t);
				SpecialFX.runTextEffect(t);
				
				item.getSellPrice(1.0f, getItemWantedprecent(item));
			
				
				soldAnItem = true;
				
				// Once the row is gone, the selection is cleared and the sell list is rebuilt from
				// the inventory or fleet.
				if(!dontDeclick){
					itemToWorkWith = 999;
					
					populateShipSellList();
					
					moveItemList();
				}
			}

			
		}	
	}

	/// <summary>
	/// Buys the selected stand row, at cost() times 10 or 100 for the bulk buttons. Checks run
	/// first. A full inventory blocks an item unless a ground stack with the same save name still
	/// has room. A ship is blocked when owned ships plus pending bought ones not marked "delete"
	/// reach 5; for example, 3 ships plus 2 pending is 5, so the buy is refused. Money is taken
	/// only when valueItem does not exceed the current DY.
	/// </summary>
	void HandleBuySignal(){




		BuySellobject item = stationsItems[itemToWorkWith];
		
		int valueItem = item.cost();

		if(buyten){
			valueItem = valueItem * 10;
		}else if(buyhundred){
			valueItem = valueItem * 100;
		}

		bool usedTen = buyten;
		bool usedHundred = buyhundred;

		// Lowered before any early return, so a refused bulk buy does not carry its multiplier
		// into the next click.
		buyten = false;
		buyhundred = false;

		

		if(item.getItem() != null && UI_Inventory.InventoryFull()){

			bool isOkay = true;

			List<CRInventoryItem>currentItems = UI_Inventory.GetGroundItems();

			foreach(CRInventoryItem inv in currentItems){

				if(inv.saveName == item.getItem().saveName){
					if(inv.numberInStack < inv.maxStack){
						isOkay = false;
						break;
					}

				}

			}


			if(isOkay){

				UI_Alert.NewAlert("TRADE","Your inventory is full");
				return;

			}


		}else if(item.getShip() != null && ShipManager.getAllShips().Count >= 5){
			UI_Alert.NewAlert("SHIPYARD","Your fleet is full");
			return;

		}else if(item.getShip() != null && ShipManager.boughtShips != null && ShipManager.boughtShips.Count > 0){

			int count = 0;

			for(int i = 0; i < ShipManager.boughtShips.Count; i++){

				if(ShipManager.boughtShips[i].shipSaveName != "delete"){
					count++;
				}

			}

			if(ShipManager.getAllShips().Count + count >= 5){
				UI_Alert.NewAlert("SHIPYARD","Your fleet is full");
				return;
			}

		}



		if(item != null && valueItem <= StatsAndModiferManager.getDY()){
			
			CRSoundManager.playSoundEffect("buy");
			
			dontDeclick = true;

			prevToWorkWith = itemToWorkWith;
			
			if(item.getItem() != null){


				if(item.getItem().isEquipment()){

					// Random.Range(0, 10000) returns 0 to 9999, so each equipment purchase has a 1
					// in 10000 chance of giving a random crewman the gunrunner trait.
					int rooney = UnityEngine.Random.Range(0, 10000);
					
					if(rooney == 550){
						Crewmen jacob = CrewmenManager.getCrewmanByIndex(UnityEngine.Random.Range(0, CrewmenManager.getAllCrewmen().Count));
						if(jacob != null){
							jacob.addTrait(new Trait_gunrunner());
						}
					}

				}

				int multiplier = 1;

				if(usedTen){
					multiplier = 10;
				}else if(usedHundred){
					multiplier = 100;
				}

				Debug.Log(multiplier);

				// With the inventory open, one fresh item is generated and its stack raised by the
				// multiplier. Otherwise the listing's item is added multiplier times, and after
				// each add the listing gets a newly generated copy, so every add uses a different
				// object.
				if(UI_Inventory.Active()){

					CRInventoryItem realItem = MasterItemGenerator.GenerateInventoryItemByString(item.getItem().saveName);
					realItem.updateStacks(multiplier);
					UI_Inventory.AddItemButCheckStack(realItem);

				}else{
					for(int i = 0; i < multiplier; i++){
						UI_Inventory.AddItemButCheckStack(item.getItem());
						
						item.resetItem(MasterItemGenerator.GenerateInventoryItemByString(item.getItem().saveName));
					}
				}

				SteamConnector.SetAchievements("achievement_09");
				
				
				string numberratio = "";

				if(usedTen){
					numberratio = "10x ";
				}else if(usedHundred){
					numberratio = "100x ";
				}
				
				
				TextAlertManager.newHUDdetailstring(numberratio + item.getItem().itemName + " added to inventory");
				UI_MinorUpdates.NewUpdate(numberratio + item.getItem().itemName + " added to inventory");
				
			}else if(item.getShip() != null){
				
				// The ship joins boughtShips and the listing gets a new ship of the same save
				// name, so the stand keeps offering that model.
				ShipManager.boughtShips.Add(item.getShip());
				
				item.resetShip(ShipGenerator.generateShipByString(item.getShip().shipSaveName));
				
				TextAlertManager.newHUDdetailstring(item.getShip().shipName + " has been added to our fleet");
				UI_MinorUpdates.NewUpdate(item.getShip().shipName + " has been added to our fleet");


				SteamConnector.SetAchievements("achievement_10");
				
			}else if(item.getCrewman() != null){

				// A hired crewman is placed at the seller in the current level's map and queued
				// with CrewmenManager; seller must already be set through SetSellerNPCOnly. Unlike
				// items and ships, the row leaves the stand. The seller's stock string is rebuilt
				// as "=" plus each remaining row's save name or race, and seller.crewmen is
				// rebuilt from the same rows.
				item.getCrewman().setTotallyAtPosition(seller.GetPosition());
				PlanetManager.getLevel().area.map.AddChild(item.getCrewman());

				CrewmenManager.addCrewToHire(item.getCrewman());
				string nameOFPerson = item.getCrewman().firstName;
				if(item.getCrewman().lastName != "" && item.getCrewman().lastName != " "){
					nameOFPerson += " " + item.getCrewman().lastName;
				}
				TextAlertManager.newHUDdetailstring("Hired " + nameOFPerson + ".");
				UI_Alert.NewAlert("", "Hired " + nameOFPerson + ".");
				
				stationsItems.RemoveAt(itemToWorkWith);
				item.RemoveFromContainer();
				itemToWorkWith = 999;
				buyOrSellBTN.isVisible = false;
			
				string newStock = "";
				seller.crewmen = new List<Crewmen>();
				foreach(BuySellobject buyo in stationsItems){
					if(buyo.getItem() != null){
						newStock += "=" + buyo.getItem().saveName;
					}else if(buyo.getShip() != null){
						newStock += "=" + buyo.getShip().shipSaveName;
					}else if(buyo.getCrewman() != null){
						newStock += "=" + buyo.getCrewman().race;
					}
					seller.crewmen.Add(buyo.getCrewman());
				}
				seller.adjustStock(newStock);
				seller.UpdateProperty2();
			}
			
			int cost = valueItem;
		
			StatsAndModiferManager.removeDY(cost);
			
			dontDeclick = true;
			
			
			TextFX t = new TextFX("-$" + cost, dylabel.GetPosition(), Color.red);
			t.SetPosition(dylabel.GetPosition());
			t.x += 10f;
			AddChild(t);
			SpecialFX.runTextEffect(t);


			// Rechecks the bulk buttons against the new balance and the room left in ground
			// stacks, and turns a button red when its next buy would not fit; red buttons ignore
			// hover and clicks.
			if(buy10.isVisible){
				if(item.cost()*10 > StatsAndModiferManager.getDY()){
					buy10.setColor(HexToColor(DBred()));
				}
				if(UI_Inventory.GroundInventoryFull()){
					bool able = false;
					foreach(CRInventoryItem inv in UI_Inventory.GetGroundItems()){
						if(inv.saveName == item.getItem().saveName){
							if(inv.numberInStack + 10 <= inv.maxStack){
								able = true;
								break;
							}

						}
					}
					if(!able){
						buy10.setColor(HexToColor(DBred()));
					}
				}
			}


			if(buy100.isVisible){
				if(item.cost()*100 > StatsAndModiferManager.getDY()){
					buy100.setColor(HexToColor(DBred()));
				}
				if(UI_Inventory.GroundInventoryFull()){
					bool able = false;
					foreach(CRInventoryItem inv in UI_Inventory.GetGroundItems()){
						if(inv.saveName == item.getItem().saveName){
							if(inv.numberInStack + 100 <= inv.maxStack){
								able = true;
								break;
							}
							
						}
					}
					if(!able){
						buy100.setColor(HexToColor(DBred()));
					}
				}
			}


		}else{
			UI_Alert.NewAlert("COST","You don't have enough money for that item");
		}
		
		// Stays in buy view and re-lays the rows, which also clamps selectedIndex after a hired
		// row is removed.
		isShowingBuy = true;
		moveItemList();
		
	}

	/// <summary>
	/// Returns the item's cost() when its save name is in the stand's wanted list, and 0 otherwise,
	/// including for ships and crew. Callers treat any positive value as in demand and pass it to
	/// getSellPrice.
	/// </summary>
	float getItemWantedprecent(BuySellobject item){

		foreach(string itemwantedstring in itemsWanted){
			if(item.getItem() != null){
				if(item.getItem().saveName == itemwantedstring){
					return item.cost();
				}
			
			}
		}

		return 0f;
	}


	/// <summary>
	/// Adds 5 for each other stand row whose item has the same save name and returns the total as a
	/// percent; for example, three matching rows give 15. A row with no item gives 0.
	/// </summary>
	float getPercentDemandDiscount(BuySellobject item){


		int count = 0;

		if(item.getItem() == null){
			return 0;
		}

		for(int i = 0; i < stationsItems.Count; i++){
		
			if(item != stationsItems[i]){
				if(stationsItems[i].getItem().saveName == item.getItem().saveName){
					count += 5;
				}
			}
		}

		return count;
	}

	/// <summary>
	/// Box 5 units wide per character and 5 high, centred on the label; for example, a 4-character
	/// label at x 0 spans x -10 to 10.
	/// </summary>
	Rect getRectForLabel(FLabel l){

		return new Rect(l.x - (l.text.Length * 5)/2, l.y-2.5f, l.text.Length*5, 5);
	}

	/// <summary>
	/// The bulk buttons turn lime under the mouse and white away from it, and red ones are left as
	/// they are. Rows in the shown list run their own hover check, and the buy/sell and sell-all
	/// buttons follow the same lime and white rule.
	/// </summary>
	void HandleHover(){

		if(buy10.isVisible){
			if(buy10.boundingBox().Contains(GetLocalMousePosition())){
				if(buy10.currentColor() != HexToColor(DBred())&& buy10.currentColor() != HexToColor(DBlime())){
					CRSoundManager.playSoundEffect("hoveroption");
					buy10.setColor(HexToColor(DBlime()));
				}
			}else{
				if(buy10.isVisible && buy10.currentColor() != HexToColor(DBred()) && buy10.currentColor() != HexToColor(DBwhite())){
					buy10.setColor(Color.white);
				}
			}
		}

		if(buy100.isVisible){
			if(buy100.boundingBox().Contains(GetLocalMousePosition())){
				if(buy100.currentColor() != HexToColor(DBred()) && buy100.currentColor() != HexToColor(DBlime())){
					CRSoundManager.playSoundEffect("hoveroption");
					buy100.setColor(HexToColor(DBlime()));
				}
			}else{
				if(buy100.isVisible && buy100.currentColor() != HexToColor(DBred()) && buy100.currentColor() != HexToColor(DBwhite())){
					buy100.setColor(Color.white);
				}
			}
		}


		if(isShowingBuy){
			foreach(BuySellobject item in stationsItems){
					
				item.CheckHover();

			}
		}else{
			foreach(BuySellobject ships in shipsSellObjects){

				ships.CheckHover();


			}

		}

		if(buyOrSellBTN.isVisible){
			if(buyOrSellBTN.boundingBox().Contains(GetLocalMousePosition())){
				if(buyOrSellBTN.currentColor() != HexToColor(DBlime())){
					buyOrSellBTN.setColor(HexToColor(DBlime()));
					CRSoundManager.playSoundEffect("hoveroption");
				}

			}else{
				if(buyOrSellBTN.isVisible && buyOrSellBTN.currentColor() != Color.white){
					if(!buyOrSellBTN.boundingBox().Contains(GetLocalMousePosition())){
						buyOrSellBTN.setColor(Color.white);
					}
				}
			}
		}

		if(selAllbtn.isVisible){
			if(selAllbtn.boundingBox().Contains(GetLocalMousePosition())){
				if(selAllbtn.currentColor() != HexToColor(DBlime())){
					selAllbtn.setColor(HexToColor(DBlime()));
					CRSoundManager.playSoundEffect("hoveroption");
					return;
				}
			}else{
				if(selAllbtn.isVisible && selAllbtn.currentColor() != Color.white){
					if(!selAllbtn.boundingBox().Contains(GetLocalMousePosition())){
						selAllbtn.setColor(Color.white);
					}
				}

			}
		}


	}

	/// <summary>
	/// Each wheel notch moves the first shown row by one, and moveItemList clamps the result.
	/// </summary>
	public void HandleScrollWheel(){

		if(!Clickable()){
			return;
		}

		if(MouseManager.ScrollUP()){
			selectedIndex--;
			moveItemList();
		}else if(MouseManager.ScrollDown()){
			selectedIndex++;
			moveItemList();
		}

	}


	/// <summary>
	/// Calls straight into the live instance, so a window must be open.
	/// </summary>
	public static void Update(){
		instance.updateIt(); 
	}

	/// <summary>
	/// Per-frame step, in a set order. The DY label, movement, scale and drag run first. The X
	/// button then closes an open repair screen before it closes the whole window, and an open
	/// repair screen takes the rest of the frame by itself. Next come hover, tabs, arrow states and
	/// any pending yes/no prompt; scrolling and clicks are handled only when no ship menu or prompt
	/// is up. dontDeclick is lowered last, so it lasts one frame.
	/// </summary>
	public void updateIt(){


		// The label text is rebuilt only when DY changes.
		if(prevDy != StatsAndModiferManager.getDY()){
			prevDy = StatsAndModiferManager.getDY();
			dylabel.text = "DY: $" + prevDy;
		}


		HandleInitialMovement();
		
		
		UpdateScale();

		lastSpot = GetPosition();


		// Fades by 0.1 per second times modspeed; at modspeed 1 the static goes from 1 to 0 in ten
		// seconds.
		if(staticEffect.alpha > 0){
			staticEffect.alpha -= .1f*SettingsManager.modspeed*Time.deltaTime;
		}

	
		HandleDrag();
	
	
		if(XButtonClicked){
			
			if(repairscreen != null){
				repairscreen.RemoveAllChildren();
				repairscreen.RemoveFromContainer();
				repairscreen = null;
				return;
			}

			Clear();
			
			
			return;
		}
		
		
		textBox.update();

		if(repairscreen != null){

			if(repairscreen.Xout()){
				repairscreen.RemoveAllChildren();
				repairscreen.RemoveFromContainer();
				repairscreen = null;
				return;
			}

			repairscreen.Update();

			return;
		}

		HandleHover();

		
		if(button1 != null){
			if(button1.Clicked()){
				showItemsTobuy();
				isShowingBuy = true;
			}
			button1.Update((int)sortZ);
			HoverInfoManager.checkIfHovering(button1, (int)sortZ, this);
		}
		if(button2 != null){
			if(button2.Clicked()){
				showItemsToSell();
				isShowingBuy = false;
			}
			button2.Update((int)sortZ);
			HoverInfoManager.checkIfHovering(button2, (int)sortZ, this);
		}

		if(button3 != null){
			button3.Update((int)sortZ);
			HoverInfoManager.checkIfHovering(button3, (int)sortZ, this);
		}

		// The up arrow is disabled at the top of the list. The down arrow is disabled once
		// selectedIndex + maxSelect reaches the shown list's count; for example, 8 rows with
		// selectedIndex 2 give 8 >= 8, so down is off.
		if(selectedIndex == 0 && !upArrow.Unclickable()){
			upArrow.SwitchToNoClick();
		}else if(selectedIndex > 0 && upArrow.Unclickable()){
			upArrow.SwitchToOkToClick();
		}

		int countup = 0;
				
		if(shipsSellObjects != null){
			countup = shipsSellObjects.Count;
		}

		if(isShowingBuy && stationsItems != null){
			countup = stationsItems.Count;
		}


		if((selectedIndex + maxSelect) >= countup && !downArrow.Unclickable()){
			downArrow.SwitchToNoClick();		
		}else if((selectedIndex + maxSelect) < countup && downArrow.Unclickable()){
			downArrow.SwitchToOkToClick();
		}


		// On lists shorter than 1000 the count test also fails while nothing is selected (999), so
		// the prompt is not handled here then. A yes sells the selected row.
		if(YesNoPrompt.active()){

			if(shipsSellObjects != null && shipsSellObjects.Count > itemToWorkWith){

				if(YesNoPrompt.isYes){
					
					HandleSellSignal();
					YesNoPrompt.hide();
					
				}else if(YesNoPrompt.isNo){
					
					YesNoPrompt.hide();
					
				}

				
				YesNoPrompt.update();
				return;
			}
		}



		if(!ShipMenu.active() && !YesNoPrompt.active()){
			
			if(soldAnItem){
				populateShipSellList();
				soldAnItem = false;
			}
			
			HandleScrollWheel();
			
			checkForArrowClicks();


			// Clicks go in this order: sell-all, 10x, 100x, the buy/sell button, then picking a
			// row. Each button marks the left click as used, so the later checks skip it.
			if(MouseManager.useLeft() && !dontDeclick && Clickable()){
				
				//check for item buttons here

				bool buttonUsed = false;

				if(selAllbtn.isVisible){
					if(selAllbtn.boundingBox().Contains(selAllbtn.container.GetLocalMousePosition())){
						sellAll = true;
						handleBuyOrSellClick();
						MouseManager.registerLeftUsed();
						buttonUsed = true;
					}
				}


				if(!buttonUsed && buy10.isVisible && buy10.currentColor() != HexToColor(DBred())){
					if(buy10.boundingBox().Contains(buy10.container.GetLocalMousePosition())){
					
						buyten = true;
						handleBuyOrSellClick();
						MouseManager.registerLeftUsed();
						buttonUsed = true;
					}
				}

				if(!buttonUsed && buy100.isVisible && buy100.currentColor() != HexToColor(DBred())){
					if(buy100.boundingBox().Contains(buy100.container.GetLocalMousePosition())){
						
						buyhundred = true;
						handleBuyOrSellClick();
						MouseManager.registerLeftUsed();
						buttonUsed = true;
					}
				}

				if(!buttonUsed && buyOrSellBTN.isVisible){
					if(buyOrSellBTN.boundingBox().Contains(buyOrSellBTN.container.GetLocalMousePosition())){

						handleBuyOrSellClick();
						MouseManager.registerLeftUsed();

						buttonUsed = true;
					}
				}

				if(!buttonUsed){
					checkForClick();
				}
				
				// The tab releases and the repairs tab are checked after the click. Opening
				// repairs puts the repair screen above this window and ends the frame.
				if(button1 != null && button1.Clicked()){
					HandleBuySignalRelease();
				}else if(button2 != null && button2.Clicked()){
					HandleSellSignalRelease();
				}else if(button3 != null && button3.Clicked()){

					repairscreen = new UI_ShipRepair();
					container.AddChild(repairscreen);
					repairscreen.sortZ = 105f;
					repairscreen.SetAsCurrentBox();
					button3.Update(0);

					return;
				}
				

			}
			
			
			upArrow.Update((int)sortZ);
			downArrow.Update((int)sortZ);
			
			
			if(soldAnItem){
				showItemsToSell();
				soldAnItem = false;
			}
			
		
			// Detail text that a row pick queued with TextAlertManager is pulled into the text box
			// here.
			if(TextAlertManager.haveSSDetailStrings()){
				List<string> newDetails = TextAlertManager.takeSSDetailStringList();
				newMessage(newDetails);
			}
			
			
		}else{
			ShipMenu.update();
			
			if(BackButton.goToMain){
				ShipMenu.hide();
				BackButton.goToMain = false;
				return;
			}
			
			if(sellAll){
				sellAll = false;
			}
		}
		
		dontDeclick = false;
		
	}


	public void SetInventoryFromStockString(string str){

	}

	/// <summary>
	/// The down arrow lets selectedIndex grow while it is below the list count, and moveItemList
	/// then pulls it back to Count - maxSelect.
	/// </summary>
	void checkForArrowClicks(){
		
		if(!Clickable()){
			return;
		}
		
		if(upArrow.Clicked()){
			if(selectedIndex > 0){
				MouseManager.registerLeftUsed();
				selectedIndex--;
				moveItemList();
			}
		}
		
		int countup = 0;
		
		if(isShowingBuy){
			countup = stationsItems.Count;
		}else{
			countup = shipsSellObjects.Count;
		}
		
		if(downArrow.Clicked()){
			if(selectedIndex < countup){
				MouseManager.registerLeftUsed();
				selectedIndex++;
				moveItemList();
			}
		}
	}

	/// <summary>
	/// Clears the selection and the preview, then selects the first visible row under the mouse in
	/// the shown list. clear is called on every row, so only the picked one stays highlighted, and
	/// in sell view rows flagged unclickable are passed over. The picked row's details go to
	/// TextAlertManager and the preview is rebuilt. A pending dontDeclick swallows the click
	/// instead.
	/// </summary>
	void checkForClick(){


		if(dontDeclick){
			dontDeclick = false;
			return;
		}

		itemToWorkWith = 999;
		
		populateOrHideItemImage();
			
		buyOrSellBTN.isVisible = false;
		
		bool item = false;
		
		if(isShowingBuy){
			
			for(int i = 0; i < stationsItems.Count; i++){
				
				stationsItems[i].clear();
				
				if(stationsItems[i].boundingBox().Contains(stationsItems[i].container.GetLocalMousePosition()) && stationsItems[i].isVisible && !item){
					
					itemToWorkWith = i;
					
					stationsItems[i].clicked();
					
					item = true;
					
					buyOrSellBTN.isVisible = true;
					
					TextAlertManager.newSSDetailsAlert(stationsItems[i].Buydetails());

					populateOrHideItemImage();
				}
				
			}
			
		}else if(!isShowingBuy){
			
			
			for(int i = 0; i < shipsSellObjects.Count; i++){
				
				shipsSellObjects[i].clear();
				if(!shipsSellObjects[i].unclickable){
					if(shipsSellObjects[i].boundingBox().Contains(shipsSellObjects[i].container.GetLocalMousePosition()) && shipsSellObjects[i].isVisible && !item){
						
						shipsSellObjects[i].clicked();
						
						itemToWorkWith = i;
						
						buyOrSellBTN.isVisible = true;
						
						item = true;
						
						TextAlertManager.newSSDetailsAlert(shipsSellObjects[i].details(getPercentDemandDiscount(shipsSellObjects[i]),getItemWantedprecent(shipsSellObjects[i])));
						
						populateOrHideItemImage();
						
					}
				}

				
			}
			
		}
		
	}

	/// <summary>
	/// Hides the bulk and sell-all buttons, resets their colour, and pulls crew previews and old
	/// sprites out of the portrait panel. If a row is selected, it then shows that row's image and
	/// buttons. Sell-all shows in sell view for stacks above 1. In buy view 10x shows when maxStack
	/// is at least 10 and 100x when it is at least 100, each in red when unaffordable or, with a
	/// full ground inventory, when no matching stack has that much room.
	/// </summary>
	public void populateOrHideItemImage(){



		selAllbtn.isVisible = false;
		buy10.isVisible = false;
		buy100.isVisible = false;

		buy10.setColor(Color.white);
		buy100.setColor(Color.white);

		if(stationsItems != null){
			foreach(BuySellobject b in stationsItems){
				if(b.getCrewman() != null){
					b.getCrewman().RemoveFromContainer();

				}

			}
		}
		
		if(inventoryImages == null){
			inventoryImages = new List<FSprite>();
		}
		
		
		for(int i = 0; i < inventoryImages.Count; i++){
			inventoryImages[i].RemoveFromContainer();
		}
		
		inventoryImages.Clear();
		
		wantedOrNo.isVisible = false;
		
		if(itemToWorkWith != 999){
			
			BuySellobject item = null; 
			
			if(isShowingBuy){
				item = stationsItems[itemToWorkWith];
			}else{
				item = shipsSellObjects[itemToWorkWith];
			}
			
			
			if(item != null){
				FSprite checkImage = null;
				bool okayCon = true;



				if(!isShowingBuy && item.getItem() != null){

					selAllbtn.isVisible = false;

					if(item.getItem().numberInStack > 1){
						
						selAllbtn.isVisible = true;
						
					}

				}

				if(isShowingBuy && item.getItem() != null){

					if(item.getItem().maxStack >= 10){
						buy10.isVisible = true;
						if(item.cost()*10 > StatsAndModiferManager.getDY()){
							buy10.setColor(HexToColor(DBred()));
						}
					}

					if(item.getItem().maxStack >= 100){
						buy100.isVisible = true;
						if(item.cost()*100 > StatsAndModiferManager.getDY()){
							buy100.setColor(HexToColor(DBred()));
						}
					}

					if(buy10.isVisible && item.cost()*10 > StatsAndModiferManager.getDY()){
						buy10.setColor(HexToColor(DBred()));
					}

					if(buy10.isVisible && UI_Inventory.GroundInventoryFull()){
						bool able = false;
						foreach(CRInventoryItem inv in UI_Inventory.GetGroundItems()){
							if(inv.saveName == item.getItem().saveName){
								if(inv.numberInStack + 10 <= inv.maxStack){
									able = true;
									break;
								}
								
							}
						}
						if(!able){
							buy10.setColor(HexToColor(DBred()));
						}
					}

					if(buy100.isVisible && item.cost()*100 > StatsAndModiferManager.getDY()){
						buy100.setColor(HexToColor(DBred()));
					}

					
					if(buy100.isVisible && UI_Inventory.GroundInventoryFull()){
						bool able = false;
						foreach(CRInventoryItem inv in UI_Inventory.GetGroundItems()){
							if(inv.saveName == item.getItem().saveName){
								if(inv.numberInStack + 100 <= inv.maxStack){
									able = true;
									break;
								}
								
							}
						}
						if(!able){
							buy100.setColor(HexToColor(DBred()));
						}
					}



				}
				
				
				if(item.getItem() != null){
					
					if(item.getItem().isPlayerGun){
						checkImage = new FSprite(MasterItemGenerator.generatePlayerGunByInt(item.getItem().stringForItem()).statusSprite);
					}else{
						checkImage = new FSprite(item.getItem().getSpriteString());
					}
					
				}else if(item.getShip() != null){
					checkImage = new FSprite(item.getShip().detailScanString);
				}else if(item.getCrewman() != null){

					// A crewman is shown as itself in the portrait panel rather than as a sprite,
					// so okayCon skips the sprite step.
					stationsItems[itemToWorkWith].getCrewman().x = imagePoint.x;
					stationsItems[itemToWorkWith].getCrewman().y = imagePoint.y;

					portraitWindow.AddChild(stationsItems[itemToWorkWith].getCrewman());
					
					okayCon = false;
				}
				
				
				if(okayCon){
					checkImage.x = imagePoint.x;
					checkImage.y = imagePoint.y;
					portraitWindow.AddChild(checkImage);		
					inventoryImages.Add(checkImage);		
				}
				
				
				// In sell view the in-demand text is written after the overstock text, so an item
				// that is both shows only the in-demand text.
				if(isShowingBuy){
					if(getPercentDemandDiscount(stationsItems[itemToWorkWith]) > 0){
						wantedOrNo.color = Color.blue;
						wantedOrNo.isVisible = true;
						wantedOrNo.text = "Surplus\nDiscount!";
					}
				}else{
					float percent = getPercentDemandDiscount(shipsSellObjects[itemToWorkWith]);
					if(percent > 0){
						wantedOrNo.color = Color.red;
						wantedOrNo.isVisible = true;
						wantedOrNo.text = "Overstock\n" + "penalty -" + (int)percent + "%";
					}
					
					percent = getItemWantedprecent(shipsSellObjects[itemToWorkWith]);
					if(percent > 0){
						wantedOrNo.color = Color.blue;
						wantedOrNo.isVisible = true;
						wantedOrNo.text = "In demand!\n + " + (int)percent;
					}
					
					
				}

				// The static overlay is reset to full strength and moved in front of the new
				// image.
				staticEffect.alpha = 1f;


				staticEffect.MoveToFront();
				
			}
		}
	}

	/// <summary>
	/// Rebuilds the player's list and shows it. Coming from buy view, it resets scrolling, hides
	/// the stand rows and switches the action button to the sell sprite. Wanted items are tagged as
	/// wanted, otherwise overstocked ones as surplus, and moveItemList then sets the final
	/// positions.
	/// </summary>
	void showItemsToSell(){


	
		populateShipSellList();
		
		
		if(isShowingBuy){
			selectedIndex = 0;
			clearCurrentLabels();
			buyOrSellBTN.setElement(sellElement);
			buyOrSellBTN.setColor(Color.white);
		}
		
		float x = -width/2 + 13;
		float y = 9;
		
		for(int i = 0; i < shipsSellObjects.Count; i++){
			
			shipsSellObjects[i].clear();
			
			shipsSellObjects[i].isVisible = true;
			
			if(getItemWantedprecent(shipsSellObjects[i]) > 0){
				shipsSellObjects[i].ShowWanted();
			}else if(getPercentDemandDiscount(shipsSellObjects[i]) > 0){
				shipsSellObjects[i].ShowSurplus();
			}
			
			shipsSellObjects[i].x = x;
			shipsSellObjects[i].y = y;
			y -= shipsSellObjects[i].boundingBox().height/2f + 4;
			
			
			if(i < selectedIndex){
				shipsSellObjects[i].isVisible = false;
			}else if(i >= selectedIndex && i <= maxSelect + selectedIndex){
				shipsSellObjects[i].isVisible = true;
			}else if(i > maxSelect){
				shipsSellObjects[i].isVisible = false;
			}
			
		}
		
		
		isShowingBuy = false;
		
		moveItemList();
		
	}



	/// <summary>
	/// Clamps selectedIndex to 0..Count - maxSelect and lays out rows from selectedIndex downward,
	/// starting 12 px below the answer panel's top and stepping half a row's box height plus 4.
	/// Rows above the window are hidden. Example: with 10 rows, a selectedIndex of 7 becomes 4,
	/// showing rows 4 to 9.
	/// </summary>
	void moveItemList(){
		
		if(selectedIndex < 0){
			selectedIndex = 0;
		}
		
		float x = -width/2 + 13;
		float y = answerWindow.height/2f - 12;
		
		List<BuySellobject>listUsed = null;
		
		if(isShowingBuy){
			listUsed = stationsItems;
		}else{
			listUsed = shipsSellObjects;
		}
		
		if(selectedIndex > listUsed.Count - 1){
			selectedIndex = listUsed.Count - 1;
		}
		
		if(selectedIndex + maxSelect > listUsed.Count){
			selectedIndex = listUsed.Count - maxSelect;
			if(selectedIndex < 0){
				selectedIndex = 0;
			}
		}
		
		for(int i = 0; i < listUsed.Count; i++){
			
			if(i >= selectedIndex){
				listUsed[i].x = x;
				listUsed[i].y = y;
				y -= listUsed[i].boundingBox().height/2f + 4;
			}
			
			
			if(i < selectedIndex){
				listUsed[i].isVisible = false;
			}else if(i >= selectedIndex && i <= maxSelect + selectedIndex){
				listUsed[i].isVisible = true;
			}else if(i > maxSelect){
				listUsed[i].isVisible = false;
			}
			
		}
		
		
	}


	/// <summary>
	/// Buy-side counterpart of showItemsToSell; stand rows that share a save name with other stand
	/// rows are tagged as overstock.
	/// </summary>
	void showItemsTobuy(){
		
		if(!isShowingBuy){
			buyOrSellBTN.setElement(buyElement);
			selectedIndex = 0;
			clearCurrentLabels();
			buyOrSellBTN.setColor(Color.white);
		}
		
		float x = -width/2 + 13;
		float y = 9;
		
		for(int i = 0; i < stationsItems.Count; i++){
			
			stationsItems[i].clear();
			
			stationsItems[i].isVisible = true;
			
			if(getPercentDemandDiscount(stationsItems[i]) > 0){
				stationsItems[i].ShowisOverStock();
			}


			
			stationsItems[i].x = x;
			stationsItems[i].y = y;
			y -= stationsItems[i].boundingBox().height/2f + 4;
			
			
			if(i < selectedIndex){
				stationsItems[i].isVisible = false;
			}else if(i >= selectedIndex && i <= maxSelect + selectedIndex){
				stationsItems[i].isVisible = true;
			}else if(i > maxSelect){
				stationsItems[i].isVisible = false;
			}
			
		}
		
		isShowingBuy = true;
		
		moveItemList();
	}
	
	/// <summary>
	/// Detaches and drops the old sell rows, then builds new ones. In item mode there is one row
	/// per inventory item; in ship mode there are the owned ships followed by the bought ones,
	/// skipping any marked "delete". With neither isItems nor isShip set, the list stays empty.
	/// </summary>
	void populateShipSellList(){
		
		if(shipsSellObjects != null){
			for(int i = 0; i < shipsSellObjects.Count; i++){
				shipsSellObjects[i].RemoveFromContainer();
			}
			shipsSellObjects.Clear();
		}
		
		shipsSellObjects = new List<BuySellobject>();
		
		
		if(isItems){
			
			List<CRInventoryItem>heldItems = new List<CRInventoryItem>();
			

			List<CRInventoryItem>allItems = UI_Inventory.GetItems();
			
			for(int i = 0; i < allItems.Count; i++){
				heldItems.Add(allItems[i]);
			}
			
			
			for(int i = 0; i < heldItems.Count; i++){
				
				BuySellobject b = new BuySellobject(heldItems[i], true, false);
				
				shipsSellObjects.Add(b);

				
				b.isBuy = false;
				
				answerWindow.AddChild(b);
				
			}
		}else if(isShip){
			
			
			
			for(int i = 0; i < ShipManager.getAllShips().Count; i++){

				if(ShipManager.getAllShips()[i].shipSaveName != "delete"){

					BuySellobject b = new BuySellobject(ShipManager.getShipByIndex(i), true, false);
				
					shipsSellObjects.Add(b);
				
					b.isBuy = false;
					
					answerWindow.AddChild(b);

				}
				
			}
			
			
			for(int i = 0; i < ShipManager.boughtShips.Count; i++){
				if(ShipManager.boughtShips[i].shipSaveName != "delete"){
					
					BuySellobject b = new BuySellobject(ShipManager.boughtShips[i], true, false);
					
					shipsSellObjects.Add(b);
					
					b.isBuy = false;
					
					answerWindow.AddChild(b);
				}

			}
			
		}
		
		moveItemList();
	}
	
	/// <summary>
	/// Appends a row for each ship that has a save name to the stand list, then shows the buy view.
	/// </summary>
	public void populateStationsShips(List<Ship> items){
		
		isShip = true;
		
		if(stationsItems == null){
			stationsItems = new List<BuySellobject>();
		}
		
		
		float x = -width/2 + 13;
		float y = 9/2f;
		
		foreach(Ship i in items){
			if(i.shipSaveName != null){
				
				
				BuySellobject b = new BuySellobject(i, true, true);
				
				stationsItems.Add(b);
				
				b.isBuy = true;
				
				b.x = x;
				b.y = y;
				
				x -= b.boundingBox().height/2 + 4;
				
				answerWindow.AddChild(b);
			}
		}
		
		
		showItemsTobuy();
		
		moveItemList();
		
		isShowingBuy = true;
	}
	
	/// <summary>
	/// Stores the wanted list and appends a row for each item that has a save name. A null wanted
	/// list replaces the given stock with an empty one, so nothing is listed.
	/// </summary>
	public void populateStationItems(List<CRInventoryItem> items, List<string> wanted){
		
		isItems = true;
		
		if(stationsItems == null){
			stationsItems = new List<BuySellobject>();
		}

		itemsWanted = wanted;
		
		if(itemsWanted == null){
			items = new List<CRInventoryItem>();
		}
		
		
		
		float x = -width/2 + 13;
		float y = 9/2f;
		
		
		foreach(CRInventoryItem item in items){
			if(item.saveName != null){
				
				BuySellobject b = new BuySellobject(item, true, true);
				
				stationsItems.Add(b);
				
				b.isBuy = true;
				
				b.x = x;
				b.y = y;
				
				x -= b.boundingBox().height/2 + 4;
				
				answerWindow.AddChild(b);
				
			}
		}
		
		
		showItemsTobuy();
		
		moveItemList();
		
		
		isShowingBuy = true;
	}
	
	/// <summary>
	/// Appends a row for each crewman, skipping anyone without a first name, then shows the buy
	/// view.
	/// </summary>
	public void populateStationscrew(List<Crewmen> items){
		
		isHIres = true;
		
		if(stationsItems == null){
			stationsItems = new List<BuySellobject>();
		}
		
		
		float x = -width/2 + 13;
		float y = 9/2f;
		

		foreach(Crewmen item in items){
			if(item.firstName != null && item.firstName != ""){
				
				BuySellobject b = new BuySellobject(item, true, true);
				
				stationsItems.Add(b);
				
				b.isBuy = true;
				
				b.x = x;
				b.y = y;
				
				x -= b.boundingBox().height/2 + 4;
				
				answerWindow.AddChild(b);
				
			}
		}
		
		
		showItemsTobuy();
		
		moveItemList();
		
		
		isShowingBuy = true;
	}

	
	/// <summary>
	/// Resets scrolling, hides the shown rows and empties both lists; the rows stay attached to the
	/// answer panel.
	/// </summary>
	public void clearBuySellList(){
		selectedIndex = 0;
		
		clearCurrentLabels();
		
		if(stationsItems != null){
			stationsItems.Clear();
		}
		
		if(shipsSellObjects != null){
			shipsSellObjects.Clear();
		}
		
		
	}
	
	/// <summary>
	/// Hides the rows of whichever list is currently shown.
	/// </summary>
	public void clearCurrentLabels(){
		
		if(isShowingBuy){
			
			if(stationsItems != null){
				for(int i = 0; i < stationsItems.Count; i++){
					stationsItems[i].isVisible = false;
				}
			}
		}
		
		if(!isShowingBuy){
			
			for(int i = 0; i < shipsSellObjects.Count; i++){
				shipsSellObjects[i].isVisible = false;
			}
		}
	}
	
	public void newMessage(List<string> datas){
		textBox.NewMessageList(datas);	
	}
	
}
