/*
 * Defines the robot crew race as a Crewmen with pauseNeeds, statics, sparks, noAir and
 * halfFireDamage set. It cannot equip gear, be captain or level up. The constructor fixes its
 * stats, then fills the speech lists with robot lines only, since SetupGenericResponses is not
 * called. Five click-sound keys are built last.
 */
using System.Collections.Generic;
using UnityEngine;

public class Robot : Crewmen {

	public Robot() :
			base()
	{
		this.pauseNeeds = true;
		this.race = "robot";
		this.skinColor = "robot";
		this.halfFireDamage = true;
		this.hunger = 999;
		this.hungerOrig = 999;
		this.statics = true;
		this.sparks = true;
		this.noAir = true;
		this.faceString = "robot_head";
		this.facePosition = new Vector2(0, -7);
		this.sleep = 999;
		this.sleepOrig = 999;
		this.bored = 999;
		this.boredOrig = 999;
		this.runSpeed = 1.72f;
		this.isSingleSprite = true;
		this.canEquipGuns = false;
		this.canEquipArmor = false;
		this.canBeCaptain = false;
		this.canLevelUp = false;
		// All four stat slots get 4 here, while canLevelUp is false just above.
		this.setStats(4, 4, 4, 4);
		this.cost = 200;
		this.SetupRobotResponses();
		this.graveString = "graverobot";
		this.clickSound = new List<string>();
		int iii = 0;
		// The prefix is npc_robo, not npc_robot, so the keys are races/npc_robo_select_1 to
		// races/npc_robo_select_5.
		for (iii=0; iii < 5; ++iii)
		{
			this.clickSound.Add( "races/npc_robo_select_" + (iii + 1) );
		}
	}

	/// <summary>
	/// Appends three lines to each situational list and four random lines, and sets the board and
	/// disembark lines. "Error" appears in both the hurt and the stuck lists.
	/// </summary>
	public void SetupRobotResponses()
	{
		this.reponsesHurt.Add("Error");
		this.reponsesHurt.Add("Integrity Compromised");
		this.reponsesHurt.Add("0'//(H");
		this.responsesCommanded.Add("As you command");
		this.responsesCommanded.Add("Affirmative");
		this.responsesCommanded.Add("Beginning Movement Routine");
		this.responsesEquipped.Add("Upgraded");
		this.responsesEquipped.Add("Searching for Drivers");
		this.responsesEquipped.Add("Compatible hardware found");
		this.responsesStuck.Add("Error");
		this.responsesStuck.Add("Divide by 0 error");
		this.responsesStuck.Add("Null Reference Exception");
		this.responsesFull.Add("Inventory: full");
		this.responsesFull.Add("I can't do that");
		this.responsesFull.Add("Inventory: 100%");
		this.responsesRandom.Add("You will be assimilated");
		this.responsesRandom.Add("01110011 01110101 01100011 01101000 00100000 01110010 01101111 01100010 01101111 01110100");
		this.responsesRandom.Add("I had a dream last night.");
		this.responsesRandom.Add("Do I have a father?");
		this.disembarkResponse = "Analyzing planet";
		this.boardResponse = "Loading launch routines";
	}
}
