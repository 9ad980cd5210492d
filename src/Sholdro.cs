/*
 * Defines the sholdro crew race as a single-sprite Crewmen with pauseNeeds, statics and blinks
 * set. It cannot equip armor or guns. The constructor adds only the generic responses and three
 * click sounds, then sets its own disembark and board lines.
 */
using System.Collections.Generic;
using UnityEngine;

public class Sholdro : Crewmen {

	public Sholdro() :
			base()
	{
		this.race = "sholdro";
		this.skinColor = "sholdro";
		this.pauseNeeds = true;
		this.hunger = 999;
		this.hungerOrig = 999;
		this.facePosition = new Vector2(0, -2);
		this.statics = true;
		this.faceString = "sholdro_head";
		this.sleep = 920;
		this.sleepOrig = 920;
		this.bored = 920;
		this.boredOrig = 920;
		this.runSpeed = 1.72f;
		this.isSingleSprite = true;
		this.canEquipArmor = false;
		this.canEquipGuns = false;
		// The shared lines are the only list entries for this race, since no sholdro-specific
		// setup method is called.
		this.SetupGenericResponses();
		this.blinks = true;
		this.cost = 200;
		this.graveString = "gravesholdro";
		this.clickSound = new List<string>();
		int iii = 0;
		// Builds three keys, races/npc_sholdro_select_1 to races/npc_sholdro_select_3.
		for (iii=0; iii < 3; ++iii)
		{
			this.clickSound.Add( "races/npc_sholdro_select_" + (iii + 1) );
		}

		this.disembarkResponse = "Energy....";
		this.boardResponse = "The ships aura is very inviting.";
	}
}
