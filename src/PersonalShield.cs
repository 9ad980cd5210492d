/*
 * Draws a personal shield that trails a followed container. It uses three visuals: an orb (the
 * object itself), a halo drawn behind it, and a flash drawn in front of the target. Update must be
 * called each frame with the target; it moves, reparents, flickers and regenerates the shield.
 * GotHit lights the flash and delays regeneration, and Clear detaches every visual.
 */
using UnityEngine;

public class PersonalShield : CRobject {

	public float health = 8;
	/// <summary>
	/// prevPos holds the target's position from the previous Update, so the orb is drawn one update
	/// behind the target.
	/// </summary>
	private Vector2 prevPos;
	private Vector2 prevThispos;
	public float cooldown = 45;
	private CRobject halo;
	private FSprite flash;

	public PersonalShield() :
			base()
	{
		this.setSprite("shld_orb");
		this.halo = new CRobject();
		this.halo.setSprite("shld_halo");
		this.flash = new FSprite("shld_shld");
		this.flash.alpha = 0.0f;
	}

	public void Update(FContainer tofollow)
	{
		// The orb's old position is captured before the orb moves, so the halo and flash placed
		// below trail the orb by one more update.
		this.prevThispos = this.GetPosition();
		this.SetPosition(this.prevPos);
		this.prevPos = tofollow.GetPosition();
		if (this.flash.alpha > 0)
		{
			this.flash.alpha -=
				(0.025f)*(SettingsManager.modspeed)*(( Time.deltaTime ));
		}

		// When the target has no container, the method returns here, after the positions and fade
		// are updated but before reparenting, flicker, the halo and regeneration.
		if (tofollow.container == null)
		{
			return;
		}

		// This runs when the target changes parent. Orb and halo are both sent to the back, the
		// halo last so it sits behind the orb; the flash goes to the front.
		if (tofollow.container != this.container)
		{
			tofollow.container.AddChild(this);
			this.sortZ = 0.1f;
			this.MoveToBack();
			tofollow.container.AddChild(this.halo);
			this.halo.sortZ = this.sortZ+(0.1f);
			this.halo.MoveToBack();
			tofollow.container.AddChild(this.flash);
			this.flash.sortZ = tofollow.sortZ+(0.1f);
			this.flash.MoveToFront();
		}

		if (this.health > 0)
		{
			// The integer overload of Range excludes the maximum, so this has a 1 in 100 chance on
			// each update while health is positive.
			if (( (int)UnityEngine.Random.Range(0, 100) ) == 1)
			{
				this.flash.alpha += ( UnityEngine.Random.Range(0.001f, 0.5f) );
			}
		}

		// Halo opacity scales with health. At the default health of 8 it is 0.01 plus a random
		// value between 0.2 and 0.8.
		this.halo.alpha = 0.01f +
				( UnityEngine.Random.Range((this.health/4)*(0.1f), this.health*(0.1f)) );
		this.halo.SetPosition(this.prevThispos);
		this.flash.SetPosition(this.halo.position());
		// Regeneration: cooldown loses 0.1 per update. From 45 that takes about 450 updates; after
		// that health gains 0.4 about every 100 updates until it reaches 10. For example, 8
		// reaches 10 after five gains.
		if (this.health < 10)
		{
			this.cooldown -= 0.1f;
			if (this.cooldown <= 0)
			{
				this.health += 0.4f;
				this.cooldown = 10;
			}
		}
	}

	public void Clear()
	{
		this.flash.RemoveFromContainer();
		this.halo.RemoveAllChildren();
		this.halo.RemoveFromContainer();
		this.RemoveAllChildren();
		this.RemoveFromContainer();
	}

	/// <summary>
	/// Health is not changed here. A hit on a shield that still has health restarts the
	/// regeneration wait at 30, about 300 updates, and sets the flash fully opaque so Update fades
	/// it.
	/// </summary>
	public void GotHit()
	{
		if (this.health > 0)
		{
			this.cooldown = 30;
			this.flash.alpha = 1;
		}
	}
}
