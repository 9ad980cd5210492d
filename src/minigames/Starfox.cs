/*
 * Runs a rail-shooter minigame. Lines read from a credits text file drift forward through ten
 * scaled depth layers, while the player's ship fires shots that travel back through those same
 * layers. A shot scores only when it sits in the same layer container as a line and their
 * rectangles intersect. The main class drives everything from one per-frame Update, registered in
 * its constructor: it waits for the atlas to load, builds the scene once, then steps spawning,
 * layer moves, collisions, screen shake and player motion in that order. The file also holds a
 * destroyable wall door, a drop pod with per-call animation stages, and two enemy setups that only
 * fill in inherited fields.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

	public class Starfox : FContainer
	{
	/// <summary>
	/// Set by GenerateGame. Update builds the scene on the first frame after every atlas is loaded,
	/// and plays the game on later frames.
	/// </summary>
	bool initialized;
	CRobject view;
	
	/// <summary>
	/// Credit lines not yet launched, in file order. Update moves the head of this list into
	/// currentLabels each time the spawn timer runs out.
	/// </summary>
	List<CreditObject> labels;
	/// <summary>
	/// Lines on screen. A line is removed once its layer index reaches the layer count, and that
	/// includes the 100 set on a hit.
	/// </summary>
	List<CreditObject> currentLabels;
	List<SFBullet> bullets;
		
	/// <summary>
	/// Spawn countdown, drained at 0.1 × modspeed per second. timerOG is the value it refills to;
	/// timerOG shrinks toward 1.5 so lines arrive faster.
	/// </summary>
	float timer = 32f;
	float timerOG = 32f;

	/// <summary>
	/// Amount timerOG shrinks by at each spawn. It starts at 0, so the first two intervals are both
	/// 32, and it grows a little at each spawn.
	/// </summary>
	float modifier;
	
	CRobject galaxy;
	CRobject planet;
	
	FContainer[] layers;
	CRobject zoom;
	CRobject zoom2;
	FContainer zoomLayer;
	
	/// <summary>
	/// View position captured when a shake starts. It is restored before each shake step, so
	/// offsets never add up.
	/// </summary>
	Vector2 originalPosition = new Vector2(0, 0);
	
	FLabel topLabel;
	int counter;
	FLabel counterLabel;
	
	CRobject muzzle;
	
	FLabel controls;
	
	SFObject player;
	
		public Starfox() : base()
		{
			

			// The dwell time is static and Update lowers it, so each new game resets it here.
			CreditObject.countDownOG = 16f;
			labels = new List<CreditObject>();
			currentLabels = new List<CreditObject>();
			bullets = new List<SFBullet>();

			//Load credit items
			string allText = File.ReadAllText("Assets/Resources/TextFiles/credits.txt");

			if (allText != null && allText.Length > 0)
			{
				// Lines are separated by '*'. Empty and single-space pieces are skipped, so "A**B*
				// " yields two lines, A and B.
				var allT = allText.Split('*');
				
				for (int i = 0; i < allT.Length; i++)
				{
					if (allT[i] != null && allT[i] != "" && allT[i] != " " && allT[i] != "*")
					{
					CreditObject thisLabel = new CreditObject(allT[i]);
					labels.Add (thisLabel);
					}
				}
			}
			
			// Atlas loading continues in Update through AtlasLoader.Update until LoadedAllAtlases
			// is true. Nothing is built before that.
			AtlasLoader.LoadAnAtlas("Atlases/", "minigames");
			ListenForUpdate(this.Update);
		}
		
		public void Update()
		{
		if (AtlasLoader.LoadedAllAtlases)
		{
			if (!initialized)
			{
				GenerateGame();
			}
			else
			{		
			
			// Escape tears down the scene, stops this update callback and hands control to a new
			// scene. The return skips the rest of this frame.
			if (Input.GetKeyUp(KeyCode.Escape))
			{
			RemoveAllChildren();
			RemoveFromContainer();
			RemoveListenForUpdate();

				
					SceneManager.switchToNewScene(new SpaceManager(false));
					return;
			}
			
				FPSlocker.Update();
				SpecialFX.updater();	
				CRSoundManager.getInstance().update();
	
			if (topLabel.alpha > 0f)
			{
			topLabel.alpha -= (0.01f * SettingsManager.modspeed) * Time.deltaTime;
			}
	
			// The timer refills to the old timerOG, and only then is timerOG cut by modifier.
			// Example: 32 units drain at 0.1 × modspeed per second, so at modspeed 1 each of the
			// first two lines waits 320 seconds.
			timer -= (0.1f * SettingsManager.modspeed) * Time.deltaTime;
				if (timer <= 0f)
				{
				timer = timerOG;
					if (timerOG > 1.5f)
					{
					timerOG -= modifier;
					modifier += (0.05f * SettingsManager.modspeed) * Time.deltaTime;
					}
					else
					{
					// Once timerOG is at or below 1.5 it is pinned at 1.5, and modifier is no
					// longer applied or grown.
					timerOG = 1.5f;
					}
					
					// Lowers the shared layer dwell time at each spawn until it is at or below
					// 2.5.
					if (CreditObject.countDownOG > 2.5f)
					{
					CreditObject.countDownOG -= (0.001f * SettingsManager.modspeed) * Time.deltaTime;
					}
					
					// Launches the next credit line at a random offset. The integer Range excludes
					// 100, so x and y fall in -100..99.
					if (labels.Count > 0)
					{
						currentLabels.Add (labels[0]);
						labels[0].x = UnityEngine.Random.Range(-100, 100);
						labels[0].y = UnityEngine.Random.Range(-100, 100);
						labels.RemoveAt(0);
					}
				}
				
				
				// A line's Update may raise its layer, and the line is then moved into the
				// matching layer container, taking that layer's scale and parallax. A freshly
				// launched line starts at layer -1 with countdown 0, so its first Update puts it
				// straight on layer 0, the smallest.
				for (int i = 0; i < currentLabels.Count;i++)
				{
					
					currentLabels[i].Update ();
					
					if (currentLabels[i].layer < layers.Length)
					{
						// Negative layers are pinned to 0 before they can index layers.
						if (currentLabels[i].layer < 0)
						{
						currentLabels[i].layer = 0;
						}
						else if (currentLabels[i].container != layers[currentLabels[i].layer])
						{
						currentLabels[i].RemoveFromContainer();
						layers[currentLabels[i].layer].AddChild(currentLabels[i]);
						}
					}
					else
					{
						// A line past the last layer, or hit and set to 100, is detached and
						// dropped. The break ends the pass for this frame, so the remaining lines
						// wait until the next frame.
						currentLabels[i].RemoveAllChildren();
						currentLabels[i].RemoveFromContainer();
						currentLabels.RemoveAt(i);
						break; 
					}
				}
				
				// Continues a shake started by setAndRattleShip, one step per frame.
				if (isBeingRattled)
				{
				rattleShip();
				}
				
				if (muzzle.alpha > 0f)
				{
				muzzle.alpha -= (0.1f * SettingsManager.modspeed) * Time.deltaTime;
				}
				
				
				// Shots start on the front layer 9 and step back. A shot at layer 0 or below,
				// including the -100 set on a hit, is removed in the else branch.
				for (int i = 0; i < bullets.Count; i++)
				{
					if (bullets[i].currentLayer > 0)
					{
					
						foreach (CreditObject obj in currentLabels)
						{
							// A hit needs four things: the line on a real layer, the shot not
							// already spent this frame, the same layer container, and overlapping
							// rectangles.
							if (obj.layer < layers.Length && bullets[i].currentLayer >= 0 && obj.container == bullets[i].container && RXRectExtensions.CheckIntersect(obj.NewBoundingBox(), bullets[i].boundingBox()))
							{
							// Pushing both out of range makes the list passes remove them: the
							// line on the next label pass, the shot the next time this loop
							// reaches it.
							obj.layer = 100;
							bullets[i].currentLayer = -100;
							
								if (obj.container != null)
								{
								FXObject fx = new FXObject();
								fx.CallGBExlode();
								fx.SetPosition(bullets[i].GetPosition());
								obj.container.AddChild(fx);
								SpecialFX.runSpecialEffect(fx);
								}
								
							// Power 10 becomes rattlePower 25, a 25-step shake of 5 units each.
							setAndRattleShip(10);
							
							topLabel.text = obj.label.text;
							topLabel.alpha = 1;
							counter++;
							counterLabel.text = counter.ToString();

							CRSoundManager.playSoundEffect("handgun");
							}
						}
						
					bullets[i].Update();
					
						// A shot is put into its layer container here whenever they differ,
						// including the first time, since a new shot has no container yet.
						if (bullets[i].currentLayer >= 0 && bullets[i].currentLayer < layers.Length && bullets[i].container != layers[bullets[i].currentLayer])
						{
						layers[bullets[i].currentLayer].AddChild(bullets[i]);
						}
					}
					else
					{
					bullets[i].RemoveAllChildren();
					bullets[i].RemoveFromContainer();
					bullets.RemoveAt(i);
					break;
					}
				}
				
				
				
				
				// Two raster star sprites scroll in opposite directions and grow. Each snaps back
				// to centre at scale 0.8 once its edge reaches the view edge.
				zoom.y += (4f * SettingsManager.modspeed) * Time.deltaTime;
				zoom.scale += (0.01f * SettingsManager.modspeed) * Time.deltaTime;
				
				if (zoom.y+zoom.height/2 >= view.height/2)
				{
				zoom.y = 0;
				zoom.scale = 0.8f;
				}
				
				
				zoom2.y -= (3.8f * SettingsManager.modspeed) * Time.deltaTime;
				zoom2.scale += (0.01f * SettingsManager.modspeed) * Time.deltaTime;
				
				if (zoom2.y-zoom.height/2 <= -view.height/2)
				{
				zoom2.y = 0;
				zoom2.scale = 0.8f;
				}
				
				
				// galaxy.rotation is the value HandleBackground set on the previous frame, since
				// PlayerUpdate runs after this.
				zoomLayer.rotation = galaxy.rotation* -2;
				zoomLayer.y = player.y/2;
				
				PlayerUpdate();
			}
			}
			else
			{
			// Until every atlas is loaded, only the loader is stepped.
			AtlasLoader.Update();
		}
	}
		
		
		public void GenerateGame()
		{
		view = new CRobject();
		view.setSprite("bg4");
		AddChild(view);
		
		// The sortZ values given below set depth among the view's children: layers 0 to 9, galaxy
		// and zoomLayer 1, planet 5, player 11.
		view.shouldSortByZ = true;

		initialized = true;
		
		// Ten depth layers. Layer i has sortZ i and scale (i+1) × 0.1, so layer 0 draws at 0.1 and
		// layer 9 at full size.
		layers = new FContainer[10];
				
					for (int i = 0; i < layers.Length; i++)
					{
					layers[i] = new FContainer();
					view.AddChild(layers[i]);
					
					layers[i].sortZ = i;
					layers[i].scale = ((i+1) * 0.1f);
					if (layers[i].scale > 1)
					{
					layers[i].scale = 1;
					}
					
					
					FSprite backFi = new FSprite("stars1-para");
						// Range(0,100) returns 0..99, so 49 values in 100 turn a layer's star
						// field by 180 degrees.
						if (UnityEngine.Random.Range(0, 100) > 50)
						{
						backFi.rotation = -180;
						}
						layers[i].AddChild(backFi);
					}
					
		galaxy = new CRobject();
		galaxy.setSprite("galaxy1-para");
		view.AddChild (galaxy);
		
		galaxy.sortZ = 1;
		
		
		planet = new CRobject();
		planet.setSprite("lrplanet-para");
		// The planet starts flush in the bottom-left corner of the view. HandleBackground
		// recomputes this each frame using the front layer's offset.
		planet.x = -(view.width/2)+planet.width/2;
		planet.y = -(view.height/2)+planet.height/2;
		view.AddChild(planet);
		
		planet.sortZ = 5;
		

		
		player = new SFObject();
		
		player.SetSpritesByString("cwing");
		// Top speed for SFObject.moveByNumber, and the frame thresholds in PlayerAnimate.
		player.runSpeed = 1.86f;
		player.conditionSpeed = 0.5f;
		
		
		view.AddChild(player);
		
		// The muzzle flash rides on the ship, behind it, hidden until a shot sets alpha to 1.
		// Update fades it at 0.1 × modspeed per second.
		muzzle = new CRobject();
		muzzle.setSprite("laser_straight");
		player.AddChild(muzzle);
		muzzle.MoveToBack();
		muzzle.sortZ = -1;
		muzzle.alpha = 0;
		
		muzzle.scale = 2.5f;
		muzzle.y += 2;
		
		player.sortZ = 11;

		
		zoomLayer = new FContainer();
		view.AddChild(zoomLayer);
		zoomLayer.sortZ = 1;
		
		zoom = new CRobject();
		zoom.setSprite ("rasterstar");
		zoomLayer.AddChild(zoom);
		
		zoom2 = new CRobject();
		zoom2.setSprite ("rasterstar");
		zoomLayer.AddChild(zoom2);
		
		// Four thick red strokes with round caps are drawn 16 units beyond the view's half width
		// and half height. They sit on this container at sortZ 12, above the view.
		FDrawingSprite drawThreeU = new FDrawingSprite();
		drawThreeU = new FDrawingSprite("blackbox");
		
		drawThreeU.SetLineThickness(64);
		drawThreeU.SetLineColor(Color.red);
		drawThreeU.SetLineCapStyle(FTDrawingCapStyle.ROUND);
		drawThreeU.MoveTo((-Futile.screen.halfWidth)+16, view.x+(view.height/2)+16);
		drawThreeU.LineTo(Futile.screen.halfWidth-16, view.x+(view.height/2)+16);
		AddChild(drawThreeU);
		
		drawThreeU.sortZ = 12;
		
		FDrawingSprite drawThreeD = new FDrawingSprite();
		drawThreeD = new FDrawingSprite("blackbox");
		
		drawThreeD.SetLineThickness(64);
		drawThreeD.SetLineColor(Color.red);
		drawThreeD.SetLineCapStyle(FTDrawingCapStyle.ROUND);
		drawThreeD.MoveTo((-Futile.screen.halfWidth)+16, view.x-(view.height/2)-16);
		drawThreeD.LineTo(Futile.screen.halfWidth-16, view.x-(view.height/2)-16);
		AddChild(drawThreeD);
		
		drawThreeD.sortZ = 12;
		
		FDrawingSprite drawThreeL = new FDrawingSprite();
		drawThreeL = new FDrawingSprite("blackbox");
		
		drawThreeL.SetLineThickness(64);
		drawThreeL.SetLineColor(Color.red);
		drawThreeL.SetLineCapStyle(FTDrawingCapStyle.ROUND);
		drawThreeL.MoveTo((-view.width/2)-16, view.x+(view.height/2)+16);
		drawThreeL.LineTo((-view.width/2)-16, view.x-(view.height/2)-16);
		AddChild(drawThreeL);
		
		drawThreeL.sortZ = 12;
		
		FDrawingSprite drawThreeR = new FDrawingSprite();
		drawThreeR = new FDrawingSprite("blackbox");
		
		drawThreeR.SetLineThickness(64);
		drawThreeR.SetLineColor(Color.red);
		drawThreeR.SetLineCapStyle(FTDrawingCapStyle.ROUND);
		drawThreeR.MoveTo((view.width/2)+16, view.x+(view.height/2)+16);
		drawThreeR.LineTo((view.width/2)+16, view.x-(view.height/2)-16);
		AddChild(drawThreeR);
		
		drawThreeR.sortZ = 12;
		
		// Shows the text of the last line hit. It starts invisible and fades after each hit.
		topLabel = new FLabel("emulogic32", "");
		topLabel.y = Futile.screen.halfHeight-32;
		AddChild (topLabel);
		
		topLabel.sortZ = 13;
		
		topLabel.color = HexToColor("9bbc0f");
		topLabel.alpha = 0;
		
		counterLabel = new FLabel("emulogic32", "0");
		counterLabel.alignment = FLabelAlignment.Right;
		counterLabel.x = Futile.screen.halfWidth-16;
		counterLabel.y = topLabel.y;
		counterLabel.color = HexToColor("9bbc0f");
		AddChild (counterLabel);
		
		counterLabel.sortZ = 13;
		
		controls = new FLabel("emulogic", "ARROW KEYS TO MOVE - SPACE BAR TO FIRE - ESCAPE TO QUIT");
		controls.color = counterLabel.color;
		controls.y = view.y-(view.height/2) - 20;
		AddChild(controls);
		controls.sortZ = 13;
		
		CRSoundManager.playMusics("credits", false);
		
		}
		
		/// <summary>
		/// Shake state. rattlePower sets the offset size (power / 5, at most 10), rattleAmount
		/// holds the steps left, and isBeingRattled is true while steps remain.
		/// </summary>
		float rattlePower;
		public bool isBeingRattled;
	int rattleAmount;
		
	/// <summary>
	/// Scales power by 2.5 and starts a shake; if one is already running, this changes its size and
	/// runs one extra step now. Example: a shot passes 2, giving 5 and a 5-step shake of 1 unit.
	/// </summary>
	public void setAndRattleShip(float power)
	{
	if (power > 0)
	{
			rattlePower = power*2.5f;
			
			rattleShip();
	}
	}
	
	
	public void rattleShip()
	{
			// Only a fresh shake picks a step count. Power under 5 gives floor(power) × 3 steps
			// (at least 1) and adds 2 to power, so power 2.5 gives 6 steps of 0.9. Otherwise the
			// count is floor(power), set to 20 from power 50 up.
			if (isBeingRattled == false && rattleAmount == 0)
			{
			isBeingRattled = true;
			originalPosition = new Vector2(view.x, view.y);
				
				if (rattlePower < 5)
				{
				rattleAmount = ((int)rattlePower)*3;
				rattlePower += 2f;
				
					if (rattleAmount == 0)
					{
					rattleAmount = 1;
					}
				}
				else
				{
				rattleAmount = ((int)rattlePower);
				}
				
				if (rattlePower >= 50)
				{
					rattleAmount = 20;
				}
			}
			
		if (isBeingRattled)
		{
			
			// Returning to the stored position first keeps each step a single offset from it
			// rather than a drift.
			if (view.x != originalPosition.x)
			{
			view.x = originalPosition.x;
			}
			
			if (view.y != originalPosition.y)
			{
			view.y = originalPosition.y;
			}
			
			float amo = rattlePower/5;
			
			if (amo > 10)
			{
			amo = 10;
			}
			
			// Range(0,10) gives 0..9, so an offset is negative 4 times in 10. It lands on x 4
			// times in 10, otherwise on y.
			if (UnityEngine.Random.Range(0, 10) > 5)
			{
			amo *= -1;
			}
			
			if (UnityEngine.Random.Range(0, 10) > 5)
			{
			view.x += amo;
			}
			else
			{
			view.y += amo;
			}
								
				rattleAmount--;
		
		// The last step restores the stored position and clears power, so the next
		// setAndRattleShip starts fresh.
		if (rattleAmount == 0)
		{
		isBeingRattled = false;
		
		view.x = originalPosition.x;
		view.y = originalPosition.y;
		rattleAmount = 0;
		rattlePower = 0;
		
		view.x = Mathf.Floor(x);view.y = Mathf.Floor(y);
		}
		}
		}
	
	
		/// <summary>
		/// Input raises speed, and speed moves the float desired position. That position is clamped
		/// inside the view, then the drawn position is floored. Frame choice and background read
		/// the speed before DampenSpeeds lowers it.
		/// </summary>
		void PlayerUpdate()
		{
		PlayerControls();
		
			player.desiredPosition.x += (player.xspeed * SettingsManager.modspeed) * Time.deltaTime;
			player.desiredPosition.y += (player.yspeed * SettingsManager.modspeed) * Time.deltaTime;
			
			// Keeps the ship's half-size inside the view's half-size on each axis. Example: view
			// width 400 and ship width 40 limit x to -180..180.
			if (player.desiredPosition.x+player.width/2 > view.width/2)
			{
			player.desiredPosition.x = (view.width/2)-(player.width/2);
			}
			else if (player.desiredPosition.x-player.width/2 < -view.width/2)
			{
			player.desiredPosition.x = (-view.width/2)+(player.width/2);
			}
			
			
			if (player.desiredPosition.y+player.height/2 > view.height/2)
			{
			player.desiredPosition.y = (view.height/2)-(player.height/2);
			}
			else if (player.desiredPosition.y-player.height/2 < -view.height/2)
			{
			player.desiredPosition.y = (-view.height/2)+(player.height/2);
			}
	
			// desiredPosition keeps the fraction, so slow speeds still add up across frames; only
			// the shown position is floored.
			player.x = Mathf.Floor(player.desiredPosition.x);
			player.y = Mathf.Floor(player.desiredPosition.y);
			
			PlayerAnimate();
			
			HandleBackground();
			player.DampenSpeeds();
		}
		
		/// <summary>
		/// Banks the scene against horizontal speed, floored. At top speed 1.86 the view turns to
		/// floor(-3.72) = -4 degrees and the ship to 3.
		/// </summary>
		public void HandleBackground()
		{
			view.rotation = Mathf.Floor(-player.xspeed * 2);
			
			galaxy.rotation = Mathf.Floor(-player.xspeed);
			
			player.rotation = Mathf.Floor(player.xspeed*2);
			
			// The galaxy drifts opposite the ship at 1/26 of its offset.
			galaxy.x = -Mathf.Floor(player.x/(26));
			galaxy.y = -Mathf.Floor(player.y/(26));
			
			// Each layer turns by (i+1)/10 of the view's angle and shifts opposite the ship by
			// position / 64 × sortZ, then is clamped to ±(6 + 10 − i). Example: player.x 100 on
			// layer 9 gives -14, clamped to -7; layer 0 has sortZ 0 and never shifts.
			for (int i = 0; i < layers.Length; i++)
			{
			float f = (i+1) * 0.1f;
			
			layers[i].rotation = Mathf.Floor(view.rotation*f);
			layers[i].x = -Mathf.Floor(player.x/(64)*layers[i].sortZ);
			layers[i].y = -Mathf.Floor(player.y/(64)*layers[i].sortZ);
			
			float thisXY = ((float)layers.Length-i);
			if (layers[i].x > 6+thisXY){layers[i].x = Mathf.Floor(6+thisXY);}
			if (layers[i].x < -6-thisXY){layers[i].x = -Mathf.Floor(6+thisXY);}
			if (layers[i].y > 6+thisXY){layers[i].y = Mathf.Floor(6+thisXY);}
			if (layers[i].y < -6-thisXY){layers[i].y = -Mathf.Floor(6+thisXY);}
			}
			
			// The planet keeps its corner spot plus the front layer's offset, so it moves with the
			// nearest stars, and it turns with the galaxy.
			Vector2 vv = Vector2.zero;
			
			vv.x = -(view.width/2)+planet.width/2;
			vv.y = -(view.height/2)+planet.height/2;
			vv.x += Mathf.Floor(layers[layers.Length-1].x);
			vv.y += Mathf.Floor(layers[layers.Length-1].y);
			
			planet.rotation = galaxy.rotation;
			planet.SetPosition(vv);
			
		}
		
		/// <summary>
		/// Checks run in order and each match overwrites the last, so horizontal frames win when
		/// both speeds are nonzero. Frame 1 is below runSpeed; frame 2 is at it.
		/// </summary>
		void PlayerAnimate()
		{
		if (player.yspeed == 0 && player.xspeed == 0)
		{
		player.setElement(player.stand);
		}
		
		if (player.yspeed > 0 && player.yspeed < player.runSpeed)
		{
		player.setElement(player.up1);
		}
		else if (player.yspeed > 0 && player.yspeed >= player.runSpeed)
		{
		player.setElement(player.up2);
		}
		
		
		if (player.yspeed < 0 && player.yspeed > -player.runSpeed)
		{
		player.setElement(player.down1);
		}
		else if (player.yspeed < 0 && player.yspeed <= -player.runSpeed)
		{
		player.setElement(player.down2);
		}
		
		
		if (player.xspeed > 0 && player.xspeed < player.runSpeed)
		{
		player.setElement(player.right1);
		}
		else if (player.xspeed > 0 && player.xspeed >= player.runSpeed)
		{
		player.setElement(player.right2);
		}
		
		
		if (player.xspeed < 0 && player.xspeed > -player.runSpeed)
		{
		player.setElement(player.left1);
		}
		else if (player.xspeed < 0 && player.xspeed <= -player.runSpeed)
		{
		player.setElement(player.left2);
		}
		
		
		}
		
		
		/// <summary>
		/// Each held direction adds one acceleration step (0 up, 1 right, 2 down, 3 left). Opposite
		/// keys both apply and cancel out.
		/// </summary>
		void PlayerControls()
		{
			if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
			{
			player.moveByNumber(0);
			}
			if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
			{
			player.moveByNumber(1);
			}
			if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
			{
			player.moveByNumber(2);
			}
			if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
			{
			player.moveByNumber(3);
			}
			
			// Fires on key release, so holding space fires once. The shot starts at the ship's
			// position, which picks its sprite.
			if (Input.GetKeyUp(KeyCode.Space))
			{
			SFBullet sf = new SFBullet(player.x, player.y);
			bullets.Add(sf);
			
			CRSoundManager.playSoundEffect("needleRifleShot");
			
			muzzle.alpha = 1;
			
			setAndRattleShip(2);
			}
		}
	}
	
	/// <summary>
	/// A shot that steps one layer back each time its countdown, refilled to 1, drains at 0.1 ×
	/// modspeed per second.
	/// </summary>
	public class SFBullet : CRobject
	{
	float speed = 1f;
	float countdownOG = 1f;
	
	public int currentLayer = 9;
	
	
		/// <summary>
		/// The sprite depends on the start position. Within 32 of centre on both axes gives
		/// straight. Otherwise y decides: 0 to 64 up1, 64 and over up2, -64 to 0 down1, anything
		/// else down2. Example: (10, 20) is straight, (50, 70) is up2.
		/// </summary>
		public	SFBullet(float xx, float yy) : base()
		{
			if (Mathf.Abs(xx) < 32 && Mathf.Abs(yy) < 32)
				{
				setSprite("laser_straight");
				}
			else
			
			if (yy < 64 && yy > 0)
			{
			setSprite("laser_up1");
			}
			else if (yy >= 64)
			{
			setSprite("laser_up2");
			}
			else if (yy > -64 && yy < 0)
			{
			setSprite("laser_down1");
			}
			else
			{
			setSprite("laser_down2");
			}
			
			x = xx;
			y = yy;
		}
		
		public void Update()
		{
		speed -= (0.1f * SettingsManager.modspeed) * Time.deltaTime;
		
			if (speed <= 0f)
			{
			speed = countdownOG;
			currentLayer--;
			}
		}
	}
	
	/// <summary>
	/// A credit line: a label whose layer index rises by one each time its countdown, refilled from
	/// the shared countDownOG, drains at 0.1 × modspeed per second.
	/// </summary>
	public class CreditObject : CRobject
	{
	
	public FLabel label;
	/// <summary>
	/// Shared by every credit line. The minigame resets it to 16 and lowers it as lines spawn.
	/// </summary>
	public static float countDownOG = 16f;
	
	public float countdown;
	
	/// <summary>
	/// Rectangle centred on the object, 6 units wide per character and 12 high. Example: a
	/// 10-character line at (0,0) spans -30..30 by -6..6. No label gives an empty rectangle.
	/// </summary>
	public Rect NewBoundingBox ()
		{	
		if (label == null)
		{
		return new Rect (0, 0, 0, 0);
		}
			return new Rect(x-(label.text.Length*6)/2, y-6, label.text.Length*6, 12);
		}
		
		/// <summary>
		/// Starts at -1, below the first layer. The first Update raises it to 0, since countdown
		/// begins at 0.
		/// </summary>
		public int layer = -1;
	
		public	CreditObject(String str) : base()
		{
		label = new FLabel("emulogic", str);
		label.color = HexToColor("9bbc0f");
		
		AddChild(label);
		}
		
		public void Update()
		{
		countdown -= (0.1f * SettingsManager.modspeed) * Time.deltaTime;
		
			if (countdown <= 0f)
			{
			countdown = countDownOG;
			layer++;
			}
		}
	}
	
	public class SFObject : CRactor
	{
		/// <summary>
		/// Each move call adds 0.2 and DampenSpeeds takes back 0.1, so a held key nets +0.1 per
		/// frame until the move step reaches runSpeed. On release, speed falls 0.1 per frame to 0.
		/// </summary>
		float accellerationSpeed = 0.2f;
		
    public FAtlasElement up1;
    public FAtlasElement up2;
    public FAtlasElement down1;
    public FAtlasElement down2;
    public FAtlasElement left1;
    public FAtlasElement left2;
    public FAtlasElement right1;
    public FAtlasElement right2;
    public FAtlasElement stand;

    /// <summary>
    /// Loads the stand frame and the eight movement frames named str plus a suffix; with "cwing"
    /// the stand frame is cwing_stand.
    /// </summary>
    public void SetSpritesByString(string str)
    {
        setSprite(str+"_stand");
        stand = Futile.atlasManager.GetElementWithName(str + "_stand");

        up1 = Futile.atlasManager.GetElementWithName(str + "_up1");
        up2 = Futile.atlasManager.GetElementWithName(str + "_up2");
        down1 = Futile.atlasManager.GetElementWithName(str + "_down1");
        down2 = Futile.atlasManager.GetElementWithName(str + "_down2");
        left1 = Futile.atlasManager.GetElementWithName(str + "_left1");
        left2 = Futile.atlasManager.GetElementWithName(str + "_left2");
        right1 = Futile.atlasManager.GetElementWithName(str + "_right1");
        right2 = Futile.atlasManager.GetElementWithName(str + "_right2");
    }
		
	/// <summary>
	/// Vertical and horizontal codes are separate chains, so one call changes one axis, clamped to
	/// ±runSpeed.
	/// </summary>
	public void moveByNumber(int i)
	{
		if (i == 0)
		{
		yspeed += accellerationSpeed;
		
			if (yspeed > runSpeed)
			{
			yspeed = runSpeed;
			}
		}
		else if (i == 2)
		{
		yspeed -= accellerationSpeed;
		
		if (yspeed < -runSpeed)
		{
		yspeed = -runSpeed;
		}
		}
		
		if (i == 1)
		{
		xspeed += accellerationSpeed;
		
		if (xspeed > runSpeed)
		{
		xspeed = runSpeed;
		}
		}
		else if (i == 3)
		{
		xspeed -= accellerationSpeed;
		
		if (xspeed < -runSpeed)
		{
		xspeed = -runSpeed;
		}
		}
	}
	
	/// <summary>
	/// Moves each speed 0.1 (half the acceleration) toward zero, stopping at zero rather than
	/// crossing it.
	/// </summary>
	public void DampenSpeeds()
	{
		if (Mathf.Abs(xspeed) != 0)
		{
			if (xspeed > 0)
			{
			xspeed -= accellerationSpeed/2f;
			
				if (xspeed < 0)
				{
				xspeed = 0;
				}
			}
			else if (xspeed < 0)
			{
			xspeed += accellerationSpeed/2f;
			
				if (xspeed > 0)
				{
				xspeed = 0;
				}
			}
		}
	
		if (Mathf.Abs(yspeed) != 0)
		{
			if (yspeed > 0)
			{
			yspeed -= accellerationSpeed/2f;
			
				if (yspeed < 0)
				{
				yspeed = 0;
				}
			}
			else if (yspeed < 0)
			{
			yspeed += accellerationSpeed/2f;
			
				if (yspeed > 0)
				{
				yspeed = 0;
				}
			}
		}
	}
	}
	
/// <summary>
/// A wall door set as destroyedOnOpen and keyed to "dynamite", with an explosion as its unlock
/// effect and a yellow outline.
/// </summary>
public class DirtDoor : LockedDoor
{
    public DirtDoor()
    {
        setSprite("dirtwall");

			alertString = "This wall looks like it can be destroyed with enough power";
		
        destroyedOnOpen = true;
        keyTypeToUse = "dynamite";
        unlockEffect = new FXObject();
			unlockEffect.callLargeMissleExplodeSPACE();
			
        doorName = "Stone and Dirt";
        obName = "dirtdoor";
			
			setupOutline();
			setOutlineColor(Color.yellow);
    }
}

/// <summary>
/// Holds door settings only. The constructor leaves every field at its default, with locked true
/// and alertString empty.
/// </summary>
public class LockedDoor : CRinteractable
{
    public bool locked = true;
    public bool destroyedOnOpen;
		
		public string alertString = "";

    public string keyTypeToUse;

    public FXObject unlockEffect;

    public string doorName;
    public string obName;

    public LockedDoor()
    {
    }
}

	/// <summary>
	/// A pod sprite advanced one tick per call of drop, open, close, Launch or droppodfly. podwait,
	/// counted down 0.5 per call, pauses close, launch and fly before they act.
	/// </summary>
	public class DropPod : FContainer
    {
        FSprite sprite;
        public float width;
        public float height;
        public bool landed = false;
        public bool opened = false;
		public bool enginesDeployed;
	public bool pleaseLeave;
	
	public bool offScreen = false;
       public int NumFrames = 5;
	public FAtlasElement[] AnimFrames;
	
	public float podwait = 10f;
	public float dropY;
	public int frameCount = 0;
	public int frameIndex = 0;
	int endAnim = 0;
	
	public int LaunchNumFrames = 6;
	public FAtlasElement[] LaunchAnimFrames;
	
		public int LaunchframeCount = 0;
		public int launchframeIndex = 0;
		int LaunchendAnim = 0;
	float flyspeed;
	
public bool crewloadedandready = false;
	
		public DropPod()
		{
			
		sprite = new FSprite("droppod"); 
		AddChild(sprite);
		
		width = sprite.width;
		height = sprite.height;
		
		// Opening frames 1 to 5 and launch frames 1 to 6 are looked up by name once. AnimFrames[0]
		// is the frame drop shows.
		AnimFrames = new FAtlasElement[NumFrames];
		AnimFrames[0] = Futile.atlasManager.GetElementWithName ("droppod_open1");
		AnimFrames[1] = Futile.atlasManager.GetElementWithName ("droppod_open2");
		AnimFrames[2] = Futile.atlasManager.GetElementWithName ("droppod_open3");
		AnimFrames[3] = Futile.atlasManager.GetElementWithName ("droppod_open4");
		AnimFrames[4] = Futile.atlasManager.GetElementWithName ("droppod_open5");
		
		LaunchAnimFrames = new FAtlasElement[LaunchNumFrames];
		LaunchAnimFrames[0] = Futile.atlasManager.GetElementWithName ("droppod_launch1");
		LaunchAnimFrames[1] = Futile.atlasManager.GetElementWithName ("droppod_launch2");
		LaunchAnimFrames[2] = Futile.atlasManager.GetElementWithName ("droppod_launch3");
		LaunchAnimFrames[3] = Futile.atlasManager.GetElementWithName ("droppod_launch4");
		LaunchAnimFrames[4] = Futile.atlasManager.GetElementWithName ("droppod_launch5");
		LaunchAnimFrames[5] = Futile.atlasManager.GetElementWithName ("droppod_launch6");
	
		}
		
		/// <summary>
		/// Waits out podwait (10 at first, so 20 calls), then plays the opening backwards. After a
		/// full open, frameCount is 16 and endAnim 4, so frames 3, 2, 1, 0 show at counts 15, 10,
		/// 5, 0; the pod is then marked closed and podwait set to 20.
		/// </summary>
		public void close()
		{
		if (podwait > 0f)
		{
		podwait -= 0.5f;
		}
		
			if (podwait <= 0f && opened)
			{
				if (frameCount % NumFrames == 0)
				{
				frameIndex--;
				frameIndex = frameIndex%NumFrames;
				sprite.element = AnimFrames[frameIndex];
				
				endAnim--;
				}
				
				if (endAnim == 0)
				{
				opened = false;
				podwait = 20f;
				}
				
				frameCount--;
				
				sprite.Redraw(false, false);
			}
		}
		
		public void resetspeed()
		{
		flyspeed = 0f;
		}
		
		/// <summary>
		/// Advances a frame on every fifth call, starting with the first, since frameCount starts
		/// at 0. Frames 1 to 4 show at calls 1, 6, 11 and 16, and the fourth step marks the pod
		/// opened and records dropY.
		/// </summary>
		public void open()
		{
		if (flyspeed != 0)
		{
		flyspeed = 0;
		}
		
		if (frameCount % NumFrames == 0)
			{
			frameIndex++;
			frameIndex = frameIndex%NumFrames;
			sprite.element = AnimFrames[frameIndex];
			
			endAnim++;
			}
			
			if (endAnim == 4)
			{
			opened = true;
			dropY = y;
			}
			
			frameCount++;
			
			sprite.Redraw(false, false);
		}
		
		/// <summary>
		/// After podwait runs out, advances a launch frame every sixth call. The fifth step, index
		/// 5 and the last frame, sets enginesDeployed and refills podwait to 30, which is 60 calls.
		/// </summary>
		public void Launch()
		{
		if (podwait > 0f)
		{
		podwait -= 0.5f;
		}
		
			if (podwait <= 0f)
			{
				if (LaunchframeCount % LaunchNumFrames == 0)
				{
				launchframeIndex++;
				launchframeIndex = launchframeIndex%LaunchNumFrames;
				sprite.element = LaunchAnimFrames[launchframeIndex];
				
				LaunchendAnim++;
				}
				
				if (LaunchendAnim == 5)
				{
				enginesDeployed = true;
				podwait = 30f;
				}
				
				LaunchframeCount++;
				
				sprite.Redraw(false, false);
			}
		}
		
		/// <summary>
		/// After podwait, each call sets flyspeed to 1 + 2 × flyspeed and moves up by it, giving 1,
		/// 3, 7, 15, 31. Past screen height + pod height + endY, the pod is parked just above the
		/// screen, hidden, and its launch counters and flags reset.
		/// </summary>
		public void droppodfly(float endY)
		{
		if (podwait > 0f)
		{
		podwait -= 0.5f;
		}
		
		if (podwait <= 0f)
		{
		if (offScreen == false && y > Futile.screen.height+sprite.height+endY)
		{
		y = Futile.screen.height+sprite.height;
		offScreen = true;
		flyspeed = 0;
		landed = false;
		enginesDeployed = false;
		LaunchendAnim = 0;
		launchframeIndex = 0;
		LaunchframeCount = 0;
			isVisible = false;
		}
		
		
			if (offScreen == false)
					{
					flyspeed = 1f + (flyspeed*2);
					y += flyspeed;
					}
		}
		}
		
		/// <summary>
		/// Falls by flyspeed + 12 each call; flyspeed is at least 1 and grows by 2/75 of itself.
		/// The first call moves down 13 and flyspeed becomes about 1.027.
		/// </summary>
		public void drop()
		{
		
			if (sprite.element != AnimFrames[0])
			{
			sprite.element = AnimFrames[0];
			

			}
			if (flyspeed <= 0)
			{
			flyspeed = 1f;
			}
			
			y -= flyspeed;
			y -= 12f;
			flyspeed += ((flyspeed/75)*2f);
		}
        
        /// <summary>
        /// Centred on the pod's position and sized to the sprite.
        /// </summary>
        public Rect boundingBox()
        {
            return new Rect(this.x - (sprite.width / 2), this.y - (sprite.height / 2), sprite.width, sprite.height);
        }
    }
	
	
	
	/// <summary>
	/// Only configures an Enemy: flags, 50 health, speed 1.6, a single sprite with stand, run and
	/// punch frames, and a SnakeBite weapon that needs the punch animation.
	/// </summary>
	public class Abductor : Enemy
    {
        public Abductor() : base()
        {
            quality = 20;

            debrisAmount = 15;
            spriteIsTall = false;
            moveBackward = true;
            bouncesOnWalls = true;
            canMove = true;
            canShoot = true;
            avoidsLedges = true;
            isSingleSprite = true;
            health = 50;
            hpOriginal = health;
            runSpeed = 1.6f;
            canChase = true;
            looksAround = true;

            attackStandCooldown = 2f;
            attackStandCooldownOG = 2f;
            setSprite("enemy_abductor_stand");

            setIsVisible(false);

            singleSprite = new CrewSpriteSegment();
            singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_abductor_stand");
            singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_abductor_stand");
            singleSprite.setSprite("enemy_abductor_stand");
            singleSprite.standing();
            AddChild(singleSprite);


            // Frames run1..run6 and punch1..punch6 fill indices 0..5.
            singleSprite.run = new FAtlasElement[6];
            singleSprite.punch = new FAtlasElement[6];
            for (int i = 0; i < 6; i++)
            {
                int h = i + 1;

                singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_abductor_run" + h);
                singleSprite.punch[i] = Futile.atlasManager.GetElementWithName("enemy_abductor_punch" + h);
            }
            Awareness = 96f;

            // Puts the health bar 1 unit above the top edge of the sprite.
            healthbar.y = height / 2 + 1 + healthbar.height / 2;

            detailString = "A mysterious and powerful abductor.";

			this.swapGun (new SnakeBite());
			this.getGun ().requiresPunchAnimation = true;
        }
    }

	/// <summary>
	/// Configures a 200-health enemy that dashes to the player and ignores knockback. Its SmallBite
	/// weapon is adjusted below, and drop_lasp is added as a definite drop.
	/// </summary>
	public class AntQueen : Enemy
    {
        public AntQueen() : base()
        {
			this.usesBlood = true;

            quality = 10;
			
			this.looksAround = true;
			
            debrisAmount = 20;
			
            spriteIsTall = false;
            moveBackward = true;
            bouncesOnWalls = true;
            canMove = true;
            canShoot = true;
           avoidsLedges = true;
            isSingleSprite = true;
            health = 200;
            hpOriginal = health;
			
            runSpeed = 1.5f;
            canChase = true;
            returnToMovement = true;
            dashesToPlayer = true;
            ignoreKnockback = true;
			this.miscCooldownOG = 15;
			
			attackStandCooldown = 2f;
			attackStandCooldownOG = 2f;

            setSprite("enemy_qb_stand");

            setIsVisible(false);

            singleSprite = new CrewSpriteSegment();
            singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_qb_stand");
            singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_qb_stand");
            singleSprite.setSprite("enemy_qb_stand");
            singleSprite.standing();
            AddChild(singleSprite);


            singleSprite.run = new FAtlasElement[6];
            singleSprite.punch = new FAtlasElement[6];
            for (int i = 0; i < 6; i++)
            {
                int h = i + 1;

                singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_qb_run" + h);
                singleSprite.punch[i] = Futile.atlasManager.GetElementWithName("enemy_qb_punch" + h);
            }

            healthbar.y = height / 2 + 1 + healthbar.height / 2;

            detailString = "A young Kaidun queen. Once it reaches maturity it will lose its ability to walk and will only lay eggs.";

			this.swapGun (new SmallBite());
			
			// Changes the weapon relative to its defaults: cooldown 9 shorter, knockback 1 more,
			// vertical knock set to 6, power 2 more.
			this.getGun ().cooldownOrig -= 9;
			this.getGun ().knockBackAmount+=1;
			this.getGun ().yKNock = 6;
			this.getGun ().power += 2;
			
			this.getGun ().requiresPunchAnimation = true;

			this.addItemToDefinitelyDrop ("drop_lasp");
        }
    }
