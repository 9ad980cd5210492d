// Part of the stand-in replacement for Futile (draws nothing): facet nodes and sprites, which keep their element and size.
using UnityEngine;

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
	private float _anchorX = 0.5f;
	private float _anchorY = 0.5f;

	public FSprite(string elementName)
	{
		Init(FFacetType.Quad, Futile.atlasManager.GetElementWithName(elementName), 1);
	}

	protected FSprite()
	{
	}

	public Color color { get => _color; set => _color = value; }
	public float anchorX { get => _anchorX; set => _anchorX = value; }
	public float anchorY { get => _anchorY; set => _anchorY = value; }

	// The element's whole (untrimmed) size, placed by the anchor.
	public Rect localRect => ComputeLocalRect();

	// The part of localRect the element's pixels cover (less than localRect when the atlas trimmed it).
	public Rect textureRect
	{
		get
		{
			Rect local = localRect;
			if (_element == null) return local;
			Rect source = _element.sourceRect;
			return new Rect(local.x + source.x, local.y + _element.sourceSize.y - source.y - source.height, source.width, source.height);
		}
	}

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
		return new Rect(0f - _anchorX * size.x, 0f - _anchorY * size.y, size.x, size.y);
	}
}
