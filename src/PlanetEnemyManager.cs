/*
 * Keeps one static manager per planet that owns the list of enemies and drives all of their
 * per-frame behaviour. The static update forwards to updateit. updateit first waits until skipper
 * reaches skipMax. After that, each living enemy gets fog-of-war hiding, mouse hover, its own
 * update, attackAI, looking around, physics and collision. Each dead enemy plays death effects,
 * drops items and coins or spawns its splits, and is then removed. attackAI chases, flees,
 * wanders, calls allies and shoots crewmen, then hands off to HandleAttacksAllies for fights
 * between enemy teams. The crewman-facing helpers read the same list. newPlanet must run before
 * any static helper that dereferences instance directly.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;
using Random=UnityEngine.Random;


/// <summary>
/// The static members all route to the single instance field, and newPlanet is the only place in
/// this code that creates one.
/// </summary>
public class PlanetEnemyManager : FNode 
{
	/// <summary>
	/// Null before newPlanet and after clear. active reports whether it is set, and OkToTUpdate
	/// treats null as ready.
	/// </summary>
	private static PlanetEnemyManager instance;

	/// <summary>
	/// Warm-up accumulator. updateit adds modspeed-scaled frame time to it and does no enemy work
	/// until it reaches skipMax. A fresh instance starts at 0, so every new planet gets this delay.
	/// </summary>
	public float skipper; 

	/// <summary>
	/// Threshold for skipper. For example, with skipper at 59.9 OkToTUpdate still returns false,
	/// and at 60 it returns true.
	/// </summary>
	public  float skipMax =60; 

	/// <summary>
	/// The manager owns this list. Enemies join through addEnemyToList, the finale code or
	/// splitting. They leave when updateit processes their death or when clearit empties
	/// everything.
	/// </summary>
	private List<Enemy> enemies; 

	public PlanetEnemyManager()
	{ 
		enemies = new List<Enemy>();
	}


	/// <summary>
	/// Replaces the current instance with an empty one whose skipper starts at zero. The enemies of
	/// any previous instance are no longer reachable through the static methods.
	/// </summary>
	public static void newPlanet()
	{
		instance = new PlanetEnemyManager();
	} 

	/// <summary>
	/// Returns true when there is no manager, or once the warm-up counter has reached its
	/// threshold.
	/// </summary>
	public static bool OkToTUpdate()
	{
		if(instance == null)
		{
			return true;
		} 

		if(instance.skipper >= instance.skipMax)
		{
			return true;
		} 

		return false;
	}


	/// <summary>
	/// Returns the manager's live list itself, so callers that add or remove entries change what
	/// updateit iterates. With no manager, each call returns a new empty list.
	/// </summary>
	public static List<Enemy> GetAllEnemies()
	{
		if(instance == null || instance.enemies == null)
		{
			return new List<Enemy>();
		}
		return instance.enemies;
	}
	/// <summary>
	/// Detaches every enemy first and then drops the instance, so active returns false and the
	/// warm-up restarts on the next newPlanet.
	/// </summary>
	public static void clear()
	{
		if(instance != null)
		{
			instance.clearit();
			instance = null;
		}
	}

	/// <summary>
	/// Pulls each enemy and its children out of the scene before emptying the list. Bullets are not
	/// cleared here, unlike the death path in updateit.
	/// </summary>
	private void clearit()
	{
		for(int i =0;i<enemies.Count;i++)
		{
			enemies[i].RemoveFromContainer();
			enemies[i].RemoveAllChildren();
		} 
		enemies.Clear();
	}

	public static bool active()
	{
		if(instance == null)
		{
			return false;
		} 

		return true;
	}


	/// <summary>
	/// Prepares and raises the health bar, then starts tracking the enemy. It does not place the
	/// enemy in any container; callers add it to the scene themselves, as updateit does before
	/// calling the static wrapper.
	/// </summary>
	public void addEnemyToList(Enemy enemy)
	{ 
		enemy.SetupHealthBar();
		enemy.TopHealthBar(); 
		enemies.Add(enemy);
	}

	/// <summary>
	/// Requires newPlanet to have run, since instance is dereferenced without a check.
	/// </summary>
	public static void addEnemyToTheList(Enemy enemy)
	{  
		instance.addEnemyToList(enemy);
	}



	public  static void checkEnemyCollision(Crewmen crewman)
	{
		instance.enemyCollision(crewman);
	}
	/// <summary>
	/// Every overlapping enemy can hit for 1 damage, but hurt is re-read on each iteration. If
	/// gotHit sets hurt, the crewman takes at most one hit per call.
	/// </summary>
	public  void enemyCollision(Crewmen crewman)
	{
		for(int i =0;i<enemies.Count;i++)
		{
			if(crewman.hurt == false && RXRectExtensions.CheckIntersect(enemies[i].boundingBox(),crewman.boundingBox()))
			{
				crewman.gotHit(1,enemies[i].GetPosition());
			}
		}
	}

	public static void checkCrewmaGuardAIagainstEnemies(Crewmen player)
	{
		instance.checkCrewmenGuardAgainstEnemies(player);
	}

	/// <summary>
	/// Runs the automatic guard shot for one crewman. Its attack flags and shooting are reset every
	/// call, so they stay set only while shootGun runs for a qualifying enemy in the same
	/// container.
	/// </summary>
	public void checkCrewmenGuardAgainstEnemies(Crewmen player)
	{ 
		if(player == null) return;

		player.isAttacking = false;
		player.unshoot();
		for (int i =0;i < enemies.Count;i++)
		{
			if(enemies[i] != null)
				if(player.container == enemies[i].container)
				{		 
					// Vertical tolerance defaults to 24. For a giant it becomes half its height,
					// so a 64-tall giant can be shot from up to 32 away vertically.
					float yd = Mathf.Abs(enemies[i].y - player.y);
					float ydown = 24;
					if(enemies[i].isGiant())
					{
						ydown = enemies[i].height/2;
					}
					// The shot also needs a ready gun, the enemy within gun radius, and no wall
					// between points 4 above each actor's y.
					if(player.getGun().okToFire() && yd <= ydown && player.isVectorWithinGunRadius(enemies[i].GetPosition()) && PlanetManager.getLevel().area.map.hasWallBetweenPoints(new Vector2(player.x,player.y + 4),new Vector2(enemies[i].x,enemies[i].y + 4),PlanetManager.getLevel().area.obstacles) == false)
					{
						if(enemies[i].x > player.x)
						{
							player.faceRight();
						}else
						{
							player.faceLeft();
						} 
						// The enemy id is set only around the shootGun call and then cleared, so
						// the shot can pick up its target without leaving the crewman locked on.
						player.itemToUse = enemies[i].id;
						player.isAttacking = true;
						player.shootGun(player.container);
						player.itemToUse = "";
						player.isAttacking = false;
					}
				}

		}



	}


	public static void CheckIfTargetingEnemy(Crewmen player)
	{
		instance.CheckEnemyTargeting(player);
	}

	/// <summary>
	/// Handles a pending right click over an enemy. When the click lands on the enemy's adjusted
	/// box and the passed crewman is selected, every selected crewman is ordered onto that enemy.
	/// Crewmen within gun radius and with a clear line attack in place. Crewmen out of range who
	/// are not already attacking get a path to the enemy.
	/// </summary>
	public void CheckEnemyTargeting(Crewmen playa)
	{ 
		if(MouseManager.useRight())
		{

			for(int i =0;i<enemies.Count;i++)
			{ 
				Enemy roborch = enemies[i]; 

				// The mouse position is taken in the enemy's container space, so it matches the
				// container-relative bounding box.
				if(roborch.FullyADJboundingBox().Contains(roborch.container.GetLocalMousePosition()) && playa.isSelected == true)
				{  
					for(int x = 0;CrewmenManager.getSelectedCrewmen() != null && x < CrewmenManager.getSelectedCrewmen().Count; x++)
					{
						Crewmen csc=CrewmenManager.getSelectedCrewmen()[x];
						if(csc.isVectorWithinGunRadius(roborch.GetPosition()))
						{

							// The line check here uses points 8 above each actor. If a wall
							// blocks, this crewman gets no order and this branch does not register
							// the click as used.
							if(PlanetManager.getLevel().area.map.hasWallBetweenPoints(new Vector2(csc.x,csc.y + 8),new Vector2(roborch.x,roborch.y + 8),PlanetManager.getLevel().area.obstacles)==false)
							{
								FXObject ohff = new FXObject();
								ohff.CallSelectAttack();
								roborch.AddChild(ohff);
								SpecialFX.runSpecialEffect(ohff);
								CRSoundManager.playSoundEffect("courseset");
								csc.clearUsing(); 
								csc.clearPath(); 
								// Any current use, path and action are cleared before the attack
								// fields are set, so the new order replaces the old one.
								csc.stopAll();



								csc.itemToUse = roborch.id;
								csc.target = roborch; 
								csc.isAttacking = true; 
								csc.hasMoveCommand = true;

								if(roborch.x > csc.x)
								{
									csc.faceRight();
								}
								else
								{
									csc.faceLeft();
								}


								MouseManager.registerRightUsed();	
							}

						}
						else
						{ 
							// The click counts as used for out-of-range crewmen even when the
							// isAttacking check below skips the order.
							MouseManager.registerRightUsed();	
							if(csc.isAttacking == false)
							{		

								if(csc.IsNinja())
								{



									if(roborch.onGround == true)
									{
										// Range(0,100) yields 0 to 99, so values 91 to 99 pass: a
										// 9 in 100 chance per order for a ninja to leap onto a
										// grounded enemy.
										if(UnityEngine.Random.Range(0,100) > 90 )
										{

											// The leap target starts half the enemy's height below
											// its y and then moves up by the crewman's own height.
											Vector2 tar = new Vector2(roborch.x,roborch.y - roborch.height/2);
											csc.desiredPosition = tar;
											csc.desiredPosition.y += csc.height;

											// The ninja still falls through to the normal path
											// setup below, so it also gets a path point and an
											// attack target.
											csc.xspeed = 0;
											csc.xspeed = 0;

											for(int zz=0;zz<10;zz++)
											{
												SpecialFX.generateSmokePuff(csc.GetPosition(),new Vector2(csc.x + UnityEngine.Random.Range(-16,16),csc.y + (16)),1,roborch.container,0,0,null);
											}

										}
									}
								}

								CRSoundManager.playSoundEffect("courseset");

								FXObject ohff = new FXObject();
								ohff.CallSelectAttack();
								roborch.AddChild(ohff);
								SpecialFX.runSpecialEffect(ohff);
								csc.clearUsing(); 
								csc.clearPath(); 
								csc.stopAll();



								Vector2 desti;

								// Giant targets get a point offset from their centre: y minus half
								// height plus 4, then plus 16. For a giant at y 200 with height
								// 64, that is 200-32+4+16 = 188. Other enemies use their position.
								desti = new Vector2(roborch.x,roborch.y - (roborch.height/2) + 4);

								if(roborch.isGiant() == false) 
								{
									desti = roborch.GetPosition();
								}
								else
								{
									desti.y += 16;
								}

								csc.addPathPoint(desti);
								csc.hasMoveCommand = true; 

								csc.isAttacking = true;	 
								csc.target = roborch;
								csc.itemToUse = roborch.id;
								// needsPath asks for the path to be computed from the single point
								// added above.
								csc.needsPath = true;



							}


						}

					}



				}
			}

		}





	}




	/// <summary>
	/// Per-frame decision making for one enemy against crewmen. Everything up to
	/// HandleAttacksAllies runs only outside tactical pause. The crewman loop at the end always
	/// runs, but each action inside it checks the pause flag itself. The early returns below skip
	/// that loop entirely, including bullet checks, for that frame.
	/// </summary>
	public void attackAI(Enemy bot)
	{ 

		if(!PauseManager.tacticalPause )
		{
			if(bot.dashesToPlayer)
			{
				// A dashing enemy that has left the map (above -height, left of -8, or more than
				// 32 past the right edge) is put back at its spawn point, or at y 64 in the
				// horizontal middle of the map when no spawn point is set.
				if(bot.y < -bot.height || bot.x < -8 || bot.x >  PlanetManager.getLevel().area.map.mapWidth + 32)
				{

					if(bot.spawnPoint != Vector2.zero)
					{
						bot.setTotallyAtPosition(bot.spawnPoint);
					}
					else
					{
						bot.y = 64;
						bot.x = PlanetManager.getLevel().area.map.mapWidth/2; 
						bot.desiredPosition = bot.GetPosition(); 
					}

					for(int zzz=0;zzz<10;zzz++)
					{
						SpecialFX.generateSmokePuff(bot.GetPosition(),new Vector2(bot.x + UnityEngine.Random.Range(-16,16),bot.y + (16)),1,bot.container,0,0,null);
					}

				}
			}
			else if(bot.swoopsDown && bot.livesOnCeiling==false)
			{
				// Vector2.zero means unset, so a swooping enemy records the first position seen
				// here. updateit later uses that spawn y to limit idle swooping.
				if(bot.spawnPoint == Vector2.zero)
				{
					bot.spawnPoint = bot.GetPosition();
				}
			}

			if(bot.target != null)  
			{
				if(bot.target.getHealth() <= 0)
				{
					bot.target = null; 
				}

			}

			// The target lock expires every searchOG of scaled time. After that it must be
			// re-acquired from itemToUse.
			bot.search -= SettingsManager.modspeed * Time.deltaTime;  
			if(bot.search <= 0)
			{
				bot.target = null;
				bot.search = bot.searchOG;
			}


			CRactor thetarget = null;

			if(bot.target != null)
			{
				thetarget = bot.target;
			}
			else
			{ 

				// An empty itemToUse means no target id. Otherwise it is looked up among crewmen
				// and cached in target.
				if(bot.itemToUse != "")
				{


					thetarget = CrewmenManager.getCrewmanById(bot.itemToUse);
					if(thetarget != null)
					{
						bot.target = thetarget;
					}
				}

			} 


			if(thetarget != null)
			{ 
				// A dead target clears both the lock and the id and ends the whole method for this
				// frame.
				if(thetarget.getHealth() <= 0 )
				{
					bot.itemToUse = "";					 
					bot.target = null;
					return;
				}

			} 

			if(thetarget != null)
			{
				// A gravity-defying enemy sets a negative yspeed to move toward a target whose y
				// is lower than its own.
				if(bot.defiesGravity)
				{
					if(thetarget.y < bot.y)
					{
						bot.yspeed = -bot.runSpeed;
					}
				}
			}


			// Stealth enemies fade to 0.08 alpha while idle and unhurt, and snap back to full
			// alpha once attacking.
			if(bot.canstealth && !bot.hurt && !bot.isAttacking && bot.alpha > 0.1f)
			{
				bot.alpha = 0.08f;
			}else
				if(bot.canstealth && !bot.hurt && bot.isAttacking &&  bot.alpha < 1)
			{
				bot.alpha = 1;
			}


			// Fleeing starts at half of original health or below: with 100 original HP it triggers
			// at 50. The enemy moves away from its target, drops the attack and returns before any
			// shooting.
			if(bot.itemToUse != "" && bot.runsAtHalfHealth && bot.getHealth() <= bot.GetHpOriginal()/2)
			{
				if(thetarget == null && bot.attacksAllies == true) 
				{
					thetarget = getEnemyById(bot.itemToUse); 
				} 

				if(thetarget != null)
				{
					if(thetarget.x > bot.x)
					{
						bot.moveBackward = true;
						bot.moveForward = false;
						bot.xspeed = -bot.runSpeed;
					}
					else
					{
						bot.moveForward = true;
						bot.moveBackward = false;
						bot.xspeed = bot.runSpeed; 
					}

				}

				bot.isAttacking = false;
				bot.itemToUse = "";

				return;

			} 

			// miscCooldown is shared with the secondary-weapon swap, the attack countdown and the
			// dash cooldown below, so these features interact through one timer.
			if(bot.wanders && !bot.isAttacking && bot.itemToUse == "")
			{
				if(bot.miscCooldown > 0 && !bot.AIencounteredwall)
				{
					bot.miscCooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
					if(bot.miscCooldown <= 0)
					{
						bot.moveForward = false;
						bot.moveBackward = false;
						bot.xspeed = 0;
						bot.miscCooldown = Random.Range(5,15);
						bot.AIencounteredwall = false;
						// Range(0,100) > 50 passes for 51 to 99, so the new direction is forward
						// 49 times in 100 and backward otherwise.
						if(Random.Range(0,100) > 50)
						{
							bot.moveForward =true;
						}else
						{
							bot.moveBackward = true;
						}
					}

				}
				else
				{ 
					bot.moveForward = false;
					bot.moveBackward = false;
					bot.xspeed = 0;
					bot.miscCooldown = Random.Range(5,15);
					bot.AIencounteredwall = false;
					// Range(0,99) yields 0 to 98. Values 0 to 33 move forward (34 values), 34 to
					// 65 move backward (32 values), and 66 to 98 (33 values) leave the enemy
					// standing.
					int ac = Random.Range(0,99);
					if(ac <= 33)
					{
						bot.moveForward = true;
					}else
					if(ac > 33 &&  ac < 66)
					{
						bot.moveBackward = true;
					}
				}
			}

			// While attacking, the enemy calls for help each time helpSignal runs down, and the
			// signal restarts at 6. Each idle enemy of the same race within that enemy's own
			// helpRange copies the caller's target and runs toward the caller. The caller is
			// skipped because it is already attacking.
			if(bot.isAttacking == true && bot.helpsAllies == true && bot.helpRange > 0)
			{
				bot.helpSignal -= 0.1f * SettingsManager.modspeed*Time.deltaTime;
				if(bot.helpSignal <= 0)
				{
					bot.helpSignal = 6;
					foreach (Enemy guy in enemies)
					{
						if(Vector2.Distance(bot.GetPosition(),guy.GetPosition()) <= guy.helpRange)
						{
							if(guy.isAttacking == false && guy.race== bot.race)
							{ 

								guy.itemToUse = bot.itemToUse;
								guy.isAttacking = true;
								if(guy.x > bot.x)
								{ 
									guy.xspeed = -guy.runSpeed;
									guy.moveBackward = true;
									guy.moveForward = false;
								}
								else
								{ 
									guy.xspeed = guy.runSpeed;
									guy.moveBackward = false;
									guy.moveForward = true;
								} 
							} 
						} 
					} 
				}
			} 

			if(bot.swapsAnger)
			{
				if(bot.canShoot == true && bot.currentColor() != Color.red)
				{
					bot.setColor(Color.red);
				}
				else if(bot.canShoot == false  && bot.currentColor() != Color.white)
				{
					bot.setColor(Color.white);
				}
				// Range(0,3000) yields 0 to 2999, so one value in 3000 toggles shooting on each
				// call. The colour above then follows: red while it can shoot, white while it
				// cannot.
				if(Random.Range(0,3000) == 2262)
				{
					if(bot.canShoot == true )
					{
						bot.canShoot = false;
					}
					else
					{
						bot.canShoot = true;
					}
				}
			}


			if(bot.container != null)
			{

				if(bot.getGun() != null)
				{ 
					// The gun is updated against the level map and obstacles, and ammo is topped
					// up to max each call, so enemy guns never run dry.
					bot.updateGun(PlanetManager.getLevel().area.map,PlanetManager.getLevel().area.obstacles); 

					if(bot.getGun().currentAmmo < bot.getGun().maxAmmo)
					{
						bot.getGun().currentAmmo =bot.getGun().maxAmmo;
					}
					if(bot.usesSecondaryWeapon)
					{
						bot.miscCooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;

						if(bot.miscCooldown <= 0)
						{
							// Secondary weapons alternate each time the shared cooldown expires,
							// and the timer then restarts at swapOG.
							bot.miscCooldown = bot.swapOG; 
							bot.swapWeapons();
						}
					}
				}

				if(bot.isAttacking)
				{
					if(bot.miscCooldown > 0)
					{
						bot.miscCooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
					}
					if(bot.defiesGravity == false)
					{ 
						// Grounded enemies drop isAttacking every call. The range checks below and
						// in the crewman loop set it again while the target is still valid.
						bot.isAttacking = false; 
						if(bot.AIencounteredwall || bot.hitLockedDoor )
						{
							bot.itemToUse = "";
						}
					}
				}


				if(bot.itemToUse != "" || thetarget != null)
				{ 
					CRactor p = thetarget;
					if(p == null && bot.attacksAllies == true) 
					{
						// Enemies that attack allies resolve the id among enemies when no crewman
						// target was found.
						p = getEnemyById(bot.itemToUse); 
					} 
					if(bot.AIencounteredwall || bot.hitLockedDoor)
					{
						bot.itemToUse = "";
						p = null;
					}
					if(bot.dashesToPlayer && bot.miscCooldown <= 0)
					{
						// A dash picks a random other crewman in the same container within 8
						// vertically and 128 horizontally. That crewman must also have a current
						// tile.
						List<Crewmen> found = new List<Crewmen>();

						for(int x=0;x<CrewmenManager.getAllCrewmen().Count;x++)
						{
							if(CrewmenManager.getCrewmanByIndex(x) != p)
							if(CrewmenManager.getCrewmanByIndex(x).container == bot.container)
							{

								if( Mathf.Abs(CrewmenManager.getCrewmanByIndex(x).y - bot.y) < 8)
								{

									if( Mathf.Abs(CrewmenManager.getCrewmanByIndex(x).x - bot.x) <= 128)
									{

										found.Add(CrewmenManager.getCrewmanByIndex(x));
									}

								}
							}



						} 

						bool isposs = false;

						if(found.Count >0)
						{
							int ex = Random.Range(0,found.Count);
							if(found[ex] != null)
							{
								isposs = true;
								p = found[ex];
							}
						}

						if(isposs == true && p.currentTile != null)
						{
							bot.miscCooldown = bot.miscCooldownOG;
							FXObject mee = new FXObject();
							float yld = Mathf.Abs(p.y - bot.y) ;
							if( yld > 24)
							{
								return;
							} 


							for(int zzz=0;zzz<10;zzz++)
							{
								SpecialFX.generateSmokePuff(bot.GetPosition(),new Vector2(bot.x + UnityEngine.Random.Range(-16,16),bot.y + (16)),1,bot.container,0,0,null);
							}


							// The landing point sits on the chosen crewman's tile, raised by 1
							// plus half the enemy's height. If a tile exists 16 to the left, x
							// snaps just right of it; otherwise, if one exists 16 to the right, x
							// snaps just left of it. For example, with width 16 and a left tile at
							// x 100, x becomes 109.
							Vector2 sadr =p.currentTile.GetPosition();
							sadr.y += 1 + bot.height/2; 

							TMXTile temtile = PlanetManager.getLevel().area.map.getATileFromVector2( new Vector2(sadr.x-16,sadr.y),PlanetManager.getLevel().area.obstacles);
							TMXTile temtile2 = PlanetManager.getLevel().area.map.getATileFromVector2( new Vector2(sadr.x+16,sadr.y),PlanetManager.getLevel().area.obstacles);
							if(temtile != null)
							{
								sadr.x = temtile.x + 1 + bot.width/2; 
							}
							else if (temtile2 != null)
							{
								sadr.x = temtile2.x - 1 - bot.width/2;  
							}
							bot.yspeed = 0;
							bot.xspeed = 0;
							bot.setTotallyAtPosition(sadr);

							return;
						}



					}





					// Confirms the attack only while unblocked, in gun radius and within 15
					// vertically. Giants measure from a point near their centre, and flyers ignore
					// height. A jumper that is airborne drops the attack.
					if(p != null)
					{

						float yd = Mathf.Abs(p.y - bot.y);

						if(bot.isGiant())
						{
							float yyy = bot.y - (bot.height/2) + 4;
							yd = Mathf.Abs(p.y - yyy);
						}

						if(bot.defiesGravity)
						{
							yd = 0;
						}

						if(bot.AIencounteredwall == false && bot.hitLockedDoor == false && bot.isVectorWithinGunRadius(p.GetPosition()) && yd < 15)
						{
							bot.isAttacking = true;

							if(bot.onGround == false &&bot.jumpsAtPlayer)
							{
								bot.isAttacking =false;
								bot.itemToUse = "";
							}


						}else
						{
							bot.isAttacking =false;
							bot.itemToUse = "";
						}
					}else
					{

						bot.isAttacking =false;
						bot.pleasePunch = false;
						bot.itemToUse = "";

					}






				}




				// Fights between enemy teams run only while the enemy has a container and the game
				// is not paused.
				HandleAttacksAllies( bot);
			} 



		}

		foreach(Crewmen p in CrewmenManager.getAllCrewmen())
		{
			if(p.getHealth() > 0)
			{
				// Only living crewmen on the level map itself are considered, not those inside
				// other containers.
				if(p.container == PlanetManager.getLevel().area.map)
				{

					float distan = Vector2.Distance(p.GetPosition(),bot.GetPosition());

					if(!PauseManager.tacticalPause ) 
					{
						if(bot.AIencounteredwall == true || bot.hitLockedDoor)
						{
							// A blocked enemy adds 400 to the distance, so it only engages when
							// its gun range or awareness is large enough to cover that.
							distan += 400;
						} 

						bot.checkBulletsForCollision(p);
					}

					if(!PauseManager.tacticalPause && bot.canShoot && bot.getGun() != null && (distan <= bot.getGun().range || distan <= bot.Awareness))
					{

						if (bot.canChase && bot.AIencounteredwall == false && bot.hitLockedDoor == false)
						{
							if(bot.itemToUse == "")
							{ 

								// Acquisition uses horizontal distance, plus 500 when grounded
								// actors' centres differ by more than 8 vertically. Flyers give up
								// on crewmen with a larger y by using 99999.
								float disend = Vector2.Distance(p.GetPosition(),bot.GetPosition());

								if(bot.defiesGravity && p.y > bot.y)
								{
									disend = 99999;
								}
								else
								{
									disend = Mathf.Abs( p.x - bot.x); 

									Vector2 zzz = new Vector2(bot.x,bot.y - bot.height /2 );
									Vector2 zzz2 = new Vector2(p.x, p.y - p.height /2 );

									if(Mathf.Abs(zzz.y - zzz2.y) > 8 && bot.defiesGravity == false)
									{
										disend += 500;
									}
								}

								if(disend <= bot.Awareness)
								{
									if(PlanetManager.getLevel().area.map.hasWallBetweenPoints(new Vector2(p.x,p.y + 4),new Vector2(bot.x,bot.y + (bot.defiesGravity==true ? -4 : 4)),PlanetManager.getLevel().area.obstacles))
									{
										// A wall between them skips the rest of this crewman's
										// handling, including the shooting check below.
										continue;
									}

									if(p.y < bot.y)
									{
										if(bot.defiesGravity)
										{
											bot.yspeed = -bot.runSpeed;
										}

									}

									if(bot.jumpsAtPlayer == false)
									{ 

										if(p.x > bot.x)
										{
											bot.xspeed = bot.runSpeed;
											bot.moveForward = true;
											bot.moveBackward = false;
										} 
										else
										{
											bot.xspeed = -bot.runSpeed;
											bot.moveBackward = true;
											bot.moveForward = false;
										}
									}
									else
									{
										if(bot.onGround == false)
										{
											if(p.x > bot.x)
											{
												bot.xspeed = bot.runSpeed;
												bot.moveForward = true;
												bot.moveBackward = false;
											} 
											else
											{
												bot.xspeed = -bot.runSpeed;
												bot.moveBackward = true;
												bot.moveForward = false;
											}
										}

										bot.jump();
									}

									bot.itemToUse = p.id;

								}
								// A chaser with no target that is not moving defaults to moving
								// backward, so idle chasers keep patrolling.
								if(bot.itemToUse == "" && bot.moveForward == false && bot.moveBackward == false) 
								{
									bot.moveBackward = true; 
								}

							}else
								if(bot.itemToUse == p.id)
							{


								// Once locked on, the enemy closes in while farther than gun range
								// but within awareness. For a dasher the distance is forced to 2,
								// so unless its gun range is under 2 the else branch drops the
								// target.
								float aadist = Mathf.Abs( p.x - bot.x); 

								if(bot.dashesToPlayer)
								{
									aadist = 2;
								}

								if(aadist <= bot.Awareness && aadist > bot.getGun().range)
								{
									if(p.y < bot.y)
									{
										if(bot.defiesGravity)
										{
											bot.yspeed = -bot.runSpeed;
										}
									}
									if(p.x > bot.x)
									{
										bot.xspeed = bot.runSpeed;
										bot.moveForward = true;
										bot.moveBackward = false;
									} 
									else
									{
										bot.xspeed = -bot.runSpeed;
										bot.moveBackward = true;
										bot.moveForward = false;
									}
								}else
								{


									bot.itemToUse = "";

									bot.isAttacking = false;
								}
							} 

						}



						// A moving chaser whose locked crewman is now beyond awareness gives up.
						// Enemies that fly while idle keep their movement.
						if(bot.canChase)
						{

							if(bot.moveForward || bot.moveBackward)
							{


								bool check = false;

								if(bot.itemToUse == p.id)
								{ 

									if(Mathf.Abs( bot.x - p.x) > bot.Awareness)
									{
										check = true; 
									}
								}



								if(check)
								{

									if(bot.fliesIdle == false)
									{
										bot.moveForward = false;
										bot.moveBackward = false;
										bot.xspeed = 0; 
									}
									bot.itemToUse = "";

									bot.isAttacking = false;
								}

							}

						}

						float yd = Mathf.Abs(p.y - bot.y);

						if(bot.isGiant())
						{
							float yyy = bot.y - (bot.height/2) + 4;
							yd = Mathf.Abs(p.y - yyy);
						}

						if(bot.defiesGravity)
						{
							yd = 0;
						}

						// Shooting allows up to 16 vertically, one more than the confirmation
						// check above.
						if(bot.AIencounteredwall == false && bot.hitLockedDoor == false && bot.isVectorWithinGunRadius(p.GetPosition()) && yd <= 16)
						{
							bot.isAttacking = true;

							if(bot.getGun().okToFire()) 
							{ 



								if(bot.x < p.x)
								{
									bot.faceRight();
								}
								else
								{
									bot.faceLeft();
								} 
								bot.itemToUse = p.id;
								bot.shootGun(PlanetManager.getLevel().area.map); 

								// The off-screen emote is created on first attack, added to the
								// enemy's container, and reused afterwards.
								if (p.offScreenEmote == null)
								{
									p.offScreenEmote = new OffscreenEmote();
									bot.container.AddChild(p.offScreenEmote);
								}

								p.offScreenEmote.showAttacking();

								bool checkat = false;

								// A crewman that is not attacking fights back only when it has no
								// path or is harvesting, so player move orders are not overridden.
								// Other crewmen in the same container within 64 are drafted if
								// they have no path, are not selected, or are harvesting.
								if(p.getPathCount() <= 0 || p.goAndHarvest == true)
								{
									checkat = true;
								}

								if(p.isAttacking == false)
								{
									if(checkat)
									{
										p.clearAI();
										p.clearUsing(); 
										p.clearPath(); 
										p.clearTempSprites(); 
										p.stopAll();

										p.isAttacking = true;
										p.itemToUse = bot.id;
										p.hitCeilingCounter = 0; 


										for(int ax=0;ax<CrewmenManager.getAllCrewmen().Count;ax++)
										{
											if(CrewmenManager.getCrewmanByIndex(ax) != p)
											if(CrewmenManager.getCrewmanByIndex(ax).container == p.container)
											{
												if(Vector2.Distance(p.GetPosition(),CrewmenManager.getCrewmanByIndex(ax).GetPosition()) < 64)
												{ 

													if(CrewmenManager.getCrewmanByIndex(ax).getPathCount() <= 0 || CrewmenManager.getCrewmanByIndex(ax).isSelected == false || CrewmenManager.getCrewmanByIndex(ax).goAndHarvest == true)
													{

														CrewmenManager.getCrewmanByIndex(ax).clearAI();
														CrewmenManager.getCrewmanByIndex(ax).clearUsing(); 
														CrewmenManager.getCrewmanByIndex(ax).clearPath(); 
														CrewmenManager.getCrewmanByIndex(ax).clearTempSprites(); 
														CrewmenManager.getCrewmanByIndex(ax).stopAll();

														CrewmenManager.getCrewmanByIndex(ax).isAttacking = true;
														CrewmenManager.getCrewmanByIndex(ax).itemToUse = bot.id;
														CrewmenManager.getCrewmanByIndex(ax).hitCeilingCounter = 0; 
													} 
												}
											}
										}

									} 
								}

								// The fire animation is played either on the single sprite or on
								// each body part, with only torso and chest showing the shot.
								bot.resetFireAnimaCOOldown();
								if(bot.singleSprite != null)
								{
									bot.singleSprite.shootagun();
								}else
								{ 

									bot.torso.shootagun(); 
									bot.legs.standing(); 
									bot.head.standing();
									if( bot.headpeice != null)
									{
										bot.headpeice.standing();
									}
									if( bot.chestpeice != null)
									{
										bot.chestpeice.shootagun();
									}
									if( bot.leggings != null)
									{
										bot.leggings.standing();
									} 
								}
							}

						}  
					}
				}
			}
		}

	}






	/// <summary>
	/// Runs one frame for all enemies. Dead enemies are collected and removed after the loop so
	/// indices stay valid during iteration. The finale cases, the undying "finale" enemy and a
	/// split end the pass early, and the remaining enemies wait for the next call.
	/// </summary>
	public void updateit(TMXMap map)
	{
		if(skipper < skipMax)
		{
			skipper += SettingsManager.modspeed * Time.deltaTime;
			return;
		} 

		List<Enemy> removes = null;


		for(int i =0;i<enemies.Count;i++)
		{
			Enemy bot = enemies[i];


			if(bot.getHealth() > 0)
			{

				// On the last level, an enemy with user "finale2" is swapped for a CrazyGeneral at
				// the same spot with level-up effects, explosions and knockback on crewmen in that
				// container. The old enemy is removed from the list directly and the method
				// returns.
				if(PlanetManager.getLevel().isLastLevel)
				{
					if(bot.user == "finale2")
					{
						Enemy drug = (new CrazyGeneral());
						drug.setTotallyAtPosition(bot.GetPosition());
						drug.desiredPosition.y += 16;
						drug.y += 16;
						drug.sortZ = 6;
						bot.container.AddChild(drug);
						addEnemyToTheList(drug);
						bot.RemoveAllChildren();
						bot.RemoveFromContainer();
						FXObject ooffe2 = new FXObject(); 
						ooffe2.callLevelUpEffect();
						ooffe2.x = drug.x;
						ooffe2.y = drug.y;
						drug.container.AddChild(ooffe2); 
						SpecialFX.runSpecialEffect(ooffe2); 

						FXObject ooffe3 = new FXObject(); 
						ooffe3.callLevelUpEffect();
						ooffe3.x = drug.x;
						ooffe3.y = drug.y + 16; 
						drug.container.AddChild(ooffe3); 
						SpecialFX.runSpecialEffect(ooffe3);  

						SpecialFX.generateExplosions(drug.GetPosition(),drug.container,1f,16f);

						drug.yspeed = 8;

						foreach(Crewmen guy in CrewmenManager.getAllCrewmen())
						{
							if(guy.container == drug.container)
							{

								// The explosion is placed at the crewman's own origin because the
								// crewman is passed as the container.
								SpecialFX.generateExplosions(Vector2.zero,guy,1f,16f);
								guy.addKnockBack(new Vector2(drug.x,drug.y),20);
							}
						}

						TextAlertManager.newHUDdetailstring("The General has evolved");
						UI_MinorUpdates.NewUpdate("The General has evolved!");

						drug.id = "finalefinal";

						enemies.RemoveAt(i);
						return;

					}

					// user is cleared so this runs once. The enemy becomes the objective at full
					// health with a weak gun and stops dashing. Nine non-chasing Abductors are
					// then spawned on the map, eight in a row from x 815 stepping by 16 (the last
					// at 927) and one more at x 815, all at y 296.
					if(bot.user == "finale4")
					{
						bot.id = "itsover";
						bot.isObjective = true;  
						bot.setHealth(bot.GetHpOriginal());
						bot.user = "";

						FXObject ooffe3 = new FXObject(); 
						ooffe3.callHealEffect();  
						bot.AddChild(ooffe3); 
						SpecialFX.runSpecialEffect(ooffe3);  

						bot.getGun().power = 0.1f;
						bot.dashesToPlayer = false;



						for (int hu=0;hu< 8 ; hu++)
						{
							Enemy enemy = new Abductor();
							enemy.canChase = false;
							enemy.getGun().power = 0.1f;

							Vector2 nm = new Vector2((float)(335+480)+(hu*16),(float)(40+256));
							enemy.setTotallyAtPosition(nm);
							PlanetManager.getLevel().area.map.AddChild(enemy);
							enemy.sortZ = 6;
							enemies.Add(enemy);
						}
						for (int hiu=0;hiu< 1; hiu++)
						{
							Enemy enemy = new Abductor();
							enemy.canChase = false;
							enemy.getGun().power = 0.1f;
							Vector2 nm = new Vector2((float)(335+480)+(hiu*16),(float)(40+256));
							enemy.setTotallyAtPosition(nm);

							PlanetManager.getLevel().area.map.AddChild(enemy);
							enemy.sortZ = 6;
							enemies.Add(enemy);
						}

						PlanetManager.getLevel().lastLevelCounter = 25;


						return;

					}
				}


				bool hidden = false;
				// update is fixed at 0, so both blocks guarded by it always run.
				int update = 0; 



				if(update == 0)
				{
					if(PlanetManager.getLevel().area.usesFoW)
					{
						int[] pos = 	PlanetManager.getLevel().area.map.getActorGridposition(bot); 
						// The row index is flipped against columnLength to match how fogOfWar is
						// indexed. Out-of-range cells are skipped, and only a fully opaque fog
						// cell hides the enemy.
						pos[1] = PlanetManager.getLevel().area.map.columnLength - pos[1];
						pos[1] = pos[1];
						pos[0] = pos[0];

						if(pos[0] >= 0 &&pos[1] >= 0 && pos[0] < PlanetManager.getLevel().area.fogOfWar.GetLength(0) && pos[1] < PlanetManager.getLevel().area.fogOfWar.GetLength(1) )
						{
							if(PlanetManager.getLevel().area.fogOfWar[pos[0],pos[1]] != null)
							{
								if(PlanetManager.getLevel().area.fogOfWar[pos[0],pos[1]].alpha>= 1)
								{
									hidden = true;
								}
							}
						}
					} 
				}


				bot.hideInMap = hidden;


				Rect trox = bot.FullyADJboundingBox();

				if(update == 0)
				{ 
					// Hovering shows the attack cursor and hover info. Releasing the left mouse
					// button over the enemy also posts its detail text.
					if(trox.Contains(bot.container.GetLocalMousePosition()))
					{



						MouseManager.attackCursors();

						if(bot.hoverInfo != bot.detailString)
						{
							bot.hoverInfo = bot.detailString;
						}

						HoverInfoManager.checkIfHovering(bot,6);

						if(UnityEngine.Input.GetMouseButtonUp(0) )
						{
							TextAlertManager.newHUDdetailstring(bot.detailString);
						}
					}


					// Leaving the map horizontally sets the blocked flag, which makes attackAI
					// drop targets and inflate distances.
					if(bot.x < 0  || bot.x > PlanetManager.getLevel().area.map.mapWidth)
					{
						bot.AIencounteredwall = true;
					}




					if(!PauseManager.tacticalPause)
					{
						bot.updater(); 

						bot.RemoteUpdateHealth();
					}




					// attackAI is called even during tactical pause; it gates its own actions.
					attackAI(bot);


					// The look-around cycle only runs while not attacking. Idle time counts down
					// to a look phase in which the enemy stands still. When each look expires,
					// values 51 to 99 of Range(0,100) re-face with half the timer. Otherwise the
					// phase ends with twice the base timer plus 0 to 119.
					if(bot.looksAround)
					{
						if(bot.isLookingAround == false)
						{
							if(bot.isAttacking == false)
							{
								bot.lookAroundCounter -= SettingsManager.modspeed * Time.deltaTime;  
								if(bot.lookAroundCounter <= 0 )
								{
									bot.isLookingAround = true;
									bot.lookAroundCounter = bot.looksAroundCounterOG;
									if(bot.GetSX() == 1)
									{
										bot.faceRight();
									}else
									{
										bot.faceLeft();
									}
								}
							}
						}else
						{

							if(bot.isAttacking == false)
							{
								bot.xspeed = 0;

								if(bot.yspeed > 0)
								{
									bot.yspeed = 0;
								}


								bot.lookAroundCounter -= SettingsManager.modspeed * Time.deltaTime; 
								if(bot.lookAroundCounter <= 0)
								{
									if(Random.Range(0,100) > 50)
									{
										bot.lookAroundCounter = bot.looksAroundCounterOG/2;
										if(bot.GetSX() == 1)
										{
											bot.faceRight();
										}else
										{
											bot.faceLeft();
										}
									}else
									{
										bot.isLookingAround = false;
										bot.lookAroundCounter = bot.looksAroundCounterOG*2 + Random.Range(0,120);

									}
								}
							}



						} 

					}


					if(!PauseManager.tacticalPause)
					{




						if(bot.shield != null && bot.container != null)
						{
							bot.shield.Update(bot);
						}


						// An idle swooper that flies while idle and sits on the ground below its
						// recorded spawn y gets +2 yspeed each frame.
						if(bot.onGround && bot.swoopsDown && bot.defiesGravity && !bot.isAttacking && bot.y < bot.spawnPoint.y && bot.itemToUse == "" && bot.fliesIdle)
						{
							bot.yspeed += 2;
						}


						// Idle gravity-defiers that are not on the ceiling move at runSpeed
						// vertically, with an extra 2 when on the ground. Once on the ceiling they
						// stand, unless they idle with the run animation and are not ceiling
						// dwellers.
						if(bot.onCeiling == false && bot.defiesGravity && bot.itemToUse == "" && !bot.fliesIdle)
						{
							bot.yspeed = bot.runSpeed;
							if(bot.onGround)
							{
								bot.yspeed +=2;
							}

							bot.run();
						}
						else if(bot.onCeiling == true && bot.defiesGravity && bot.itemToUse == "")
						{ 
							if(bot.idlesWithRunAnim == false || bot.livesOnCeiling == true)
							{
								bot.stand();
							}else
							{
								bot.run();
							}
						}

						bot.applyKnockBack();
						bot.updateConditions();
						bot.Animate();


					}



					// Damage popups are handled even while paused.
					HandlePops(bot);

					if(!PauseManager.tacticalPause)
					{
						if(!bot.isGiant())
						{
							// Giants use a separate collision routine. Ledge avoiders get an extra
							// pass, and every enemy is then checked against doors.
							PlanetManager.getLevel().checkAndResolveMapCollision(bot); 
						}
						else
						{
							PlanetManager.getLevel().checkAndResolveHugeEnemyCollision(bot);
						}

						if(bot.avoidsLedges)
						{
							PlanetManager.getLevel().checkAndResolveHIDDENMapCollision(bot);
						}
						PlanetManager.getLevel().checkActorAgainstDoors(bot);  


						if(bot.fliesIdle)
						{
							{

								// Idle flyers are held below the top of the map, and a positive
								// miscFloat is flipped negative there.
								if(bot.y + (bot.height/2) >= map.mapHeight)
								{


									if(bot.miscFloat >0 )
									{
										bot.miscFloat *= -1;
									}
									bot.desiredPosition.y = map.mapHeight - (bot.height/2) - 2; 

								}

								if(bot.y < 0)
								{
									bot.AIencounteredwall =true;
								}

								if(bot.y > map.mapWidth)
								{
									bot.AIencounteredwall =true;
								}

							}

						} 
					}




					// Position is committed after AI, physics and collision have all adjusted
					// desiredPosition.
					bot.SetAtDesiredPosition();
				} 
			}
			else
			{
				bot.target = null;

				// An enemy with id "finale" cannot die: it is set back to 1 health and the rest of
				// the update is skipped.
				if(bot.id == "finale")
				{
					bot.setHealth(1);
					return;
				}
				// The kill objective advances when this enemy's id matches the objective id or the
				// enemy is flagged as an objective.
				if(PlanetManager.getLevel().area.objectiveIsToKill() || PlanetManager.getLevel().area.objectiveIsGeneric)
				{
					if(bot.id == PlanetManager.getLevel().area.objectiveIsKill || bot.isObjective == true)
					{
						PlanetManager.getLevel().objectiveCurrent ++;
					}
				}

				string song = "deadsmall";
				FXObject offe = new FXObject();

				// The effect size comes from the enemy's area in pixels. 16x16 = 256 is small,
				// with 4 sparks. 32x32 = 1024 is medium, with 8 sparks. 32x48 = 1536 is big, with
				// explosions scaled by width and 16 sparks.
				if(bot.width*bot.height < 512)
				{
					offe.CallSmallDeadExplode(); 
					for(int ic=0;ic<4;ic++)
					{
						SpecialFX.GenerateSpark(bot.GetPosition(),bot.container,2);
					}

				}
				else
					if(bot.width*bot.height <= 1024)
				{
					offe.CallMediumDeadExplode();   

					song = "deadmedium";

					for(int ic=0;ic<8;ic++)
					{
						SpecialFX.GenerateSpark(bot.GetPosition(),bot.container,2);
					}
				}
				else
					if(bot.width*bot.height > 1024)
				{
					offe.CallMediumDeadExplode(); 


					song = "deadbig";

					SpecialFX.generateExplosions(bot.GetPosition(),bot.container,(float)bot.width/16,(float)bot.width);

					for(int ic=0;ic<16;ic++)
					{
						SpecialFX.GenerateSpark(bot.GetPosition(),bot.container,2);
					}
				}

				// Deaths outside the camera play the same sound with a -0.2 modifier.
				if(PlanetManager.getLevel().isPositionWithinCamera(bot.GetPosition()))
				{
					CRSoundManager.playSoundEffect(song);
				}else
				{
					CRSoundManager.playSoundEffectMOD(song,-0.2f);
				}

				offe.x = bot.x;
				offe.y = bot.y;
				bot.container.AddChild(offe); 

				// Achievements are chosen by exact match on the enemy's detail text.
				if(bot.detailString == "A mysterious and powerful abductor")
				{
					SteamConnector.SetAchievements("achievement_11");
				}else
					if(bot.detailString == "A new experimental model of ground assault vehicles from the United Human Colonies.")
				{
						SteamConnector.SetAchievements("achievement_22");
					}




				// The extra explosion chance uses Range(0,100) <= eex: 26 in 100 by default and 41
				// for tall enemies. Giants always explode. isTall is tested first, so a tall giant
				// gets 41.
				int eex=25;

				if(bot.isTall())
				{
					eex += 15;
				}else
					if(bot.isGiant())
				{
					eex = 100;
				}

				if(Random.Range(0,100) <= eex)
				{
					SpecialFX.generateExplosions(bot.GetPosition(),bot.container,4,bot.width);
				}

				SpecialFX.runSpecialEffect(offe);  



				if(removes == null)
				{
					removes = new List<Enemy>();
				} 

				removes.Add(bot); 

				// Each guaranteed drop is placed on the map 8 above the enemy, given a "dropItem"
				// object named by its save string and registered in the area's drop list. If any
				// crewman shares its container, the drop's explosion is cancelled and it moves
				// onto the first such crewman.
				DroppableItem[] itemee = bot.getForSureDrops().ToArray();

				for (int ii=0;ii< itemee.Length; ii++)
				{
					map.AddChild(itemee[ii]);
					TMXobject drop = new TMXobject();
					drop.type ="dropItem";
					drop.name = (itemee[ii]).saveString; 

					itemee[ii].tmxobject = drop; 

					itemee[ii].desiredPosition.x = bot.x;
					itemee[ii].desiredPosition.y = bot.y + 8;
					itemee[ii].x = bot.x;
					itemee[ii].y = bot.y + 8;
					itemee[ii].sortZ = 4;

					PlanetManager.getLevel().area.dropItems.Add(itemee[ii]);




					foreach(Crewmen guy in CrewmenManager.getAllCrewmen())
					{
						if(guy.container == itemee[ii].container)
						{
							itemee[ii].CancelExplode();
							itemee[ii].setTotallyAtPosition(guy.GetPosition()); 
							break;
						}
					}

				}

				if(bot.splits == null)
				{ 
					PlanetManager.getLevel().generateCoinsAtPos(offe.GetPosition(),bot.debrisAmount,bot.quality); 

					// Values 80 to 99 of Range(0,100) pass, a 20 in 100 chance of extra random
					// items next to the coins.
					if(Random.Range(0,100) > 79)
					{
						PlanetManager.getLevel().generateRandomItemsAtPos(offe.GetPosition());
					} 
				}else
				{
					// A splitting enemy drops no coins. Each split is spawned 16 above, offset by
					// -16 to 15 horizontally, set jumping, and added to the list. The loop then
					// stops for this frame.
					for (int ioo=0;ioo< bot.splits.Count; ioo++)
					{
						Enemy enemy = EnemyCreator.createEnemyByString(bot.splits[ioo]);
						enemy.setTotallyAtPosition(bot.GetPosition());
						enemy.y += 16;
						enemy.desiredPosition.y += 16;
						enemy.x = enemy.x + Random.Range(-16,16);
						enemy.desiredPosition.x = enemy.x;
						enemy.jump();
						enemy.sortZ = bot.sortZ;
						bot.container.AddChild(enemy);
						enemies.Add(enemy);
					}


					break;
				}
			}
		}

		// Removal clears the enemy's bullets, stops tracking it and detaches it with its children.
		if(removes !=null)
		{
			foreach(Enemy r in removes)
			{ 
				r.clearBullets();
				enemies.Remove(r); 
				r.RemoveAllChildren();
				r.RemoveFromContainer();
			}
			removes.Clear();
		}
	}


	/// <summary>
	/// Lets enemies with a non-empty team fight enemies of other teams on the level map, mirroring
	/// the chase and shoot logic used against crewmen. A shot victim gets attacksAllies set and
	/// targets the shooter, so it fights back. Enemies that reach the ceiling while gravity-defying
	/// drop their target.
	/// </summary>
	public void HandleAttacksAllies(Enemy bot)
	{
		if(bot.attacksAllies  == true  && bot.team != null  && bot.team != "")
		{ 
			foreach(Enemy p in enemies)
			{
				if(p != bot)
				if(bot.team != p.team)
				if(p.container == PlanetManager.getLevel().area.map)
				{
					bot.checkBulletsForCollision(p);

					Rect checkE =  bot.FullyADJboundingBox();

					if(bot.canShoot)
					{
						if (bot.canChase)
						{
							if(bot.itemToUse == "")
							{ 

								if(!(bot.defiesGravity && p.y > bot.y))
								{
									if(Mathf.Abs( p.x - bot.x) <= bot.Awareness)
									{
										// A wall between the two skips this rival entirely. The
										// shooting check below, unlike the crewman loop, does no
										// wall test of its own.
										if(PlanetManager.getLevel().area.map.hasWallBetweenPoints(new Vector2(p.x,p.y + 4),new Vector2(bot.x,bot.y + 4),PlanetManager.getLevel().area.obstacles))
										{
											continue;
										}

										if(p.y < bot.y && bot.defiesGravity && !bot.onGround)
										{
											bot.yspeed = -bot.runSpeed;
										}

										if(bot.jumpsAtPlayer == false)
										{ 

											if(p.x > bot.x)
											{
												bot.xspeed = bot.runSpeed;
												bot.moveForward = true;
												bot.moveBackward = false;
											} 
											else
											{
												bot.xspeed = -bot.runSpeed;
												bot.moveBackward = true;
												bot.moveForward = false;
											}
										}
										else
										{
											if(bot.onGround == false)
											{
												if(p.x > bot.x)
												{
													bot.xspeed = bot.runSpeed;
													bot.moveForward = true;
													bot.moveBackward = false;
												} 
												else
												{
													bot.xspeed = -bot.runSpeed;
													bot.moveBackward = true;
													bot.moveForward = false;
												}
											}

											bot.jump();
										}

										bot.itemToUse = p.id;

									}

								}
								if(bot.itemToUse == "" && bot.moveForward == false && bot.moveBackward == false) 
								{
									bot.moveBackward = true; 
								}

							}else
								if(bot.itemToUse == p.id)
							{


								if(Mathf.Abs( p.x - bot.x) <= bot.Awareness)
								{ 
									if(p.y < bot.y && bot.defiesGravity && !bot.onGround)
									{
										bot.yspeed = -bot.runSpeed;
									}

									if(p.x > bot.x)
									{
										bot.xspeed = bot.runSpeed;
										bot.moveForward = true;
										bot.moveBackward = false;
									} 
									else
									{
										bot.xspeed = -bot.runSpeed;
										bot.moveBackward = true;
										bot.moveForward = false;
									}
								}else
								{

									bot.itemToUse = "";
									bot.isAttacking = false;

									if(bot.canChase)
									{

										if(bot.moveForward || bot.moveBackward)
										{
											if(bot.fliesIdle == false)
											{
												bot.moveForward = false;
												bot.moveBackward = false;
												bot.xspeed = 0;
											}
										}
									}

								}
							} 



						}


						if(bot.canChase)
						{

							if(bot.moveForward || bot.moveBackward)
							{
								bool check = false;

								if(bot.itemToUse == p.id)
								{ 

									if(Mathf.Abs( bot.x - p.x) > bot.Awareness)
									{
										check = true; 
									}
								}


								if(check)
								{ 
									if(bot.fliesIdle == false)
									{
										bot.moveForward = false;
										bot.moveBackward = false;
										bot.xspeed = 0;
									}
									bot.itemToUse = "";
									bot.isAttacking = false;
								}

							}
						} 
						if(bot.onCeiling == false && bot.defiesGravity && bot.itemToUse == "" && !bot.fliesIdle)
						{ 
							bot.yspeed = bot.runSpeed;
							bot.run();
						}
						else if(bot.onCeiling == true && bot.defiesGravity)
						{ 
							if(bot.idlesWithRunAnim == false)
							{
								bot.stand();
							}else
							{
								bot.run();
							}



							bot.itemToUse = "";
							bot.target = null;
						} 


						float yd = Mathf.Abs(p.y - bot.y);

						if(bot.isGiant())
						{
							float yyy = bot.y - (bot.height/2) + 4;
							yd = Mathf.Abs(p.y - yyy);
						}

						if(bot.isVectorWithinGunRadius(p.GetPosition()) && yd <= 16)
						{
							bot.isAttacking = true;

							if(bot.getGun().okToFire()) 
							{ 

								if(bot.x < p.x)
								{
									bot.faceRight();
								}
								else
								{
									bot.faceLeft();
								} 
								bot.itemToUse = p.id;
								bot.shootGun(PlanetManager.getLevel().area.map); 

								if (p.offScreenEmote != null)
								{ 
									p.offScreenEmote.showAttacking();
								}

								if(p.isAttacking == false)
								{
									p.isAttacking = true;
									p.itemToUse = bot.id; 

									p.attacksAllies = true; 
								} 

								bot.resetFireAnimaCOOldown();
								if(bot.singleSprite != null)
								{
									bot.singleSprite.shootagun();
								}else
								{ 

									bot.torso.shootagun(); 
									bot.legs.standing(); 
									bot.head.standing();
									if( bot.headpeice != null)
									{
										bot.headpeice.standing();
									}
									if( bot.chestpeice != null)
									{
										bot.chestpeice.shootagun();
									}
									if( bot.leggings != null)
									{
										bot.leggings.standing();
									} 
								}
							}

						}  
					}
				}
			}

		}

	}



	/// <summary>
	/// Shows floating damage and heal text from the actor's hpadjusts queue. With nothing queued
	/// the timer is reset. While entries wait, the timer counts down, and on expiry the whole queue
	/// is drained. Entries sharing a descriptor are merged into one popup.
	/// </summary>
	public void HandlePops(CRactor c)
	{ 
		if(c.hpadjusts.Count <= 0 && c.popcool < c.popcoolog)
		{
			c.popcool = c.popcoolog;
			return;
		}

		if(c.hpadjusts.Count > 0)
		{
			c.popcool -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
			if(c.popcool <= 0)
			{
				c.popcool = c.popcoolog;
				bool stop = false;
				while(stop == false)
				{
					PopMod mod = c.hpadjusts[0];
					c.hpadjusts.RemoveAt(0);

					List<PopMod> remover = new List<PopMod>();
					foreach(PopMod guy in c.hpadjusts)
					{
						if(mod.descriptor == guy.descriptor)
						{
							mod.amount += guy.amount;
							remover.Add(guy);
						}
					}
					foreach(PopMod guy in remover)
					{
						c.hpadjusts.Remove(guy);
					}
					string pree="";
					if(mod.amount >0)
					{
						pree = "+";
					}
					// Amounts are floored to two decimals. Two entries of -1.234 and -0.5 merge to
					// -1.734, and Floor(-173.4) gives -174, shown as -1.74. Floor rounds negatives
					// away from zero. Only positive amounts get a "+".
					mod.amount = Mathf.Floor(mod.amount * 100);
					mod.amount = mod.amount/100f;
					TextFX ofw = new TextFX(pree+mod.amount +" "+ mod.descriptor, new Vector2(0,c.height/4),mod.color);
					c.AddChild(ofw);
					SpecialFX.runTextEffect(ofw);
					if(c.hpadjusts.Count<=0)
					{
						stop = true;
					}
				} 
			}
		}
	}

	/// <summary>
	/// Returns the first enemy with a matching id, or null when none matches. Requires an instance.
	/// </summary>
	public static  Enemy getEnemyById(string id)
	{ 
		if(instance.enemies != null)
		{
			for(int i =0;i<instance.enemies.Count;i++)
			{
				if(instance.enemies[i].id == id)
				{
					return instance.enemies[i];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Tests the crewman's bullets against every tracked enemy. Requires an instance.
	/// </summary>
	public static void checkPlayersBulletsAgainstEnemies(Crewmen player)
	{ 
		if(instance.enemies != null)
		{
			for(int i =0;i<instance.enemies.Count;i++)
			{
				player.checkBulletsForCollision(instance.enemies[i]);
			}
		}

	}

	/// <summary>
	/// Static per-frame entry. Requires newPlanet to have run.
	/// </summary>
	public static void update(TMXMap map)
	{
		instance.updateit(map);
	}
}
