using UnityEngine;

//A fire or a hull leak marked on the blueprint view (ShipTechnical), half the size of the ship's own map.
public class FireOrLeakEntry : CRInfoObject {
	public CRinteractable interactable;
	public bool isFire;
	public bool isLeak;

	public FireOrLeakEntry (CRinteractable i, bool fire, bool leak) {
		interactable = i;
		isFire = fire;
		isLeak = leak;

		setSprite("8x8white");
		if (isFire) {
			setColor(HexToColor(DBred()));
			hoverInfo = "Fire";
		} else if (isLeak) {
			setColor(HexToColor(DBcyan()));
			hoverInfo = "Hull leak";
		}
	}
}
