using UnityEngine;

//a status on a crewman or an enemy (poison, goo, slow ...): its icon shows over the actor's health bar, and it counts
//its cooldown down and is complete (its icon gone) when that runs out. What it does to the actor is read by CRactor.updateConditions.
public class StatusCondition : CRobject
{
	public string name;
	public float cooldown;
	public bool complete;

	public bool halfSpeed;
	public bool cantMove;
	public bool slowsAttack;
	public bool adjustsSpeed;
	public float amount;

	//poison: amount of health taken each time conditionCooldown runs out
	public bool isPoison;
	public float conditionCooldown;
	public float conditionCooldownOG;

	public string iconString;
	public string effect;
	public string effectSound;
	public string effectSprite;
	public CRobject visibleEffect;
	public bool posIsBottom;
	public bool posIsMid;

	public StatusCondition()
	{
	}

	public void update()
	{
		if (complete) { return; }
		cooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
		if (cooldown <= 0) {
			complete = true;
			RemoveFromContainer();
		}
	}
}
