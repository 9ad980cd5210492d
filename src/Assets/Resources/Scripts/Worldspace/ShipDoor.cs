/*
 * Animates a door through three sprites, door0 closed, door1 half open and door2 open, one stage
 * per cooldown period. Each update opens the door while collisions are registered and closes it
 * otherwise, then removes one collision. Anything passing through must therefore re-register every
 * frame. A door can be locked with a lock sprite and message. Unlocking forces it fully open and
 * keeps it open until unkeepDoorOpen is called.
 */
using UnityEngine;

public class ShipDoor : CRinteractable {
	bool isOpen;

	/// <summary>
	/// Counts down between sprite stages and is reset to origCooldown after each stage change.
	/// </summary>
	float cooldown = 3.0f;
	float origCooldown = 3.0f;

	/// <summary>
	/// Raised by registerCollision and lowered by one per update, so the door stays open only while
	/// something keeps registering.
	/// </summary>
	int collisionCount;

	/// <summary>
	/// Sprite stage: 0 closed, 1 halfway, 2 open; isOpen is true only at stage 2.
	/// </summary>
	int status;


	public bool locks;

	bool pleaseKeepOpen;

	public bool locked;

	public string planet = "";

	FSprite lockSprite;

	public bool needsKey;

	public bool unlocksOnPL;
	public int plUnlock;
	FSprite lockedSprite;

	public bool explodes;

	public ShipDoor() {
		shouldSortByZ = true;
		hoverInfo = "door";
		setSprite("door0");

		lockedSprite = new FSprite("lockedIcon");
		AddChild(lockedSprite);
		lockedSprite.isVisible = false;
		lockedSprite.sortZ = 10;

		setupOutline();


	}


	public void explode () {
		if (container != null) {

			FXObject toExplode = new FXObject();
			toExplode.callHugeExplode();
			toExplode.setColor(Color.red);
			container.AddChild(toExplode);

			toExplode.x = x;
			toExplode.y = y;

			SpecialFX.runSpecialEffect(toExplode);
			SpecialFX.generateExplosions(GetPosition(), container, 2.0f, width);
		}

		// The door removes its children and leaves its container even when there was no container
		// to show the explosion in.
		RemoveAllChildren();
		RemoveFromContainer();


	}

	public void swapDoor (string str ) {
		RemoveAllChildren();

		setSprite(str);

		setupOutline();


	}

	public bool keepOpen () {
		return pleaseKeepOpen;
	}

	public void registerCollision() {
		collisionCount ++;
	}

	public void unlockit () {
		Color green;
		if (container != null) {
			FXObject toUnlock = new FXObject();
			toUnlock.callUnlock();

			AddChild(toUnlock);
			SpecialFX.runSpecialEffect(toUnlock);
			SpecialFX.runTextEffect( new TextFX("Unlocked", Vector2.zero, Color.black));
		}


		locked = false;
		RemoveChild(lockSprite);

		detailString = "";
		CRSoundManager.playSoundEffect("unlock");

		green = new Color(0.0f, 0.0f, 0.0f);

		setColor(green);
		lockedSprite.isVisible = false;

		// Zeroing the cooldown before each openDoor call makes each call advance one stage at
		// once. From any stage, three calls reach stage 2, where openDoor stops.
		cooldown = 0;
		openDoor();
		cooldown = 0;
		openDoor();
		cooldown = 0;
		openDoor();
		pleaseKeepOpen = true;

		if (TutorialManager.GetArrowCount() > 0 && TutorialManager.GetArrows()[0].container == this) {
			TutorialManager.ClearArrows ();
		}

		if (CrewmenManager.onPlanet) {
			// On a planet, each level resource's unreachable counter drops by one for every
			// unlocked door.
			for (int i = 0; i < PlanetManager.getLevel().getAllResources().Count; i ++) {
				PlanetManager.getLevel().getAllResources()[i].unreachable--;
			}
		}



	}


