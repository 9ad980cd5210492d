// Part of the stand-in replacement for Futile (draws nothing): the scene-graph node, its transform and its update listeners.
using System;
using UnityEngine;

/// <summary>
/// Keeps a node's transform, visibility, sortZ, container link and update listeners; coordinate
/// conversions compose local matrices up the container chain, and listeners reach Futile.instance
/// only while the node is on the stage.
/// </summary>
public class FNode
{
	private float _x;
	private float _y;
	private float _scaleX = 1f;
	private float _scaleY = 1f;
	private float _rotation;
	private float _alpha = 1f;
	private bool _isVisible = true;
	private float _sortZ;
	internal FContainer _container;
	internal bool onStage;
	private Futile.FutileUpdateDelegate updateDelegate;
	private Futile.FutileUpdateDelegate fixedUpdateDelegate;

	public FNode()
	{
	}

	public float x { get => _x; set => _x = value; }
	public float y { get => _y; set => _y = value; }
	public float scaleX { get => _scaleX; set => _scaleX = value; }
	public float scaleY { get => _scaleY; set => _scaleY = value; }
	public float scale { get => _scaleX; set => _scaleX = _scaleY = value; }

	// Degrees, clockwise.
	public float rotation { get => _rotation; set => _rotation = value; }

	public float alpha { get => _alpha; set => _alpha = Math.Max(0f, Math.Min(1f, value)); }
	public bool isVisible { get => _isVisible; set => _isVisible = value; }

	public float sortZ
	{
		get => _sortZ;
		set
		{
			if (_sortZ == value) return;
			_sortZ = value;
			_container?.ChildOrderChanged();
		}
	}

	public FContainer container => _container;

	public Vector2 GetPosition() => new Vector2(_x, _y);

	public void SetPosition(Vector2 position)
	{
		_x = position.x;
		_y = position.y;
	}

	public void SetPosition(float x, float y)
	{
		_x = x;
		_y = y;
	}

	public void MoveToFront() => _container?.MoveChild(this, true);
	public void MoveToBack() => _container?.MoveChild(this, false);
	public void RemoveFromContainer() => _container?.RemoveChild(this);

	public void Redraw(bool shouldForceDirty, bool shouldUpdateDepth)
	{
	}

	// A hidden node has zero scale, so its matrix has no inverse and points converted into it come out NaN.
	internal FMatrix localMatrix => FMatrix.Make(_x, _y, _isVisible ? _scaleX : 0f, _isVisible ? _scaleY : 0f, _rotation);

	internal FMatrix concatenatedMatrix
	{
		get
		{
			FMatrix matrix = localMatrix;
			for (FNode node = _container; node != null; node = node._container) matrix = node.localMatrix.Concat(matrix);
			return matrix;
		}
	}

	public Vector2 LocalToGlobal(Vector2 localVector) => concatenatedMatrix.Transform(localVector);
	public Vector2 GlobalToLocal(Vector2 globalVector) => concatenatedMatrix.Inverse().Transform(globalVector);
	public Vector2 LocalToOther(Vector2 localVector, FNode otherNode) => otherNode.GlobalToLocal(LocalToGlobal(localVector));
	public Vector2 OtherToLocal(FNode otherNode, Vector2 otherVector) => GlobalToLocal(otherNode.LocalToGlobal(otherVector));

	public Vector2 GetLocalMousePosition()
	{
		Vector2 pixels = Input.mousePosition;
		return GlobalToLocal(Futile.screen == null ? pixels : Futile.screen.ScreenToStage(pixels));
	}

	// Listeners take effect only while the node is on the stage.
	public void ListenForUpdate(Futile.FutileUpdateDelegate handleUpdateCallback)
	{
		RemoveListenForUpdate();
		updateDelegate = handleUpdateCallback;
		if (onStage) Futile.instance?.updateListeners.Add(updateDelegate);
	}

	public void RemoveListenForUpdate()
	{
		if (onStage && updateDelegate != null) Futile.instance?.updateListeners.Remove(updateDelegate);
		updateDelegate = null;
	}

	public void ListenForFixedUpdate(Futile.FutileUpdateDelegate handleFixedUpdateCallback)
	{
		RemoveListenForFixedUpdate();
		fixedUpdateDelegate = handleFixedUpdateCallback;
		if (onStage) Futile.instance?.fixedUpdateListeners.Add(fixedUpdateDelegate);
	}

	public void RemoveListenForFixedUpdate()
	{
		if (onStage && fixedUpdateDelegate != null) Futile.instance?.fixedUpdateListeners.Remove(fixedUpdateDelegate);
		fixedUpdateDelegate = null;
	}

	internal virtual void SetOnStage(bool value)
	{
		if (onStage == value) return;
		onStage = value;
		Futile futile = Futile.instance;
		if (futile == null) return;
		if (updateDelegate != null)
		{
			if (value) futile.updateListeners.Add(updateDelegate);
			else futile.updateListeners.Remove(updateDelegate);
		}
		if (fixedUpdateDelegate != null)
		{
			if (value) futile.fixedUpdateListeners.Add(fixedUpdateDelegate);
			else futile.fixedUpdateListeners.Remove(fixedUpdateDelegate);
		}
	}

	// This game's copy of Futile had the palette on FNode.
	public Color HexToColor(string hex) => RXColors.HexToColor(hex);
	public string DBblack() => RXColors.DBblack();
	public string DBpurple() => RXColors.DBpurple();
	public string DBnavy() => RXColors.DBnavy();
	public string DBdarkgrey() => RXColors.DBdarkgrey();
	public string DBbrown() => RXColors.DBbrown();
	public string DBgreen() => RXColors.DBgreen();
	public string DBred() => RXColors.DBred();
	public string DBmedgrey() => RXColors.DBmedgrey();
	public string DBblue() => RXColors.DBblue();
	public string DBlightgrey() => RXColors.DBlightgrey();
	public string DBlime() => RXColors.DBlime();
	public string DBcyan() => RXColors.DBcyan();
	public string DByellow() => RXColors.DByellow();
	public string DBwhite() => RXColors.DBwhite();
}

// Affine 2D transform: (x, y) -> (a*x + c*y + tx, b*x + d*y + ty).
internal struct FMatrix
{
	private float a, b, c, d, tx, ty;

	internal static FMatrix Make(float x, float y, float scaleX, float scaleY, float rotationDegrees)
	{
		double radians = -rotationDegrees * Math.PI / 180.0;
		float sin = (float)Math.Sin(radians);
		float cos = (float)Math.Cos(radians);
		return new FMatrix { a = scaleX * cos, b = scaleX * sin, c = -scaleY * sin, d = scaleY * cos, tx = x, ty = y };
	}

	// This matrix applied after `inner`.
	internal FMatrix Concat(FMatrix inner)
	{
		return new FMatrix
		{
			a = a * inner.a + c * inner.b,
			b = b * inner.a + d * inner.b,
			c = a * inner.c + c * inner.d,
			d = b * inner.c + d * inner.d,
			tx = a * inner.tx + c * inner.ty + tx,
			ty = b * inner.tx + d * inner.ty + ty,
		};
	}

	internal FMatrix Inverse()
	{
		float det = a * d - b * c;
		return new FMatrix { a = d / det, b = -b / det, c = -c / det, d = a / det, tx = (c * ty - d * tx) / det, ty = (b * tx - a * ty) / det };
	}

	internal Vector2 Transform(Vector2 v) => new Vector2(a * v.x + c * v.y + tx, b * v.x + d * v.y + ty);
}
