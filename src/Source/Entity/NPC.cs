/*
 * Sets up a Crewmen-based map character from a TMX object's name and property strings, then runs
 * its per-frame behaviours. setupNPC is the entry point. It builds the body from the name string
 * and places the NPC. It reads a role from property1 and passes property2 to setAsTrader,
 * setAsShipyard or setAsAgency, which split off a background sprite name and a '='-separated stock
 * string. getStock, getShips and getCrewmen expand that stock on demand, and UpdateProperty2
 * writes it back. useDropPod and walkerAI advance one step per call and keep their progress in
 * fields between calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class NPC : Crewmen
{
	public NPC() : base()
	{
		hoverPriority = 4;
	}

	public bool wanders;

	public float wanderDistance;

	public bool isTrader;

	public bool isShipyard;

	public bool isAgency;

	public bool canInteract;

	public bool canTalk;

	public bool unique;

	/// <summary>
	/// Frames left before the selector is hidden; UpdateSelector decrements it only while the NPC
	/// is selected.
	/// </summary>
	public int counter;

	public string name;

	public bool isTalking;

	/// <summary>
	/// Created by the first useDropPod call and reused by every later call.
	/// </summary>
	private DropPod droppod;

	public string doc = "Assets/Resources/Levels/npcdialogue.xml";

	public string path = "//NPCS/talkers/dialogue[@id='";

	public List<Crewmen> crewmen = new List<Crewmen>();

	public string extraString = "";

	/// <summary>
	/// '='-separated entries that getStock, getShips or getCrewmen turn into objects; empty until a
	/// role setter with enough data fills it.
	/// </summary>
	private string stock = "";

	public string wanted = "";

	public bool isWalker;

	/// <summary>
	/// The first walk waits out 30; after that each wait is walkerOG plus 5–30, so 20–45.
	/// </summary>
	private float walkerCooldown = 30f;

	private float walkerOG = 15f;

	public bool flipsHOstileOnPL;

	/// <summary>
	/// Stays at this default unless property2 holds a "hostile*pl=N" entry.
	/// </summary>
	public int hostileTrigger = 99999;

	public bool pathsOnPL;

	public int pathTrigger = 99999;

	public string idpath = "";

	/// <summary>
	/// Step machine that uses the NPC's own alpha as its state: 1 while the pod falls, 0.95 while
	/// it opens, 0.94 down to 0 while the NPC fades, then close, launch and fly at 0 or below. 0.95
	/// and 0.94 are only ever assigned, never computed, so the equality tests match them exactly.
	/// </summary>
	public void useDropPod()
	{
		if (droppod == null)
		{
			droppod = new DropPod();
			// The pod starts one screen height above the NPC so it falls into view.
			droppod.y = y + Futile.screen.height;
			droppod.x = x;
			this.container.AddChild(droppod);
			droppod.sortZ = sortZ - 1f;
			// Forcing alpha to 1 enters the falling stage even if the NPC was already partly
			// faded.
			alpha = 1f;
		}
		if (alpha == 1f)
		{
			droppod.drop();
			// Once the pod's box covers the NPC, it snaps onto the NPC's position and the opening
			// stage begins on the next call.
			if (droppod.boundingBox().Contains(GetPosition()))
			{
				alpha = 0.95f;
				droppod.y = y;
				droppod.x = x;
			}
		}
		else if (alpha == 0.95f)
		{
			droppod.open();
			if (droppod.opened)
			{
				alpha = 0.94f;
			}
		}
		else if (alpha <= 0.94 && alpha > 0f)
		{
			// At modspeed 1 this fades 0.05 per second, so going from 0.94 to 0 takes about 19
			// seconds.
			alpha -= 0.05f * SettingsManager.modspeed * Time.deltaTime;
		}
		else if (alpha <= 0f)
		{
			// Closing, launching and flying each happen on later calls; the pod's own opened and
			// enginesDeployed flags pick which one runs.
			if (droppod.opened)
			{
				droppod.close();
			}
			else if (alpha <= 0f && !droppod.opened && !droppod.enginesDeployed)
			{
				droppod.Launch();
			}
			else if (alpha <= 0f && !droppod.opened && droppod.enginesDeployed)
			{
				droppod.droppodfly(y + Futile.screen.height);
				if (droppod.y > y + Futile.screen.height)
				{
					// Marks the NPC for removal once the pod has climbed more than a screen height
					// above it.
					user = "delete";
				}
			}
		}
	}

    public void UpdateSelector()
    {
        // Shows the selector while counter is positive and hides it once a selected NPC's counter
        // runs out.
        if (selectSprite != null)
        {
            if (counter > 0 && !selectSprite.isVisible)
            {
                displaySelectorSprite();
            }
            if (counter <= 0 && isSelected)
            {
                this.hideSelectorSprite();
            }
            if (isSelected)
            {
                counter--;
            }
        }
    }

	public void walkerAI()
	{
		// At modspeed 1 the cooldown drops by 0.1 per second, so the initial 30 lasts about 300
		// seconds.
		walkerCooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
		if (walkerCooldown <= 0f)
		{
			walkerCooldown = walkerOG + Random.Range(5f, 30f);
			// num is 0–99: 99 jumps (1%), 98 plays an animation (1%), and the other 98 values
			// walk.
			int num = UnityEngine.Random.Range(0, 100);
			if (num >= 99)
			{
				this.jump();
			}
			else if (num == 98)
			{
				this.useAnim();
			}
			else if (num <= 97)
			{
				Vector2 position = this.GetPosition();
				// Integer Range excludes its maximum, so the target is -64 to 63 pixels away along
				// x only; y is unchanged.
				position.x += (float)UnityEngine.Random.Range(-64, 64);
				this.addPathPoint(position);
				this.needsPath = true;
			}
		}
	}

	public void clearDropPod()
	{
		// The droppod field keeps its value, so a later useDropPod call reuses this pod and does
		// not create a new one.
		if (droppod != null)
		{
			droppod.RemoveAllChildren();
			droppod.RemoveFromContainer();
		}
	}

	/// <summary>
	/// Builds a multi-part body for the race, then attaches each armour piece whose string is
	/// neither empty nor "x", setting its has-flag so other code knows it is present.
	/// </summary>
	public void generateSegmentedNPC(string racee, bool male, string colorr, string haircolorr, string helmett, string chestpeicee, string leggingss)
	{
		this.isSingleSprite = false;
		this.race = racee;
		if (male)
		{
			this.isMale = true;
		}
		else
		{
			this.isFemale = true;
		}
		this.hairColor = haircolorr;
		this.skinColor = colorr;
		CrewGenerator.createBody(this);
		if (helmett != "" && helmett != "x")
		{
			this.headpeice = MasterItemGenerator.generateArmorByString(helmett, 0);
			CrewGenerator.generateSpecificHelmetToSpriteSegement(this.headpeice, this.race);
			this.AddChild(this.headpeice);
			this.hasheadpeice = true;
			this.headpeice.sortZ = 3f;
		}
		if (chestpeicee != "" && chestpeicee != "x")
		{
			this.chestpeice = MasterItemGenerator.generateArmorByString(chestpeicee, 0);
			CrewGenerator.generateSpecificShirtToSpriteSegement(this.chestpeice, this.race);
			this.AddChild(this.chestpeice);
			this.hasChestpeice = true;
			this.chestpeice.sortZ = 4f;
		}
		if (leggingss != "" && leggingss != "x")
		{
			this.leggings = MasterItemGenerator.generateArmorByString(leggingss, 0);
			CrewGenerator.generateSpecificLegsForSpriteSegment(this.leggings, this.race);
			this.leggings.sortZ = 3f;
			this.AddChild(this.leggings);
			this.hasLeggings = true;
		}
		// A random 0–9999 suffix keeps the ids of NPCs built from the same data apart in most
		// cases.
		this.id = string.Concat(new object[] { this.id, "segmented", UnityEngine.Random.Range(0, 10000) });
	}

	public void setupWalker()
	{
		this.isWalker = true;
		this.runSpeed = 1f;
		this.setGraphics();
	}

	public void setSelectText(string str)
	{
		selectSprite.ShowRightClicks();
    }

	/// <summary>
	/// Writes the background and stock back in the "background*stock" form that setAsTrader and
	/// setAsShipyard read, so stock changed through adjustStock is kept on the TMX object.
	/// </summary>
	public void UpdateProperty2()
	{
		if (this.tmxobject != null)
		{
			this.tmxobject.property2 = this.extraString + "*" + this.stock;
		}
	}

	/// <summary>
	/// Reads ob.name for the body, ob.property1 for name, team, role and id, and ob.property2 for
	/// role data or hostile, path and background entries. It then places the icon and overlay and
	/// sets hoverInfo. The name must contain at least one '*', since array[1] is read
	/// unconditionally.
	/// </summary>
	public void setupNPC(TMXobject ob, TMXMap map)
	{
		rank = 999;
		hoverInfo = "";
		SetHpOriginal(Random.Range(15, 30));
		setHealth(GetHpOriginal());
		this.pauseNeeds = true;
		string[] array = ob.name.Split(new char[]
		{
			'*'
		});
		// array2[0] is a body code: "0" builds no body, "1" builds a given race, "2" builds a
		// random crewman from a string, and "3" builds a single sprite.
		string[] array2 = array[1].Split(new char[]
		{
			'='
		});
		PlayerGun playerGun = null;
		// An optional third part of the form "wp=value" supplies a gun; it is swapped in only
		// after every other setup step.
		if (array.Length >= 3)
		{
			string[] array3 = array[2].Split(new char[]
			{
				'='
			});
			if (array3[0] == "wp")
			{
				playerGun = MasterItemGenerator.generatePlayerGunByInt(array3[1]);
			}
		}
		if (!(array2[0] == "0"))
		{
			if (array2[0] == "1")
			{
				bool male = false;
				if (array2[2] == "male")
				{
					male = true;
				}
				// These four skin values use a single sprite; any other value is a race for the
				// segmented body. Fields 3 to 7 give skin colour, hair colour, helmet, chest and
				// leggings.
				if (array2[1] == "suna" || array2[1] == "sholdro" || array2[1] == "robot" || array2[1] == "drone")
				{
					this.skinColor = array2[1];
					CrewGenerator.SingleSpriteBody(this);
					hoverInfo = "";
					this.ClearIcon();
					this.addIcon(true);
					this.id = string.Concat(new object[]
					{
						this.id,
						"singleSprite",
						Random.Range(0, 10000)
					});
					this.setGraphics();
				}
				else
				{
					this.generateSegmentedNPC(array2[1], male, array2[3], array2[4], array2[5], array2[6], array2[7]);
                    hoverInfo = "";
				}
			}
			else if (array2[0] == "2")
			{
				CrewGenerator.genearteRandomCrewmenFromCrewmenObject(this, array2[1]);
			}
			else if (array2[0] == "3")
			{
				this.skinColor = array2[1];
				CrewGenerator.SingleSpriteBody(this);
				hoverInfo = "";
				// Dog skins get a fixed 50 hp in place of the random 15–29, and their sprite moves
				// down 8 pixels.
				if (skinColor == "dog" || skinColor == "blackdog")
				{
					SetHpOriginal(50f);
					this.setHealth(50f);
					this.singleSprite.y -= 8f;
				}
				this.ClearIcon();
				this.addIcon(true);
				this.id = string.Concat(new object[]
				{
					this.id,
					"singleSprite",
					Random.Range(0, 10000)
				});
				this.setGraphics();
			}
		}
		if (map != null)
		{
			this.x = ob.spot.x;
			// TMX y grows downward from the top; negating it and adding mapHeight turns it upward.
			// For example, spot.y 100 on an 800-high map gives y 700.
			this.y = ob.spot.y * -1f + map.mapHeight;
			this.desiredPosition.x = this.x;
			this.desiredPosition.y = this.y;
		}
		else
		{
			this.setTotallyAtPosition(Vector2.zero);
		}
		if (ob.property1 != null && ob.property1 != "")
		{
			// property1 has the form "role*name*team=X or id=X*name=First Last or hp=N"; every
			// part after the role is optional.
			string[] array4 = ob.property1.Split(new char[]
			{
				'*'
			});
			if (array4.Length > 1)
			{
				this.name = array4[1];
			}
			// Length over 4 ensures something follows the "team" prefix before the value after '='
			// is taken.
			if (array4.Length > 2 && array4[2].Length > 4 && array4[2][0] == 't' && array4[2][1] == 'e' && array4[2][2] == 'a' && array4[2][3] == 'm')
			{
				this.attacksAllies = true;
				this.team = array4[2].Split(new char[]
				{
					'='
				})[1];
			}
			if (array4[0] == "trader")
			{
				this.setAsTrader(ob.property2);
			}
			else if (array4[0] == "talker")
			{
				this.setAsTalker();
				if (array4.Length > 3)
				{
					string[] array5 = array4[3].Split(new char[]
					{
						'='
					});
					if (array5[0] == "name")
					{
						string[] array6 = array5[1].Split(new char[]
						{
							' '
						});
						this.firstName = array6[0];
						this.lastName = array6[1];
					}
					else if (array5[0] == "hp")
					{
						// InvariantCulture makes '.' the decimal separator whatever the machine's
						// locale.
						SetHpOriginal(float.Parse(array5[1], System.Globalization.CultureInfo.InvariantCulture));
						this.setHealth(GetHpOriginal());
					}
				}
			}
			else if (array4[0] == "walker")
			{
				this.setupWalker();
			}
			else if (array4[0] == "shipyard")
			{
				this.setAsShipyard(ob.property2);
			}
			else if (array4[0] == "agency")
			{
				this.setAsAgency(ob.property2);
			}
			if (array4.Length > 2)
			{
				// The same third part is tested again, so one NPC can carry a team or an id, but
				// not both.
				string[] array7 = array4[2].Split(new char[]
				{
					'='
				});
				if (array7[0] == "id")
				{
					this.id = array7[1];
					this.unique = true;
					// An id that StatsAndModiferManager already records hides the NPC and marks it
					// for deletion, so a unique NPC does not appear twice.
					if (StatsAndModiferManager.hasID(this.id))
					{
						this.user = "delete";
						this.isVisible = false;
                        Debug.Log("already had it");
					}
				}
			}
		}
		if (ob.property2 != null && ob.property2 != "")
		{
			// Besides the forms below, trader, shipyard and agency NPCs also pass this same string
			// to their role setter, which reads it as "background*stock".
			string[] array8 = ob.property2.Split(new char[]
			{
				'*'
			});
			if (array8.Length > 0)
			{
				if (array8[0] == "hostile")
				{
					string[] array9 = array8[1].Split(new char[]
					{
						'='
					});
					if (array9[0] == "pl")
					{
						this.flipsHOstileOnPL = true;
						this.hostileTrigger = int.Parse(array9[1]);
					}
				}
				else if (array8[0] == "path")
				{
					string[] array10 = array8[1].Split(new char[]
					{
						'='
					});
					string[] array11 = array8[2].Split(new char[]
					{
						'='
					});
					if (array11[0] == "pl")
					{
						this.pathsOnPL = true;
						this.pathTrigger = int.Parse(array11[1]);
					}
					if (array10[0] == "id")
					{
						this.idpath = array10[1];
					}
				}
				else if (array8[0] == "bg" && array8.Length > 1)
				{
					FSprite child = new FSprite(array8[1]);
					child.MoveToBack();
					this.AddChild(child);
					child.sortZ = 0f;
				}
			}
		}
		if (playerGun != null)
		{
			this.swapGun(playerGun);
		}
		// Puts the icon at the NPC's top-left: its bottom sits 3 pixels inside the top edge, and
		// its centre lies on the left edge.
		this.GetIcon().y = (this.height / 2f + this.GetIcon().height / 2f - 3f);
		this.GetIcon().x = -(this.width / 2f);
		this.GetIcon().sortZ = 8f;
		this.halo = new Halo();
		this.halo.setBaseAlpha(0f);
		this.selectSprite.sortZ = this.GetIcon().sortZ + 1f;
		CRobject child2 = new CRobject();
		// Every role setter sets isTalk, so the more specific roles must be tested first and talk
		// comes last.
		if (this.isAgency)
		{
			child2.setSprite("aover");
			this.GetIcon().AddChild(child2);
		}
		else if (this.isShipyard)
		{
			child2.setSprite("sover");
			this.GetIcon().AddChild(child2);
		}
		else if (this.isTrader)
		{
			child2.setSprite("bover");
			this.GetIcon().AddChild(child2);
		}
		else if (this.isTalk)
		{
			child2.setSprite("tover");
			this.GetIcon().AddChild(child2);
		}
		if (this.healthbar != null)
		{
			this.healthbar.setBaseAlpha(0f);
			this.GetMeter().alpha = 0f;
		}
		if (this.isTrader)
		{
			// Runs after setAsTrader, so a trader set up here ends at sortZ 2, not the 2.5 that
			// setter assigns.
			this.sortZ = 2f;
		}
		// An armour piece that covers the whole body hides the body parts and every other armour
		// piece.
		if (this.chestpeice != null && this.chestpeice.obscuresBody)
		{
			if (this.singleSprite != null)
			{
				this.singleSprite.isVisible = false;
			}
			if (this.head != null)
			{
				this.torso.isVisible = false;
				this.legs.isVisible = false;
				this.head.isVisible = false;
			}
			if (this.leggings != null)
			{
				this.leggings.isVisible = false;
			}
			if (this.headpeice != null)
			{
				this.headpeice.isVisible = false;
			}
		}
		if (this.headpeice != null && this.headpeice.obscuresHair && this.hairOrAccessory != null)
		{
			this.hairOrAccessory.isVisible = false;
		}
		// setAsTrader also sets isTalk, so traders set up here take the "Talk" branch.
		if (this.isTalk)
		{
			hoverInfo = "Talk";
		}
		else if (this.isTrader)
		{
			hoverInfo = "Trade";
		}
		else if (this.isWalker)
		{
			hoverInfo = "Neutral";
		}
		else
		{
			hoverInfo = "";
		}
	}

	public void setAsTalker()
	{
		this.isTalk = true;
		this.giveSelectorText("Click");
		this.canInteract = true;
		this.canTalk = true;
		// Random float suffix 0–1000 on the id; "blank"-skinned talkers show no icon and no hover
		// text.
		this.id = this.id + "talker" + Random.Range(0f, 1000f);
		if (this.skinColor != "blank")
		{
            hoverInfo = "Interactable";
			this.questIcon();
			this.showIcon();
		}
		else
		{
			hoverInfo = "";
		}
	}

	public void setAsTrader(string tradeData)
	{
		this.isTalk = true;
		this.canInteract = true;
		this.isTrader = true;
		if (this.skinColor != "blank")
		{
			this.questIcon();
			this.showIcon();
		}
		this.giveSelectorText("Click");
		// tradeData has the form "background*stock*wanted"; with one part or fewer the method
		// returns early and leaves stock and extraString unchanged.
		string[] array = tradeData.Split(new char[]
		{
			'*'
		});
		this.setupOutline();
		this.setOutlineColor(Color.blue);
        detailString = "A local trader. It's likely they have valuable goods!";
        this.id = this.id + "trader" + Random.Range(0f, 10000f);
		if (array.Length <= 1)
		{
			return;
		}
		this.stock = array[1];
		if (array.Length > 2)
		{
			this.wanted = array[2];
		}
		if (array != null && array[0] != null)
		{
			this.extraString = array[0];
		}
		else
		{
			this.extraString = "x";
		}
		if (array != null && array[0] != null && array[0] != "" && array[0] != "x")
		{
			// "x" or an empty name means no background sprite; any other value is loaded as a
			// sprite element behind the NPC.
			FSprite child = new FSprite(array[0]);
			this.AddChild(child);
			child.sortZ = 0f;
		}
		this.sortZ = 2.5f;
	}

	public List<string> GetWanted()
	{
		// wanted is '='-separated. An empty wanted yields a list holding one empty string, because
		// Split on "" returns one element.
		List<string> list = new List<string>();
		if (this.wanted != null)
		{
			string[] array = this.wanted.Split(new char[]
			{
				'='
			});
			for (int i = 0; i < array.Length; i++)
			{
				list.Add(array[i]);
			}
		}
		return list;
	}

	public void setAsShipyard(string tradeData)
	{
		this.isTalk = true;
		this.canInteract = true;
		this.isShipyard = true;
		this.giveSelectorText("Click");
		// Uses the "background*stock" form; data without a '*' returns early, leaving stock empty
		// so getShips finds no ships.
		string[] array = tradeData.Split(new char[]
		{
			'*'
		});
		this.setupOutline();
		this.setOutlineColor(Color.blue);
		this.detailString = "Access to buy/sell ships!";
		this.id = this.id + "shipyard" + Random.Range(0f, 10000f);
		if (this.skinColor != "blank")
		{
			this.questIcon();
			this.showIcon();
		}
		if (array.Length <= 1)
		{
			return;
		}
		if (array != null && array[0] != null && array.Length > 1)
		{
			this.extraString = array[0];
		}
		else
		{
			this.extraString = "x";
			if (array != null && array.Length > 1)
			{
				array[0] = "x";
			}
		}
		if (array != null && array[0] != null && array[0] != "" && array[0] != "x")
		{
			FSprite child = new FSprite(array[0]);
			this.AddChild(child);
			child.sortZ = 0f;
		}
		this.stock = array[1];
	}

	public void setAsAgency(string tradeData)
	{
		this.isTalk = true;
		this.canInteract = true;
		this.isAgency = true;
		this.giveSelectorText("Click");
		string[] array = tradeData.Split(new char[]
		{
			'*'
		});
		// An agency's background sprite is skipped during a manual load whose data has no stock
		// part; extraString then becomes "x".
		if (array[0] != "" && array[0] != "x")
		{
			bool flag = true;
			if (PlanetManager.getInstance().manualLoad && tradeData.Split(new char[]
			{
				'*'
			}).Length <= 1)
			{
				flag = false;
			}
			if (flag)
			{
				FSprite child = new FSprite(array[0]);
				this.AddChild(child);
				child.sortZ = 0f;
				this.extraString = array[0];
			}
			else
			{
				this.extraString = "x";
			}
		}
		this.setupOutline();
		this.setOutlineColor(Color.blue);
		this.detailString = "Hire Local Crew!";
		if (array.Length > 1)
		{
			this.stock = array[1];
		}
		else
		{
			this.stock = "";
		}
		this.id = this.id + "agency" + Random.Range(0f, 10000f);
		// Each stock entry survives with probability 49%, since Range(0,100) > 50 only holds for
		// 51–99. For example, "a=b=c" might become "a=c=".
		string[] array2 = this.stock.Split(new char[]
		{
			'='
		});
		string text = "";
		foreach (string text2 in array2)
		{
			if (UnityEngine.Random.Range(0, 100) > 50)
			{
				text = text + text2 + "=";
			}
		}
		// Each kept entry is followed by '=', so the string ends with one and splitting it later
		// gives an empty last entry.
		this.stock = text;
		if (this.skinColor != "blank")
		{
			this.questIcon();
			this.showIcon();
		}
	}

	public void adjustStock(string str)
	{
		// Replaces the stock string only; crewmen already cached by getCrewmen are still returned
		// afterwards.
		this.stock = str;
	}

	public List<Crewmen> getCrewmen()
	{
		// The first call with a non-empty stock builds the crew and caches it in the field; later
		// calls return that cached list. An empty stock returns a fresh empty list and caches
		// nothing.
		if (this.crewmen != null && this.crewmen.Count > 0)
		{
			return this.crewmen;
		}
		if (this.stock == null || this.stock == "")
		{
			return new List<Crewmen>();
		}
		string[] array = this.stock.Split(new char[]
		{
			'='
		});
		List<Crewmen> list = new List<Crewmen>();
		this.crewmen = new List<Crewmen>();
		foreach (string text in array)
		{
			// The empty entry left by a trailing '=' passes straight to the generator, and any
			// null it returns is dropped.
			Crewmen crewmen = CrewGenerator.createRandomHireableCrewmen(text);
			if (crewmen != null)
			{
				list.Add(crewmen);
				this.crewmen.Add(crewmen);
			}
		}
        Debug.Log(list.Count);
        return list;
	}

	public string GetStockString()
	{
		return this.stock;
	}

	public List<Ship> getShips()
	{
		// Splits stock on '=' and keeps only the strings ShipGenerator turns into a ship.
		string[] array = this.stock.Split(new char[]
		{
			'='
		});
		List<Ship> list = new List<Ship>();
		foreach (string text in array)
		{
			Ship ship = ShipGenerator.generateShipByString(text);
			if (ship != null)
			{
				list.Add(ship);
			}
		}
		return list;
	}

	public List<CRInventoryItem> getStock()
	{
		string[] array = this.stock.Split(new char[]
		{
			'='
		});
		List<CRInventoryItem> list = new List<CRInventoryItem>();
		foreach (string text in array)
		{
			// Empty and single-space entries, such as the one after a trailing '=', are skipped
			// before generation. Items without a usable saveName are dropped as well.
			if (text != null && text != "" && text != " ")
			{
				CRInventoryItem crinventoryItem = MasterItemGenerator.GenerateInventoryItemByString(text);
				if (crinventoryItem != null && crinventoryItem.saveName != null && crinventoryItem.saveName != "" && crinventoryItem.saveName != " ")
				{
					list.Add(crinventoryItem);
				}
			}
		}
		return list;
	}
}
