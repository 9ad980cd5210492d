/*
 * Adds per-object interaction state (use, repair, pickup and harvest flags) and a selection marker
 * on top of CRInfoObject. While the object is selected and the mouse is over its bounding box,
 * checkForCursorUpdate registers it with HoverInfoManager and picks a cursor. update() must run
 * every frame: it shows, animates or hides the Selector child to follow isSelected, or makes it
 * blink once redSelectors has tinted it red.
 */
using System.Collections.Generic;
using UnityEngine;

public class CRinteractable : CRInfoObject
{
	public bool inUse;
	public string user = "";
	protected string soundString;
	
	protected Selector selectSprite;
	protected SelectedOptions options;
	
	public bool isSelected;
	
	protected FAtlasElement[] ae;
	protected FAtlasElement standSprite;
	protected bool animateOnce;
	protected bool finishedSingleAnimation;
	
	protected bool isAnimating;
	protected float frameCount;
	protected int frameIndex;
	protected int runFrames = 6;
	
	public bool isStation;
	public bool isRepair;
	public bool hideInMap;
	public bool isBeingRepaired;
	
	public bool isHarvestable;
	public bool isPickup;
	
	protected float health = 1;
	protected float hpOriginal = 1;

	public bool isAttention;
	public bool isTalk;
	
	public bool done;

	public CRinteractable ()
	{
		options = new SelectedOptions ();
	}
	
	/// <summary>
	/// Does nothing unless the object is in a container and selected. hoverInfo is refreshed from
	/// detailString before registering. Only one cursor is chosen: repair wins over attention, and
	/// attention wins over talk.
	/// </summary>
	public void checkForCursorUpdate(bool selected) 
	{
		if (container != null) {
		if (selected) {
			if (hoverInfo != detailString) { hoverInfo = detailString; }
			Vector2 v = container.GetLocalMousePosition();
			if (boundingBox().Contains(v)) {
					HoverInfoManager.checkIfHovering(this,5);
					if (isRepair) { 
						MouseManager.repairCursor();
					} else if (isAttention) { 
						MouseManager.attentionCursor();
					} else if( isTalk ) {
						MouseManager.talkCursor();
					}
					
			}
		} 
		}
	}
	
	public void redSelectors() {
		selectSprite.isVisible = true;
		selectSprite.setColor(Color.red);
	}
	
	public void unredSelectors() {
		selectSprite.isVisible = true;
		selectSprite.setColor(Color.white);
	}
	
	public List<SELoption> getoptions() {
		return options.getAllOptions();
	}
	
	/// <summary>
	/// Places the marker 5 units above the top edge (height/2 + 5). It starts hidden until update
	/// sees isSelected.
	/// </summary>
	public void addSelector()
	{
		selectSprite = new Selector();
		selectSprite.y = height/2 + 5;
		AddChild(selectSprite);
		selectSprite.isVisible = false;
	}
	
	public void giveSelectorText(string text)
	{
		// Creates a selector lazily when none exists, but does not add it as a child here.
		if (selectSprite == null) {
			selectSprite = new Selector();
			selectSprite.y = height/2 + (selectSprite.height/2) + 1;
		}
		selectSprite.ShowRightClicks();
	}
	
	public void displaySelectorSprite()
	{
		isSelected = true;
	}
	
	public void hideSelectorSprite()
	{
		isSelected = false;
	}
	/// <summary>
	/// The selector's color selects the branch, so red overrides isSelected. Non-red: it is shown,
	/// reset to full alpha if faded out, and animated while selected, and hidden otherwise. Red:
	/// alpha drops 0.02 per call and wraps back to 1, so from 1.0 it reaches 0 after 50 calls and
	/// restarts, making it blink.
	/// </summary>
	public void update() {
		if (selectSprite != null && selectSprite.currentColor() != Color.red) {
		if (isSelected) {
			if (!selectSprite.isVisible) { 
				selectSprite.isVisible = true;
				if (selectSprite.alpha <= 0) {
					selectSprite.alpha = 1f;
				}
			}
			selectSprite.animate();
		}
		else {
			if (selectSprite.isVisible) { selectSprite.isVisible = false; }
		}
		} else if (selectSprite != null && selectSprite.currentColor() == Color.red) {
			selectSprite.alpha-= .02f;
			if (selectSprite.alpha <= 0) {
				selectSprite.alpha = 1f;
			}
		}
	}
	
	public void clearOptions()
	{
		options.clearOptions();
	}
	
	/// <summary>
	/// finishedSingleAnimation is reset only for one-shot animations, so the next user can play
	/// that animation again.
	/// </summary>
	public void clearUser() {
		inUse = false;
		user = "";
		isBeingRepaired = false;
		if (animateOnce) { finishedSingleAnimation = false; }
	}
}
