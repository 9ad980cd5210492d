// Part of the stand-in replacement for Futile (draws nothing): containers and the stage. Child order is drawing order.
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Holds ordered children and passes stage membership down to them; sortZ order is applied lazily,
/// the next time GetChildAt reads a child.
/// </summary>
public class FContainer : FNode
{
	private readonly List<FNode> children = new List<FNode>();
	private bool _shouldSortByZ;
	private bool needsSort;

	public FContainer()
	{
	}

	// When set, children are kept in sortZ order (stable: equal sortZ keep their order).
	public bool shouldSortByZ
	{
		get => _shouldSortByZ;
		set
		{
			_shouldSortByZ = value;
			needsSort = value;
		}
	}

	public void AddChild(FNode node) => AddChildAtIndex(node, children.Count);

	public void AddChildAtIndex(FNode node, int index)
	{
		if (node._container == this)
		{
			children.Remove(node);
		}
		else
		{
			node.RemoveFromContainer();
			node._container = this;
		}
		children.Insert(Math.Max(0, Math.Min(index, children.Count)), node);
		if (onStage) node.SetOnStage(true);
		ChildOrderChanged();
	}

	public void RemoveChild(FNode node)
	{
		if (node._container != this) return;
		children.Remove(node);
		node._container = null;
		node.SetOnStage(false);
	}

	public void RemoveAllChildren()
	{
		foreach (FNode node in children.ToArray()) RemoveChild(node);
	}

	public int GetChildCount() => children.Count;

	public FNode GetChildAt(int index)
	{
		if (needsSort)
		{
			needsSort = false;
			List<FNode> sorted = children.OrderBy(node => node.sortZ).ToList();
			children.Clear();
			children.AddRange(sorted);
		}
		return children[index];
	}

	internal void ChildOrderChanged()
	{
		if (_shouldSortByZ) needsSort = true;
	}

	internal void MoveChild(FNode node, bool toFront)
	{
		children.Remove(node);
		children.Insert(toFront ? children.Count : 0, node);
		ChildOrderChanged();
	}

	internal override void SetOnStage(bool value)
	{
		base.SetOnStage(value);
		foreach (FNode node in children.ToArray()) node.SetOnStage(value);
	}
}

public class FStage : FContainer
{
	internal FStage()
	{
		onStage = true;
	}
}
