using UnityEngine;

//the thought bubble over a crewman's head showing a mood or need (frown, hunger, sleepy, bored, happy, talking) for a while
public class Emoticon : FContainer
{
	public FSprite emoteBubble;
	private FSprite icon;
	public bool canDisplay = true;
	public bool isDisplaying;
	private bool showingTalk;
	private float displayTime;
	private float waitTime;

	public Emoticon()
	{
		emoteBubble = new FSprite("emotebubble");
		AddChild(emoteBubble);
		icon = new FSprite("emote_happy");
		AddChild(icon);
		isVisible = false;
	}

	//lets the next emote show at once, whatever the wait after the last one
	public void display()
	{
		canDisplay = true;
	}

	private void show(string element)
	{
		if (!canDisplay) { return; }
		icon.SetElementByName(element);
		isVisible = true;
		isDisplaying = true;
		showingTalk = false;
		canDisplay = false;
		displayTime = 30f;
	}

	public void displayFrown() { show("emote_frown"); }
	public void displayHappy() { show("emote_happy"); }
	public void displayHunger() { show("emote_hunger"); }
	public void displaySleepy() { show("emote_sleepy"); }
	public void displayBored() { show("emote_bored"); }

	//the talking bubble stays until removeDisplay
	public void displayTalking()
	{
		icon.SetElementByName("emote_talking");
		isVisible = true;
		isDisplaying = true;
		showingTalk = true;
	}

	public bool isShowingTalk()
	{
		return showingTalk;
	}

	public void removeDisplay()
	{
		isVisible = false;
		isDisplaying = false;
		showingTalk = false;
		waitTime = 60f;
	}

	public void updater()
	{
		float step = 0.1f * SettingsManager.modspeed * Time.deltaTime;
		if (isDisplaying && !showingTalk) {
			displayTime -= step;
			if (displayTime <= 0) { removeDisplay(); }
		} else if (!isDisplaying && !canDisplay) {
			waitTime -= step;
			if (waitTime <= 0) { canDisplay = true; }
		}
	}
}
