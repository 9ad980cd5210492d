/*
 * Token item that stacks to 999, sells for nothing and gets a random buy cost when it is
 * constructed.
 */
using System;
using UnityEngine;

public class PixCoin : CRInventoryItem
{
	public PixCoin()
	{
		this.setSprite("pixcoin");
		this.saveName = "pixcoin";
		this.hoverInfo = "Pixcoin";
		this.maxStack = 999;
		this.detailString = "A physical token for a single digital Pixcoin.";
		this.itemName = "Pixcoin";
		// The integer overload of Random.Range excludes its upper bound, so each new instance
		// costs between 1 and 199.
		this.cost = UnityEngine.Random.Range(1, 200);
		this.sellCost = 0;
	}
}
