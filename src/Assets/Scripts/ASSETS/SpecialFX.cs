/*
 * The effect lists are static and shared by every instance. Each add or run method registers an
 * object the caller has already placed, and updater, called each frame, walks every list back to
 * front so entries can be removed in the loop. Flashes and tweens keep one entry per object, and
 * speech bubbles one per crewman. Timers scale by SettingsManager.modspeed and Time.deltaTime, so
 * they follow game speed rather than frame rate.
 */
using System.Collections.Generic;
using UnityEngine;

//runs the effects of the scene: the animations (FXObject), floating texts, smoke, sparks, flashes, tweens and speech bubbles.
//the caller adds the effect to its container and hands it here; updater() moves them on and takes the finished ones away.
public class SpecialFX : FContainer
{
	/// <summary>
	/// A temporary colour change; original is the colour restored when time runs out.
	/// </summary>
	private class Flash
	{
		public CRobject obj;
		public Color original;
		public float time;
	}

	private class Tween
	{
		public CRobject obj;
		public Vector2 target;
		public float speed;
	}

	static List<FXObject> effects = new List<FXObject>();
	static List<TextFX> texts = new List<TextFX>();
	static List<SmokeFX> smokes = new List<SmokeFX>();
	static List<Flash> flashes = new List<Flash>();
	static List<Tween> tweens = new List<Tween>();
	static List<UI_SpeechBubbleII> bubbles = new List<UI_SpeechBubbleII>();

	//a new scene starts with no effects left over from the last one
	public SpecialFX()
	{
		// Clearing only forgets the entries; effects still on the stage are not removed here.
		effects.Clear();
		texts.Clear();
		smokes.Clear();
		flashes.Clear();
		tweens.Clear();
		bubbles.Clear();
	}

	public static void runSpecialEffect(FXObject ob)
	{
		// The Contains check keeps an effect passed twice from animating twice a frame; texts and
		// smoke have no such check.
		if (!effects.Contains(ob)) { effects.Add(ob); }
		ob.MoveToFront();
	}

	public static void runTextEffect(TextFX text)
	{
		texts.Add(text);
		text.MoveToFront();
	}

	public static void addSmokeToList(SmokeFX smoke)
	{
		smokes.Add(smoke);
	}

	public static void FlashObject(CRobject obj, Color color, float time)
	{
		foreach (Flash f in flashes) {
			// A flash on an object already flashing only resets its time and colour and keeps the
			// first original. Overlapping flashes therefore still restore the object's real
			// colour, not an earlier flash colour.
			if (f.obj == obj) {
				f.time = time;
				obj.setColor(color);
				return;
			}
		}
		Flash flash = new Flash();
		flash.obj = obj;
		flash.original = obj.currentColor();
		flash.time = time;
		flashes.Add(flash);
		obj.setColor(color);
	}

	public static void TweenMovement(CRobject obj, Vector2 target, float speed)
	{
		// Any earlier tween of the object is dropped, so the newest target wins.
		for (int i = tweens.Count - 1; i >= 0; i--) {
			if (tweens[i].obj == obj) { tweens.RemoveAt(i); }
		}
		Tween tween = new Tween();
		tween.obj = obj;
		tween.target = target;
		tween.speed = speed;
		tweens.Add(tween);
	}

	//explosions around pos within radius, more of them the more power
	public static void generateExplosions(Vector2 pos, FContainer container, float power, float radius)
	{
		// Truncates power and clamps it: 2.7 gives 3, 20 gives 8, and any negative power gives 1.
		int count = Mathf.Clamp(1 + (int)power, 1, 8);
		for (int i = 0; i < count; i++) {
			FXObject fx = new FXObject();
			// Radius up to 12 gives small explosions, up to 24 medium, and above that big.
			if (radius <= 12) {
				fx.callSmallExplode();
			} else if (radius <= 24) {
				fx.callMediumExplode();
			} else {
				fx.callBigExplode();
			}
			// Each explosion lands inside a square of side radius centred on pos.
			fx.x = pos.x + Random.Range(-radius / 2f, radius / 2f);
			fx.y = pos.y + Random.Range(-radius / 2f, radius / 2f);
			container.AddChild(fx);
			runSpecialEffect(fx);
		}
		CRSoundManager.playSoundEffect("explode");
	}

