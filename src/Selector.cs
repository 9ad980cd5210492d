using UnityEngine;

//the marker over a selected object: a bobbing arrow, or the mouse-button hint that says how to use the object, with an optional word beside it
public class Selector : CRobject
{
	/// <summary>
	/// Remembers the idle sprite, so ShowSelector returns to green after SwapToGreenSelector.
	/// </summary>
	private string selectorElement = "selector";
	private FLabel label;
	private float bob;

	public Selector()
	{
		setSprite(selectorElement);
	}

	public void animate() {
		bob += 0.1f * SettingsManager.modspeed * Time.deltaTime;
		// The phase grows with scaled time. The offset is rounded to whole pixels, between -2 and
		// 2.
		setAbsoluteBaseSpritePositionIncontainter(0, Mathf.Round(Mathf.Sin(bob) * 2f));
	}

	public void displayText(string text, Color color) {
		// The label is created once and reused on later calls.
		if (label == null) {
			label = new FLabel("emulogic", text);
			AddChild(label);
		}
		label.text = text;
		label.color = color;
		label.y = height / 2f + 5f;
	}

	public void ShowSelector() {
		setElement(selectorElement);
	}

	public void ShowRightClicks() {
		setElement("selector_rightclick");
	}

	public void ShowLeftClick() {
		setElement("selector_leftclick");
	}

	public void SwapToGreenSelector() {
		selectorElement = "selector_green";
		setElement(selectorElement);
	}
}
