/*
 * Defines the quad crew race as a Crewmen. It runs faster than the other races here at speed 2,
 * can equip guns but not armor, cannot level up or use stations, and has all stats zeroed. No
 * response setup or grave key is assigned. Four click sounds use a shared, non-race prefix.
 */
using System.Collections.Generic;

public class Quad : Crewmen {

	public Quad() :
			base()
	{
		this.pauseNeeds = true;
		this.race = "dronecopter";
		this.skinColor = "quad";
		this.halfFireDamage = true;
		this.hunger = 999;
		this.hungerOrig = 999;
		this.statics = true;
		this.noAir = true;
		this.sparks = true;
		this.faceString = "quad_run1";
		this.sleep = 999;
		this.sleepOrig = 999;
		this.bored = 999;
		this.boredOrig = 999;
		this.runSpeed = 2f;
		this.isSingleSprite = true;
		this.canEquipGuns = true;
		this.canEquipArmor = false;
		this.canBeCaptain = false;
		this.canLevelUp = false;
		// All four stat slots are set to 0, and canLevelUp is cleared just above.
		this.setStats(0, 0, 0, 0);
		this.cost = 100;
		this.sound = "";
		this.noStationUse = true;
		this.nosrill = true;
		this.clickSound = new List<string>();
		int iii = 0;
		// The prefix ends in 0, so the built keys are races/npc_select_01 to races/npc_select_04.
		for (iii=0; iii < 4; ++iii)
		{
			this.clickSound.Add( "races/npc_select_0" + (iii + 1) );
		}
	}
}
