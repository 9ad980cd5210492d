/*
 * A map tile whose behaviours are switched on by the setAs... and set... configuration methods,
 * which raise flags and attach child sprites. update must run each frame. It jitters an optional
 * bug sprite, counts the selector's display down, and steps moving and dripping tiles. Other
 * methods act on the flags: use and off sprites, smoke and bubble streams on a shared cooldown, a
 * one-shot gun, charge-up fading, falling and player-landing checks. Several setters call
 * addSelelctor and change its text afterwards.
 */
using UnityEngine;

public class specialTile : TMXTile {

	public bool canMove = false;
	public bool hasRider = false;
	public bool isPlatform = false;
	public bool isLadder = false;
	public bool isCrumble = false;
	public bool isCrumbleRoof = false;
	public bool switchesDamage = false;
	public bool adds = false;
	public bool addsBehind = false;
	public bool canInteract = false;
	public bool changesToCrumbleRoof = false;
	public bool explodes = false;
	public bool isButton = false;
	public bool effectsDoor = false;
	public bool chargeExplode = false;
	public bool go = false;
	public bool explodesCoins = false;
	public bool dropsRandomItem = false;
	public bool activatesSomething = false;
	public bool smoker = false;
	public bool clearsFog = false;
	public bool callsPanchinko = false;
	public bool cuesUseAnimation = false;
	public FAtlasElement useSprite;
	public FAtlasElement offSprite;
	public bool noINfo = false;
	/// <summary>
	/// Number of updates the selector stays visible; update shows it while this is positive and
	/// decrements it once per animated update.
	/// </summary>
	public int counter = 0;
	public bool isAirEmitter = false;
	public bool inUse = false;
	public string user;
	public bool isObjective = false;
	public bool revealsMap = false;
	public bool isDripper = false;
	public bool shootsGun = false;
	public Bullet bullet;
	public bool touchToActivate = false;
	public bool createEvent = false;
	public FSprite bug;
	public bool isBug = false;
	public string otherSprite;
	private Selector selectSprite;
	/// <summary>
	/// Countdown shared by smoke, UpdateStream, the dripper and charging. cooldownog is the value
	/// it resets to.
	/// </summary>
	public float cooldown = 0;
	public float cooldownog = 0;
	public int amount = 0;
	/// <summary>
	/// Latched true by checkForPlayerLanding and never cleared in this class.
	/// </summary>
	private bool pleaseCrumble = false;
	public bool pleaseHurt = false;
	public bool needsVectCollision = false;
	private Vector2 originalPosition;
	private Vector2 rightPos;
	private Vector2 leftPos;
	/// <summary>
	/// Direction flag for updateMove; setCanMove starts it true, so motion begins leftward.
	/// </summary>
	private bool goLeft;
	public bool fired = false;
	public bool done = false;
	public float addY = 0;
	public bool needsPL = false;
	public string itemToUse;
	public string id = "";
	public float dropSpeed = 1.46f;
	public string descriptor = "";
	public string planet = "";

	public specialTile() :
			base()
	{
		// Gives each new tile a random id before any setter runs; SetAsUsable later overwrites it.
		this.setId();
	}

	public void update()
	{
		// The bug sprite is created lazily on the first update that finds a container. After that
		// it moves on each update.
		if (this.isBug)
		{
			if (this.bug == null)
			{
				if (this.container != null)
				{
					this.bug = new FSprite("1x1black");
					this.bug.sortZ = 2.0f;
					this.container.AddChild(this.bug);
					this.bug.SetPosition(this.GetPosition());
				}
			}
			else
			{
				Vector2 a = this.bug.GetPosition();
				// The integer overload of Range returns -5 to 4, so each axis drifts by at most 5
				// times deltaTime per update.
				a.x += ( (float)UnityEngine.Random.Range(-5, 5) ) * Time.deltaTime;
				a.y += ( (float)UnityEngine.Random.Range(-5, 5) ) * Time.deltaTime;
				// A move is kept only if the new point lies on an obstacle or background tile,
				// which keeps the bug over drawn map tiles.
				if (( PlanetManager.getLevel().area.map.getATileFromVector2(a,
						PlanetManager.getLevel().area.obstacles) ) != null ||
					( PlanetManager.getLevel().area.map.getATileFromVector2(
							a, PlanetManager.getLevel().area.background) ) != null)
				{
					this.bug.SetPosition(a);
				}
			}
		}

		if (this.selectSprite != null)
		{
			// If counter is set to 30, the selector appears, animates for 30 updates and is then
			// hidden again. It is only toggled, not reattached.
			if ((this.counter > 0) && (!this.selectSprite.isVisible))
			{
				this.selectSprite.isVisible = true;
			}

			if (this.selectSprite.isVisible)
			{
				this.selectSprite.animate();
				--this.counter;
			}

			if ((this.counter <= 0) && (this.selectSprite.isVisible))
			{
				this.selectSprite.isVisible = false;
			}
		}

		if (this.canMove)
		{
			this.updateMove();
		}

		if (this.isDripper)
		{
			this.updateCooldown();
		}
	}

