/*
 * Timed pop-up messages kept in a static list. NewAlert builds an alert and AddAlert cascades it
 * down from the top-left corner of the screen. The static Update, meant to run every frame, counts
 * alerts down and removes them when expired or closed. Posting the same text again is blocked
 * until a six-second countdown clears the remembered text.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UI_Alert : UIBox {
	
	
	private static List<UI_Alert> alerts;
	private static string lastText;
	static float countDownOriginal = 6;
	private static float countDown;
	private CRTextBox text;
	public float timer;
	
	
	public UI_Alert(){
		SetupUIBox(160,60,false,true,true,false);
		text = new CRTextBox(0, 10, 24, 0.1f, FLabelAlignment.Left, false);
		AddChild(text);
		text.x = -width/2+6;
		text.top = height/2-15;
	}
	
	public void NewMessage(string str){
		text.NewMessage(str);
		// Lifetime grows with the text length. A 50-character message lasts 13 seconds.
		timer = str.Length*0.26f;}
	
	public static bool Hovering(){
		if (alerts != null && alerts.Count > 0){
			for (int i = 0; i<alerts.Count; i++){
				if (alerts[i].boundingBox().Contains(alerts[i].container.GetLocalMousePosition())){
					return true;
				}
			}
		}
		return false;
	}
	
	
	
	public static void NewAlert(string title, string text){
		// Repeats of the most recent text, null text and empty text are dropped.
		if (lastText == text || text == null || text == ""){
			return;}
		UI_Alert alert = new UI_Alert();
				alert.AddTitle(title);
		alert.NewMessage(text);
		alert.SetAsCurrentBox();
		
		AddAlert(alert);
		lastText = text;
		countDown = countDownOriginal;
		
	}
	
	public static void AddAlert(UI_Alert alert){
		if (alerts == null){
			alerts = new List<UI_Alert>();
		}
		// Each new alert is offset by the number already shown. The third alert (count 2) sits 8
		// units right of and 24 units below the first.
		float x = - Futile.screen.halfWidth+8+alert.width/2;
		float y = Futile.screen.halfHeight-8-alert.height/2;
		float count = alerts.Count;
		alert.x = x+count*4;
		alert.y = y-count*12;
		alerts.Add(alert);
		Futile.stage.AddChild(alert);
		alert.sortZ = 101;
	}
	
	public static void Clear(){ //clear all 
		if (alerts != null){
			for (int i = 0; i<alerts.Count;i++){
				alerts[i].RemoveAllChildren();
				alerts[i].RemoveFromContainer();}
			alerts.Clear();
		}
	}
	
	public static void Update(){
		if (countDown > 0){
			countDown-=Time.deltaTime;
		if (countDown <= 0){
			lastText = "";}}
		if (alerts != null){
			for (int i = 0; i<alerts.Count; i++){
				// At most one alert is removed per call. The early return skips updating the rest
				// for that frame.
				if (alerts[i].XButtonClicked){
					alerts[i].RemoveFromContainer();
					alerts[i].RemoveAllChildren();
					alerts.RemoveAt(i);
					return;
				}else{
					alerts[i].UpdateMethod();
					if (alerts[i].timer <= 0){
						alerts[i].RemoveAllChildren();
						alerts[i].RemoveFromContainer();
						alerts.RemoveAt(i);
						return;
					}
				}
			}
		}
	}
	
	public void UpdateMethod(){
		HandleDrag();
		text.update();
		timer-=Time.deltaTime;
	}
}
