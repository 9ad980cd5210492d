/*
 * Defines the anoa crew race as a Crewmen subclass. Its constructor overwrites the inherited
 * stats, art keys and sound keys, then fills the inherited speech lists. SetupGenericResponses
 * runs before SetupExtraesponses, so in each list the anoa lines come after the shared ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class Anoa : Crewmen {

	public Anoa() :
			base()
	{
		this.race = "anoa";
		this.skinColor = "green";
		this.usesBlood = true;
		// Every need value is paired with an ...Orig field that is given the same number.
		this.hunger = 60;
		this.hungerOrig = 60;
		this.nosrill = false;
		this.sleep = 170;
		this.sleepOrig = 170;
		this.useColorData = true;
		this.bored = 200;
		this.boredOrig = 200;
		this.facePosition = new Vector2(0, -4);
		this.runSpeed = 1.8f;
		this.sound = "anoa";
		this.cost = 400;
		this.clickSound = new List<string>();
		this.graveString = "graveanoa";
		// Builds five click-sound keys numbered from 1, so the names run from
		// races/npc_anoa_select_1 to races/npc_anoa_select_5.
		int iii = 0;
		for (iii=0; iii < 5; ++iii)
		{
			this.clickSound.Add( "races/npc_anoa_select_" + (iii + 1) );
		}

		this.SetupGenericResponses();
		this.SetupExtraesponses();
	}

	/// <summary>
	/// Appends to the inherited lists without clearing them, so a second call would add each line
	/// again. It also sets the single disembark and board lines.
	/// </summary>
	public void SetupExtraesponses()
	{
		this.reponsesHurt.Add("Rawr!");
		this.reponsesHurt.Add("Rrrrrr!!!");
		this.reponsesHurt.Add("Mess with the snake, you get the Bytez!");
		this.responsesCommanded.Add("Guided by the light!");
		this.responsesCommanded.Add("I follow my ancestors hands");
		this.responsesCommanded.Add("I hear and obey");
		this.responsesEquipped.Add("A tool of destruction!");
		this.responsesEquipped.Add("I will liberate many spirits!");
		this.responsesEquipped.Add("For the hunt!");
		this.responsesStuck.Add("Grrr");
		this.responsesStuck.Add("ARRRRRR");
		this.responsesStuck.Add("Rrrr!");
		this.responsesFull.Add("My little hands are full");
		this.responsesFull.Add("The spirits are willing but I'm overburdened");
		this.responsesFull.Add("I can't pick up more");
		this.responsesRandom.Add("I wish my arms were longer");
		this.responsesRandom.Add("My teeth are bigger than yours");
		this.responsesRandom.Add("I could go for some hot mice right about now");
		this.responsesRandom.Add("Where's my copy of 'To Serve Man?'");
		this.disembarkResponse = "The spirits are stirring";
		this.boardResponse = "I rejoin my comrades";
	}
}