	public void lockit () {
		locked = true;
		locks = true;
		lockSprite = new FSprite("doorlock");
		// Places the lock sprite against the bottom edge of the door.
		lockSprite.y = -(height/2) + lockSprite.height/2;
		AddChild(lockSprite);

		detailString = "This entry is locked";
		lockedSprite.isVisible = true;


	}

	public void update() {
		if (CrewmenManager.onPlanet && !PauseManager.pause && !PauseManager.softPause) {
			if (container != null) {
				if (boundingBox().Contains(container.GetLocalMousePosition())) {
					if (locked) {
						MouseManager.attentionCursor ();

					}
					if (Input.GetMouseButtonUp(0)) {
						TextAlertManager.newHUDdetailstring(detailString);
					}
				}
			}
		}

		// Any tint fades back toward white: each channel rises by 10 per update, and once red
		// reaches 255 the color is set to plain white.
		if (currentColor() != Color.white) {
			Color green = new Color(currentColor().r + 10, currentColor().g + 10, currentColor().b + 10);

			if (green.r >= 255) {
				setColor(Color.white);
			} else {
				setColor(green);
			}
		}


		checkForHOverHIghlight ();

		// A kept-open door ignores collisions entirely, and its collision count is not
		// decremented.
		if (!pleaseKeepOpen) {
			if (isOpen && collisionCount <= 0) {
				closeDoor();
			} else if (!isOpen && collisionCount > 0) {
				openDoor();
			}

			if (collisionCount > 0) {
				collisionCount --;
			}
		}
	}


	public bool opened () {
		return isOpen;
	}

	void openDoor () {
		// At modspeed 1, opening drains the cooldown by 1.5 per second, so each of its two stages
		// takes 2 seconds; closing drains 1 per second, so each stage takes 3.
		cooldown -= 1.5f * SettingsManager.modspeed * Time.deltaTime;

		if (cooldown <= 0) {
			cooldown = origCooldown;

			if (status == 0) {
				setElement(Futile.atlasManager.GetElementWithName("door1"));
				status = 1;
			} else if (status == 1) {
				setElement(Futile.atlasManager.GetElementWithName("door2"));
				status = 2;
				isOpen = true;
				// The sound plays only for a door on the visible ship's map, or for a door on a
				// planet that is inside the camera.
				if (!CrewmenManager.onPlanet && container == ShipManager.getCurrentlyVisibleShip().map) {
					CRSoundManager.playSoundEffect("door_open_short");
				} else if (CrewmenManager.onPlanet) {
					if (PlanetManager.getLevel().isPositionWithinCamera(GetPosition())) {
						CRSoundManager.playSoundEffect("door_open_short");
					}
				}
			}
		}
	}

	public void unkeepDoorOpen () {
		pleaseKeepOpen = false;
	}

	/// <summary>
	/// Jumps straight to the open sprite with no cooldown and no sound, and keeps the door open.
	/// </summary>
	public void keepOpenDoor () {
		setElement(Futile.atlasManager.GetElementWithName("door2"));
		status = 2;
		isOpen = true;

		pleaseKeepOpen = true;
	}



	void closeDoor() {
		if (!pleaseKeepOpen) {
			cooldown -= SettingsManager.modspeed * Time.deltaTime;

			if (cooldown <= 0) {
				cooldown = origCooldown;

				if (status == 2) {
					setElement(Futile.atlasManager.GetElementWithName("door1"));
					status = 1;
				} else if (status == 1) {
					setElement(Futile.atlasManager.GetElementWithName("door0"));
					status = 0;
					isOpen = false;
					if (!CrewmenManager.onPlanet && container == ShipManager.getCurrentlyVisibleShip().map) {
						CRSoundManager.playSoundEffect("door_close_long");
					} else if (CrewmenManager.onPlanet) {
						if  (PlanetManager.getLevel().isPositionWithinCamera(GetPosition())) {
							CRSoundManager.playSoundEffect("door_close_long");
						}
					}
				}
			}		
		}
	


	}




}
