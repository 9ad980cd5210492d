/*
 * Holds the shared state and per-frame behaviour of ship stations; each subclass only fills fields
 * in its constructor and calls setupAnimationAndImage. Power, damage, repair and use change a few
 * flags and a repair progress value, and update reads those flags every frame to swap the status
 * image, dark overlay, icon and animation. damageStation evicts the user and hurts nearby crewmen,
 * and repairing adds progress until 100, then calls repaired. powerDown drops any user except one
 * who is repairing, and checkForCursorUpdate picks the mouse cursor from the first type flag that
 * is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Stations : CRinteractable
{
	public string inventoryItemString = "";

	public string saveString;

	public string iconString = "";

	public int mapReq;

	public bool givesFleetBonus;

	public bool changedOptions;

	public bool pleaseSalvage;

	public bool newUserPoweredUp;

	public bool newUserPoweredDown;

	public List<string> sounds;

	/// <summary>
	/// Shows the power-in, power-out or needs-repair image; update and powerDown swap its element.
	/// </summary>
	private FSprite statusSprite;

	private bool powered;

	/// <summary>
	/// Together with isShowingNoPower, records which image statusSprite holds, so that update
	/// changes it only once per state change.
	/// </summary>
	private bool isShowingDamaged;

	private bool damaged;

	private bool isShowingNoPower;

	public bool tookPower;

	/// <summary>
	/// Created lazily by SetIcon on the first update or power change, then reused.
	/// </summary>
	private CrewIcon icon;

	/// <summary>
	/// Repair progress, running from 0 up to 100, and reset when the repair completes.
	/// </summary>
	private float current;

	public string name;

	public string information;

	public bool foundSpot;

	public bool intersectsWall;

	public int roomNo;

	public UI_Meter repairMeter;

	/// <summary>
	/// Base value that getFullModifiers adds to the user's bonus. Its scale differs by type, from
	/// 0.004 on the first medical station to 100 on the third navigation one.
	/// </summary>
	public float modifier;

	public bool isScanner;

	public bool isTactical;

	public bool isEngineering;

	public bool isNavigation;

	public bool isFood;

	public bool isEntertainment;

	public bool isSleep;

	public bool isMedical;

	/// <summary>
	/// Only the user power methods change this, so direct powerUp or powerDown calls leave it as it
	/// was.
	/// </summary>
	public bool userOfflined;

	/// <summary>
	/// Bonus that the current user brings; clearUser sets it back to 0.
	/// </summary>
	private float crewmanModifer;

	public int stationLevel;

	public int powerCost;

	protected bool coversPlayer;

	protected bool idlePlayer;

	/// <summary>
	/// A black, solid-coloured copy of the station sprite, drawn just below the icon to dim a
	/// station that is damaged or unpowered.
	/// </summary>
	public FSprite darkSprite;

	/// <summary>
	/// The status sprite and repair meter start hidden; update and repairing reveal them.
	/// </summary>
	public Stations()
	{
		hoverPriority = 4;
		shouldSortByZ = true;
		isStation = true;
		statusSprite = new FSprite("powerOut");
		statusSprite.sortZ = 100f;
		statusSprite.isVisible = false;
		AddChild(statusSprite);
		repairMeter = new UI_Meter(16f, 8f, 4, HexToColor(DBblue()), true);
		AddChild(repairMeter);
		repairMeter.isVisible = false;
		repairMeter.AddBG();
	}

	public bool idlesPlayer()
	{
		return idlePlayer;
	}

	public float getUserModifier()
	{
		return crewmanModifer;
	}

	/// <summary>
	/// Example: Engineering MKII's 2 plus a user bonus of 0.5 gives 2.5; after clearUser the bonus
	/// is 0, so only the 2 remains.
	/// </summary>
	public float getFullModifiers()
	{
		return crewmanModifer + modifier;
	}

	public void setUserModifier(float f)
	{
		crewmanModifer = f;
	}

	public string getSoundString()
	{
		return soundString;
	}

	public bool isDamaged()
	{
		return damaged;
	}

	/// <summary>
	/// Frees the station by dropping the user and its bonus and ending any repair. Resetting
	/// finishedSingleAnimation lets a one-shot animation play again for the next user.
	/// </summary>
	public void clearUser()
	{
		_ = crewmanModifer;
		_ = modifier;
		crewmanModifer = 0f;
		inUse = false;
		user = "";
		isBeingRepaired = false;
		if (animateOnce)
		{
			finishedSingleAnimation = false;
		}
	}

	public bool covers()
	{
		return coversPlayer;
	}

	/// <summary>
	/// Marks the station broken and evicts its user before the effects run, so no crewman keeps
	/// using it.
	/// </summary>
	public void damageStation()
	{
		damaged = true;
		clearUser();
		if (container != null)
		{
			// One spark per whole unit of width.
			for (int i = 0; i < (int)width; i++)
			{
				SpecialFX.GenerateSpark(GetPosition(), container, 0.1f, sound: false);
			}
		}
		setElement(standSprite);
		FXObject fXObject = new FXObject();
		fXObject.callmetalxplodeSPACE();
		AddChild(fXObject);
		SpecialFX.runSpecialEffect(fXObject);
		// The explosion sound plays only when at least one crewman exists.
		if (CrewmenManager.getAllCrewmen() != null && CrewmenManager.getAllCrewmen().Count > 0)
		{
			CRSoundManager.playSoundEffect("stationexplode");
		}
		if (container != null)
		{
			SpecialFX.generateExplosions(GetPosition(), container, 2f, width);
		}
		// Crewmen in the same container and closer than width minus 1 are knocked back and take 2
		// damage.
		float max = width - 1f;
		if (CrewmenManager.getAllCrewmen() != null)
		{
			foreach (Crewmen current in CrewmenManager.getAllCrewmen())
			{
				if (current.container == container && Vector2.Distance(current.GetPosition(), GetPosition()) < max)
				{
					current.addKnockBack(GetPosition(), 2f);
					current.gotHit(2f, GetPosition());
					// Range(0, 100) yields 0 to 99, so this is a 1-in-100 chance. The inner roll
					// gives weak for 51 to 99 (49 percent) and sturdy otherwise (51 percent).
					if (UnityEngine.Random.Range(0, 100) == 7)
					{
						if (UnityEngine.Random.Range(0, 100) > 50)
						{
							current.addTrait(new Trait_weak());
						}
						else
						{
							current.addTrait(new Trait_sturdy());
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Called repeatedly with a rate, and progress accumulates until it reaches 100. Example: a
	/// rate of 0.5 per call finishes after 200 calls, after which repaired restores health and
	/// clearUser frees the repairer.
	/// </summary>
	public void repairing(float repairRate)
	{
		if (!isBeingRepaired)
		{
			isBeingRepaired = true;
		}
		if (!repairMeter.isVisible)
		{
			repairMeter.isVisible = true;
			// Raises the meter by half the station's height plus half the meter's own height.
			repairMeter.y = height / 2f + repairMeter.height / 2f;
		}
		string b = "repair_simple_0";
		int num = UnityEngine.Random.Range(1, 4);
		if (num < 1)
		{
			num = 1;
		}
		else if (num > 3)
		{
			num = 3;
		}
		string.Concat(b, num);
		current += repairRate;
		repairMeter.Update(current, 100f);
		if (current >= 100f)
		{
			repaired();
			repairMeter.isVisible = false;
			repairMeter.Update(0f, 100f);
			current = 0f;
			clearUser();
		}
	}

	/// <summary>
	/// Restores full health and clears damage and progress. While the tutorial is unfinished, at
	/// level 9 or below and with arrows left, it also removes the first arrow attached to this
	/// station.
	/// </summary>
	public void repaired()
	{
		repairMeter.isVisible = false;
		repairMeter.Update(0f, 100f);
		current = 0f;
		health = hpOriginal;
		damaged = false;
		isBeingRepaired = false;
		if (TutorialManager.TutorialComplete() || TutorialManager.TutorialLevel() > 9 || TutorialManager.GetArrowCount() <= 0)
		{
			return;
		}
		for (int i = 0; i < TutorialManager.GetArrows().Count; i++)
		{
			if (TutorialManager.GetArrows()[i].container == this)
			{
				TutorialManager.GetArrows()[i].RemoveAllChildren();
				TutorialManager.GetArrows()[i].RemoveFromContainer();
				TutorialManager.GetArrows().Remove(TutorialManager.GetArrows()[i]);
				// Stops after one removal, because removing shifts the indices of the list being
				// walked.
				break;
			}
		}
	}

	/// <summary>
	/// Frame 1 becomes the idle sprite, and frames 2 to numberOfFrames fill ae. Example:
	/// "station_food0_" with 5 gives idle "station_food0_1" and a four-entry ae holding _2 to _5.
	/// Passing false for loop sets animateOnce.
	/// </summary>
	public void setupAnimationAndImage(string animName, int numberOfFrames, bool loop)
	{
		ae = new FAtlasElement[numberOfFrames - 1];
		runFrames = numberOfFrames;
		setSprite(animName + 1);
		standSprite = Futile.atlasManager.GetElementWithName(animName + 1);
		if (!loop)
		{
			animateOnce = true;
		}
		for (int i = 1; i < numberOfFrames; i++)
		{
			ae[i - 1] = Futile.atlasManager.GetElementWithName(animName + (i + 1));
		}
		addSelector();
		selectSprite.SwapToGreenSelector();
	}

	/// <summary>
	/// Returns name, an empty line and the information text, in that order.
	/// </summary>
	public List<string> details()
	{
		List<string> list = new List<string>();
		string item = name;
		string item2 = "";
		string item3 = information;
		list.Add(item);
		list.Add(item2);
		list.Add(item3);
		return list;
	}

	public void checkForCursorUpdate()
	{
		// Skips when the station is detached, soft-paused or under a hovered UI panel. It also
		// skips when the only selected crewman has noStationUse, unless this is a medical station.
		if (container == null || PauseManager.softPause || UI_Combat.Hovering() || UI_Space.HoveringUI() || UI_Planets.Hovering() || ((CrewmenManager.getSelectedCrewmen() != null && CrewmenManager.getSelectedCrewmen().Count == 1 && CrewmenManager.getSelectedCrewmen()[0].noStationUse) && !isMedical))
		{
			return;
		}
		Vector2 localMousePosition = container.GetLocalMousePosition();
		if (!boundingBox().Contains(localMousePosition))
		{
			return;
		}
		// Right-click highlighting needs power, no damage and no user. The cursor comes from the
		// first type flag that is set, in the order below.
		if (CrewmenManager.hasSelectedACrewman() && CrewmenManager.getAllCrewmen() != null && CrewmenManager.getAllCrewmen().Count > 0)
		{
			// On a planet, a selected crewman outside the visible ship's map gets no station
			// cursor.
			if (CrewmenManager.onPlanet && CrewmenManager.getSelectedCrewmen()[0].container != ShipManager.getCurrentlyVisibleShip().map)
			{
				return;
			}
			if (!isDamaged())
			{
				if (isPowered() && !inUse)
				{
					isSelected = true;
					selectSprite.ShowRightClicks();
					selectSprite.animate();
				}
				if (isSleep)
				{
					MouseManager.sleepCursor();
					return;
				}
				if (isFood)
				{
					MouseManager.eatCursor();
					return;
				}
				if (isEntertainment)
				{
					MouseManager.funCursor();
					return;
				}
				if (isEngineering)
				{
					MouseManager.gearCursor();
					return;
				}
				if (isMedical)
				{
					MouseManager.healCursor();
					return;
				}
				if (isScanner)
				{
					MouseManager.scanCursor();
					return;
				}
				if (isTactical)
				{
					MouseManager.tactCursor();
					return;
				}
				if (isNavigation)
				{
					MouseManager.mapCursor();
					return;
				}
			}
			else
			{
				// Any damaged station shows the repair cursor, whatever its type.
				MouseManager.repairCursor();
			}
		}
		else
		{
			// Reached when no crewman is selected or none exist.
			MouseManager.selectorCursor();
		}
	}

	public bool checkSelection()
	{
		if (container != null && boundingBox().Contains(container.GetLocalMousePosition()))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Runs each frame to bring the visuals in line with the power, damage and use flags.
	/// </summary>
	public void update()
	{
		if (icon != null)
		{
			// Built on the first call after the icon exists, so the overlay appears one frame
			// after the icon is created.
			if (darkSprite == null)
			{
				darkSprite = new FSprite(getSpriteString());
				darkSprite.alpha = 0f;
				darkSprite.shader = FShader.SolidColored;
				darkSprite.color = HexToColor(DBblack());
				AddChild(darkSprite);
				darkSprite.sortZ = icon.sortZ - 0.1f;
			}
			if (isDamaged() || !isPowered())
			{
				if (darkSprite.alpha != 0.75f)
				{
					darkSprite.alpha = 0.75f;
				}
			}
			else if (darkSprite.alpha > 0f)
			{
				darkSprite.alpha = 0f;
			}
		}
		// Must come before the icon.isVisible check below, which needs an icon to exist.
		if (icon == null)
		{
			SetIcon();
		}
		if (icon.isVisible)
		{
			if (isDamaged())
			{
				icon.isVisible = false;
			}
		}
		else if (isPowered() && !isDamaged())
		{
			statusSprite.isVisible = false;
			icon.isVisible = true;
		}
		// Roughly a 1-in-50 chance per call of a smoke puff while damaged.
		if (isDamaged() && UnityEngine.Random.Range(0, 50) == 25)
		{
			SpecialFX.generateSmokePuff(Vector2.zero, new Vector2(0f, 16f), 0.5f, this);
		}
		if (isSelected)
		{
			if (!selectSprite.isVisible)
			{
				selectSprite.isVisible = true;
			}
			else
			{
				selectSprite.animate();
			}
		}
		else if (selectSprite.isVisible && selectSprite.currentColor() != Color.red)
		{
			selectSprite.isVisible = false;
		}
		if (inUse && !damaged && !PauseManager.tacticalPause)
		{
			animate();
		}
		if (!inUse && isAnimating)
		{
			endAnimations();
		}
		// A station marked in use but with an empty user name is freed.
		if (inUse && user == "")
		{
			clearUser();
		}
		// Status images follow this rule: power-out when unpowered and intact, needs-repair when
		// damaged, and hidden once the station is repaired with power back.
		if (!powered && !isShowingNoPower && !damaged)
		{
			statusSprite.element = Futile.atlasManager.GetElementWithName("powerOut");
			isShowingNoPower = true;
			statusSprite.isVisible = true;
			isShowingDamaged = false;
		}
		if (damaged && !isShowingDamaged)
		{
			statusSprite.element = Futile.atlasManager.GetElementWithName("needsRepair");
			statusSprite.x = 0f;
			statusSprite.y = 0f;
			isShowingDamaged = true;
			isShowingNoPower = false;
			statusSprite.isVisible = true;
		}
		if (isShowingDamaged && !damaged && powered)
		{
			statusSprite.isVisible = false;
			isShowingDamaged = false;
		}
	}

	public bool isPowered()
	{
		return powered;
	}

	/// <summary>
	/// Records the player's choice in userOfflined before the shared power-down.
	/// </summary>
	public void userPoweredDown()
	{
		userOfflined = true;
		powerDown();
	}

	public void userPowerUp()
	{
		userOfflined = false;
		powerUp();
	}

	/// <summary>
	/// Centres the power-in image and reapplies the icon type. When no icon exists yet, SetIcon
	/// runs twice, and the first call creates the icon.
	/// </summary>
	public void powerUp()
	{
		if (icon == null)
		{
			SetIcon();
		}
		powered = true;
		statusSprite.element = Futile.atlasManager.GetElementWithName("powerIn");
		statusSprite.x = width / 2f - statusSprite.width / 2f;
		statusSprite.y = height / 2f - statusSprite.height / 2f;
		SetIcon();
	}

	/// <summary>
	/// Creates the icon once, then picks its picture from the first flag set. This order differs
	/// from the cursor order in checkForCursorUpdate.
	/// </summary>
	private void SetIcon()
	{
		if (icon == null)
		{
			icon = new CrewIcon();
			icon.SetAsPoweredUp();
			icon.y = height / 2f;
			AddChild(icon);
		}
		if (isTactical)
		{
			icon.SetAsTact();
		}
		else if (isNavigation)
		{
			icon.SetAsNav();
		}
		else if (isScanner)
		{
			icon.SetAsScan();
		}
		else if (isEngineering)
		{
			icon.SetAsEng();
		}
		else if (isFood)
		{
			icon.SetAsFood();
		}
		else if (isMedical)
		{
			icon.SetAsMed();
		}
		else if (isSleep)
		{
			icon.SetAsSleep();
		}
		else if (isEntertainment)
		{
			icon.SetAsEntertainment();
		}
		icon.MoveToFront();
		icon.sortZ = 5f;
	}

	public void powerDown()
	{
		if (icon == null)
		{
			SetIcon();
		}
		powered = false;
		// A station under repair keeps its user, so the repair can continue without power.
		if (!isBeingRepaired)
		{
			clearUser();
		}
		icon.setAsPoweredDown();
		// A needs-repair image takes priority over power-out.
		if (!isShowingDamaged)
		{
			statusSprite.element = Futile.atlasManager.GetElementWithName("powerOut");
			statusSprite.x = 0f;
			statusSprite.y = height / 2f;
		}
	}

	private void endAnimations()
	{
		isAnimating = false;
		setElement(standSprite);
	}

	/// <summary>
	/// Moves on one frame each time frameCount, fed by modspeed times deltaTime, reaches 6. num is
	/// 4, the length of ae for every shown subclass since each passes 5 frames, so looping gives
	/// indices 0, 1, 2, 3, 0.
	/// </summary>
	private void animate()
	{
		int num = 4;
		if (animateOnce)
		{
			if (frameIndex + 1 != num && !finishedSingleAnimation)
			{
				if (frameCount >= 6f)
				{
					if (!isAnimating)
					{
						isAnimating = true;
					}
					frameIndex = (frameIndex + 1) % num;
					setElement(ae[frameIndex]);
					frameCount = 0f;
				}
				frameCount += SettingsManager.modspeed * Time.deltaTime;
			}
			// In one-shot mode, reaching index 3 marks the animation finished and resets the index
			// without changing the element. The last frame therefore stays in place until
			// endAnimations or clearUser resets it.
			if (frameIndex + 1 == num)
			{
				finishedSingleAnimation = true;
				frameIndex = 0;
			}
		}
		if (!animateOnce)
		{
			if (frameCount >= 6f)
			{
				if (!isAnimating)
				{
					isAnimating = true;
				}
				frameIndex = (frameIndex + 1) % num;
				setElement(ae[frameIndex]);
				frameCount = 0f;
			}
			frameCount += SettingsManager.modspeed * Time.deltaTime;
		}
	}
}
