// Part of the stand-in replacement for Futile (draws nothing): facet nodes and sprites, which keep their element and size.
using UnityEngine;

/// <summary>
/// Imitates facet types, shaders, facet nodes and sprites, keeping only an element and a size rect;
/// Init stores the element and ignores the facet type and count.
/// </summary>
public class FFacetType
{
	public static readonly FFacetType Quad = new FFacetType("Quad");

	internal readonly string name;

	private FFacetType(string name)
	{
		this.name = name;
	}
}

public class FShader
{
	public static readonly FShader defaultShader = new FShader("Basic");
	public static readonly FShader SolidColored = new FShader("SolidColored");
	public static readonly FShader Additive = new FShader("Additive");

	internal readonly string name;

	private FShader(string name)
	{
		this.name = name;
	}
}

public class FFacetNode : FNode
{
	internal FAtlasElement _element;
	private FShader _shader = FShader.defaultShader;

	protected FFacetNode()
	{
	}

	public FShader shader { get => _shader; set => _shader = value; }

	protected void Init(FFacetType facetType, FAtlasElement element, int numberOfFacetsNeeded)
	{
		_element = element;
	}
}

public class FFacetElementNode : FFacetNode
{
	protected FFacetElementNode()
	{
	}

	public FAtlasElement element { get => _element; set => _element = value; }

	public void SetElementByName(string elementName)
	{
		element = Futile.atlasManager.GetElementWithName(elementName);
	}
}

public class FSprite : FFacetElementNode
{
	private Color _color = Color.white;

	public FSprite(string elementName)
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName(elementName), 1);
	}

	protected FSprite()
	{
	}

	public Color color { get => _color; set => _color = value; }
	// The element's whole (untrimmed) size, centred on the sprite's position.
	public Rect localRect => ComputeLocalRect();

	public float width
	{
		get => scaleX * localRect.width;
		set => scaleX = value / localRect.width;
	}

	public float height
	{
		get => scaleY * localRect.height;
		set => scaleY = value / localRect.height;
	}

	internal virtual Rect ComputeLocalRect()
	{
		Vector2 size = _element == null ? new Vector2(0f, 0f) : _element.sourceSize;
		return new Rect(0f - size.x / 2f, 0f - size.y / 2f, size.x, size.y);
	}
}
