/*
 * Keeps a single objective box in a static instance. show replaces any current box under the given
 * parent, and Clear removes it with a sound. The static Update advances its text. newMessages and
 * Update use instance without a check, so a box must be shown first.
 */
using UnityEngine;

public class UI_Objective : UIBox {
	
	private static UI_Objective instance;
	public CRTextBox text;
	
	
	/// <summary>
	/// The constructor itself clears any previous box and registers itself as the instance, so
	/// constructing one directly also replaces the old box.
	/// </summary>
	public UI_Objective(){
		Clear();
		instance = this;
		SetupUIBox(160,60,false,false,false,false);
		text = new CRTextBox(0, 5, 26, 0.1f, FLabelAlignment.Left, false);
		AddChild(text);
		text.x = -width/2+6;
		text.y = height/2-8;
		CRSoundManager.playSoundEffect("ui_up");
	}
	
	public static void Clear(){ //clear all 
		if (instance != null){
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;
			CRSoundManager.playSoundEffect("ui_down");
		}
	}
	
	public static UI_Objective GetInstance(){
		return instance;
	}
	
	public static void show(FContainer parent){
		Clear();
		instance = new UI_Objective();
		parent.AddChild(instance);
		instance.isVisible = true;
		instance.sortZ = 100;
	}
	
	public static bool Active(){
		if (instance != null){
			return true;
		}
		return false;
	}

	public static void newMessages(string str){
		instance.text.NewMessage(str);
	}
	
	public static void Update(){
		
		instance.UpdateMethod();
	}
	
	public void UpdateMethod(){
		text.update();
	}

}
