/*
 * Defines the suna crew race as a single-sprite Crewmen with blood and doubleFireDamage set. The
 * constructor sets stats, the head sprite and the grave key, then appends the generic responses
 * followed by the suna lines. Unlike the other races here, it assigns no clickSound list, so that
 * field keeps whatever the base constructor gave it.
 */
using UnityEngine;

public class Suna : Crewmen {

	public Suna() :
			base()
	{
		this.race = "suna";
		this.skinColor = "suna";
		this.usesBlood = true;
		// This is the only race in this document with doubleFireDamage set; several machine races
		// set halfFireDamage instead.
		this.doubleFireDamage = true;
		this.isSingleSprite = true;
		this.faceString = "suna_head";
		this.facePosition = new Vector2(0, -8);
		this.hunger = 280;
		this.hungerOrig = 280;
		this.nosrill = false;
		this.sleep = 999;
		this.sleepOrig = 999;
		this.bored = 65;
		this.boredOrig = 65;
		this.runSpeed = 1.8f;
		// The sound key reuses the kursha value rather than a suna-specific one.
		this.sound = "kursha";
		this.graveString = "gravesuna";
		// SetupGenericResponses must run before SetupExtraesponses so the shared lines come first;
		// the cost assignment between them does not affect the lists.
		this.SetupGenericResponses();
		this.cost = 400;
		this.SetupExtraesponses();
	}

	/// <summary>
	/// Appends three lines to each situational list and nine to the random list, more than any
	/// other race here, then sets the disembark and board lines.
	/// </summary>
	public void SetupExtraesponses()
	{
		this.reponsesHurt.Add("I'm sorry");
		this.reponsesHurt.Add("Why must this happen");
		this.reponsesHurt.Add("Can't we be friends?");
		this.responsesCommanded.Add("Of course!");
		this.responsesCommanded.Add("Off I go");
		this.responsesCommanded.Add("I'm excited!");
		this.responsesEquipped.Add("Thank you!");
		this.responsesEquipped.Add("This is great!");
		this.responsesEquipped.Add("Love it!");
		this.responsesStuck.Add("We all make mistakes");
		this.responsesStuck.Add("I'll need to try again");
		this.responsesStuck.Add("That didn't seem to work out");
		this.responsesFull.Add("I have no more room for items");
		this.responsesFull.Add("Please allow me to drop off the item I already have first");
		this.responsesFull.Add("I'd love to but I already have an item");
		this.responsesRandom.Add("I'd love to pollinate somewhere in this area");
		this.responsesRandom.Add("Humans are also plants. They're human Beans! Get it?");
		this.responsesRandom.Add("Sometimes I get scared of intelligent meat");
		this.responsesRandom.Add("I've taken a lichen to you. HA!");
		this.responsesRandom.Add("Oh my gourd!");
		this.responsesRandom.Add("I'm feeling beet. Haw!");
		this.responsesRandom.Add("I have hands so I must be a palm tree. Har har!");
		this.responsesRandom.Add("I'm so corny. Get it?");
		this.responsesRandom.Add("How many tickles for a Kursha? Ten-tickles!");
		this.disembarkResponse = "New soil!";
		this.boardResponse = "Ships are cold";
	}
}
