/*
 * An interactable elevator sprite placed at a given position with a blue outline, storing its own
 * id and a goal id.
 */
using UnityEngine;

public class ShipElevator : CRinteractable {
	public int roomNo;
	public string goalID = "";

	public ShipElevator(string str, Vector2 pos, string goal, string idd) {
		hoverInfo = "Elevator";
		setSprite(str);
		x = pos.x;
		y = pos.y;
		goalID = goal;
		detailString = "Elevator";
		id = idd;
		setupOutline();
		setOutlineColor(Color.blue);
	}

}
