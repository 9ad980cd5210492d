/*
 * A screen-wide rift made of two side-by-side sprites. On each update call it fades in, drifts
 * right, wraps each sprite behind the other once it leaves the screen, and shakes vertically. It
 * also occasionally rattles the visible ship.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class TutorialRift : FContainer
{
	private float width;
	private float height;
	private List<CRobject> sprites;
	public bool complete;
	private float cooldown;
	public float movespeed = 6.0f;

	public TutorialRift ()
	{
		this.width = Futile.screen.width;
		this.height = Futile.screen.height;
		this.sprites = new List<CRobject> ();

		CRobject robject = new CRobject ();
		robject.setSprite ("rift");
		// The first sprite is aligned to the screen's left edge, and the second sits directly to
		// its left, so the two tile.
		robject.x = -(this.width/2) + (robject.width/2);
		this.AddChild (robject);

		CRobject cro2 = new CRobject ();
		cro2.setSprite ("rift");
		cro2.x = robject.x - (robject.width / 2) - (cro2.width / 2);
		this.AddChild (cro2);
		this.sprites.Add (robject);
		this.sprites.Add (cro2);
		this.alpha = 0.0f;
	}

	public void update()
	{
		if(this.alpha < 1.0f)
		{
			this.alpha += 0.05f * SettingsManager.modspeed * Time.deltaTime;
		}

		float ys = UnityEngine.Random.Range (-0.02f, 0.02f);
		float yshake = UnityEngine.Random.Range (-0.5f, 0.5f);

		// The shake is cancelled for this frame if it would push the first sprite past the top or
		// bottom of the screen.
		if (this.sprites [0].y + yshake + (this.sprites [0].height / 2) > Futile.screen.halfHeight) {
			yshake = 0.0f;
		} else if (this.sprites [0].y + yshake - (this.sprites [0].height / 2) < -Futile.screen.halfHeight) {
			yshake = 0.0f;
		}

		for(int i = 0; i < this.sprites.Count; i ++)
		{
			// A sprite that has fully left the right edge moves behind the other sprite's left
			// edge. The method then returns, skipping the rest of this frame.
			if (this.sprites [i].x > width / 2 + (this.sprites [i].width / 2)) {
				if (i == 0) {
					this.sprites [i].x = (this.sprites [1].x - (this.sprites [1].width / 2) - (this.sprites [i].width / 2));
				} else {
					this.sprites [i].x = (this.sprites [0].x - (this.sprites [0].width / 2) - (this.sprites [i].width / 2));
				}
				return;
			}

			// big earthquake
			if(!CrewmenManager.getCrewmanByIndex(0).IsTalking() && !ShipManager.getCurrentlyVisibleShip().isBeingRattled && UnityEngine.Random.Range(0,500) == 128)
				ShipManager.getCurrentlyVisibleShip().setAndRattleShip (10.0f);

			this.sprites [i].x += this.movespeed * SettingsManager.modspeed * Time.deltaTime;

			if (i == 0) {
				this.sprites [i].y += yshake;
			} else {
				// The second sprite copies the first sprite's y, so both shake as one.
				this.sprites [i].y = this.sprites [0].y;
			}
		}

		this.cooldown -= 0.1f * SettingsManager.modspeed * Time.deltaTime;
	}

}
