using UnityEngine;

//a short text (damage, "+item", "Reloaded" ...) that rises from where it is put and fades out; run by SpecialFX.runTextEffect
public class TextFX : FContainer
{
	private FLabel label;
	private float risen;
	public bool complete;

	public TextFX(string text, Vector2 pos, Color color)
	{
		label = new FLabel("emulogic", text);
		label.color = color;
		AddChild(label);
		SetPosition(pos);
	}

	public void update()
	{
		float step = 0.5f * SettingsManager.modspeed * Time.deltaTime;
		y += step;
		risen += step;
		if (risen > 16) {
			alpha -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
			if (alpha <= 0) { complete = true; }
		}
	}
}
