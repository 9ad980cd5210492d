/*
 * Drives the starmap panel: a box whose map container scrolls so the fleet ship stays centred or
 * follows manual panning, with star systems, territories, obstacles and the planned route drawn
 * inside it. Update runs every frame and pulls stars and territories from StarmapManager, moves
 * the ship along its goals queue, sets routes from right clicks, and fades or hides anything near
 * the box edges. Territory membership found in updateTerritories feeds updateMusic. Arrival at a
 * selected system, through CheckAtPlanet or a load-at-planet start, runs handlePlanetEventPopups,
 * which queues story events, comms windows and rewards guarded by save flags. Stars come from
 * LoadStars, which Update triggers whenever the list is null or empty, before positions or
 * arrivals can resolve.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

// UI_Space_Main_Map

public class UI_Space_Main_Map:UIBox
{

	/// <summary>
	/// Fleet marker inside the map container; its position is in map coordinates, and its goals
	/// list is the waypoint queue that Update, UpdateLine, Moving and rotateSunContainer all read.
	/// </summary>
	private MapShip ship;
	/// <summary>
	/// Highlight on the chosen star system; Update parks it at (-9999, -9999) whenever
	/// selectedPlanetIndex is negative, which puts it far outside the visible box.
	/// </summary>
	private CRobject targetStar;
	/// <summary>
	/// Route drawing, created by UpdateLine when the ship has goals and removed again once the goal
	/// list empties.
	/// </summary>
	private FDrawingSprite pathSprite;
	public bool loadedMapPos;
	/// <summary>
	/// Holds every badge made by AssignTimerPlanets, both drop-zone badges and the star-level
	/// badge; the list is created on first use.
	/// </summary>
	private List <PlanetCooldown>cooldowns;
	private UIBox frame;
	public bool loadAtPlanet;
	public bool checkEvents;
	public FContainer sunContainer;
	private float desiredSunContainerRotation;
	private UIButton centerButton;
	private CRobject goalSprite;
	public bool mutliPoint;
	private FLabel topLabel;
	private FLabel bottomLabel;
	private FLabel rightLabel;
	private FLabel leftLabel;
	public bool idleSong = false;
	/// <summary>
	/// Seconds left before the camera recentres on the ship; SetCenterTime resets it to 10 on each
	/// pan step, and Update counts it down only while the mouse is outside the frame and no arrow
	/// key is held.
	/// </summary>
	private float centerTimer;
	/// <summary>
	/// Target position for the map container; Update eases the map toward it each frame. It is the
	/// negated ship position when centred, which puts the ship at this box's origin.
	/// </summary>
	private Vector2 cameraPos;
	private CRobject map;
	/// <summary>
	/// Center lock state, on at start; the CENTER LOCK button toggles it and its colour lock
	/// follows.
	/// </summary>
	private bool centertoggle = true;
	/// <summary>
	/// Countdown to the next obstacle spawn, reset from objectcooldownOG; at a modspeed of 1 it
	/// drops 0.1 per second, so 180 lasts 1800 seconds.
	/// </summary>
	private float objectCooldown = 180f;
	private float objectcooldownOG = 180f;
	/// <summary>
	/// Index into Stars() of the chosen destination, or -999 when the goal is a free map point or
	/// nothing is chosen; handlePlanetEventPopups indexes with it and does no range check of its
	/// own.
	/// </summary>
	public int selectedPlanetIndex = -999;
	private float fullyLoaded = 10f;
	/// <summary>
	/// Index of the territory holding the ship, 999 when there is none, and -999 while comms,
	/// combat or events are showing; it is compared with lastTerritory to decide when the music
	/// changes.
	/// </summary>
	private int currentTerritory = 999;
	private int lastTerritory = 999;

	/// <summary>
	/// Builds fixed layering: the map container at sortZ 2 holds the ship, goal marker and target
	/// highlight, the labels and the center button sit at 3, and the frame at 100 draws over
	/// everything.
	/// </summary>
	public UI_Space_Main_Map()
	{

		float guiWidth =	230f;


		// The box is 230 wide unless half the screen is wider than 280, in which case it spans
		// half the screen; for example a 1280-wide screen gives 640.
		if (Futile.screen.halfWidth > 280)
		{
			guiWidth = Futile.screen.halfWidth;

		}

		sunContainer =	new FContainer ();
		shouldSortByZ =	true;
		// This box and the frame get the same width and a height of 120, so bounds tests against
		// either cover the same area; only the frame is set up with its first flag on.
		SetupUIBox (guiWidth, 120f, false, false, false, false);
		frame = new UIBox ();

		frame.SetupUIBox (guiWidth, 120f, true, false, false, false);
		AddChild (frame);
		frame.sortZ	= 100f;
		map	= new CRobject ();
		AddChild (map);
		map.sortZ =	2f;
		map.shouldSortByZ =	true;



		ship = new MapShip ();
		ship.sortZ	= 6f;
		map.AddChild (ship);
		goalSprite = new CRobject ();
		goalSprite.setSprite ("waypointdone");
		goalSprite.sortZ =	7f;
		map.AddChild (goalSprite);
		goalSprite.isVisible = false;
		// The four direction labels sit 8 units inside each edge, and the side ones are rotated by
		// plus or minus 90 degrees. Update fades them at 2 alpha per second and raises one by 3
		// per second while the view pans that way.
		topLabel	= new FLabel ("emulogic", "SPINWARD");
		topLabel.color	= HexToColor (DBcyan ());
		topLabel.y = height / 2f - 8f;
		AddChild (topLabel);
		topLabel.sortZ	= 3f;
		bottomLabel	= new FLabel ("emulogic", "TRAILWARD");
		bottomLabel.color	= HexToColor (DBcyan ());
		bottomLabel.y = -height / 2f + 8;
		AddChild (bottomLabel);
		bottomLabel.sortZ	= 3f;
		rightLabel = new FLabel ("emulogic", "COREWARD");
		rightLabel.color = HexToColor (DBcyan ());
		rightLabel.x = width / 2f - 8;
		rightLabel.rotation = 90f;
		AddChild (rightLabel);
		rightLabel.sortZ = 3f;
		leftLabel = new FLabel ("emulogic", "RIMWARD");
		leftLabel.color = HexToColor (DBcyan ());
		leftLabel.x = -width / 2f +	8;
		leftLabel.rotation = 	-90f;
		AddChild (leftLabel);
		leftLabel.sortZ = 3f;
		// Read once here and used up on the first Update, which snaps the ship onto the system it
		// was saved inside.
		loadAtPlanet = SaveDataManager.getAtPlanet ();
		targetStar = new CRobject ();
		targetStar.setSprite ("targetSystem");
		map.AddChild (targetStar);
		targetStar.sortZ = 6f;
		map.width = width;
		map.height = 	height;
		centerButton = new UIButton ("ui_button_70x10");
		centerButton.AddLabel ("CENTER LOCK");
		centerButton.SetOriginalColor	(HexToColor (DBnavy ()));
		AddChild (centerButton);
		// Places the button in the bottom-right corner with a 5-unit margin; the logo below takes
		// the bottom-left corner the same way.
		centerButton.y	= -height / 2f + centerButton.height / 2f + 5;
		centerButton.x	= width / 2f - centerButton.width / 2f+ 	-5;
		centerButton.hoverInfo	= "Center map on my fleet";
		centerButton.sortZ	= map.sortZ + 1;
		centerButton.LockColorOn ();
		CRobject ident = new CRobject ();
		ident.setSprite ("tinyinterscaltenologo");
		ident.x = -width / 2f + ident.width / 2f + 5;
		ident.y = -height / 2f + ident.height / 2f + 5;
		AddChild (ident);
		ident.sortZ = centerButton.sortZ;
	}

	public FContainer GetMapContainer ()
	{
		return map;
	}

	public Vector2 GetShipPos ()
	{
		return ship.GetPosition ();
	}

	public List <CRStarSystem> Stars ()
	{
		return StarmapManager.GetStars ();
	}

	/// <summary>
	/// Runs once per Update after ship movement. It records which territory holds the ship, parents
	/// territories into the map, minimizes those out of view, then hands off to updateMusic.
	/// </summary>
	public void updateTerritories ()
	{
		// lastTerritory only catches up with currentTerritory while the fleet is moving, so a
		// territory change seen during travel keeps the two values different for the pass in which
		// updateMusic reacts to it.
		if (Moving ())
		{
			lastTerritory	= currentTerritory;
		}

		// The negated map offset is the map-space point under the box centre; territories position
		// themselves from it, and the edge tests below compare against it.
		Vector2 adjustter = 	new Vector2 (-map.x, -map.y);
		 List <Territory> territories	= StarmapManager.GetTerritories ();

		if (territories != null)
		{
			bool setTerritory	= false;

			for (int i	= 0; i < territories.Count; i++)
			{
				// A territory above the current map level is removed from the returned list, and
				// the whole pass ends there, so the remaining territories and updateMusic wait
				// until the next frame.
				if (territories [i].mapLevel > StatsAndModiferManager.getMapLevel ())
				{
					territories.RemoveAt (i);
					return;
				}
				// A territory is parented into the map the first time it is seen, so it scrolls
				// with the map.
				if (territories [i].container != map)
				{
					map.AddChild (territories[i]);
				}
				// Membership is a circle test with a radius of half the territory width; when
				// circles overlap, the higher index wins because it assigns last.
				if (Vector2.Distance (ship.GetPosition (), territories [i].GetPosition ()) < territories [i].width / 2f)
				{
					StarmapManager.currentTerritory = territories	[i];
					setTerritory	= true;
					currentTerritory = i;
				}
				territories	[i].updateTerritoryByVector (adjustter, map);
				// Because && binds before ||, the not-minimized check only gates the right-edge
				// test; each of the other three edges minimizes a territory whenever it lies
				// wholly past that edge, with a 1-unit allowance.
				if (territories	[i].minimized == false && territories [i].x > adjustter.x + width / 2f + territories [i].width / 2f - 1 || territories [i].x < adjustter.x - width / 2f - territories [i].width / 2f + 1 
					||
					territories [i].y > adjustter.y + height / 2f - 1 + territories	[i].height / 2f || territories[i].y < adjustter.y - height / 2f - territories [i].height / 2f + 1)
				{
					territories [i].alpha	= 0f;
					territories [i].minimized	= true;
				}
				else
				{
					// display() is called on every pass for each territory inside the view.
					territories [i].display ();
				}
			}

			// Leaving all territories clears the shared current territory and resets the index to
			// 999.
			if (!setTerritory)
			{
				StarmapManager.currentTerritory	= null;
				currentTerritory	= 999;
			}
		}


		updateMusic ();
	}

	/// <summary>
	/// Picks the music track from overlay state, tutorial progress, movement and the territory
	/// change found by updateTerritories.
	/// </summary>
	public void updateMusic ()
	{
		// While an overlay is up, the two indices are forced apart (-999 against 99), so the first
		// moving pass after it closes counts as a territory change and restarts the music.
		if (UI_Comms.Active () || UI_Combat.Active () || UI_Events.Active ())
		{
			currentTerritory	= -999;
			lastTerritory	= 99;
			if (!TutorialManager.TutorialComplete () && TutorialManager.TutorialLevel ()	<= 8)
			{
				idleSong	= false;
			}
			return;
		}

		// In the early tutorial, up to level 8, the intro track starts once; idleSong stops it
		// from restarting every frame.
		if (!TutorialManager.TutorialComplete () && TutorialManager.TutorialLevel ()	<= 8)

		{
			if (!idleSong)
			{
				CRSoundManager.playMusics ("intro_scene");
				idleSong	= true;
			}

			return;

		}

		// While stationary, ambient ship music starts once. idleSong is only cleared in the
		// tutorial overlay branch, so this track needs idleSong to still be false.
		if (!UI_Space.Moving ())
		{
			if (!idleSong)
			{
				CRSoundManager.playMusics ("ambient_humanship");
				idleSong	= true;
			}

			return;
		}

		if (!UI_Comms.Active () && !EventsManager.hasEvent ())
		{
			if (!UI_Combat.Active ())
			{
				if (currentTerritory != lastTerritory)
				{
					// Entering territory 0 under these conditions runs the scripted abduction
					// event and records it as complete, in place of a music change.
					if (!UI_Combat.Active () && currentTerritory == 0 && StatsAndModiferManager.getPlanetZoneLevel ("New Terra") == 0 && StatsAndModiferManager.GetQuestItems () [10] == 1)
					{
						EventsManager.GenerateAndRunEventByString ("abductdam");
						StatsAndModiferManager.addEventComplete ("abductdam");
						return;
					}

					if (StarmapManager.currentTerritory != null)
					{
						if (StarmapManager.currentTerritory.playlist.Count > 0)
						{
							// Random.Range on ints excludes the upper bound, so every playlist
							// entry can be picked; for example 3 tracks give 0, 1 or 2.
							int indry = UnityEngine.Random.Range (0, StarmapManager.currentTerritory.playlist.Count);

							if (TutorialManager.TutorialComplete ())
							{
								CRSoundManager.playMusics (StarmapManager.currentTerritory.playlist [indry]);
							}
							else
							{
								CRSoundManager.playMusics ("ambient_humanship");
							}

						}
						else
						{
							// An empty playlist falls back to a random exploration theme, and open
							// space outside any territory plays ambient space music.
							CRSoundManager.playMusics (PLAYLIST.getRandomExplorationTheme ());
						}

					}
					else
					{
						CRSoundManager.playMusics ("ambient_space");
					}


				}
			}
			else
			{
				currentTerritory	= -999;
				if (currentTerritory != lastTerritory && !UI_Combat.Active ())
				{
					CRSoundManager.playMusics ("ambient_humanship");
				}
			}
		}
	}

	/// <summary>
	/// Called every Update; pausing freezes the countdown instead of resetting it.
	/// </summary>
	public void UpdateObstacles ()
	{
		if (PauseManager.tacticalPause || PauseManager.pause)
		{
			return;
		}

		if (objectCooldown <= 0)
		{
			SpawnOBstacles ();
			objectCooldown	= objectcooldownOG;
		}
		else
		{
			objectCooldown	-= 0.1f * SettingsManager.modspeed * Time.deltaTime;
		}
	}

	/// <summary>
	/// Each spawn rolls 25 times. A roll of 90-99 (10%) makes a nebula near the ship, 60-89 (30%)
	/// makes an asteroid field anywhere in a fixed map area, and 0-59 makes nothing. Nothing spawns
	/// during the tutorial or in combat.
	/// </summary>
	private void SpawnOBstacles ()
	{
		if (!TutorialManager.TutorialComplete () || UI_Combat.Active ())
		{
			return;
		}

		float xbound	= 490;
		float yboundneg	= -220;
		float ybound	= 390;
		float xbouundneg	= -270;
		int numberOFObstacles	= 25;

		for (int i	= 0; i < numberOFObstacles; i++)
		{

			int indry = UnityEngine.Random.Range (0, 100);
			if (indry >= 90)
			{
				EventMarker eser = new EventMarker ();
				eser = new EventMarker ();
				eser.hoverInfo = "Nebula";
				CRevent ereve	= new CRevent ();
				eser.needsNebula	= true;
				eser.hoverInfo = "nebula";
				eser.setUnknownEvent (ereve);
				EventsManager.addSurroundingEvent (eser);
				// Nebulas land within 120 units of the ship on each axis and are then clamped to x
				// in [-220, 490] and y in [-270, 390]; for example a ship at x 450 with an offset
				// of 100 gives 550, which clamps to 490.
				eser.x	= ship.x + UnityEngine.Random.Range (-120, 120);
				eser.y = ship.y + UnityEngine.Random.Range (-120, 120);

				if (eser.x > xbound)
				{
					eser.x = xbound;
				}
				else if (eser.x < yboundneg)
				{
					eser.x = yboundneg; 	
				}

				if (eser.y > ybound)
				{
					eser.y = ybound; 	
				}
				else if (eser.y < xbouundneg)
				{
					eser.y = xbouundneg; 
				}
				map.AddChild (eser);
				eser.MoveToFront ();
				eser.cooldown = 360;
				eser.SetNebulaEffect ();
				eser.hoverInfo = "Nebula";

				eser.cooldown = 180;
				// Both marker kinds start fully transparent.
				eser.setBaseAlpha (0f);
			}
			else if (indry >= 60 && indry < 90)
			{
				EventMarker eser	= new EventMarker ();
				eser = new EventMarker ();
				CRevent ereve	= new CRevent ();
				eser.needsAsteroid	= true;
				eser.hoverInfo = "asteroid field";
				eser.setUnknownEvent (ereve);
				EventsManager.addSurroundingEvent (eser);
				// Asteroid fields use the same rectangle as the nebula clamp, but they are placed
				// anywhere inside it, independent of the ship.
				eser.x	= UnityEngine.Random.Range (-220, 490);
				eser.y = UnityEngine.Random.Range (-270, 390);
				map.AddChild (eser);
				eser.cooldown	= 360;
				eser.cooldown = 180;
				eser.SetAsteroidEffect ();
				eser.hoverInfo = "asteroid field";
				eser.setBaseAlpha (0f);
			}
		}
	}

	/// <summary>
	/// Gives ten seconds of grace after manual panning before the camera snaps back to the ship.
	/// </summary>
	public void SetCenterTime ()
	{
		centerTimer	= 10;
	}

	/// <summary>
	/// Per-frame driver with a fixed order that later steps rely on: stars are loaded and the ship
	/// placed before movement, movement comes before the territory and music checks, and input
	/// comes before the camera eases and the stars update.
	/// </summary>
	public new void Update ()
	{
		// During the tutorial, while the current system is Trenzalore, the whole map is frozen.
		if (!TutorialManager.TutorialComplete () && StarmapManager.CurrentStarSystem != null && StarmapManager.CurrentStarSystem.name ==	"Trenzalore")
		{
			return;
		}
		bool useCombat	= UI_Combat.Hovering ();
		centerButton.Update ((int) sortZ);

		// With center lock on, the map and the camera target are reset to the ship every frame, so
		// any pan applied further down only lasts until the next frame.
		if (centertoggle)
		{
			cameraPos.x	= -ship.x;
			cameraPos.y = 	-ship.y;
			map.x	= cameraPos.x;
			map.y = cameraPos.y;
		}

		if (centerButton.Clicked ())
		{
			if (centertoggle)
			{
				centertoggle = false;
				centerButton.LockColoroff ();
			}
			else
			{
				centerButton.LockColorOn ();
				centertoggle	= true;
			}
		}

		if (!useCombat)
		{
			if (boundingBox ().Contains (container.GetLocalMousePosition ()))
			{
				MouseManager.targetCrossHair ();
			}
		}
		UpdateLine ();

		// When no destination star is selected, the highlight is moved far off the map once
		// instead of being hidden.
		if (targetStar != null && selectedPlanetIndex < 0)
		{
			if (targetStar.x != -9999 || targetStar.y != -9999)
			{
				targetStar.SetPosition (-9999, -9999);
			}
		}

		UpdateObstacles ();
		// FADE OUT DIRECTIONS;
		if (topLabel.alpha > 0)
		{
			topLabel.alpha	-= 2f * Time.deltaTime;

		}

		if (bottomLabel.alpha > 0)
		{
			bottomLabel.alpha	-= 2f * Time.deltaTime;
		}
		if (rightLabel.alpha > 0)
		{
			rightLabel.alpha	-= 2f * Time.deltaTime;

		}

		if (leftLabel.alpha > 0)
		{
			leftLabel.alpha	-= 2f * Time.deltaTime;
		}

		// The goal marker fades in at 2 alpha per second once it is shown;
		// HideOrShowObjectByDistance only fades out and toggles visibility.
		if (goalSprite.alpha < 1 && goalSprite.isVisible)
		{
			goalSprite.alpha	+= 2f * Time.deltaTime;
		}

		//FADE TARGET SYSTEM SPRITE
		HideOrShowObjectByDistance (targetStar);
		if (targetStar.isVisible && targetStar.alpha < 1)
		{
			targetStar.alpha	+= 2f * Time.deltaTime ;
		}

		// The map icon follows whichever ship is at fleet index 0 and resets its sprites when the
		// id differs.
		if (ship.id != ShipManager.getShipByIndex (0).id)
		{
			ship.SetSpritesTotal (ShipManager.getShipByIndex (0).iconString);
		}

		// Stars are loaded lazily on any frame where the list is null or empty.
		if (Stars () ==	null || Stars ().Count <= 0)
		{
			LoadStars ();
		}

		// First frame only: the ship is placed from the save, or at (0, -40) at tutorial levels 8
		// and 9, and the camera snaps to it without easing.
		if (!loadedMapPos)
		{
			loadedMapPos	= true;
			ship.SetPosition (SaveDataManager.getCurrentShipStarmapPosition ());
			if (TutorialManager.TutorialLevel () ==	8 || TutorialManager.TutorialLevel ()	== 9)
			{

				ship.SetPosition (new Vector2 (0, -40));
			}
			StarmapManager.currentMapPos = ship.GetPosition ();
			cameraPos.x = 	-ship.x;
			cameraPos.y	= -ship.y;
			map.x = cameraPos.x;
			map.y	= cameraPos.y;
		}

		// Snaps onto whichever loaded star's bounds contain the saved position, marks the fleet as
		// at that system and runs its arrival events; the first match wins.
		if (loadAtPlanet)
		{
			loadAtPlanet = false;
			for (int u	= 0; u < StarmapManager.GetStars ().Count; u++)
			{

				if (StarmapManager.GetStars () [u].boundingBox ().Contains (ship.GetPosition ()))
				{
					ship.SetPosition (StarmapManager.GetStars () [u].GetPosition ());
					StarmapManager.atPlanet = true;
					StarmapManager.CurrentStarSystem = StarmapManager.GetStars () [u];
					StarmapManager.currentMapPos	= ship.GetPosition ();
					selectedPlanetIndex = u;
					handlePlanetEventPopups ();
					break;
				}
			}



			// checkEvents is only acted on inside the loadAtPlanet pass, after the ship has been
			// matched to a system.
			if (checkEvents)
			{
				checkEvents = false;
				ReturnToSpaceEvents ();
			}
		}

		// Travel speed is scaled by 0.02 every frame and zeroed under tactical pause, which also
		// makes Moving() false.
		ship.speed	= StatsAndModiferManager.getTravelSpeed () * 0.02f;
		if (PauseManager.tacticalPause)
		{
			ship.speed = 0;
		}
		if (ship.isVisible && ship.alpha < 1)
		{
			ship.alpha	+= 2f * Time.deltaTime ;
		}
		StarmapManager.currentMapPos = ship.GetPosition ();
		// Vector2.zero as the first goal counts as no route, and a ship already on its final goal
		// does not move. Once goTowardsGoal empties the list, the arrival check runs; otherwise
		// the current system is cleared because the fleet is in transit.
		if (ship.speed != 0 && ship.goals.Count >	0 && ship.GetPosition () != ship.goals	[ship.goals.Count - 1] && ship.goals [0] != Vector2.zero)
		{
			ship.goTowardsGoal ();

			if (ship.goals.Count <= 0)
			{
				CheckAtPlanet ();
			}
			else
			{
				if (StarmapManager.CurrentStarSystem != null)
				{
					StarmapManager.CurrentStarSystem	= null;
				}
			}
		}

		if (fullyLoaded > 0)
		{
			fullyLoaded	-= 0.1f * SettingsManager.modspeed * Time.deltaTime;
		}
		updateTerritories ();
		// DIRECTION CONTROLS;
		if (!useCombat)
		{
			// Recentring only happens while the mouse is outside the frame and no arrow key is
			// held; otherwise the view pans, unless the mouse is over the center button.
			if (frame.boundingBox ().Contains (GetLocalMousePosition ()) ==	false && Input.GetKey (KeyCode.RightArrow) ==	false && Input.GetKey (KeyCode.LeftArrow) == false && Input.GetKey (KeyCode.UpArrow) == false && Input.GetKey (KeyCode.DownArrow) == false)
			{
				if (centerTimer <= 0)
				{
					cameraPos.x = 	-ship.x;
					cameraPos.y	= -ship.y;
				}
				else
				{
					centerTimer -= Time.deltaTime;
				}
			}
			else if (!centerButton.boundingBox ().Contains (GetLocalMousePosition ()))
			{
				Vector2 locmouse	= GetLocalMousePosition ();
				float speed	= 60f;
				// Arrow keys override mouse edge-scrolling by zeroing the mouse point, and they
				// pan faster: 90 units per second instead of 60.
				if (Input.GetKey (KeyCode.RightArrow) == true || Input.GetKey (KeyCode.LeftArrow) == true || Input.GetKey (KeyCode.UpArrow) == true || Input.GetKey (KeyCode.DownArrow) == true)
				{
					locmouse.x = 0;
					locmouse.y	= 0;
					speed	= 90f;
				}
				// The mouse pans when it is within 16 units of an edge; for example a frame width
				// of 460 means x above 214. Moving cameraPos the opposite way shifts the map so
				// the view travels toward that edge, and the matching label brightens.
				if (locmouse.x > frame.width / 2f - 16f || Input.GetKey (KeyCode.RightArrow) == true)
				{

					cameraPos.x	-= 	speed * Time.deltaTime;
					rightLabel.alpha	+= 3f * Time.deltaTime;
					SetCenterTime ();
				}
				else if (locmouse.x < -frame.width / 2f + 16f || Input.GetKey (KeyCode.LeftArrow) == true)
				{
					cameraPos.x	+= speed * Time.deltaTime;
					leftLabel.alpha	+= 	3f * Time.deltaTime;
					SetCenterTime ();
				}

				if (locmouse.y > frame.height / 2f - 16f || Input.GetKey (KeyCode.UpArrow))
				{

					cameraPos.y	-= speed * Time.deltaTime;
					topLabel.alpha	+= 	3f * Time.deltaTime;
					SetCenterTime ();
				}
				else if (locmouse.y < -frame.height / 2f + 16f || Input.GetKey (KeyCode.DownArrow))
				{

					cameraPos.y	+= 	speed * Time.deltaTime;
					bottomLabel.alpha	+= 3f * Time.deltaTime;
					SetCenterTime ();
				}
			}
		}
		// A right click inside the box sets the route; combat, landing or an unclickable box
		// blocks it.
		if (Clickable () && !UI_Combat.Active () &&	!UI_Space_Planetary.Landing () && MouseManager.useRight ())
		{
			// SET PLANET TARGET
			if (boundingBox ().Contains (container.GetLocalMousePosition ()))
			{
				// A shift-click appends a waypoint instead of replacing the route; a planet
				// waypoint also moves the selection and the target highlight.
				if (Input.GetKey (KeyCode.RightShift) || Input.GetKey (KeyCode.LeftShift))
				{
					mutliPoint	= true;
					int starClickIndex	= CheckForPlanetClick ();

					if (starClickIndex >= 0)
					{
						MouseManager.registerLeftUsed ();
						selectedPlanetIndex = 	starClickIndex;

						mutliPoint	= false;

						ship.goals.Add (Stars ()	[starClickIndex].GetPosition ());
						targetStar.SetPosition (Stars () [starClickIndex].GetPosition ());
					}
					else
					{
						ship.goals.Add (map.GetLocalMousePosition ());
						selectedPlanetIndex	= -999;
					}
					goalSprite.isVisible = false;

				}
				else
				{
					// A plain click replaces the whole route with one goal: either the clicked
					// star's centre or the clicked map point.
					ship.goals.Clear ();
					int starClickIndex	= CheckForPlanetClick ();
					if (starClickIndex >= 0)
					{
						MouseManager.registerRightUsed ();
						selectedPlanetIndex = starClickIndex;
						ship.goals.Add (Stars () [starClickIndex].GetPosition ());
						goalSprite.SetPosition (Stars () [starClickIndex].GetPosition ());
						targetStar.SetPosition (Stars () [starClickIndex].GetPosition ());
					}
					else
					{
						ship.goals.Add (map.GetLocalMousePosition ());
						selectedPlanetIndex = -999;
						goalSprite.SetPosition (map.GetLocalMousePosition ());
					}

					// With zero travel speed, a warning floats over the ship: "Engines Need Power"
					// when no ship has engine energy above zero, otherwise "Navigation Unmanned".
					// The loop stops at the first ship with energy by pushing j to the end.
					if (StatsAndModiferManager.getTravelSpeed () <= 0)
					{
						bool hasShipPower	= true;
						for (int j	= 0; j < ShipManager.getAllShips ().Count; j++)
						{
							if (ShipManager.getAllShips () [j].engineEnergy > 0)
							{
								hasShipPower	= false;
								j	= ShipManager.getAllShips ().Count;
							}
						}
						if (hasShipPower)
						{
							TextFX tex	= new TextFX ("Engines Need Power", Vector2.zero, Color.red);
							ship.AddChild (tex);
							SpecialFX.runTextEffect (tex);
						}
						else if (!hasShipPower)
						{
							TextFX tex	= new TextFX ("Navigation Unmanned", Vector2.zero, Color.red);
							ship.AddChild (tex);
							SpecialFX.runTextEffect (tex);
						}
					}

					MouseManager.registerRightUsed ();
				}
			}
		}

		// While shift is held, the goal marker tracks the last queued waypoint.
		if (Input.GetKey (KeyCode.RightShift) || Input.GetKey (KeyCode.LeftShift))
		{
			if (ship.goals.Count > 0)
			{
				goalSprite.SetPosition (ship.goals [ship.goals.Count - 1]);
			}

		}


		HideOrShowObjectByDistance (ship);

		// The goal marker is only shown while a real route is still being travelled.
		if (ship.goals.Count > 0 && ship.GetPosition () != ship.goals [ship.goals.Count - 1] && ship.goals [0] != Vector2.zero)
		{
			HideOrShowObjectByDistance (goalSprite);
		}
		else
		{
			if (goalSprite.isVisible)
			{
				goalSprite.isVisible	= false;
			}
		}

		// Eases the map 5% of the remaining distance each frame toward cameraPos; for example a
		// map at (0,0) with a target of (-100,0) moves to (-5,0). Gaps under 1 unit are left
		// alone, so the map stops instead of creeping.
		Vector2 ret	= IntermediatePoint (map.GetPosition (), cameraPos, 0.05f);
		if (Vector2.Distance (ret, map.GetPosition ()) >= 1f)
		{
			map.x = ret.x;
			map.y	= ret.y;
		}
		UpdateStars ();
	}

	/// <summary>
	/// Runs arrival checks for the system at selectedPlanetIndex, which must already be a valid
	/// index. The finale, Anoa and data-leak branches return early, so later checks are skipped
	/// when one of them fires.
	/// </summary>
	private void handlePlanetEventPopups ()
	{
		// Each named-system event is guarded by save flags and progress values held by
		// StatsAndModiferManager: used events, zone levels and completed planets.
		if (GetStars () [selectedPlanetIndex].name == "Earth" && !StatsAndModiferManager.eventAlreadyUsed ("shuttle") && StatsAndModiferManager.getPlanetZoneLevel ("Xiwang") >= 3 && !StatsAndModiferManager.isPlanetComplete ("Cylus") && StatsAndModiferManager.getMapLevel () < 3)
		{
			EventsManager.GenerateAndRunEventByString ("earth");
		}

		// The abandoned ship is only added when the fleet has fewer than 5 ships; with 5 or more,
		// a separate save name (bhsn) records a notice instead.
		if (GetStars () [selectedPlanetIndex].name == "Yomin" && StatsAndModiferManager.getPlanetZoneLevel ("bountyhunter") >= 3 && !StatsAndModiferManager.eventAlreadyUsed ("bhs") && ShipManager.getAllShips ().Count < 5)
		{
			CRevent man = new CRevent ();
			man.isTextEvent = true;
			man.eventTitle = "Abandoned ship";
			man.numberOfOptions = 1;
			man.eventAnimation = "bhs";
			man.addsShip = true;
			man.addSHipOption = 1;
			man.GoodSound ();
			man.thingToGenerate = "ship_bountyhunter";
			man.eventText = "We've found the bounty hunters ship. It seems to be of human design, but very advanced. We've add it to our fleet.";
			man.option1 = "Amazing!";
			man.eventSaveName = "bhs";
			EventsManager.setEvent (man);
		}
		else if (GetStars () [selectedPlanetIndex].name == "Yomin" && StatsAndModiferManager.getPlanetZoneLevel ("bountyhunter") >= 3 && !StatsAndModiferManager.eventAlreadyUsed ("bhsn") && ShipManager.getAllShips ().Count >= 5)
		{
			CRevent man = new CRevent ();
			man.isTextEvent = true;
			man.eventTitle = "Abandoned ship";
			man.numberOfOptions = 1;
			man.eventAnimation = "bhs";
			man.isNOthing = true;
			man.nothingOption = 1;
			man.GoodSound ();
			man.thingToGenerate = "ship_bountyhunter";
			man.eventText =
				"We've found the bounty hunters ship. It seems to be of human design, but very advanced. Our fleet is full - we will have to come back we have less than 5 ships";
			man.option1 = "Amazing!";
			man.eventSaveName = "bhsn";
			EventsManager.setEvent (man);
		}

		if (StatsAndModiferManager.getMapLevel () >= 4)
		{
			if (GetStars () [selectedPlanetIndex].name == "The Zoo" && !StatsAndModiferManager.eventAlreadyUsed ("finale"))
			{
				EventsManager.GenerateAndRunEventByString ("finale");
				StatsAndModiferManager.addEventComplete ("finale");
				return;
			}
		}

		// rare event gun sold;
		bool eventFound	= false;
		string eventCrewmant	= "";
		// Each gun-running crew member rolls Random.Range(0, 1000) and hits on 7, a 1-in-1000
		// chance; eventFound stops further rolls, so at most one crew member sells per arrival.
		foreach (Crewmen crewy in CrewmenManager.getAllCrewmen ())
		{
			if (!eventFound && crewy.RunsGuns ())
			{
				int indry = UnityEngine.Random.Range (0, 1000);
				if (indry == 1234 || indry == 7)
				{
					eventFound	= true;
					eventCrewmant	= crewy.firstName;
					if (crewy.lastName != "" && crewy.lastName != " ")
					{
						eventCrewmant	+= " " + crewy.lastName;
					}
				}
			}
		}

		if (eventFound && eventCrewmant != "")
		{
			// The reward is 100 to 9999 dy, because the int upper bound is exclusive.
			int dyget	= UnityEngine.Random.Range (100, 10000);
			StatsAndModiferManager.addDy (dyget);
			UI_Alert.NewAlert ("GUN TRADE", eventCrewmant + " has sold guns, giving you $" + dyget + "dy");
		}


		// The Anoa and data-leak events are queued through EventsManager.setEvent, while Gadaad
		// and Aibit below open a comms window straight onto the stage at sortZ 1000.
		if (GetStars () [selectedPlanetIndex].name == "Anoa" && !StatsAndModiferManager.eventAlreadyUsed ("preoloke"))
		{
			CRevent earthEvent	= new CRevent ();
			earthEvent.eventSaveName	= "preoloke";
			CommData tada	= new CommData ();
			tada.portrait = new Portrait ();
			tada.portrait.setupAnimations ("portrait_anoa");
			tada.document = "Assets/Resources/TextFiles/commdialogue.xml";
			// The path stops inside an XPath attribute test and is passed to dialoagueForId
			// together with the id and the document.
			tada.path = "//NPCS/talkers/dialogue[@id='";

			// communication data xml;
			tada.dialoagueForId ("olokehate", tada.document, tada.path);
			tada.name = "???";
			earthEvent.hasComms = true;
			earthEvent.comms = tada;
			tada.music = "diplo_mean";
			UnityEngine.Debug.Log ("loaded anoa dialogue");
			EventsManager.setEvent (earthEvent);
			return;

		}

		if (GetStars () [selectedPlanetIndex].name == "Trade Co" && StatsAndModiferManager.isPlanetComplete ("Xiwang") && !StatsAndModiferManager.eventAlreadyUsed ("postxiwang"))
		{
			CRevent postX	= new CRevent ();
			postX.eventSaveName	= "postxiwang";
			postX.eventTitle	= "Trade Co Transmission";
			postX.numberOfOptions = 2;
			postX.eventText	= "It would appear someone from Trade Co has sent out a message un-encrypted. The message details incredibly private data from hundreds of ships, including ship position! It could be used for malicious purposes. We could sell the data ourselves, or scramble the message and prevent it from reaching its mysterious buyer.";
			postX.option1 = "Sell the Data";
			postX.option2 = "Scramble it";
			postX.NemesisSound ();
			postX.eventAnimation = "tradeco_idle";
			postX.isLeave = true;
			postX.leaveOPtion	= 2;
			postX.isGetMoney = true;
			postX.moneyOption	= 1;
			postX.BadSound ();
			postX.amountToDamage = 8000;
			postX.afterText1 = "We've received $8000dy back from message's destination. Let's just pray this has nothing to do with abducted ships";
			postX.afterText2 = "The signal has been scrambled and will never be legible. Someone is doing something very wrong inside trade co";
			EventsManager.setEvent (postX);
			return;

		}

		// Gadaad opens on each arrival while quest item 10 is 0 and no comms window is open; Aibit
		// marks moff complete first, so it only plays once.
		if (GetStars () [selectedPlanetIndex].name == "Gadaad" && !UI_Comms.Active () && StatsAndModiferManager.GetQuestItems () [10] == 0)
		{
			CommData dat	= new CommData ();
			dat.portrait = new Portrait ();
			dat.portrait.setupAnimations ("portrait_kursha");
			dat.document = "Assets/Resources/TextFiles/commdialogue.xml";
			dat.path = "//NPCS/talkers/dialogue[@id='";

			// communication data xml;
			dat.dialoagueForId ("gadaad", dat.document, dat.path);
			dat.name = "Gadaad Clan";
			dat.music = "diplo_mean";
			UnityEngine.Debug.Log ("loaded gadaad dialogue");
			UI_Comms pop	= new UI_Comms (dat);
			Futile.stage.AddChild (pop);
			pop.sortZ = 1000;
		}
		else if (GetStars () [selectedPlanetIndex].name == "Aibit" && !UI_Comms.Active () && !StatsAndModiferManager.eventAlreadyUsed ("moff"))
		{
			StatsAndModiferManager.addEventComplete ("moff");
			CommData dat	= new CommData ();
			dat.portrait = new Portrait ();
			dat.portrait.setupAnimations ("portrait_moff");
			dat.document = "Assets/Resources/TextFiles/commdialogue.xml";
			dat.path = "//NPCS/talkers/dialogue[@id='";

			// communication data xml;
			dat.dialoagueForId ("moff", dat.document, dat.path);
			dat.name = "United Human Col.";
			dat.music = "diplo_human";
			UI_Comms pop	= new UI_Comms (dat);
			Futile.stage.AddChild (pop);
			pop.sortZ = 1000;
		}
	}

	/// <summary>
	/// Runs after loading at a planet when checkEvents was set. At most one post-mission event
	/// fires, because each branch returns after queuing it and recording its completion flag.
	/// </summary>
	private void ReturnToSpaceEvents ()
	{
		CRStarSystem myStar	= StarmapManager.CurrentStarSystem;
		// [lanet event returnig;

		if (myStar != null )
		{ 
			if (myStar.name == "Cylus" && StatsAndModiferManager.isPlanetComplete ("Cylus") && !StatsAndModiferManager.eventAlreadyUsed ("postcylus"))
			{
				CRevent cylusEvent	= new CRevent ();
				cylusEvent.eventSaveName = "postcylus";
				CommData dat	= new CommData ();
				dat.portrait = new Portrait ();
				dat.portrait.setupAnimations ("portrait_static");
				dat.document = "Assets/Resources/TextFiles/commdialogue.xml";
				dat.path = "//NPCS/talkers/dialogue[@id='";
				cylusEvent.soundString	= "event_nemesis";
				// communication data xml;
				dat.dialoagueForId ("cylusstatic", dat.document, dat.path);
				dat.name = "???";
				cylusEvent.hasComms = true;
				cylusEvent.comms = dat;
				dat.music = "";
				UnityEngine.Debug.Log ("loaded cylus dialogue");
				EventsManager.setEvent (cylusEvent);
				CRSoundManager.playSoundEffect ("event_nemesis");
				StatsAndModiferManager.addEventComplete ("postcylus");
				return;
			}
			else if (myStar.name == "Oloke" && !StatsAndModiferManager.eventAlreadyUsed ("olokee") && StatsAndModiferManager.isPlanetComplete ("Oloke"))
			{
				CRevent cylusEvent	= new CRevent ();
				cylusEvent.isTextEvent = true;
				cylusEvent.eventTitle = "powerful signal";
				cylusEvent.numberOfOptions = 1;
				cylusEvent.eventSaveName = "olokee";
				cylusEvent.eventAnimation	= "static_idle";
				cylusEvent.soundString	= "event_nemesis";
				cylusEvent.scrambleOption	= 1;
				cylusEvent.eventText	= "A strange transmission seems to have erupted both from and to Trade Co. We could only get one word, 'Why?,' from the message. The strength of this signal passing through our ship seems to have scrambled our starmap.";
				cylusEvent.option1	= "Understood";
				cylusEvent.scrambles	= true;
				// The event's save name is replaced by "scramble" plus a digit from 0 to 9, so
				// completion of this branch is tracked only through the separate "olokee" flag.
				cylusEvent.eventSaveName	= "scramble" + UnityEngine.Random.Range (0, 10);
				EventsManager.setEvent (cylusEvent);
				StatsAndModiferManager.addEventComplete ("olokee");
				return;
			}
			else if (myStar.name == "Station Horizon" && !StatsAndModiferManager.eventAlreadyUsed ("postfate") && StatsAndModiferManager.isPlanetComplete ("Horizon"))
			{
				CommData dat	= new CommData ();
				dat.portrait = new Portrait ();
				dat.portrait.setupAnimations ("portrait_tradeco");
				dat.document = "Assets/Resources/TextFiles/commdialogue.xml";
				dat.path = "//NPCS/talkers/dialogue[@id='";

				// communication data xml;
				dat.dialoagueForId ("postfate", dat.document, dat.path);
				dat.name = "Trade Co";
				dat.music = "";
				UnityEngine.Debug.Log ("loaded post fate  dialogue");
				CRevent fatewasright	= new CRevent ();
				fatewasright.eventSaveName	= "postfate";
				fatewasright.comms = dat;
				fatewasright.hasComms	= true;
				CRSoundManager.playSoundEffect ("event_trade co");
				EventsManager.setEvent (fatewasright);
				StatsAndModiferManager.addEventComplete ("postfate");
				return;
			}
			else if (myStar.name == "Xiwang" && !StatsAndModiferManager.eventAlreadyUsed ("postxiwang") && StatsAndModiferManager.isPlanetComplete ("Xiwang"))
			{
				CommData dat	= new CommData ();
				dat.portrait = new Portrait ();
				dat.portrait.setupAnimations ("portrait_tradeco");
				dat.document = "Assets/Resources/TextFiles/commdialogue.xml";
				dat.path = "//NPCS/talkers/dialogue[@id='";

				// communication data xml;
				dat.dialoagueForId ("postxiwang", dat.document, dat.path);
				dat.name = "Trade Co";
				dat.music = "";
				UnityEngine.Debug.Log ("loaded post xiwang");
				EventsManager.setEvent (new CRevent () {eventSaveName = "postxiwang", comms = dat, hasComms = true});
				CRSoundManager.playSoundEffect ("event_trade co");
				StatsAndModiferManager.addEventComplete ("postxiwang");
				return;
			}

		}
	}

	public List <CRStarSystem> GetStars ()
	{
		return StarmapManager.GetStars ();
	}

	public Vector2 GetShipPosition ()
	{

		return ship.position ();
	}

	/// <summary>
	/// Returns the index of the first star whose bounds contain the mouse in map coordinates and
	/// plays a target effect on it; a miss returns -999 and leaves currentDestination empty.
	/// </summary>
	public int CheckForPlanetClick ()
	{
		StarmapManager.currentDestination	= "";
		for (int i	= 0; i < Stars ().Count; i++)
		{
			if (Stars () [i].boundingBox ().Contains (map.GetLocalMousePosition ()))
			{
				FXObject t = new FXObject ();
				t.CallPlanetTarget ();
				Stars () [i].AddChild (t);
				SpecialFX.runSpecialEffect (t);
				StarmapManager.currentDestination	= Stars () [i].name;
				return i;
			}
		}

		return  -999;
	}

	/// <summary>
	/// Arrival test run after the route empties: only a selected star whose bounds contain the ship
	/// counts, so routes to free points never trigger arrival events.
	/// </summary>
	public void CheckAtPlanet ()
	{
		if (selectedPlanetIndex >=	0 && selectedPlanetIndex < Stars ().Count)
		{
			CRStarSystem goal = Stars () [selectedPlanetIndex];
			if (goal != null)
			{

				if (goal.boundingBox ().Contains (ship.GetPosition ()))
				{


					StarmapManager.atPlanet = true;
					StarmapManager.CurrentStarSystem = goal;
					handlePlanetEventPopups ();

				}

			}
		}
	}



	// Calculates the point that is t*100 percent along the line [p0-p1].
	private Vector2 IntermediatePoint (Vector2 p0, Vector2 p1, float t)
	{
		// The zero-length guard avoids dividing by zero when both points coincide.
		Vector2 d	= p1 - p0;
		float length = d.magnitude;

		if (length == 0f)
		{
			return p0;
		}

		Vector2 direction = d / length;
		return p0 + direction * (length * t);
	}

	/// <summary>
	/// Redrawn from scratch every frame as a faint cyan polyline from the ship through every queued
	/// goal, in this box's coordinates so that clamped points stay on screen.
	/// </summary>
	public void UpdateLine ()
	{
		if (ship.goals.Count <= 0)
		{
			if (pathSprite != null)
			{
				pathSprite.Clear ();
				pathSprite.RemoveFromContainer ();
				pathSprite = null;
				goalSprite.isVisible = false;
			}
			return;
		}
		if (pathSprite == null)
		{
			pathSprite = new FDrawingSprite ("ui_whiteblock");
			this.AddChild (pathSprite);
			pathSprite.sortZ = 2f;
		}
		pathSprite.Clear ();
		pathSprite.SetLineColor (HexToColor (DBcyan ()));
		pathSprite.SetLineCapStyle (FTDrawingCapStyle.SQUARE);
		pathSprite.SetLineThickness (1.0f);
		pathSprite.alpha = 0.3f;






		Vector2 pos = AdjustVectorToScreen (ship.GetPosition ());

		pathSprite.MoveTo (pos.x, pos.y);

		for (int i	= 0; i < ship.goals.Count; i++)
		{
			pos = ship.goals [i];
			Vector2 rouns	= AdjustVectorToScreen (pos);
			// AdjustVectorToScreen converts each goal to local space; a converted result of
			// exactly zero keeps the raw map-space goal instead.
			if (rouns != Vector2.zero)
			{
				pos	= rouns;
			}

			pathSprite.LineTo (pos.x, pos.y);
		}

	}

	/// <summary>
	/// Converts a map point to this box's coordinates and clamps it 4 units inside each edge; for
	/// example a width of 460 clamps x 300 to 226.
	/// </summary>
	public Vector2 AdjustVectorToScreen (Vector2 v)
	{
		Vector2 pos	= this.OtherToLocal (map, v);
		if (pos.x > width / 2f - 4)
		{
			pos.x = width / 2f - 4;
		}
		else if (pos.x < -width / 2f + 4)
		{
			pos.x = -width / 2f + 4;
		}

		if (pos.y > height / 2f - 4)
		{
			pos.y = height / 2f - 4;
		}
		else if (pos.y < -height / 2f + 4)
		{
			pos.y = -height / 2f + 4;
		}
		return pos;
	}

	/// <summary>
	/// Writes both lines as A·x + B·y = C and solves them with Cramer's rule; null means parallel
	/// or coincident lines. Example: (0,0)-(2,2) and (0,2)-(2,0) give a delta of -8 and the point
	/// (1, 1).
	/// </summary>
	private float[] LineIntersectionPoint (Vector2 ps1, Vector2 pe1, Vector2 ps2, Vector2 pe2)
	{
		// Get A,B,C of first line - points : ps1 to pe1
		float A1 = pe1.y - ps1.y;
		float B1 = ps1.x - pe1.x;
		float C1 = A1 * ps1.x + B1 * ps1.y;

		// Get A,B,C of second line - points : ps2 to pe2
		float A2 = pe2.y - ps2.y;
		float B2 = ps2.x - pe2.x;
		float C2 = A2 * ps2.x + B2 * ps2.y;

		// Get delta and check if the lines are parallel
		float delta = A1 * B2 - A2 * B1;

		if (delta == 0)
		{
			return null;
		}

		float[] ret	= new float[2];
		ret [0] = (B2 * C1 - B1 * C2) / delta;
		ret [1] = (A1 * C2 - A2 * C1) / delta;
		return ret;
	}

	/// <summary>
	/// Find the point of intersection between two lines. Each line is defined
	/// by a pair of points.
	/// 
	/// Returns a Null array if there is no good intersection (the lines are parallel). 
	/// </summary>
	/// <returns>
	/// X is [0] and Y is [1]
	/// </returns>
	/// <param name="p1">first point of first line/</param>
	/// <param name="p2">second point of first line/</param>
	/// <param name="p3">first point of second line/</param>
	/// <param name="p4">second point of second line\</param>
	public float[] LineIntersection (Vector2 p1, Vector2 p2, Vector2 p3, Vector2 p4)
	{
		// Works on infinite lines, not segments, so the result may lie outside both point pairs.
		float[] ret = new float[2];
		// Handle vertical lines.
		if (p2.x == p1.x)
		{

			if (p4.x == p3.x)
			{
				// The lines are parallel.
				// No intersection.
				return null;
			}
			else
			{
				// Handle the first line being vertical.
				float m2 = (p4.y - p3.y) / (p4.x - p3.x);
				// With the first line vertical, the answer's x is p1.x and its y comes from the
				// second line's equation; for example x = 1 against (0,0)-(2,4) gives (1, 2).
				float b2 = m2 * p1.x - m2 * p3.x + p3.y;
				ret [0] = p1.x;
				ret [1] = b2;
				return ret;
			}
		}
		else if (p4.x == p3.x)
		{
			// Handle the second line being vertical.
			float m1 = (p2.y - p1.y) / (p2.x - p1.x);
			float b1 = m1 * p3.x - m1 * p1.x + p1.y;
			ret [0] = p3.x;
			ret [1] = b1;
			return ret;
		}
		// Now we can compute the slopes and look for parallel lines.

		float m1Step = (p2.y - p1.y) / (p2.x - p1.x);
		float m2Step = (p4.y - p3.y) / (p4.x - p3.x);


		// Uses exact float equality, so nearly parallel lines still produce a distant point.
		if (m1Step == m2Step)
		{
			// No intersection
			return null;
		}

		// Find the intersection.

		float x = (-m2Step * p3.x + p3.y +
		 m1Step * p1.x - p1.y) /
		(m1Step - m2Step);
		// Example: (0,0)-(1,1) has slope 1 and (0,2)-(2,0) has slope -1, so x = 2 / 2 = 1 and y =
		// 1.
		float yuh = m1Step * (x - p1.x) + p1.y;
		ret [0] = x;
		ret [1] = yuh;
		return ret;



	}

	protected float getAngle (Vector2 origin, Vector2 target)
	{
		// The result is in degrees with the sign flipped; for example origin (0,0) to target (0,1)
		// gives atan2 of 90 degrees and returns -90.
		return Mathf.Atan2 (target.y - origin.y, target.x - origin.x) * Mathf.Rad2Deg * -1f;
	}

	/// <summary>
	/// Standard counter-clockwise rotation about centerPoint; for example (1,0) rotated 90 degrees
	/// around the origin gives about (0,1).
	/// </summary>
	private Vector2 RotatePoint (Vector2 pointToRotate, Vector2 centerPoint, float angleInDegrees)
	{
		float rotate = angleInDegrees * Mathf.Deg2Rad;
		float cosTheta = Mathf.Cos (rotate);

		float sinTheta = Mathf.Sin (rotate);

		float newx = (cosTheta * (pointToRotate.x - centerPoint.x) -
		 sinTheta * (pointToRotate.y - centerPoint.y) + centerPoint.x);

		float newy = (sinTheta * (pointToRotate.x - centerPoint.x) +
		cosTheta * (pointToRotate.y - centerPoint.y) + centerPoint.y);

		return new Vector2 (newx, newy);
	}

	/// <summary>
	/// Fades and hides objects near the box edges and reveals those inside, using the object's
	/// position converted into this box's coordinates; fading back in is left to the callers.
	/// </summary>
	public void HideOrShowObjectByDistance (CRobject myob)
	{
		if (myob == null || myob.container == null)
		{
			return;
		}

		Vector2 localI	= this.OtherToLocal (myob.container, myob.GetPosition ());

		// The inner limit is 8 units plus half the object's size in from each edge, so an object
		// starts fading before any part of it crosses the border.
		if (localI.x < -width / 2f + 8 + myob.width / 2f || localI.x > width / 2f - 8 - myob.width / 2f || localI.y > height / 2f - 8 - myob.height / 2f || localI.y < -height / 2f + 8 + myob.height / 2f)
		{
			if (myob.isVisible && myob.alpha > 0.1f)
			{
				// Fades at 10 alpha per second; an object whose centre is past an edge drops
				// straight to 0, and once alpha is at or below 0.1 the object is hidden.
				myob.alpha	-= 10 * Time.deltaTime;
				// way far away;
				if (localI.x < -width / 2f || localI.x > width / 2f || localI.y > height / 2f || localI.y < -height / 2f)
				{
					myob.alpha	= 0;

				}
				if (myob.alpha <= 0.1f)
				{
					myob.isVisible = false;
				}
			}
		}
		else
		{
			// Inside a nebula field, objects flicker: a roll of 51-99 (49%) flips visibility on
			// that frame.
			if (EventsManager.NebulaField)
			{
				int randy = UnityEngine.Random.Range (0, 100);
				if (randy > 50)
				{
					if (!myob.isVisible)
					{
						myob.isVisible = true;
					}
					else
					{
						myob.isVisible	= false;
					}
				}

			}
			else
			{
				if (!myob.isVisible)
				{
					myob.isVisible = true;
				}
			}
		}

	}


	/// <summary>
	/// Every frame, each star gets the edge visibility test, a hover check when visible, a fade-in
	/// of 2 alpha per second, and its background star tracked against the ship.
	/// </summary>
	public void UpdateStars ()
	{

		for (int i	= 0; i < Stars ().Count; i++)
		{
			HideOrShowObjectByDistance (Stars () [i]);
			if (Stars () [i].isVisible)
			{
				HoverInfoManager.checkIfHovering (Stars () [i], Stars () [i].hoverPriority);
			}

			if (Stars () [i].isVisible && Stars () [i].alpha < 1)
			{
				Stars () [i].alpha	+= 2f * Time.deltaTime ;
			}

			if (Stars () [i].bgstar != null)
			{
				Stars () [i].bgstar.follow (ship.GetPosition (), Stars () [i].GetPosition ());
			}
		}
	}

	/// <summary>
	/// Needs both queued goals and positive speed, so tactical pause (speed 0) counts as not
	/// moving.
	/// </summary>
	public bool Moving ()
	{
		if (ship.goals.Count > 0 && ship.speed > 0)
		{
			return true;
		}
		return false;

	}

	public void SetPlayerPosition (Vector2 v)
	{
		ship.x = v.x;
		ship.y = v.y;
	}




	/// <summary>
	/// Turns the background-star container using the angle from the last goal to the ship. The
	/// rotation is moved to the midpoint of its current value and the negated angle, or set to the
	/// angle itself when that midpoint minus the angle is under 1. scaleY flips to -1 when the goal
	/// lies above the ship.
	/// </summary>
	public void rotateSunContainer ()
	{
		if (sunContainer != null)
		{
			if (ship.goals.Count > 0 && sunContainer != null)
			{
				Vector2 shipPos	= ship.GetPosition ();

				Vector2 pos	= ship.goals [ship.goals.Count - 1];
				float deg	= getAngle (pos, shipPos);
				if (sunContainer.rotation != -deg)
				{
					float half	= (sunContainer.rotation +	-deg) / 2f;
					float diff	= half - deg;

					if (half - deg < 1f)
					{
						half	= deg;
					}
					float mySpeed	= 500f;
					if (diff < 45f)
					{
						mySpeed	= 200f;
					}
					if (diff < 15f)
					{
						mySpeed	= 100f;
					}

					if (half < sunContainer.rotation)
					{
						sunContainer.rotation = half;
					}
					else if (half > sunContainer.rotation)
					{
						sunContainer.rotation = half;
					}

				}

				if (pos.y > shipPos.y)
				{
					sunContainer.scaleY	= -1f;
				}
				else
				{
					sunContainer.scaleY = 1f;
				}

			}
		}
	}

	/// <summary>
	/// Loads all systems, then adds only those the save allows to the map; afterwards background
	/// stars go into sunContainer, territories are built and updateTerritories runs once.
	/// </summary>
	public void LoadStars ()
	{
		ship.SetPosition (SaveDataManager.getCurrentShipStarmapPosition ());
		List <CRStarSystem> starts	= null;
		starts	= StarmapManager.loadSystemsFromStarmap ();
		StarmapManager.SetStars (starts);




		// tutorial intro screen already seen, load early trenz;
		if (SaveDataManager.getFinishedTutorial () == false && SaveDataManager.GetTutorialLevel () < 7)
		{
			CRStarSystem myst	= new Trenzelore ();
			starts.Clear ();
			starts.Add (myst);
			myst.setSprite (myst.getSpriteString ());
			map.AddChild (myst);


			myst.x	= -20; 
			myst.y	= 10;
			return;

		}
		else
		{
			if (SaveDataManager.getMapLevel () == 0)
			{

				// Tutorial level 7 at map level 0 likewise shows only Trenzelore, at (-20, 20),
				// and returns early the same way.
				if (SaveDataManager.GetTutorialLevel () == 7)
				{
					starts.Clear ();
					CRStarSystem myst	= new Trenzelore ();
					starts.Add (myst);
					myst.setSprite (myst.getSpriteString ());
					map.AddChild (myst);
					myst.x	= -20; 
					myst.y	= 20;
					return;
				}
				int i	= SaveDataManager.getMapLevel ();
				for (int j	= 0; j < starts.Count; j++)
				{
					// Systems up to the saved map level join the map at sortZ 3 with random
					// mirroring: X flips on a roll of 51-99 (49%) and Y on 0-49 (50%). Both
					// map-level branches do the same work.
					if (starts [j].mapLevel <= i)
					{

						starts [j].sortZ = 3 ;
						map.AddChild (starts [j]);
						starts [j].setSprite (starts [j].getSpriteString ());


						if (UnityEngine.Random.Range (0, 100) > 50)
						{
							starts [j].setScaleX (-1);
						}
						if (UnityEngine.Random.Range (0, 100) < 50)
						{
							starts [j].setScaleY (-1);
						}

					}
				}
				AssignTimerPlanets ();
			}
			else
			{
				int i	= SaveDataManager.getMapLevel ();
				for (int j	= 0; j < starts.Count; j++)
				{

					if (starts [j].mapLevel <= i)
					{
						starts [j].sortZ = 3 ;
						map.AddChild (starts [j]);
						starts [j].setSprite (starts [j].getSpriteString ());

						if (UnityEngine.Random.Range (0, 100) > 50)
						{
							starts [j].setScaleX (-1);
						}
						if (UnityEngine.Random.Range (0, 100) < 50)
						{
							starts [j].setScaleY (-1);
						}
					}
				}
				AssignTimerPlanets ();
			}
		}
		foreach (CRStarSystem item in starts)
		{
			if (item.bgstar != null)
			{
				item.bgstar.alpha	= 0f;
				sunContainer.AddChild (item.bgstar);
				// Background stars start invisible, inside sunContainer, at a quarter of the
				// screen height.
				item.bgstar.y = Futile.screen.height / 4;
				item.bgstar.sortZ	= 4 - 1;
			}
		}

		StarmapManager.SetupAllTerritories ();
		updateTerritories ();
	}

	/// <summary>
	/// Attaches countdown badges from the saved planet data to the matching drop zones and to their
	/// star.
	/// </summary>
	public void AssignTimerPlanets ()
	{
		if (cooldowns == null)
		{
			cooldowns = new List <PlanetCooldown> ();
		}
		List <PlanetSaveData> planetTimers	= SaveDataManager.GetSavedPlanets ();

		for (int i	= 0; i < Stars ().Count; i++)
		{
			if (Stars () [i].dropPoints != null && Stars () [i].dropPoints.Count > 0)
			{
				PlanetCooldown longer	= null;

				int minsLong	= 0;
				int hrsLong	= 0;
				int daysLong	= 0;


				bool checkDrop	= false;
				string runningtimes	= StatsAndModiferManager.GetTimeString ();
				// [lanet drop points;

				foreach (var singular in planetTimers)
				{
					dropZone myzone	= null;
					foreach (XmlNode item in singular.document.GetElementsByTagName ("planetdata"))
					{
						foreach (XmlNode statNode in item.ChildNodes)
						{

							if (statNode.Name == "name")
							{
								foreach (var pointy in Stars () [i].dropPoints)
								{
									if (pointy.levelToGenerate == statNode.InnerText)
									{
										checkDrop	= true;
										myzone	= pointy;
										break;
									}
								}
							}
							else if (statNode.Name == "cooldown")
							{
								if (checkDrop)
								{
									// Cooldown text is dash-separated with at least four fields,
									// days, hours and minutes first; for example "2-5-30-0" makes
									// a badge of 2 days, 5 hours and 30 minutes. int.Parse throws
									// on a non-numeric field.
									string[] tme	= statNode.InnerText.Split ('-');
									if (tme != null && tme.Length >= 4)
									{
										int days	= int.Parse (tme [0]);
										int hrs	= int.Parse (tme [1]);
										int mins	= int.Parse (tme [2]);
										if (myzone != null)
										{
											PlanetCooldown curr	= new PlanetCooldown ();
											curr.timerDays = days;
											curr.timerHours = hrs;
											curr.timerMins = mins;

											cooldowns.Add (curr);
											myzone.AddChild (curr);
											// Badges sit at the top-right corner of their drop
											// zone, overlapping it by 4 units; the star-level
											// badge uses the same offset on the star.
											curr.x = myzone.width / 2f + curr.width / 2f - 4f;
											curr.y = myzone.height / 2f + curr.height / 2f - 4f;
											myzone.cooldown = curr;

										}

										// When any parsed field is larger than the tracked days,
										// hours or minutes, the previous star badge is removed
										// from cooldowns and from its container before a new one
										// is placed, so each star keeps at most one.
										if (days > daysLong || hrs > hrsLong || mins > minsLong)
										{

											if (longer != null)
											{
												cooldowns.Remove (longer);
												longer.RemoveAllChildren ();
												longer.RemoveFromContainer ();
												longer = null;
											}

											longer = new PlanetCooldown ();
											longer.timerDays = days;
											longer.timerHours = hrs;
											longer.timerMins = mins;
											cooldowns.Add (longer);
											Stars () [i].AddChild (longer);
											longer.x = Stars () [i].width / 2f + longer.width / 2f - 4f;
											longer.y = Stars () [i].height / 2f + longer.height / 2f - 4f;

										}
									}
									checkDrop	= false;

								}
							}
						}
					}
				}
			}
		}
	}

}// EOC