	//a puff that drifts from start towards direction at speed and fades; sprite replaces the smoke element
	public static void generateSmokePuff(Vector2 start, Vector2 direction, float speed, FContainer container, float spreadX = 0f, float spreadY = 0f, string sprite = null)
	{
		SmokeFX smoke = new SmokeFX();
		if (sprite != null) { smoke.setSprite(sprite); }
		smoke.SetPosition(start);
		smoke.startpoint = start;
		// direction is a point, not a unit vector: SmokeFX moves along direction minus startpoint,
		// so the spread shifts where it heads.
		smoke.direction = new Vector2(direction.x + Random.Range(-spreadX, spreadX), direction.y + Random.Range(-spreadY, spreadY));
		smoke.speed = speed;
		container.AddChild(smoke);
		addSmokeToList(smoke);
	}

	//a few sparks flying out of pos
	public static void GenerateSpark(Vector2 pos, FContainer container, float speed = 1f, bool sound = true, string sprite = null)
	{
		for (int i = 0; i < 4; i++) {
			SmokeFX spark = new SmokeFX();
			spark.setSprite(sprite ?? "spark");
			spark.SetPosition(pos);
			spark.startpoint = pos;
			// Each spark heads for a point up to 16 left or right and from 4 below to 16 above
			// pos.
			spark.direction = new Vector2(pos.x + Random.Range(-16f, 16f), pos.y + Random.Range(-4f, 16f));
			spark.speed = speed * 4f;
			container.AddChild(spark);
			addSmokeToList(spark);
		}
		if (sound) { CRSoundManager.playSoundEffect("crumble"); }
	}

	//a speech bubble over the crewman; one at a time for each
	public static void NewSpeechBubble(FContainer container, Crewmen crewman, Vector2 offset, string text)
	{
		for (int i = bubbles.Count - 1; i >= 0; i--) {
			// Clears the crewman's earlier bubble first, so only the newest one shows.
			if (bubbles[i].parent == crewman) {
				bubbles[i].Clear();
				bubbles.RemoveAt(i);
			}
		}
		UI_SpeechBubbleII bubble = new UI_SpeechBubbleII(text);
		bubble.parent = crewman;
		bubble.offset = offset;
		bubble.x = crewman.x + offset.x;
		bubble.y = crewman.y + offset.y;
		container.AddChild(bubble);
		bubble.sortZ = 100;
		bubbles.Add(bubble);
	}

	public static bool IsObjectTalking(Crewmen crewman)
	{
		foreach (UI_SpeechBubbleII bubble in bubbles) {
			if (bubble.parent == crewman && !bubble.done) { return true; }
		}
		return false;
	}

	public static void updater()
	{
		// Walking back to front lets RemoveAt run without skipping the next entry.
		for (int i = effects.Count - 1; i >= 0; i--) {
			FXObject ob = effects[i];
			ob.animate();
			if (ob.isComplete) {
				ob.RemoveFromContainer();
				effects.RemoveAt(i);
			}
		}
		for (int i = texts.Count - 1; i >= 0; i--) {
			texts[i].update();
			if (texts[i].complete) {
				texts[i].RemoveFromContainer();
				texts.RemoveAt(i);
			}
		}
		for (int i = smokes.Count - 1; i >= 0; i--) {
			smokes[i].update();
			if (smokes[i].complete) {
				smokes[i].RemoveFromContainer();
				smokes.RemoveAt(i);
			}
		}
		for (int i = flashes.Count - 1; i >= 0; i--) {
			Flash f = flashes[i];
			// At modspeed 1 the time falls 0.1 per second, so a time of 0.05 lasts half a second.
			f.time -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
			if (f.time <= 0) {
				f.obj.setColor(f.original);
				flashes.RemoveAt(i);
			}
		}
		for (int i = tweens.Count - 1; i >= 0; i--) {
			Tween t = tweens[i];
			float step = t.speed * SettingsManager.modspeed * Time.deltaTime;
			// Within one frame's step the object snaps to the target and the tween ends, so it
			// does not overshoot.
			if (Vector2.Distance(t.obj.GetPosition(), t.target) <= step) {
				t.obj.SetPosition(t.target);
				tweens.RemoveAt(i);
			} else {
				t.obj.SetPosition(CRobject.StraightLineGetVector(t.obj.GetPosition(), t.target, t.speed * SettingsManager.modspeed));
			}
		}
		for (int i = bubbles.Count - 1; i >= 0; i--) {
			bubbles[i].Update();
			// Finished bubbles are cleared and dropped; IsObjectTalking also ignores done bubbles
			// still in the list.
			if (bubbles[i].done) {
				bubbles[i].Clear();
				bubbles.RemoveAt(i);
			}
		}
	}
}
