/*
 * Defines the kursha crew race as a Crewmen with blood, colour data and a 400 cost. Unlike the
 * human, anoa and kaidun constructors, this one never calls SetupGenericResponses, so its speech
 * lists hold only the kursha lines. Five click-sound keys are built at the end.
 */
using System.Collections.Generic;
using UnityEngine;

public class Kursha : Crewmen {

	public Kursha() :
			base()
	{
		this.race = "kursha";
		this.skinColor = "red";
		this.hunger = 110;
		this.hungerOrig = 110;
		this.usesBlood = true;
		this.nosrill = false;
		this.sleep = 240;
		this.sleepOrig = 240;
		this.bored = 130;
		this.boredOrig = 130;
		this.useColorData = true;
		this.facePosition = new Vector2(0, -7);
		this.cost = 400;
		this.runSpeed = 1.79f;
		this.sound = "kursha";
		// Only the race lines are added here, because no generic setup call comes before this one.
		this.SetupExtraesponses();
		this.graveString = "gravekursha";
		this.clickSound = new List<string>();
		// Counts 0 to 4 and appends iii+1, producing races/npc_kursha_select_1 through
		// races/npc_kursha_select_5.
		int iii = 0;
		for (iii=0; iii < 5; ++iii)
		{
			this.clickSound.Add( "races/npc_kursha_select_" + (iii + 1) );
		}
	}

	/// <summary>
	/// Appends three lines per situational list and four random ones. The first random line keeps a
	/// leading space as written.
	/// </summary>
	public void SetupExtraesponses()
	{
		this.reponsesHurt.Add("You will die");
		this.reponsesHurt.Add("I will rip your limbs off");
		this.reponsesHurt.Add("That'll grow back");
		this.responsesCommanded.Add("Ok.");
		this.responsesCommanded.Add("...");
		this.responsesCommanded.Add("I'm going");
		this.responsesEquipped.Add("This fits");
		this.responsesEquipped.Add("Seems ok");
		this.responsesEquipped.Add("Alright");
		this.responsesStuck.Add("This was a poor choice");
		this.responsesStuck.Add("Doesn't work");
		this.responsesStuck.Add("Hm");
		this.responsesFull.Add("I already have full tendrils");
		this.responsesFull.Add("Why would you ask me to carry more");
		this.responsesFull.Add("I already have enough to carry");
		this.responsesRandom.Add(" This fleet is circling the drain I tell you!");
		this.responsesRandom.Add("I'm more intelligent than you");
		this.responsesRandom.Add("It's hard being this superior");
		this.responsesRandom.Add("Sushi anyone?");
		this.disembarkResponse = "My ancestors conquered this place";
		this.boardResponse = "Your ship is now improved by my presence";
	}
}
