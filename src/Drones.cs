/*
 * Defines the drone crew race as a Crewmen that has pauseNeeds, statics, noAir and halfFireDamage
 * set. It cannot equip guns or armor and cannot be captain. Unlike anoa, bashien, human, kaidun
 * and suna, its constructor calls only SetupResponses and not SetupGenericResponses, so its speech
 * lists hold only the drone lines. It ends by building five click-sound keys.
 */
using System.Collections.Generic;
using UnityEngine;

public class Drones : Crewmen {

	public Drones() :
			base()
	{
		this.pauseNeeds = true;
		this.race = "drone";
		this.skinColor = "drone";
		this.statics = true;
		this.halfFireDamage = true;
		// Hunger and sleep both use 999, the same value the robot and quad constructors give them.
		this.hunger = 999;
		this.hungerOrig = 999;
		this.noAir = true;
		this.sleep = 999;
		this.sleepOrig = 999;
		this.faceString = "drone_head";
		this.bored = 60;
		this.boredOrig = 60;
		this.facePosition = new Vector2(0, -7);
		this.runSpeed = 1.72f;
		this.isSingleSprite = true;
		this.canEquipGuns = false;
		this.canEquipArmor = false;
		this.canBeCaptain = false;
		this.cost = 200;
		this.SetupResponses();
		this.graveString = "gravedrone";
		this.clickSound = new List<string>();
		// Five keys are built, from races/npc_drone_select_1 to races/npc_drone_select_5.
		int iii = 0;
		for (iii=0; iii < 5; ++iii)
		{
			this.clickSound.Add( "races/npc_drone_select_" + (iii + 1) );
		}
	}

	/// <summary>
	/// Appends three lines to each situational list and four random lines. It also sets the
	/// disembark and board lines here, whereas some other races set them in the constructor.
	/// </summary>
	public void SetupResponses()
	{
		this.reponsesHurt.Add("I didn't feel that");
		this.reponsesHurt.Add("You're breaking it!");
		this.reponsesHurt.Add("You're scratching the paint");
		this.responsesCommanded.Add("So much effort...");
		this.responsesCommanded.Add("Is there a hotkey for that?");
		this.responsesCommanded.Add("Moving");
		this.responsesEquipped.Add("Upgraded");
		this.responsesEquipped.Add("Is this compatible?");
		this.responsesEquipped.Add("Thanks for the free upgrade");
		this.responsesStuck.Add("I think I'm lagging");
		this.responsesStuck.Add("I was wall hacking or a minute");
		this.responsesStuck.Add("Flagrant system error?");
		this.responsesFull.Add("There's no more room");
		this.responsesFull.Add("I can't hold on anymore");
		this.responsesFull.Add("I think my cargo is full");
		this.responsesRandom.Add("I took the blue pill.");
		this.responsesRandom.Add("I couldn't imagine watching life through meat eyes");
		this.responsesRandom.Add("I've lived for hundreds of years you know");
		this.responsesRandom.Add("My connection is a bit spotty");
		this.disembarkResponse = "This looks really good in HD";
		this.boardResponse = "I've already seen the ship before";
	}
}
