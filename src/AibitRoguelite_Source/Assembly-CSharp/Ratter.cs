/*
 * Configures a biting rodent enemy in its constructor, hiding the base sprite and drawing it
 * through a CrewSpriteSegment child whose frames come by name from the Futile atlas. Its SmallBite
 * gun is swapped in last and then adjusted.
 */
using UnityEngine;

public class Ratter : Enemy
{
	public Ratter()
	{
		this.usesBlood = true;
		this.debrisAmount = 8;
		this.spriteIsTall = true;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.avoidsLedges = true;
		this.isSingleSprite = true;
		this.health = 8f;
		// This must follow the health assignment so that it captures the starting 8.
		this.hpOriginal = this.health;
		this.runSpeed = 0.8f;
		this.runsAtHalfHealth = true;
		this.quality = 2;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.setSprite("enemy_ratter_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_ratter_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_ratter_shootgun");
		this.singleSprite.setSprite("enemy_ratter_stand");
		this.singleSprite.standing();
		base.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_ratter_run" + num);
		}
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "Small rodents are very common throughout Aibit. They forage the overworld at night, and hide in caves during the day.";
		this.swapGun(new SmallBite());
		// Lowers SmallBite's own cooldownOrig by 5, relative to the value that gun starts with;
		// getGun only refers to this gun after the swapGun on the line above.
		this.getGun().cooldownOrig -= 5f;
	}
}
