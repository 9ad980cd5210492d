/*
 * Defines the human crew race as a Crewmen with blood, colour data and a 400 cost. The constructor
 * appends the generic responses and then the human lines. Its click sounds point at three numbered
 * keys built on the human female select prefix.
 */
using System.Collections.Generic;
using UnityEngine;

public class Human : Crewmen {

	public Human() :
			base()
	{
		this.race = "human";
		this.hunger = 85;
		this.hungerOrig = 85;
		this.nosrill = false;
		this.usesBlood = true;
		this.sleep = 180;
		this.sleepOrig = 180;
		this.bored = 160;
		this.boredOrig = 160;
		this.runSpeed = 1.79f;
		this.sound = "human";
		this.useColorData = true;
		this.facePosition = new Vector2(0, -8);
		this.cost = 400;
		// Generic lines must be added before SetupExtraesponses so that each list holds both sets,
		// with the shared lines first.
		this.SetupGenericResponses();
		this.SetupExtraesponses();
		this.graveString = "gravehuman";
		this.clickSound = new List<string>();
		int iii = 0;
		// Only three keys are built here, from races/npc_human_female_select_1 to
		// races/npc_human_female_select_3.
		for (iii=0; iii < 3; ++iii)
		{
			this.clickSound.Add( "races/npc_human_female_select_" + (iii + 1) );
		}
	}

	/// <summary>
	/// Appends rather than replaces, so calling it outside the constructor would duplicate every
	/// line in the lists.
	/// </summary>
	public void SetupExtraesponses()
	{
		this.reponsesHurt.Add("Just a flesh wound");
		this.reponsesHurt.Add("Is that all you got?");
		this.reponsesHurt.Add("I think I lost a tooth");
		this.responsesCommanded.Add("Got it");
		this.responsesCommanded.Add("Yeah Yeah");
		this.responsesCommanded.Add("Yes Sir");
		this.responsesEquipped.Add("Heck yeah");
		this.responsesEquipped.Add("This is my gun. There are many like it, but this one is mine.");
		this.responsesEquipped.Add("Can I open carry this?");
		this.responsesStuck.Add("Welp");
		this.responsesStuck.Add("That didn't work");
		this.responsesStuck.Add("Poop!");
		this.responsesFull.Add("I'm holding something right now");
		this.responsesFull.Add("What should I do with my current item?");
		this.responsesFull.Add("I've already got something boss");
		this.responsesRandom.Add("You smell that?");
		this.responsesRandom.Add("Did I leave the door open?");
		this.responsesRandom.Add("I think I'm going to make it after all!");
		this.responsesRandom.Add("Ever imagine a 3rd dimension?");
		this.disembarkResponse = "That's one small step...";
		this.boardResponse = "I'm glad to be back on the ship";
	}
}
