/*
 * Configures a drifting, fragile enemy whose speed and direction are randomised per instance in
 * the constructor. It is drawn through a hidden base sprite and a CrewSpriteSegment child and
 * armed with a SmallBite whose cooldownOrig is cut by 4.
 */
using System;
using UnityEngine;

public class Wisp : Enemy
{
	public Wisp()
	{
		this.spriteIsTall = false;
		this.canMove = true;
		this.canChase = true;
		this.fliesIdle = true;
		this.defiesGravity = true;
		this.bouncesOnWalls = true;
		this.isSingleSprite = true;
		this.health = 0.8f;
		this.hpOriginal = this.health;
		this.runSpeed = 0.2f;
		// The float overload of Random.Range includes both ends, so runSpeed lands between 0.2 and
		// 0.4.
		this.runSpeed += UnityEngine.Random.Range(0f, 0.2f);
		this.swapsAnger = true;
		this.idlesWithRunAnim = true;
		this.idleCooldown = 15;
		this.miscFloat = 0.02f;
		this.quality = 2;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.setSprite("enemy_wisp_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_wisp_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_wisp_standshoot");
		this.singleSprite.setSprite("enemy_wisp_stand");
		this.singleSprite.standing();
		base.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_wisp_run" + num);
		}
		// Values 51 to 99 choose moveForward and 0 to 50 choose moveBackward, a 49 to 51 split.
		if (UnityEngine.Random.Range(0, 100) > 50)
		{
			this.moveForward = true;
		}
		else
		{
			this.moveBackward = true;
		}
		this.Awareness = 64f;
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.swapGun(new SmallBite());
		this.getGun().cooldownOrig -= 4f;
		this.detailString = "Semi-intelligent wisps. They seek suitable plots of land to plant themselves into, losing all thought.";
	}
}
