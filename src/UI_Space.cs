/*
 * Runs the main in-flight screen as a static singleton: it builds the screen top bar, the bottom
 * panel, the pause widgets, the planet button and the ship-switch arrows. Each frame, the static
 * Update drives UpdateIt, which caches the hover state first, then updates child widgets. It also
 * starts combat from pending enemy events, shows or hides the planet button and pause label, and
 * handles ship switching. The top bar and button strip are added straight to Futile.stage rather
 * than to this box, so ClearInstance removes them separately before detaching the instance. Most
 * static accessors read the single instance, and several of them require it to exist.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Space : UIBox
{
	private static UI_Space instance;
	private CRobject topob;
	public static Vector2 buttonPos;
	public static UIBox frame;
	
	private UI_Space_Main main;
	private UIButton leftToggle;
	private UIButton rightToggle;
	/// <summary>
	/// Last tutorial level whose visibility rules were fully applied. The initial -99 makes the
	/// first check compare unequal with the reported level.
	/// </summary>
	public int tutorialCounter =-99;
	private UI_Main_Buttons buttons;
	public bool hoveringUI;
	private UI_Land planetButton;
	public static float startx;
	public static float starty;
	private FLabel pauseLabel;
	private UIBox pauseBox;
	private UI_PauseButton pauseButton;
	
	public UI_Space()
	{
		// Tears down any previous screen and its menus before this one registers as the instance.
		ClearInstance();
		UI_Alert.Clear();
		instance = this;
		
		shouldSortByZ = true;
		SetupUIBoxMechanic(Futile.screen.width,Futile.screen.height,true,false,false,false,true);
		topob = new CRobject();
		
		topob.setSprite("ui_screentop_new");
		topob.y = Futile.screen.halfHeight - topob.height/2;
		Futile.stage.AddChild(topob);
		topob.sortZ = 998;
		width = Futile.screen.width;
		height =Futile.screen.height;
		
		leftToggle = new UIButton("ui_button_16x16");
		leftToggle.SetHoverInfo("Previous Ship");
		leftToggle.AddLeftArrow();
		rightToggle = new UIButton("ui_button_16x16");
		rightToggle.SetHoverInfo("Next Ship");
		rightToggle.AddRightArrow();
		rightToggle.SetOriginalColor(CRUtils.HexToColor(CRUtils.DBnavy()));
		leftToggle.SetOriginalColor(CRUtils.HexToColor(CRUtils.DBnavy()));
		leftToggle.x = -(width/2)+6+rightToggle.width/2;
		rightToggle.x = (width/2)-6-leftToggle.width/2;
		
		AddChild(leftToggle);
		AddChild(rightToggle);
		
		main = new UI_Space_Main();
		// main.height/4 is the same amount the whole box is lowered by further down.
		main.y = -Futile.screen.halfHeight+(main.height/2)+4+(main.height/4); // and the quarter this box is lowered by below, so the belt is all on screen
		main.x = 3;
		AddChild(main);
		main.sortZ = 2;
		
		buttons = new UI_Main_Buttons();
		buttons.x = (Futile.screen.halfWidth)-(buttons.width/2);
		buttons.y = topob.y-(topob.height/2)- (buttons.height/2);
		
		Futile.stage.AddChild(buttons);
		buttons.sortZ = 999;
		
		buttonPos = buttons.GetPosition();
		
		pauseLabel = new FLabel("emulogic","PAUSED");
		pauseLabel.color = CRUtils.HexToColor(CRUtils.DBcyan());
		
		pauseBox = new UIBox();
		pauseBox.SetupUIBox(44,20,false,false,false,false);
		pauseBox.y = (height/2)-15-pauseBox.height/2;
		AddChild(pauseBox);
		pauseBox.sortZ = 10;
		pauseBox.AddChild(pauseLabel);
		
		// false builds the pause button without fast forward.
		pauseButton = new UI_PauseButton(false);
		pauseButton.x =(width/2)-(pauseButton.width/2);
		pauseButton.y = main.y+(main.height/2)+pauseButton.height/2;
		AddChild(pauseButton);
		pauseButton.sortZ = 2;
		
		
		planetButton = new UI_Land();
		
		planetButton.y =main.y+(main.height/2)+planetButton.height/2;
		AddChild(planetButton);
		planetButton.sortZ = 5;
		
		// startx and starty record the box position after the quarter-height drop, so they hold
		// the final resting position.
		startx = x;
		y -= (main.height/4);
		starty = y;
		
		
		UI_MinorUpdates updates = new UI_MinorUpdates();
		updates.x = -Futile.screen.halfWidth+8;
		updates.y = 0+main.height/2+1;
		main.AddChild(updates);
		updates.sortZ = main.sortZ;
	}
	public static Vector2 GetShipPos()
	{
		if(instance != null && instance.main != null)
		{
			return instance.main.GetShipPos();
		}
		// Returns the zero vector when no screen or panel exists.
		return Vector2.zero;
	}
	public static UI_Space_Main_Energy GetEnergyUI()
	{
		return instance.main.Energy();
	}
	/// <summary>
	/// Polls the save button of the current instance, so an instance must exist.
	/// </summary>
	public static bool Save()
	{
		return instance.buttons.savebtn.Clicked();
	}
	public static void LoadItemsFromSave()
	{
		List<CRInventoryItem> items = SaveDataManager.loadAndGetInventoryItems();
		if(items != null)
		{
			UI_Inventory.SetItems(items);
		}
	}
	public static void RotateSunContainer()
	{
		if(instance != null)
		{
			instance.main.Map().rotateSunContainer();
		}
	}
	public static UI_Main_Buttons Buttons()
	{
		return instance.buttons;
	}
	public static bool Moving()
	{
		if(instance != null)
		{
			return instance.main.Map().Moving();
		}
		return false;
	}
	public static FContainer GetSunContainer()
	{
		if(instance != null)
		{
			return Main().Map().sunContainer;
		}
		return null;
	}
	public static void UpdateUIBasedonTutorial()
	{
		instance.HideUIBasedOnTutorial();
	}
	/// <summary>
	/// Applies panel visibility per tutorial level, and only when the level has changed since the
	/// last completed pass. Levels above 3 change nothing but are still recorded.
	/// </summary>
	public void HideUIBasedOnTutorial()
	{
		if(tutorialCounter != TutorialManager.TutorialLevel())
		{
			bool done = true;
			if(TutorialManager.TutorialLevel() <=1)
			{
				main.isVisible = false;
			}
			else if(TutorialManager.TutorialLevel()==2)
			{
				// At level 2, the panels are only reduced once crewman 0 is "tut2". Until then
				// done stays false, so the check repeats every call.
				if(CrewmenManager.getCrewmanByIndex(0).id == "tut2")
				{
					if(main.Weapons().isVisible == true)
					{
						main.isVisible = true;
						main.Weapons().isVisible = false;
						main.Energy().isVisible = false;
						main.Status().isVisible = false;
					}
				}
				else
				{
					done = false;
				}
			}
			else if(TutorialManager.TutorialLevel()==3)
			{
				// At level 3 the status panel is shown. The level is recorded only after combat is
				// active and ship 0 has tactical, which then also reveals weapons.
				if(main.Weapons().isVisible == true)
				{
					main.isVisible = true;
					main.Weapons().isVisible = false;
					main.Energy().isVisible = false;
				}
				main.Status().isVisible = true;
				done = false;
				
				if(UI_Combat.Active() && ShipManager.getShipByIndex(0).hasTactical == true)
				{
					main.isVisible = true;
					main.Weapons().isVisible = true;
					main.Energy().isVisible = false;
					main.Status().isVisible = true;
					done = true;
				}
			}
			if(done == true)
			{
				tutorialCounter = TutorialManager.TutorialLevel();
			}
		}
	}
	public void UpdateIt()
	{
		// Computed first so that pauseButton.Update and the widgets after it read this frame's
		// hover state through HoveringUI.
		hoveringUI = CheckHoveringUI();
		pauseButton.Update();
		UI_MinorUpdates.Update();
		UIItemSlot.HandleHeldItem();
		UI_Alert.Update();
		// When no combat is running and the pending event is an enemy event, combat starts and its
		// panel is attached at sortZ 105. The check below then runs updateCombat in this same
		// call.
		if(UI_Combat.Active() == false)
		{
			if(EventsManager.hasEvent() == true)
			{
				if(EventsManager.getEvent().isEnemyEvent() == true)
				{
					UI_Combat.beginCombat(EventsManager.getEvent().itemsOrLevelToGenerate,EventsManager.getEvent().isHostile);
					AddChild(UI_Combat.GetInstance());
					UI_Combat.GetInstance().sortZ = 105;
				}
			}
		}
		if(UI_Combat.Active() == true)
		{
			UI_Combat.updateCombat();
		}
		if(UI_Log.Active() == true)
		{
			UI_Log.Update();
		}
		if(UI_Objective.Active() == true)
		{
			UI_Objective.Update();
		}
		// The planet button is hidden outside a star system and during combat or comms. It plays
		// "atsystem" only on the change from hidden to visible.
		if(StarmapManager.CurrentStarSystem == null)
		{
			if(planetButton.isVisible == true)
			{
				planetButton.isVisible = false;
				
			}
		}
		else if(UI_Combat.Active() == true || UI_Comms.Active() == true)
		{
			planetButton.isVisible = false;
		}
		else
		{
			if(planetButton.isVisible == false)
			{
				planetButton.isVisible = true;
				CRSoundManager.playSoundEffect("atsystem");
				
			}
			
			
				planetButton.Update();
				// A click toggles the planetary panel, which is added to this screen's parent
				// container rather than to the screen itself.
				if(planetButton.Clicked() == true)
				{
					if(UI_Space_Planetary.Active() == false)
					{
						UI_Space_Planetary planetary = new UI_Space_Planetary();
						container.AddChild(planetary);
						planetary.sortZ = 100;
					}
					else
					{
						UI_Space_Planetary.Clear();
					}
				}
			
		}
		if(pauseBox.isVisible == false)
		{
			if(PauseManager.tacticalPause == true)
			{
				pauseBox.isVisible = true;
			}
		}
		else
		{
			if(PauseManager.tacticalPause == false)
			{
				pauseBox.isVisible = false;
			}
		}
		buttons.Update();
		if(main.isVisible == true)
		{
			main.Update();
		}
		RotateSunContainer();
		
		// The ship arrows are shown and updated only when there is more than one ship.
		if(ShipManager.getAllShips().Count > 1)
		{
			leftToggle.Update(10);
			rightToggle.Update(10);
			if(leftToggle.Clicked() == true)
			{
				HandleScroll(-1);
			}
			else if(rightToggle.Clicked() == true)
			{
				HandleScroll(1);
			}
			if(leftToggle.isVisible == false)
			{
				leftToggle.isVisible = true;
				rightToggle.isVisible = true;
			}
		}
		else
		{
			if(leftToggle.isVisible == true)
			{
				leftToggle.isVisible = false;
				rightToggle.isVisible = false;
			}
		}
	}
	/// <summary>
	/// Wraps the current ship index by i and passes the direction to ShipManager. With 3 ships,
	/// stepping +1 from index 2 goes to 0 with forward set; stepping -1 from 0 goes to 2 with back
	/// set. The final clamp keeps the index at 0 if the ship list is empty.
	/// </summary>
	public void HandleScroll(int i)
	{
		CrewmenManager.currentToggle = 999;
		int newIndex = ShipManager.getCurrentIndex()+i;
		int count = ShipManager.getAllShips().Count;
		bool forward = false;
		bool back = false;
		if(newIndex > ShipManager.getCurrentIndex())
		{
			forward = true;
		}
		if(newIndex < ShipManager.getCurrentIndex())
		{
			back = true;
		}
		if(newIndex >= count)
		{
			newIndex = 0;
			forward = true;
			back = false;
		}
		else if(newIndex < 0)
		{
			newIndex = count-1;
			forward = false;
			back = true;
			if(newIndex < 0)
			{
				newIndex = 0;
			}
		}
		ShipManager.changeCurrentShip(newIndex,forward,back);
	}
	public static void Update()
	{
		if(instance != null)
		{
			instance.UpdateIt();
		}
	}
	
	/// <summary>
	/// Detaches the bottom panel, then the rest of the screen, then every menu, including alerts.
	/// </summary>
	public static void ClearAll()
	{
		if(instance != null)
		{
			instance.main.RemoveAllChildren();
			instance.main.RemoveFromContainer();
			instance.main = null;
			
			ClearInstance();
			
			
			
			
			
		}
		ClearMenus();
	}
	public static void ClearMenus()
	{
		UI_Space_Crew.Clear();
		UI_Space_Planetary.Clear();
		UI_Space_Ship.Clear();
		UI_Trade.Clear();
		UI_Comms.Clear();
		UI_Events.Clear();
		UI_Yesno.Clear();
		UI_Inventory.Clear();
		UI_Alert.Clear();
	}
	private static void RemoveFrameAndButtons()
	{
		instance.buttons.RemoveAllChildren();
		instance.buttons.RemoveFromContainer();
		instance.buttons = null;
		
		instance.fullFrame.RemoveAllChildren();
		instance.fullFrame.RemoveFromContainer();
		instance.fullFrame = null;
	}
	/// <summary>
	/// Works with or without an instance: the menu Clear calls always run.
	/// </summary>
	public static void ClearInstance()
	{
		if(instance != null)
		{
			
			
			instance.topob.RemoveAllChildren();
			instance.topob.RemoveFromContainer();
			instance.topob = null;
			
			if(frame != null)
			{
				frame.RemoveAllChildren();
				frame.RemoveFromContainer();
				frame = null;
				
			}
			if(instance.buttons != null)
			{
				instance.buttons.RemoveAllChildren();
				instance.buttons.RemoveFromContainer();
				instance.buttons = null;
				
			}
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;
		}
		UI_Space_Crew.Clear();
		UI_Space_Planetary.Clear();
		UI_Space_Ship.Clear();
		UI_Trade.Clear();
		UI_Comms.Clear();
		UI_Events.Clear();
		UI_Inventory.Clear();
		UI_Yesno.Clear();
	}
	public static FContainer Getinstance()
	{
		if(instance == null)
		{
			return null;
		}
		return (FContainer)instance;
	}
	
	
	public static UI_Space_Main Main()
	{
		if(instance == null)
		{
			return null;
		}
		return instance.main;
	}
	public static bool HoveringMenus()
	{
		if(UI_Combat.Hovering() == true || 
			UI_Inventory.Hovering() == true ||
			UI_Events.Hovering() == true ||
			UI_Space_Ship.Hovering() == true ||
			UI_Space_Crew.Hovering() == true ||
			UI_Log.Hovering() == true)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Combat hover takes precedence. Otherwise this returns the value cached at the start of the
	/// last UpdateIt, not a fresh check.
	/// </summary>
	public static bool HoveringUI()
	{
		if(UI_Combat.Hovering() == true)
		{
			return UI_Combat.Hovering();
		}
		if(instance != null)
		{
			return instance.hoveringUI;
		}
		return false;
	}
	public static bool Exists()
	{
		if(instance != null)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// True if the mouse is over the bottom panel, an active crew, ship, inventory, planetary,
	/// events or comms panel, or any alert. Alerts are checked without an Active test.
	/// </summary>
	private static bool CheckHoveringUI()
	{
		if(instance != null)
		{
			if(instance.main.boundingBox().Contains(instance.main.container.GetLocalMousePosition()))
			{
				return true;
			}
			if(UI_Space_Crew.Active() == true)
			{
				if(UI_Space_Crew.Hovering() == true)
				{
					return true;
				}
			}
			if(UI_Space_Ship.Active() == true)
			{
				if(UI_Space_Ship.Hovering() == true)
				{
					return true;
				}
			}
			if(UI_Inventory.Active() == true)
			{
				if(UI_Inventory.Hovering() == true)
				{
					return true;
				}
			}
			if(UI_Space_Planetary.Active() == true)
			{
				if(UI_Space_Planetary.Hovering() == true)
				{
					return true;
				}
			}
			if(UI_Events.Active() == true)
			{
				if(UI_Events.Hovering() == true)
				{
					return true;
				}
			}
			if(UI_Comms.Active() == true)
			{
				if(UI_Comms.Hovering() == true)
				{
					return true;
				}
			}
			if(UI_Alert.Hovering() == true)
			{
				return true;
			}
		}
		return false;
	}
}
