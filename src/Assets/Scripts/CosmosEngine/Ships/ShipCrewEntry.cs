using UnityEngine;

//One crewman in a fleet list: in the ship loadout window (a button moves him to the ship shown)
//and in the older fleet menu (dragged from one ship's file to another's).
public class ShipCrewEntry : CRInfoObject
{
	public Crewmen crewman;
	public int fleetindex;

	FLabel nameLabel;
	UIButton moveButton;
	int shownShip = -1;
	int buttonState = -1;

	FContainer snapContainer;
	Vector2 snapPosition;

	public ShipCrewEntry(Crewmen c)
	{
		crewman = c;
		fleetindex = c.getCurrentShipIndex();

		width = 90;
		height = 10;

		string fullName = c.firstName + " " + c.lastName;
		string shortName = "";
		for (int i = 0; i < fullName.Length && shortName.Length < 9; i++)
		{
			shortName += fullName[i];
		}
		hoverInfo = fullName;

		nameLabel = new FLabel("emulogic", shortName);
		nameLabel.alignment = FLabelAlignment.Left;
		nameLabel.x = -width / 2;
		AddChild(nameLabel);

		moveButton = new UIButton("ui_button_32x10");
		moveButton.x = width / 2 - moveButton.width / 2;
		moveButton.isVisible = false;
		AddChild(moveButton);
	}

	//Shows whether this crewman is aboard the ship the window shows, and lets him be moved there.
	public void UpdateCrewbutton(int shipIndex)
	{
		shownShip = shipIndex;
		moveButton.isVisible = true;

		int state = (crewman.getCurrentShipIndex() == shipIndex) ? 1 : 0;
		if (state != buttonState)
		{
			buttonState = state;
			if (state == 1)
			{
				moveButton.AddLabel("HERE");
				moveButton.SetOriginalColor(HexToColor(DBgreen()));
				moveButton.SetColor(HexToColor(DBgreen()));
				moveButton.SetHoverInfo("Aboard this ship");
				moveButton.SwitchToNoClick();
			}
			else
			{
				moveButton.AddLabel("MOVE");
				moveButton.SetOriginalColor(HexToColor(DBnavy()));
				moveButton.SetColor(HexToColor(DBnavy()));
				moveButton.SetHoverInfo("Move to this ship");
				moveButton.SwitchToOkToClick();
			}
		}
		moveButton.Update(10);
	}

	public bool Clicked()
	{
		if (!moveButton.Clicked() || crewman.getCurrentShipIndex() == shownShip)
		{
			return false;
		}
		Ship ship = ShipManager.getShipByIndex(shownShip);
		if (ship == null || ship.armor <= 0)
		{
			UI_MinorUpdates.NewUpdate("That ship has been destroyed");
			return false;
		}
		if (UI_Combat.Active() && CrewmenManager.getCrewmanByIndex(0) == crewman)
		{
			UI_MinorUpdates.NewUpdate("Your captain must stay on his ship during combat");
			return false;
		}
		crewman.setCurrentShip(ship, shownShip);
		fleetindex = shownShip;
		CRSoundManager.playSoundEffect("courseset");
		return true;
	}

	//Where the entry goes back to when a drag ends.
	public void setSnapData()
	{
		snapContainer = container;
		snapPosition = new Vector2(x, y);
	}

	public void snap()
	{
		if (snapContainer != null && container != snapContainer)
		{
			RemoveFromContainer();
			snapContainer.AddChild(this);
		}
		x = snapPosition.x;
		y = snapPosition.y;
	}
}
