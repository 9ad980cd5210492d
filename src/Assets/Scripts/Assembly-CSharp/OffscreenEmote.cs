using UnityEngine;

//the sign at the edge of the screen for an actor that is off camera on a planet: where it is, and what it is doing
//(attacking, harvesting, hurt ...). It lives in the map beside the actor; update places it each frame.
public class OffscreenEmote : FContainer
{
	private FSprite bubble;
	private FSprite icon;
	private float showTime;

	public OffscreenEmote()
	{
		bubble = new FSprite("offscreen_bubble");
		AddChild(bubble);
		icon = new FSprite("offscreen_none");
		AddChild(icon);
		isVisible = false;
	}

	//cameraPos is the centre of the view in map coordinates, pos the actor's
	public void update(Vector2 cameraPos, Vector2 pos)
	{
		if (showTime > 0) {
			showTime -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
		}
		float halfW = Futile.screen.halfWidth - bubble.width / 2f;
		float halfH = Futile.screen.halfHeight - bubble.height / 2f;
		bool offscreen = pos.x > cameraPos.x + Futile.screen.halfWidth || pos.x < cameraPos.x - Futile.screen.halfWidth
			|| pos.y > cameraPos.y + Futile.screen.halfHeight || pos.y < cameraPos.y - Futile.screen.halfHeight;
		isVisible = offscreen;
		if (offscreen) {
			x = Mathf.Clamp(pos.x, cameraPos.x - halfW, cameraPos.x + halfW);
			y = Mathf.Clamp(pos.y, cameraPos.y - halfH, cameraPos.y + halfH);
			if (showTime <= 0) { icon.SetElementByName("offscreen_none"); }
		}
	}

	private void show(string element)
	{
		icon.SetElementByName(element);
		showTime = 30f;
	}

	public void showAttacking() { show("offscreen_attacking"); }
	public void showConfused() { show("offscreen_confused"); }
	public void showGrabItem() { show("offscreen_item"); }
	public void showGotcoin() { show("offscreen_coin"); }
	public void showHarvesting() { show("offscreen_harvest"); }
	public void showHeal() { show("offscreen_heal"); }
	public void showDead() { show("offscreen_dead"); }
	public void showEquipBreak() { show("offscreen_equipbreak"); }
	public void showLowHealth() { show("offscreen_lowhealth"); }
}
