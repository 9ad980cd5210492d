/*
 * Animated projectile sprite. setupByString picks one of twelve frame sets by key. goTowardsGoal
 * then animates each frame, sets the rotation from the line between start and goal, and moves
 * toward the goal at a fixed speed scaled by modspeed and frame time.
 */
using UnityEngine;

public class Spacebullet : CRobject {
	public float speed = 3.5f;

	float frameCount;
	int frameIndex;
	public FAtlasElement[] frames;

	public int targetIndex;
	public Vector2 goal;
	public Vector2 start;

	public float damage;

	int numFrames = 4;

	public bool friendly;

	public TactBullet bullet;

	public Spacebullet() {

	}

	/// <summary>
	/// Any other key sets nothing and leaves frames null, so the key must be one of these for
	/// animate to work.
	/// </summary>
	public void setupByString (string str) {
		if (str == "projectilea") {
			callProjectileA();
		} else if (str == "missilea") {
			callMissileA();
		} else if (str == "lasera") {
			callLaserA();
		} else if (str == "empa") {
			callEMPA();
		} else if (str == "nano") {
			callNano();
		} else if (str == "ewara") {
			callEwarA();
		} else if (str == "missilekaidun") {
			callMissileKaidun();
		} else if (str == "laserkursha") {
			callLaserKursha();
		} else if (str == "projectileanoa") {
			callProjectileAnoa();
		} else if (str == "asteroid") {
			CallAsteroid();
		} else if (str == "nuke") {
			CallNuke();	
		} else if (str == "deathbeam") {
			CallDeathBeam();	
		}
	}

	/// <summary>
	/// Each setup method loads four frames named with the prefix plus 1 to 4 and starts on the
	/// first.
	/// </summary>
	public void CallNuke () {
		numFrames = 4;

		frames = new FAtlasElement[numFrames];

		for (int i = 0; i < numFrames; i ++) {
			frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_nuke" + (i+1));
		}

		setSprite("spacebullet_nuke1");
	}


	public void CallDeathBeam () {
		numFrames = 4;

		frames = new FAtlasElement[numFrames];

		for (int i = 0; i < numFrames; i ++) {
			frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_deathbeam" + (i+1));
		}

		setSprite("spacebullet_deathbeam1");

	}

	/// <summary>
	/// All four frames are the same asteroid image, so animating changes nothing. The random
	/// rotation of 0 to 359 degrees is replaced by the heading once goTowardsGoal runs.
	/// </summary>
	public void CallAsteroid () {
		numFrames = 4;

		frames = new FAtlasElement[numFrames];

		for (int i = 0; i < numFrames; i ++) {
			frames[i] = Futile.atlasManager.GetElementWithName("stars_asteroid4");
		}
		rotation = Random.Range(0,360);

		setSprite("stars_asteroid4");
	}

	public void callLaserA () {
		numFrames = 4;

		frames = new FAtlasElement[numFrames];

		for (int i = 0; i < numFrames; i ++) {
			frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_lasera" + (i+1));
		}

		setSprite("spacebullet_lasera1");
	}

	public void callLaserKursha () {
		numFrames = 4;

		frames = new FAtlasElement[numFrames];

		for (int i = 0; i < numFrames; i ++) {
			frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_laserkursha" + (i+1));
		}

		setSprite("spacebullet_laserkursha1");
	}

	public void callNano () {
		numFrames = 4;

		frames = new FAtlasElement[numFrames];

		for (int i = 0; i < numFrames; i ++) {
			frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_nano" + (i+1));
		}

		setSprite("spacebullet_nano1");
	}

	public void callEwarA () {
		numFrames = 4;

		frames = new FAtlasElement[numFrames];

		for (int i = 0; i < numFrames; i ++) {
			frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_ewar" + (i+1));
		}

		setSprite("spacebullet_ewar1");

	}

	public void callEMPA () {
		numFrames = 4;

		frames = new FAtlasElement[numFrames];

		for (int i = 0; i < numFrames; i ++) {
			frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_emp" + (i+1));
		}

		setSprite("spacebullet_emp1");

	}

	public void callProjectileA () {
		numFrames = 4;

		frames = new FAtlasElement[numFrames];

		for (int i = 0; i < numFrames; i ++) {
			frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_projectilea" + (i+1));
		}

		setSprite("spacebullet_projectilea1");

	}

	public void callProjectileAnoa () {
		numFrames = 4;

		frames = new FAtlasElement[numFrames];

		for (int i = 0; i < numFrames; i ++) {
			frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_projectileanoa" + (i+1));
		}

		setSprite("spacebullet_projectileanoa1");

	}

	public void callMissileA () {
		numFrames = 4;

		frames = new FAtlasElement[numFrames];

		for (int i = 0; i < numFrames; i ++) {
			frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_missilea" + (i+1));
		}

		setSprite("spacebullet_missilea1");

	}

	public void callMissileKaidun () {
		numFrames = 4;

		frames = new FAtlasElement[numFrames];

		for (int i = 0; i < numFrames; i ++) {
			frames[i] = Futile.atlasManager.GetElementWithName("spacebullet_missilek" + (i+1));
		}

		setSprite("spacebullet_missilek1");

	}

	/// <summary>
	/// Negated Atan2 in degrees: a target straight above the origin gives -90.
	/// </summary>
	protected float getAngle(Vector2 origin, Vector2 target) {
		return Mathf.Atan2(target.y - origin.y, target.x - origin.x) * Mathf.Rad2Deg * -1;
	}

	public void goTowardsGoal () {


		animate();

		// start is captured on the first call; a bullet at exactly (0,0) keeps recapturing it.
		if (start == Vector2.zero) {
			start = GetPosition();
		}
		// Measured from goal to start: a goal 100 to the right of start gives Atan2(0, -100) =
		// 180, negated to -180.
		float angle = getAngle(goal, start);
		if (rotation != angle) {
			rotation = angle;
		}



		float x1 = this.x;
		float y1 = this.y;

		float x2 = goal.x;
		float y2 = goal.y;

		// Using the Distance Formula to calculate the
		// distance between 2 points
		float distance = Mathf.Sqrt(Mathf.Pow((x2 - x1), 2) + Mathf.Pow((y2 - y1), 2));

		// Calculate the change in the x and y axis
		float deltaX = this.speed * (x2 - x1) / distance;
		float deltaY = this.speed * (y2 - y1) / distance;

		// speed is split along the direction to the goal, e.g. with the goal 30 right and 40 up
		// the distance is 50, giving deltaX 2.1 and deltaY 2.8 before scaling.
		this.x += deltaX * SettingsManager.modspeed * Time.deltaTime;
		this.y += deltaY * SettingsManager.modspeed * Time.deltaTime;
	}

	/// <summary>
	/// Moves to the next frame once frameCount reaches 6, wrapping by numFrames; a setup method
	/// must have filled frames first.
	/// </summary>
	public void animate () {
		if (frameCount >= 6) {
			frameIndex = (frameIndex+1)%numFrames;
			setElement(frames[frameIndex]);
			frameCount = 0;
		}
		frameCount += SettingsManager.modspeed * Time.deltaTime;
	}
}
