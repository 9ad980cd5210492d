/*
 * Engine flame sprite set up as small or medium, with a faint, slightly taller copy of it behind.
 * Update fades the flame in or out by engine power, uses the power as its vertical scale and
 * cycles four frames.
 */
using UnityEngine;

public class ShipEngineEffect : CRobject {

	public bool goesInfront;
	FSprite outside;

	public float frameCount;
	public int frameIndex;

	/// <summary>
	/// SetAsSmall or SetAsMedium must run before Animate, since they create frames and the back
	/// copy.
	/// </summary>
	public int numFrames = 4;
	FAtlasElement[] frames;

	public ShipEngineEffect() {

	}

	public void SetAsSmall () {
		setSprite("ee_small1");
		outside = new FSprite("ee_small1");
		outside.scaleY = 1.1f;
		AddChild(outside);
		outside.MoveToBack();
		outside.alpha = 0.1f;
		frames = new FAtlasElement[4];

		for (int i = 0; i < numFrames; i ++) {
			frames[i] = Futile.atlasManager.GetElementWithName("ee_small" + (i+1));
		}
	}

	public void SetAsMedium () {
		setSprite("ee_med1");
		outside = new FSprite("ee_med1");
		outside.scaleY = 1.1f;
		AddChild(outside);
		outside.MoveToBack();
		outside.alpha = 0.1f;
		frames = new FAtlasElement[4];

		for (int i = 0; i < numFrames; i ++) {
			frames[i] = Futile.atlasManager.GetElementWithName("ee_med" + (i+1));
		}
	}


	/// <summary>
	/// Advances once frameCount reaches 6 scaled units. The back copy takes the current frame with
	/// a random stretch and alpha while the main sprite moves on, so the two differ by one frame.
	/// </summary>
	public void Animate () {
		if (frameCount >= 6) {
			outside.scaleY = Random.Range(1.1f,1.3f);
			outside.alpha = Random.Range(0.1f,0.2f);
			outside.element = frames[frameIndex];
			frameIndex = (frameIndex+1)%numFrames;
			setElement(frames[frameIndex]);
			frameCount = 0;
		}
		frameCount += SettingsManager.modspeed * Time.deltaTime;
	}

	/// <summary>
	/// Power is capped at 1 and becomes scaleY, so zero power flattens the flame while it fades
	/// out.
	/// </summary>
	public void update (float power) {
		if (power > 1) {
			power = 1.0f;
		}

		if (power > 0) {
			if (alpha < 1) {
				alpha += 0.03f * SettingsManager.modspeed * Time.deltaTime;
			}
			Animate();
		} else {
			if (alpha > 0) {
				alpha -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
				Animate();
			}

		}

		if (scaleY != power) {
			scaleY = power;
		}
	}
}
