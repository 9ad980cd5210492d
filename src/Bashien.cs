/*
 * Defines the bashien crew race as a single-sprite Crewmen that cannot equip armor. Its
 * constructor sets stats, the head sprite and the grave key, then appends the shared responses
 * followed by the bashien ones. After that it builds four click-sound keys and sets the disembark
 * and board lines.
 */
using System.Collections.Generic;
using UnityEngine;

public class Bashien : Crewmen {

	public Bashien() :
			base()
	{
		this.race = "bashien";
		this.skinColor = "bashien";
		this.usesBlood = true;
		this.nosrill = true;
		this.hunger = 100;
		this.hungerOrig = 100;
		this.sleep = 190;
		this.sleepOrig = 190;
		this.bored = 170;
		this.boredOrig = 170;
		this.faceString = "bashien_head";
		this.runSpeed = 1.74f;
		this.isSingleSprite = true;
		this.canEquipArmor = false;
		this.facePosition = new Vector2(0, -8);
		this.cost = 300;
		// Order matters for list contents: the generic lines are added first and the race lines
		// from SetupResponses after them.
		this.SetupGenericResponses();
		this.SetupResponses();
		this.graveString = "gravebashien";
		this.clickSound = new List<string>();
		// The loop runs for 0 to 3 and appends iii+1, giving the keys races/npc_bashien_select_1
		// through races/npc_bashien_select_4.
		int lll = 0;
		for (lll=0; lll < 4; ++lll)
		{
			this.clickSound.Add( "races/npc_bashien_select_" + (lll + 1) );
		}

		this.disembarkResponse = "I smell money";
		this.boardResponse = "I'm ready to go sell something";
	}

	/// <summary>
	/// Adds three lines to each of the hurt, commanded, equipped, stuck and full lists and four
	/// random lines; it only appends and never clears the lists.
	/// </summary>
	public void SetupResponses()
	{
		this.reponsesHurt.Add("Owie");
		this.reponsesHurt.Add("I resent that");
		this.reponsesHurt.Add("If I get my claws on you...");
		this.responsesCommanded.Add("Great!");
		this.responsesCommanded.Add("Really? I'm sleepy");
		this.responsesCommanded.Add("I'll get there");
		this.responsesEquipped.Add("Sweet");
		this.responsesEquipped.Add("Terrific!");
		this.responsesEquipped.Add("Do I need this?");
		this.responsesStuck.Add("Rock and a hard place");
		this.responsesStuck.Add("This is all wrong");
		this.responsesStuck.Add("Grrrrr");
		this.responsesFull.Add("My mitts are full");
		this.responsesFull.Add("I can't carry that Davey");
		this.responsesFull.Add("I'm too full!");
		this.responsesRandom.Add("This one's just right!");
		this.responsesRandom.Add("I personally knew Fuzzy Wuzzy");
		this.responsesRandom.Add("I need to sharpen my claws");
		this.responsesRandom.Add("There's something strange about this place");
	}
}
