/*
 * A clickable sprite button that is polled through Update: it highlights in lime while the mouse
 * is over it, flashes white and plays a blip on a left click, and records the click in a flag that
 * callers read with Clicked. Unless stickyClick is set, each Update clears the flag before testing
 * the mouse, so a click shows only until the next Update. SetColor tints the button together with
 * its optional icon and label, and the button falls back to originalColor when it is neither
 * hovered nor locked.
 */
using System;
using System.Linq;
using UnityEngine;

//revised buttons, simpler to use

public class UIButton : CRInfoObject{
	
	private Color originalColor = Color.white;
	public bool overrideHoverinfo;
	bool lockColorOn;
	bool clicked;
	public bool stickyClick;
	private CRobject icon;
	private FLabel label;
	public bool excludeIconColor;
	public bool unclickable;

	public UIButton(string str){
		setSprite(str);
	}
	
	public void SetClicked(){
		clicked = true;
	}
	
	public bool Clicked(){
		return clicked;
	}
	
	public void SetHoverInfo(string str){
		hoverInfo = str;
	}
	
	public void SwitchToOkToClick(){
		unclickable = false;
	}
	
	public bool Unclickable(){
		return unclickable;
	}
	
	public void SwitchToNoClick(){
		unclickable = true;
	}
	
	public void LockColorOn(){
		lockColorOn = true;
	}
	
	public void LockColoroff(){
		lockColorOn = false;
	}
	
	/// <summary>
	/// Takes the caller's hover priority for HoverInfoManager. The click flag is cleared before the
	/// hit test, so without stickyClick Clicked is true only after the Update that saw the press. A
	/// press is ignored while a slot item is held or a station entry exists, so dropping a dragged
	/// item over the button does not trigger it.
	/// </summary>
	public void Update(int priority){
		if (!overrideHoverinfo){
			HoverInfoManager.checkIfHovering(this, priority);}

		if (!stickyClick){
			clicked = false;}

		// A locked button is forced back to lime on every Update and plays the hover sound
		// whenever its color had drifted.
		if (lockColorOn && currentColor() != HexToColor(DBlime())){
			SetColor(HexToColor(DBlime()));
		CRSoundManager.playSoundEffect("hoveroption");
		}
		
		if (!unclickable && container != null){
		if (boundingBox().Contains(container.GetLocalMousePosition())){
			if (MouseManager.useLeft() || clicked){
				
				if (UIItemSlot.HasEntry() || UIItemSlot.GetHeldItem() != null){
					return;}
				// The flash and sound run only on the first frame of a click; a sticky button that
				// stays clicked while hovered skips them.
				if (!clicked){
					SpecialFX.FlashObject(this, HexToColor(DBwhite()), 0.1f);
					CRSoundManager.playSoundEffect("blip");}
				
				clicked = true;
				return;
			}else{
				//if we're hovering but not clicking, and we're not highlighted
				if (currentColor() != HexToColor(DBlime())){
					SetColor(HexToColor(DBlime()));
							CRSoundManager.playSoundEffect("hoveroption");
				}
				return;
			}
		}
		}
		
			// Reached when the mouse is outside the box, the button is unclickable or it has no
			// container. A sticky button keeps its highlight while clicked.
			if (currentColor() != originalColor && !lockColorOn){
				if (!stickyClick || !clicked){
					ResetColorToOriginal();}
			}
			

		}
	
	
	public void ResetColorToOriginal(){
		SetColor(originalColor);}
		
		
	public void SetOriginalColor(Color color){
		originalColor = color;
	}
		/// <summary>
		/// Icon and label are tinted with the body unless excludeIconColor is set.
		/// </summary>
		public void SetColor(Color color){
		
		setColor(color);
		if (icon != null && !excludeIconColor){
			icon.setColor(color);}
			if (label != null && !excludeIconColor){
			label.color = color;
		}
	}
	
	/// <summary>
	/// Each call builds a new icon child and replaces the icon reference. MoveToBack places it
	/// behind the button's other children.
	/// </summary>
	public void AddIcon(string str){
		icon = new CRobject();
		icon.setSprite(str);
		AddChild(icon);
		icon.MoveToBack();
	}
	public void AddPlus(){AddIcon("icon_plus");}
	public void AddLeftArrow(){AddIcon("icon_leftarrow");}
	/// <summary>
	/// The up and down arrows reuse the left-arrow sprite, turned by +90 and -90 degrees.
	/// </summary>
	public void AddUpArrow(){AddIcon("icon_leftarrow");
		icon.rotation = 90;}
	public Color GetOriginalColor(){return originalColor;}
	
	public void AddDownArrow(){AddIcon("icon_leftarrow");
		icon.rotation = -90;}
	public void AddRightArrow(){AddIcon("icon_rightarrow");}

	
	/// <summary>
	/// The label is created once, in the current color. Later calls only change its text.
	/// </summary>
	public void AddLabel(string str){
		if (label == null){
			label = new FLabel("emulogic", str);
			AddChild(label);
			label.color = currentColor();
		}
		else{
			label.text = str;}
	}
	
	public void AddNeg(){AddIcon("icon_neg");}
	
}