	/// <summary>
	/// Swaps to the use sprite stored by SetAsUsable, so SetAsUsable must run first.
	/// </summary>
	public void Use()
	{
		this.setElement(this.useSprite);
	}

	public void OffUse()
	{
		// Clearing user and inUse frees the tile for another user.
		this.setElement(this.offSprite);
		this.user = "";
		this.inUse = false;
	}

	public void SetAsUsable(string onsprite)
	{
		// The off sprite is taken from the tile's current sprite, so the tile's normal art must
		// already be set when this is called.
		this.offSprite = Futile.atlasManager.GetElementWithName(this.getSpriteString());
		this.useSprite = Futile.atlasManager.GetElementWithName(onsprite);
		this.cuesUseAnimation = true;
		this.canInteract = true;
		// Replaces the random constructor id with an integer below 10000 followed by "use".
		this.id = ( (int)UnityEngine.Random.Range(0, 10000) ) + "use";
	}

	public void setAsSmoker()
	{
		this.smoker = true;
	}

	public void smoke()
	{
		// The cooldown is checked before it is decremented. A tile starting at 0 puffs at once;
		// with cooldownog 3 it then puffs roughly once every 30 calls.
		if (this.cooldown <= 0)
		{
			this.cooldown = this.cooldownog;
			SpecialFX.generateSmokePuff(this.GetPosition(),
					(new Vector2(this.x, ( (this.y) + (16.0f) ) )),
					0.8f, this.container, 0, 0, null);
		}
		else
		{
			this.cooldown -= 0.1f;
		}
	}

	public void UpdateStream()
	{
		// Counting only runs while addY is 0. Each bubble sets addY to amount, which stops the
		// countdown until addY is 0 again; with amount 0 it keeps firing.
		if (this.addY == 0)
		{
			this.cooldown -= 0.1f;
			if (this.cooldown <= 0)
			{
				this.cooldown = this.cooldownog;
				FXObject x = new FXObject();
				x.CallBubbleAnim();
				x.x = this.x;
				x.y = this.y;
				this.container.AddChild(x);
				SpecialFX.runSpecialEffect(x);
				this.addY = this.amount;
			}
		}
	}


	private void setId()
	{
		// Range with integers excludes 10, so this picks one of the ten words from 0 through 9.
		int id = ( (int)UnityEngine.Random.Range(0, 10) );
		if (id == 0)
		{
			this.id = this.id + "cat";
		}
		else if (id == 1)
		{
			this.id = this.id + "dog";
		}
		else if (id == 2)
		{
			this.id = this.id + "fish";
		}
		else if (id == 3)
		{
			this.id = this.id + "hamster";
		}
		else if (id == 4)
		{
			this.id = this.id + "rabbit";
		}
		else if (id == 5)
		{
			this.id = this.id + "chinchilla";
		}
		else if (id == 6)
		{
			this.id = this.id + "oyster";
		}
		else if (id == 7)
		{
			this.id = this.id + "bird";
		}
		else if (id == 8)
		{
			this.id = this.id + "cicada";
		}
		else if (id == 9)
		{
			this.id = this.id + "mooninite";
		}
		else if (id == 10)
		{
			this.id = this.id + "huh";
		}

		int iii = 0;
		// One or more hyphens are appended, followed by a random float, giving ids such as
		// fish--4821.337.
		for (iii=0; iii < ( (int)UnityEngine.Random.Range(1, 3) ); ++iii)
		{
			this.id = this.id + "-";
		}

		this.id = this.id + ( UnityEngine.Random.Range(0.0f, 10000.0f) );
	}

	public void setAsDropsRandomItem()
	{
		this.dropsRandomItem = true;
	}

	public void updateBullet()
	{
		if (!(this.done))
		{
			this.bullet.moveBullet();
			// The bullet stops being moved once it lies more than half a screen width to the left
			// of the tile. shootGun sets shotLeft, so the bullet travels that way.
			if (this.bullet.x < ( this.x - Futile.screen.halfWidth ) )
			{
				this.done = true;
			}
		}
	}

	public void activate()
	{
		// A gun tile takes precedence over adds. Because shootGun sets fired, it shoots only once.
		if (this.shootsGun)
		{
			if (!(this.fired))
			{
				this.shootGun();
			}
		}
		else if (this.adds)
		{
			this.addExtraSprites();
		}
	}

