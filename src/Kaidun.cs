/*
 * Defines the kaidun crew race as a Crewmen. Its hunger, sleep and boredom values of 160, 280 and
 * 280 are higher than the human ones. The constructor fills the generic responses first, then the
 * kaidun lines, then five click-sound keys.
 */
using System.Collections.Generic;
using UnityEngine;

public class Kaidun : Crewmen {

	public Kaidun() :
			base()
	{
		this.race = "kaidun";
		this.skinColor = "orange";
		this.usesBlood = true;
		// Each need is written twice, to the value and to its ...Orig field, with the same number.
		this.hunger = 160;
		this.hungerOrig = 160;
		this.nosrill = false;
		this.sleep = 280;
		this.sleepOrig = 280;
		this.bored = 280;
		this.boredOrig = 280;
		this.runSpeed = 1.72f;
		this.sound = "kaidun";
		this.useColorData = true;
		this.cost = 400;
		this.facePosition = new Vector2(0, -7);
		// The shared responses go in first; SetupExtraesponses then appends the race lines after
		// them in the same lists.
		this.SetupGenericResponses();
		this.SetupExtraesponses();
		this.graveString = "gravekaidun";
		this.clickSound = new List<string>();
		// Builds the keys races/npc_kaidun_select_1 to races/npc_kaidun_select_5 from a zero-based
		// counter plus one.
		int iii = 0;
		for (iii=0; iii < 5; ++iii)
		{
			this.clickSound.Add( "races/npc_kaidun_select_" + (iii + 1) );
		}
	}

	/// <summary>
	/// Adds three entries to each situational list and four to the random list, along with the
	/// single board and disembark strings.
	/// </summary>
	public void SetupExtraesponses()
	{
		this.reponsesHurt.Add("Father help me!");
		this.reponsesHurt.Add("I will smite you!");
		this.reponsesHurt.Add("Holy Flames!");
		this.responsesCommanded.Add("By the father.");
		this.responsesCommanded.Add("Understood");
		this.responsesCommanded.Add("*clack*");
		this.responsesEquipped.Add("Holy vestments");
		this.responsesEquipped.Add("Do my antenna look big in this?");
		this.responsesEquipped.Add("I'm just glad my thorax fits my gear");
		this.responsesStuck.Add("Why I led this way?");
		this.responsesStuck.Add("My antenna must be broken");
		this.responsesStuck.Add("This doesn't make sense");
		this.responsesFull.Add("My burden is too much");
		this.responsesFull.Add("These claws can't hold any more");
		this.responsesFull.Add("No. I already have an item");
		this.responsesRandom.Add("*clack*");
		this.responsesRandom.Add("I think this place has ants");
		this.responsesRandom.Add("I have this recurring dream of a big foot smashing me");
		this.responsesRandom.Add("*Click*");
		this.disembarkResponse = "A blessing!";
		this.boardResponse = "The father carries us.";
	}
}
