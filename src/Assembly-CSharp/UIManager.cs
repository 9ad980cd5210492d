/*
 * Coordinates the overlay UI each frame through a static singleton. update(c) polls YesNoPrompt,
 * ObjectiveWindow, ShipMenu and UI_Comms and acts on their request flags, then updateTransfers
 * slides the inventory panel up or down and handles the hide flags. Constructing a new UIManager
 * detaches the previous instance. Most other methods forward to inventoryUI or to StarmapManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIManager : FContainer {
   private static UIManager instance;
   private IUI inventoryUI;
   private StatusOverlay overlay;
   public bool hideInventory;
   public bool hideStarmap;
   public bool hideStarSystemScren;
   public bool hideCrewScreen;
   public bool hideShipMenu;
   public bool hideLog;
   /// <summary>
   /// Set by goToInventoryScreen and cleared once the panel reaches y 0.
   /// </summary>
   private bool goToInventory;
   private bool goToStarSystemScreen;
   private bool goToCrewScreen;
   private bool returnToMain;
   /// <summary>
   /// Makes sure the slide sound plays only once per slide.
   /// </summary>
   private bool isTransfering;
   /// <summary>
   /// Slide speed in units per second, scaled by modspeed.
   /// </summary>
   private float transferSpeed = 20f;
   private FSprite black;
   public bool placeAstation;
   private bool displayPoweredDown;
   private CRobject planetImage;

   public UIManager() {
      // The previous manager is stripped and detached so only one stays on screen.
      if (instance != null) {
         instance.RemoveAllChildren();
         instance.RemoveFromContainer();
         instance = null;
      }

      instance = this;
   }

   /// <summary>
   /// Raises every hide flag so the next updateTransfers slides the inventory down, hides the ship
   /// menu and clears the log.
   /// </summary>
   public void BlanketMinimize() {
      goToCrewScreen = false;
      goToInventory = false;
      goToStarSystemScreen = false;
      hideInventory = true;
      hideStarmap = true;
      hideStarSystemScren = true;
      hideCrewScreen = true;
      hideShipMenu = true;
      hideLog = true;
   }

   public void RemoveItemFromCaptainsInventory(CRInventoryItem item) {
      inventoryUI.RemoveItemFromcaptainsInveotry(item);
   }

   public void RemoveAPod() {
      inventoryUI.REmovePod();
   }

   public static UIManager GetInstance() {
      return instance;
   }

   /// <summary>
   /// These static helpers read instance and need a UIManager to have been constructed.
   /// </summary>
   public static int getPodCount() {
      return instance.inventoryUI.cargoHold.getPodCount();
   }

   public static void deletePodAtIndex(int i) {
      instance.inventoryUI.removePod(i);
   }

   public bool InventoryHoldingItem() {
      return inventoryUI.HOldingItem();
   }

   public void powerDown() {
   }

   public void displayEventGUI() {
      UI_Events events = new UI_Events(EventsManager.getEvent());
      Futile.stage.AddChild(events);
      // Sorted above the ship menu's 100 and soft-pauses the game while it is shown.
      events.sortZ = 105f;
      PauseManager.softPause = true;
   }

   public string getCurrentPlanet() {
      string retS = "";
      if (StarmapManager.CurrentStarSystem != null) {
         retS = retS + StarmapManager.CurrentStarSystem.name;
      }

      return retS;
   }

   public Vector2 getStarmapPos() {
      return StarmapManager.currentMapPos;
   }

   public void hideAllForPlacingStations() {
      inventoryUI.isVisible = false;
      black.isVisible = false;
   }

   public void showAllafterPlacingStations() {
      inventoryUI.isVisible = true;
      black.isVisible = true;
   }

   public List<CRInventoryItem> getallInveotryItems() {
      return inventoryUI.getAllItems();
   }

   public void additemToCaptainsCargo(CRInventoryItem item) {
      inventoryUI.addItemToCaptainsInventory(item);
   }

   public void addItemToInventory(CRInventoryItem item) {
      inventoryUI.addItemToInventory(item);
   }

   public void clearStationToAdd(bool didIt) {
      placeAstation = false;
      inventoryUI.finishedInstallingItem(didIt);
   }

   public void updateOverlay() {
   }

   public void update(FContainer c) {
      updateOverlay();



      if (YesNoPrompt.active()) {
         YesNoPrompt.update();
      }
      if (ObjectiveWindow.active()) {
        ObjectiveWindow.update();
      }
      // pleaseDisplay is a one-shot request and is cleared before the menu is built.
      if (ShipMenu.pleaseDisplay) {
         ShipMenu.pleaseDisplay = false;
         ShipMenu.display();
         FContainer newContainer = ShipMenu.getShipMenu();
         AddChild(newContainer);
         newContainer.sortZ = 100f;
         PauseManager.softPause = true;
      }

      if (ShipMenu.active()) {
         // Rebuilds the menu under the same parent, skips its intro and reopens sell mode if it
         // was active.
         if (ShipMenu.pleaseReset) {
            bool wasSelling = ShipMenu.inSellMode();
            FContainer oldShipMenu = ShipMenu.getShipMenu().container;
            ShipMenu.display();
            oldShipMenu.AddChild(ShipMenu.getShipMenu());
            ShipMenu.getShipMenu().sortZ = 100f;
            ShipMenu.pleaseReset = false;
            ShipMenu.skipIntro = true;
            if (wasSelling) {
               ShipMenu.showSell();
            }
         }

         ShipMenu.update();
         if (ShipMenu.pleaseSortAllCrewmen) {
            ShipMenu.sortEntriesToShips();
            ShipMenu.pleaseSortAllCrewmen = false;
            // Under tactical pause, each crewman is nudged up 3 units and given ten rounds of
            // gravity, collision with his ship's map and position snap.
            if (PauseManager.tacticalPause) {
               foreach(Crewmen crewy in CrewmenManager.getAllCrewmen()){
                  crewy.desiredPosition.y -=3 ;
                  for(int i = 0; i < 10; i++){
                     crewy.Gravity();
                     ShipManager.getShipByIndex(crewy.getCurrentShipIndex()).checkAndResolveMapCollision(crewy);
                     crewy.SetAtDesiredPosition();
                  }
               }
            }
            Crewmen player = CrewmenManager.getCrewmanByIndex(0);
            
            
		      // If the player is not on ship 0's map, all ships are hidden, the player's ship is
		      // reordered to index 0 and a menu reset is requested for the next frame.
		      if (ShipManager.getShipByIndex(0).map != player.container) {
               foreach(Ship sheep in ShipManager.getAllShips()){
                  sheep.isVisible = false;
               }
               ShipManager.ReorderShip(ShipManager.getShipByIndex(player.getCurrentShipIndex()), 0);
               ShipMenu.pleaseReset = true;
            }
            

               
         }
         if (BackButton.goToMain) {
            BackButton.goToMain = false;
            Debug.Log("triggered");
            ShipMenu.hide();
         }
      }

      if (UI_Comms.Active()) {
         UI_Comms.Update();
      }

      this.updateTransfers();
      if (ShipManager.getCurrentlyVisibleShip().removedAGun) {
         ShipManager.getCurrentlyVisibleShip().removedAGun = false;
      }

   }

   public List<CRStarSystem> getAllStars() {
      return StarmapManager.GetStars();
   }

   public void addItemToCaptainsInventory(CRInventoryItem item) {
      inventoryUI.addItemToCaptainsInventory(item);
   }

   public Stations getStationToPlace() {
      return inventoryUI.stationToPlace[0];
   }

   private void updateTransfers() {
      // During combat against the final enemy, leaving is refused with an alert and the request is
      // dropped.
      if (this.goToStarSystemScreen && UI_Combat.Active() && EnemyShipManager.IsFinal()) {
         TextAlertManager.newSingleStringAlert("The enemy ship is preventing us from escaping!");
         this.goToStarSystemScreen = false;
      } else {
         if(BackButton.goToMain){
            BackButton.goToMain = false;
            returnToMain = true;
         }
         if (this.goToInventory) {
            this.pullUpInventory();
         }
         if(BackButton.goToMain){
            BackButton.goToMain = false;
         }
         // hideInventory stays set, so the slide continues each frame until sendDownInventory
         // reaches the bottom.
         if (this.hideInventory) {
            this.sendDownInventory();
         }
         if (this.hideShipMenu) {
            this.hideShipMenu = false;
            ShipMenu.hide();
         }

         if (this.hideLog) {
            UI_Log.Clear();
            // hideLog stays raised until UI_Log reports inactive.
            if (!UI_Log.Active()) {
               this.hideLog = false;
            }
         }

      }
   }

   private void pullUpInventory() {
      if (!isTransfering) {
        isTransfering = true;
         CRSoundManager.playSoundEffect("ui_up");
      }

      // Example: transferSpeed 20, modspeed 1 and deltaTime 0.016 move the panel 0.32 units per
      // frame.
      inventoryUI.y += this.transferSpeed * SettingsManager.modspeed * Time.deltaTime;
      // On arrival the panel is snapped to 0, the background is darkened to 0.9 and the game is
      // soft-paused.
      if (inventoryUI.y >= 0f) {
         PauseManager.softPause = true;
         isTransfering = false;
         this.goToInventory = false;
         this.hideInventory = false;
         inventoryUI.y = 0f;
         this.black.alpha = 0.9f;
         inventoryUI.snapAllItems();
      }

   }

   private void sendDownInventory() {
      if (!isTransfering) {
         CRSoundManager.playSoundEffect("ui_down");
         isTransfering = true;
      }

      inventoryUI.y -= this.transferSpeed * SettingsManager.modspeed * Time.deltaTime;
      // The resting spot is fully below the screen: half the screen height plus half the panel
      // height.
      if (inventoryUI.y <= -Futile.screen.halfHeight - inventoryUI.height / 2.0F) {
         PauseManager.softPause = false;
         isTransfering = false;
         this.returnToMain = false;
         this.hideInventory = false;
         inventoryUI.y = -Futile.screen.halfHeight - inventoryUI.height / 2.0F;
         this.black.alpha = 0.0F;
         inventoryUI.snapAllItems();
      }

   }

   public void goToInventoryScreen() {
      // The request is ignored while the inventory is hidden.
      if (inventoryUI.isVisible) {
         this.hideInventory = false;
         this.goToInventory = true;
      }
   }

   public void goToMainScreen() {
   }
}