	public void addExtraSprites()
	{
		FSprite extra = new FSprite(this.otherSprite);
		this.AddChild(extra);
		// With addsBehind set, the extra sprite is drawn behind the tile's other children; wall
		// dust plays in either case.
		if (this.addsBehind)
		{
			extra.MoveToBack();
		}

		FXObject x = new FXObject();
		x.callWallDust();
		this.AddChild(x);
		SpecialFX.runSpecialEffect(x);
	}

	public void shootGun()
	{
		// The bullet must already exist from setAsShoots, and the tile must be in a container. The
		// muzzle effect is placed at the tile's left edge, at minus half its width.
		this.fired = true;
		this.bullet.speed = 13.1f;
		this.bullet.yPath = 0.01f;
		this.bullet.shotLeft = true;
		this.container.AddChild(this.bullet);
		this.bullet.sortZ = this.sortZ + 1;
		this.bullet.x = this.x;
		this.bullet.y = this.y;
		this.bullet.movement.x = this.x;
		this.bullet.movement.y = this.y;
		this.bullet.range = Futile.screen.width;
		FXObject x = new FXObject();
		x.callMuzzle();
		x.x = -(this.width/2);
		x.y = 0;
		this.AddChild(x);
		SpecialFX.runSpecialEffect(x);
		x.sortZ = 0;
		x.MoveToBack();
	}

	public void setAsExplodesCoins(int amt)
	{
		this.amount = amt;
		this.explodesCoins = true;
	}

	public void setAsChargeExplode(float amount)
	{
		// The amount is stored in cooldown, which charging then uses as the fade rate rather than
		// as a countdown.
		this.cooldown = amount;
		this.chargeExplode = true;
		this.canInteract = true;
	}

	public void charging()
	{
		// The first call at full alpha adds a red copy behind the tile and nudges alpha just below
		// 1, so this branch runs only once. For example, with cooldown 5 alpha falls 0.05 per call
		// and hits 0 after about 20 calls, when the tile turns red.
		if (this.getBaseAlpha() == 1)
		{
			FSprite charge = new FSprite(this.spriteString);
			this.AddChild(charge);
			charge.color = Color.red;
			charge.MoveToBack();
			this.setBaseAlpha(0.999999f);
		}
		else
		{
			this.setBaseAlpha( this.getBaseAlpha()-(this.cooldown*0.01f) );
			if (this.getBaseAlpha() <= 0)
			{
				this.setColor(Color.red);
			}
		}
	}

	public void setAsBoulder()
	{
		this.RemoveAllChildren();
		// The integer overload of Range gives 1 to 4, selecting boulder1 through boulder4; earlier
		// children are removed first.
		float brad = ( (int)UnityEngine.Random.Range(1, 5) );
		this.setSprite("boulder" + brad);
		this.pleaseHurt = true;
		this.sortZ = 3;
		this.needsVectCollision = true;
	}

	public void setAsButton(string str)
	{
		this.setSprite(str);
	}

	public void setAsEffectsDoor(string door)
	{
		this.effectsDoor = true;
		this.itemToUse = door;
		// addSelelctor shows "click" or empty text. The text is set to "click" again here so
		// effect-door tiles read "click" even when touchToActivate is set.
		if (this.selectSprite == null)
		{
			this.addSelelctor();
			( this.selectSprite ).displayText("click", Color.white);
		}
	}

	public void setAsActivateSomething(string door)
	{
		this.activatesSomething = true;
		this.itemToUse = door;
		if (this.selectSprite == null)
		{
			this.addSelelctor();
			( this.selectSprite ).displayText("click", Color.white);
		}
	}

	public void setAsExplode()
	{
		this.explodes = true;
		this.canInteract = true;
	}

	public void setAsCanInteract(string sprite)
	{
		this.setSprite(sprite);
		this.canInteract = true;
	}

	public void addSelelctor()
	{
		this.selectSprite = new Selector();
		( this.selectSprite ).y = ( this.height/2 ) + (1) + ( ( this.selectSprite.height/2 ) );
		this.selectSprite.isVisible = false;
		this.selectSprite.MoveToFront();
		if (!(this.touchToActivate))
		{
			( this.selectSprite ).displayText("click", Color.white);
		}
		else
		{
			( this.selectSprite ).displayText(string.Empty, Color.white);
		}

		this.AddChild(this.selectSprite);
	}

	public void hideSelector()
	{
		// Hiding also detaches the selector, so showSelector has to re-add it as a child.
		if ((this.selectSprite != null) && (this.selectSprite.isVisible))
		{
			this.selectSprite.isVisible = false;
			this.selectSprite.RemoveFromContainer();
		}
	}

	public bool ISVisible()
	{
		if ((this.selectSprite != null) && (this.selectSprite.isVisible))
		{
			return true;
		}

		return false;
	}

	public void showSelector()
	{
		if ((this.selectSprite != null) && (!(this.selectSprite.isVisible)))
		{
			this.selectSprite.isVisible = true;
			this.AddChild(this.selectSprite);
		}
	}

