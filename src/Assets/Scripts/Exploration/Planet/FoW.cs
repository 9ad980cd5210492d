using UnityEngine;

//a square of the fog of war over one tile of a planet map; revealed squares fade out with runanim
public class FoW : FContainer
{
	private FSprite sprite;

	public FoW()
	{
		sprite = new FSprite("16x16white");
		sprite.color = Color.black;
		AddChild(sprite);
	}

	public void runanim()
	{
		sprite.scale = 0.5f + System.Math.Max(alpha, 0f) / 2f;
	}
}
