/*
 * Builds a 96-by-28 strip of five icon buttons (inventory, fleet, crew, log, save) over a backing
 * sprite. Each frame it updates the buttons, feeds their hover text to HoverInfoManager, and turns
 * a click into opening or closing the matching panel. The constructor positions the buttons in a
 * chain, each from the previous one's x and width, so every button must be created before layout
 * starts.
 */
using UnityEngine;
using RengeGames.HealthBars;

public class UI_Main_Buttons : UIBox{

	public UIButton inventorybtn;
	public UIButton crewbtn;
	public UIButton logbtn;
	public UIButton shipbtn;
	public UIButton savebtn;
	


	

	public UI_Main_Buttons() : base(){
		uniqueMouse = true;
		this.inventorybtn = new UIButton("ui_button_16x16");
		inventorybtn.overrideHoverinfo = true;
		crewbtn = new UIButton ("ui_button_16x16");
		crewbtn.overrideHoverinfo = true;
		logbtn = new UIButton("ui_button_16x16");
		logbtn.overrideHoverinfo = true;
		shipbtn = new UIButton ("ui_button_16x16");
		shipbtn.overrideHoverinfo = true;
		savebtn = new UIButton ("ui_button_16x16");
		savebtn.overrideHoverinfo = true;

	
		shipbtn.SetOriginalColor(HexToColor (DBnavy()));
		crewbtn.SetOriginalColor(HexToColor (DBnavy()));
		logbtn.SetOriginalColor(HexToColor (DBnavy()));
		savebtn.SetOriginalColor(HexToColor (DBnavy()));
		inventorybtn.SetOriginalColor(HexToColor (DBnavy()));

		shipbtn.excludeIconColor = true;
		crewbtn.excludeIconColor = true;
		logbtn.excludeIconColor = true;
		savebtn.excludeIconColor = true;
		inventorybtn.excludeIconColor = true;

		inventorybtn.AddIcon("icon_inventory");
		
		shipbtn.AddIcon ("icon_ships");
		crewbtn.AddIcon ("icon_crewfile");
		logbtn.AddIcon ("icon_log");
		savebtn.AddIcon ("icon_save");

		inventorybtn.SetHoverInfo("Inventory (I)");
		crewbtn.SetHoverInfo("Crew Equipment (C)");
		logbtn.SetHoverInfo("Mission Log (L)");
		savebtn.SetHoverInfo("SAVE (ESC)");
		shipbtn.SetHoverInfo ("Fleet Equipment (F)");
		float wid = (float) (96);

		// Coordinates are measured from the box's centre, so -width/2 is the left edge and width/2
		// the right edge of this 96-wide box.
		this.SetupUIBox((float)(wid), (float)(28), false, false, false, false);

		CRobject divider = new CRobject();
		divider.setSprite("ui_buttons_new");
		this.AddChild(divider);
		// The divider is added before the buttons, so it is moved to the back so that the buttons
		// draw over it; its x puts its right edge on the box's right edge.
		divider.MoveToBack();
		divider.x = width/2f - divider.width/2f;
	

		this.AddChild(inventorybtn);
		// For a 16-wide button: -48 + 5 + 8 + 1 = -34.
		this.inventorybtn.x = -width/2f + 5 + this.inventorybtn.width/2f + 1;
		this.AddChild (shipbtn);
		// Each following button sits one button width plus a 1-pixel gap to the right. With
		// 16-wide buttons that gives -17, 0, 17 and 34, so the row is centred.
		this.shipbtn.x = this.inventorybtn.x + this.inventorybtn.width + 1;
		this.crewbtn.x = this.shipbtn.x + this.shipbtn.width + 1;
		this.logbtn.x = this.crewbtn.x + this.crewbtn.width + 1;
		this.savebtn.x = this.logbtn.x + this.logbtn.width + 1;
		this.AddChild (crewbtn);
		this.AddChild (logbtn);
		this.AddChild (savebtn);

	}

	public void Update(){

		// Mouse movement is handled and the buttons are updated before the hover and click checks,
		// so both checks see this frame's button state.
		HandleMouseMovements ();

		savebtn.Update (10);
		logbtn.Update (10);
		shipbtn.Update (10);

		crewbtn.Update (10);

		inventorybtn.Update (10);

		HoverInfoManager.checkIfHovering ((CRInfoObject) this.savebtn, (int) 10, (CRobject) this);
		HoverInfoManager.checkIfHovering ((CRInfoObject) this.logbtn, (int) 10, (CRobject) this);
		HoverInfoManager.checkIfHovering ((CRInfoObject) this.crewbtn, (int) 10, (CRobject) this);
		HoverInfoManager.checkIfHovering ((CRInfoObject) this.inventorybtn, (int) 10, (CRobject) this);
		HoverInfoManager.checkIfHovering ((CRInfoObject) this.shipbtn, (int) 10, (CRobject) this);

		HandleButtons ();
	}


	public void HandleButtons(){

		// The else-if chain handles at most one button per frame. Each branch is a toggle: if the
		// panel is not active, a new one is built at sortZ 101 and added to the UI_Space
		// container; otherwise the open one is cleared.
		if (Clickable ()) {

			if (inventorybtn.Clicked ()) {
				if (!UI_Inventory.Active ()) {
					UI_Inventory inventory = new UI_Inventory ();
					inventory.sortZ = 101f;
					UI_Space.Getinstance ().container.AddChild (inventory);
				} else {
					UI_Inventory.Clear ();
				}
			} else if (shipbtn.Clicked ()) {
				if (!UI_Space_Ship.Active ()) {
					UI_Space_Ship ship = new UI_Space_Ship ();
					ship.sortZ = 101f;
					UI_Space.Getinstance ().container.AddChild (ship);
				} else {
					UI_Space_Ship.Clear ();
				}
			} else if (crewbtn.Clicked ()) {
				if (!UI_Space_Crew.Active ()) {
					UI_Space_Crew crew = new UI_Space_Crew ();
					crew.sortZ = 101f;
					UI_Space.Getinstance ().container.AddChild (crew);
				} else {
					UI_Space_Crew.Clear ();
				}
			} else if (logbtn.Clicked ()) {
				if (!UI_Log.Active ()) {
					UI_Log log = new UI_Log ();
					log.sortZ = 101;
					UI_Space.Getinstance ().container.AddChild (log);
				} else {
					UI_Log.Clear ();
				}
			} else if (savebtn.Clicked ()) {
			}
		}
	}  

}