	public void setAsShoots()
	{
		this.shootsGun = true;
		this.bullet = new Bullet("bullet");
	}

	public void setAddsSprite(string sprite, bool front)
	{
		this.adds = true;
		this.otherSprite = sprite;
		if (!(front))
		{
			this.addsBehind = true;
		}
	}

	public void setAsPullDownCrumble(TMXobject ob)
	{
		this.changesToCrumbleRoof = true;

		FSprite first = new FSprite("crumbles");
		this.AddChild(first);

		// property2 of the map object names the sprite drawn 16 units up and is kept in
		// otherSprite. A random crumble1 to crumble4 rock is layered over it.
		FSprite door = new FSprite(ob.property2);
		this.otherSprite = ob.property2;
		door.y = 16;
		this.AddChild(door);

		int extra = ( (int)UnityEngine.Random.Range(1, 5) );
		FSprite rock = new FSprite("crumble" + extra);
		rock.y = 16;
		this.AddChild(rock);

		if (this.selectSprite == null)
		{
			this.addSelelctor();
			( this.selectSprite ).displayText("e", Color.white);
		}

		// The selector is moved to the front after the door and rock sprites are added, so it
		// draws above them; its text is "e".
		this.selectSprite.MoveToFront();
	}

	public void setAsDripper(string sprite)
	{
		// The string must contain '*', with the tile sprite before it and otherSprite after it, as
		// in "a*b"; without a '*', bits[1] is out of range.
		string[] bits = sprite.Split('*');
		this.setSprite(bits[0]);
		this.isDripper = true;
		int rand = ( (int)UnityEngine.Random.Range(1, 5) );
		this.otherSprite = bits[1];
	}

	public void setAsCrumblingRoof(string sprite)
	{
		this.setSprite(sprite);
		this.isCrumbleRoof = true;
		this.isPlatform = true;
		// Both crumbling setters add one random crumble1 to crumble4 overlay and mark the tile as
		// a platform.
		int rand = ( (int)UnityEngine.Random.Range(1, 5) );
		FSprite extra = new FSprite(("crumble" + rand));
		this.AddChild(extra);
	}

	public void drop()
	{
		// Falls faster on each call: 1.46, then 1.56, then 1.66 units, and so on.
		this.y -= this.dropSpeed;
		this.dropSpeed += 0.1f;
	}

	public void setAsCrumblingPlatform(string sprite)
	{
		this.setSprite(sprite);
		this.isCrumble = true;
		this.isPlatform = true;
		int rand = ( (int)UnityEngine.Random.Range(1, 5) );
		FSprite extra = new FSprite(("crumble" + rand));
		this.AddChild(extra);
	}

	public void updateCooldown()
	{
		this.cooldown -= 0.1f;
	}

	public void resetCooldown()
	{
		this.cooldown = this.cooldownog;
	}

	public bool cooldownComplete()
	{
		if (this.cooldown <= 0)
		{
			return true;
		}

		return false;
	}

	public void checkForPlayerLanding(crewPlayer player)
	{
		if (!(this.pleaseCrumble))
		{
			// The player must be on the ground, overlap the tile's box and have a y above the
			// tile's. Once set, the latch is never checked again.
			if (((player.onGround) &&
					player.boundingBox().CheckIntersect(this.boundingBox())) &&
					player.y > this.y)
			{
				this.pleaseCrumble = true;
			}
		}
	}

	public void setCanMove(Vector2 originalPos,
					float endRightX, float endLeftX)
	{
		this.goLeft = true;
		this.originalPosition = originalPos;
		// Bounds are offsets from the start position. For example, x 100 with right 32 and left 16
		// gives a range from 84 to 132 at the original y.
		this.rightPos = new Vector2(( originalPos.x + endRightX ),
										originalPos.y);
		this.leftPos = new Vector2(( originalPos.x - endLeftX ),
										originalPos.y);
		this.canMove = true;
	}

	/// <summary>
	/// Returns the same 0.5 step that updateMove applies, signed by direction, so a rider can be
	/// shifted at the tile's speed.
	/// </summary>
	public float getPlayerMoveFloat()
	{
		float val = 0;
		if (this.goLeft)
		{
			val = -0.5f;
		}
		else
		{
			val = 0.5f;
		}

		return val;
	}

	private void updateMove()
	{
		if (this.goLeft)
		{
			// Moves 0.5 per update and clamps to the bound when it reaches it, then reverses, so
			// the tile never goes past either end.
			this.x -= 0.5f;
			if (this.x <= this.leftPos.x)
			{
				this.x = this.leftPos.x;
				this.goLeft = false;
			}
		}
		else
		{
			this.x += 0.5f;
			if (this.x >= this.rightPos.x)
			{
				this.x = this.rightPos.x;
				this.goLeft = true;
			}
		}
	}
}
