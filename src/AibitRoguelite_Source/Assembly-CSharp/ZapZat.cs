/*
 * Configures a satellite enemy armed with an OldLasGun that is reshaped after swapGun: one-handed,
 * drawn with the blankgun atlas element, recharging at a rate of 0.001, and with cooldownOrig 6.
 * The body is a CrewSpriteSegment child, with the base sprite hidden.
 */
using UnityEngine;

public class ZapZat : Enemy
{
	public ZapZat()
	{
		this.debrisAmount = 6;
		this.spriteIsTall = false;
		this.moveBackward = true;
		this.bouncesOnWalls = true;
		this.canMove = true;
		this.canShoot = true;
		this.avoidsLedges = true;
		this.isSingleSprite = true;
		this.health = 2f;
		this.hpOriginal = this.health;
		this.runSpeed = 0.4f;
		this.statics = true;
		this.attackStandCooldown = 2f;
		this.attackStandCooldownOG = 2f;
		this.setSprite("enemy_zapzat_stand");
		this.setIsVisible(false);
		this.singleSprite = new CrewSpriteSegment();
		this.singleSprite.stand = Futile.atlasManager.GetElementWithName("enemy_zapzat_stand");
		this.singleSprite.shootgun = Futile.atlasManager.GetElementWithName("enemy_zapzat_standshoot");
		this.singleSprite.setSprite("enemy_zapzat_stand");
		this.singleSprite.standing();
		base.AddChild(this.singleSprite);
		this.singleSprite.run = new FAtlasElement[6];
		for (int i = 0; i < 6; i++)
		{
			int num = i + 1;
			this.singleSprite.run[i] = Futile.atlasManager.GetElementWithName("enemy_zapzat_run" + num);
		}
		this.healthbar.y = this.height / 2f + 1f + this.healthbar.height / 2f;
		this.detailString = "An advanced satellite .";
		this.swapGun(new OldLasGun());
		// isOneHanded and isTwoHanded are set as a pair so that they do not contradict each other
		// here.
		this.getGun().isOneHanded = true;
		this.getGun().isTwoHanded = false;
		// Replaces the gun's drawn element with the blankgun frame from the atlas.
		this.getGun().element = Futile.atlasManager.GetElementWithName("blankgun");
		this.getGun().recharges = true;
		this.getGun().rechargeRate = 0.001f;
		this.getGun().cooldownOrig = 6f;
	}
}
