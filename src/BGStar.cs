/*
 * Builds one randomly chosen background sprite (a star, a star cloud, an asteroid or a nebula) and
 * moves it each frame relative to a marker. One of generateRandomAsteroid, GenerateRandomNebula or
 * setupRandomStar picks the sprite, the opacity or scale, and multiplayerSpeed, a per-object speed
 * value read elsewhere. follow places the sprite from the offset between two map positions, fades
 * it in and out, and lazily adds an additive glow copy of the sprite behind it.
 */
using UnityEngine;

public class BGStar : CRobject
{
	public float multiplayerSpeed = 30;
	
	public float prevSpeed;
	public bool tracksShipmarker;
	private FSprite additive;
	public BGStar() : base()
	{
		
	}
	/// <summary>
	/// Unity's integer Random.Range excludes its upper bound, so i is 0..95: bucket one covers
	/// 0..16 (17 values), the last covers 81..95 (15), and the others 16 each. Each bucket fixes a
	/// sprite and a base speed of 36 to 46, and 0..9 is then added.
	/// </summary>
	public void generateRandomAsteroid()
	{
		int i = UnityEngine.Random.Range(0,16*6);
		string sprite = "stars_asteroid1";
		if(i <= 16)
		{
			multiplayerSpeed = 40;
			setSprite(sprite);
		}
		else if(i > 16 && i <= 32)
		{
			sprite = "stars_asteroid2";
			multiplayerSpeed = 42;
			setSprite(sprite);
		}
		else if(i > 32 && i <= 48)
		{
			sprite = "stars_asteroid3";
			multiplayerSpeed = 44;
			setSprite(sprite);
		}
		else if(i > 48 && i <= 64)
		{
			sprite = "stars_asteroid4";
			multiplayerSpeed = 46;
			setSprite(sprite);
		}
		else if(i > 64 && i <= 80)
		{
			sprite = "stars_asteroid5";
			multiplayerSpeed = 38;
			setSprite(sprite);
		}
		else if(i > 80 && i <= 96)
		{
			sprite = "stars_asteroid6";
			multiplayerSpeed = 36;
			setSprite(sprite);
		}
		multiplayerSpeed += UnityEngine.Random.Range(0,10);
		// Each axis flips independently: a roll of 51..99 keeps the scale at 1 and a roll of 0..50
		// mirrors it to -1, so the same sprite can appear in four orientations.
		int j = UnityEngine.Random.Range(0,100);
		int k = UnityEngine.Random.Range(0,100);
		if(j > 50)
		{
			j = 1;
		}
		else
		{
			j = -1;
		}
		if(k > 50)
		{
			k = 1;
		}
		else
		{
			k = -1;
		}
		scaleX = j;
		scaleY = k;
	}
	/// <summary>
	/// Same scheme as the asteroids over ten buckets (i is 0..159). Higher-numbered nebulae get a
	/// lower base speed (46 down to 28) and a lower alpha (0.9 down to 0.05).
	/// </summary>
	public void GenerateRandomNebula()
	{
		int i = UnityEngine.Random.Range(0,16*10);
		string sprite = "nebula1";
		if(i <= 16)
		{
			multiplayerSpeed = 46;
			setSprite(sprite);
			alpha = 0.9f;
		}
		else if(i > 16 && i <= 32)
		{
			sprite = "nebula2";
			multiplayerSpeed = 44;
			setSprite(sprite);
			alpha = 0.8f;
		}
		else if(i > 32 && i <= 48)
		{
			sprite = "nebula3";
			multiplayerSpeed = 42;
			setSprite(sprite);
			alpha = 0.7f;
		}
		else if(i > 48 && i <= 64)
		{
			sprite = "nebula4";
			multiplayerSpeed = 40;
			setSprite(sprite);
			alpha = 0.6f;
		}
		else if(i > 64 && i <= 80)
		{
			sprite = "nebula5";
			multiplayerSpeed = 38;
			setSprite(sprite);
			alpha = 0.5f;
		}
		else if(i > 80 && i <= 96)
		{
			sprite = "nebula6";
			multiplayerSpeed = 36;
			setSprite(sprite);
			alpha = 0.4f;
		}
		else if(i > 96 && i <= 112)
		{
			sprite = "nebula7";
			multiplayerSpeed = 34;
			setSprite(sprite);
			alpha = 0.3f;
		}
		else if(i > 112 && i <= 128)
		{
			sprite = "nebula8";
			multiplayerSpeed = 32;
			setSprite(sprite);
			alpha = 0.2f;
		}
		else if(i > 128 && i <= 144)
		{
			sprite = "nebula9";
			multiplayerSpeed = 30;
			setSprite(sprite);
			alpha = 0.1f;
		}
		else if(i > 144 && i <= 160)
		{
			sprite = "nebula10";
			multiplayerSpeed = 28;
			setSprite(sprite);
			alpha = 0.05f;
		}
		multiplayerSpeed += UnityEngine.Random.Range(0,10);
		int j = UnityEngine.Random.Range(0,100);
		int k = UnityEngine.Random.Range(0,100);
		if(j > 50)
		{
			j = 1;
		}
		else
		{
			j = -1;
		}
		if(k > 50)
		{
			k = 1;
		}
		else
		{
			k = -1;
		}
		scaleX = j;
		scaleY = k;
	}
	/// <summary>
	/// The object sits 16 units per unit of distance between system and marker. For example, system
	/// (10,5) and marker (8,4) place it at (32,16). Beyond 64 units it is hidden and nothing else
	/// is updated.
	/// </summary>
	public void follow(Vector2 marker, Vector2 system)
	{
		float distance = Vector2.Distance(marker,system);
		// This is measured before x and y are reassigned below, so the on-screen check uses the
		// position from the previous call.
		float mydistance = Vector2.Distance(GetPosition(),Vector2.zero);
		if(distance > 64)
		{
			if(alpha > 0)
			{
				alpha = 0;
			}
			return;
		}
		// The glow is created on the first call that gets past the distance check, using the
		// sprite already set by one of the setup methods.
		if(additive == null)
		{
			additive = new FSprite(spriteString);
			AddChild(additive);
			additive.scale = 1.1f;
			additive.alpha = 0.25f;
			additive.shader = FShader.Additive;
			additive.MoveToBack();
		}
		float diffX =system.x - marker.x;
		float diffY =system.y - marker.y;
		diffX = diffX*16;
		diffY = diffY*16;
		x = diffX;
		y = diffY;
		if(container != null)
		{
			// Counter-rotates against the parent container so the sprite keeps its screen
			// orientation while the container turns.
			if(container.rotation != 0 && container.rotation != rotation*-1)
			{
				rotation = container.rotation*-1;
				
			}
		}
		// Within screen width plus half the sprite width from the origin, opacity climbs 0.01 ×
		// modspeed × deltaTime per call. Farther out, it drops to 0 and the glow flicker is
		// skipped.
		if(alpha < 1 && mydistance < Futile.screen.width+(width/2))
		{
			alpha += 0.01f*SettingsManager.modspeed*Time.deltaTime;
		}
		else if(alpha > 0 && mydistance > (Futile.screen.width+(width/2)))
		{
			alpha = 0;
			return;
		}
		// The glow flickers by up to ±0.01 per call and is clamped to 0.15..0.25.
		additive.alpha += UnityEngine.Random.Range(-0.01f,0.01f);
		if(additive.alpha < 0.15f)
		{
			additive.alpha = 0.15f;
		}
		else if(additive.alpha > 0.25f)
		{
			additive.alpha = 0.25f;
		}
	}
	/// <summary>
	/// Rolls 0..99. Rolls 0, 1 and 2 return early with their own sprite and speed. Every other roll
	/// adds speedmod to the current multiplayerSpeed (30 unless already changed). For example, a
	/// medium star gets 30 + 2 + 5 + 0.01..0.2, which is about 37.1.
	/// </summary>
	public void setupRandomStar()
	{
		int i = UnityEngine.Random.Range(0,100);
		string sprite = "stars_tinywhite";
		float speedmod = 2;
			if(i==0)
			{
				sprite = "stars_tinyblue";
				multiplayerSpeed = 45;
				setSprite(sprite);
				sortZ = 1;
				setColor(UnityEngine.Color.gray);
				scaleX = 2;
				scaleY = 2;
				return;
			}
			else if(i==1)
			{
				// j is 0..2, giving cloud sprites 10 to 12.
				int j = UnityEngine.Random.Range(0,3);
				if(j > 2)
				{
					j = 2;
				}
				j +=10;
				sprite = "stars_cloud"+j;
				multiplayerSpeed = 60;
				setSprite(sprite);
				setBaseAlpha(0.15f);
				return;
			}
			else if(i == 2)
			{
				if(UnityEngine.Random.Range(0,100) > 50)
				{
				//asteroid
					sprite = "stars_asteroid";
					multiplayerSpeed = 300;
					if(UnityEngine.Random.Range(0,100) > 50)
					{
						scaleY = -1;
					}
					setSprite(sprite);
				}
				else
				{
					sprite = "stars_tinyblue";
					multiplayerSpeed = 45;
					setSprite(sprite);
					sortZ = 1;
					setColor(UnityEngine.Color.gray);
					scaleX = 2;
					scaleY = 2;
				}
				return;
				
			}
			else if(i > 2 && i < 80)
			{
			//normal
				sprite = "stars_";
				if(UnityEngine.Random.Range(0,100) < 50)
				{
					sprite = sprite + "tinyblue";
				}
				else
				{
					sprite = sprite + "tinywhite";
				}
			}
			else if(i >=80 && i < 96)
			{
				sprite = "stars_";
				speedmod+=5;
				if(UnityEngine.Random.Range(0,100) > 50)
				{
					sprite = sprite + "medium";
				}
				else
				{
					sprite = sprite + "medium2";
				}
				//medium star
			}
			else if(i >= 96 && i < 98)
			{
				sprite = "stars_big";
				speedmod+=10;
				//big star
			}
			else if(i >= 98)
			{
				sprite = "stars_huge";
				speedmod+=15;
				//huge star
			}
			speedmod+=UnityEngine.Random.Range(0.01f,0.2f);
			multiplayerSpeed += speedmod;
			// On a roll of 81..99 (19 of 100), the base sprite becomes a faint cloud with base
			// alpha 0.1 and the chosen star is added as a child on top. The cloud index is 1..9.
			if(UnityEngine.Random.Range(0,100) > 80)
			{
				int j = UnityEngine.Random.Range(0,9);
				j++;
				if(j > 9)
				{
					j = 9;
				}
				setSprite("stars_cloud"+j);
				setBaseAlpha(0.1f);
				FSprite s = new FSprite(sprite);
				AddChild(s);
			}
			else
			{
				setSprite(sprite);
			}
	}
}
