/*
 * Draws one square minimap cell or marker, w by h and centred on its own origin, with a child icon
 * for the current activity. The tile can hold a grid position and a link to a crewman, resource
 * node or actor. Animate is meant to be called every frame: it makes the tile's base alpha pulse
 * and counts down a two-second timer. Attacking, Iteming and Harvesting each swap the icon and
 * restart that timer, and once the timer runs out Animate clears the icon.
 */
using UnityEngine;

public class MinimapTile: CRInfoObject {
	public int[] dataPos;
	protected WTPolygonSprite tileSprite;
	public Crewmen crewman;
	public ResourceNode node;
	public CRactor actor;

	CRobject actionIcon;

	public MinimapTile (float w, float h): base()
	{
		// Holds the [x, y] cell in the owner's data grid that this tile currently shows; the
		// minimap writes it on each redraw.
		this.dataPos = new int[2];

		// The corners run clockwise from top-left, so the quad is centred on the tile's origin.
		Vector2[] pointList = new Vector2[4]{
			new Vector2 (-w/2, h/2),
			new Vector2 (w/2, h/2),
			new Vector2 (w/2, -h/2),
			new Vector2 (-w/2, -h/2)
		};

		actionIcon = new CRobject ();
		this.AddChild (actionIcon);

		WTPolygonData data = new WTPolygonData (pointList);
		tileSprite = new WTPolygonSprite (data);
		tileSprite.color = HexToColor (DBblue());

		this.setBaseAlpha (0);

		this.SetActualSprite (tileSprite);
		this.AddChild (tileSprite);

		this.width = w;
		this.height = h;
	}

	void ClearBools(){
		showAttacking = false;
		showHarvesting = false;
		showHasItem = false;
		lowHealthing = false;
		actionIcon.RemoveAllChildren ();
	}

	bool showHarvesting = false;
	bool showHasItem = false;
	bool showAttacking = false;
	bool lowHealthing = false;

	int multiplier = 1;

	float resetCounter = 2;
	float resetCounterOG = 2;

	/// <summary>
	/// The timer counts down until it reaches zero, and from then on every call clears the icon.
	/// The alpha step is 0.01 × modspeed × deltaTime × multiplier. At alpha 0 the multiplier flips
	/// to -1, so alpha rises; at 1 it flips back, so alpha falls. The icon's alpha is 1 minus the
	/// base alpha, so the icon is brightest when the tile is dimmest.
	/// </summary>
	public void Animate(){

		if (resetCounter <= 0) {
			ClearBools ();
		} else {
			resetCounter -= Time.deltaTime;
		}
		actionIcon.alpha = 1 - this.getBaseAlpha ();

		this.setBaseAlpha (this.getBaseAlpha () - .010f * SettingsManager.modspeed * Time.deltaTime * multiplier);
		if (this.getBaseAlpha () <= 0) {
			multiplier = -1;
		} else if (this.getBaseAlpha () >= 1) {
			multiplier = 1;
		}



	}
	public void Attacking(){
		// The timer restarts on every call, so the icon stays up while the state lasts. The sprite
		// is swapped only when the state changes, after ClearBools drops the old icon.
		resetCounter = resetCounterOG;
		if (showAttacking == false) {
			ClearBools ();
			showAttacking = true;
			actionIcon.setSprite("attackingg");
		}
	}
	public void Iteming(){
		resetCounter = resetCounterOG;
		if (showHasItem == false) {
			ClearBools ();
			showHasItem = true;
			actionIcon.setSprite ("hasitemicon");
		}
	}
	public void Harvesting(){
		resetCounter = resetCounterOG;
		if (showHarvesting == false) {
			ClearBools ();
			showHarvesting = true;
			actionIcon.setSprite ("harvesting");
		}
	}

	public void LowHealthing(){
		resetCounter = resetCounterOG;
	}
}
