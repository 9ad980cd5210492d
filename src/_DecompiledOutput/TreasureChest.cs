/*
 * Sets up an interactable chest tile that scatters 25 coins, drops a random item, and gets a
 * randomized id.
 */
using System;
using Random = UnityEngine.Random;

public class TreasureChest : specialTile
{
	public TreasureChest()
	{
		// The integer Range excludes 10, so values 0 to 5 of 0 to 9 pick "trayzure" six times in
		// ten. The appended number runs from -100000 to 9999 and may add a minus sign.
		id = ((Random.Range(0, 10) <= 5) ? "trayzure" : "treasure");
		id += Random.Range(-100000, 10000);
		setAsCanInteract("chest");
		setAsExplodesCoins(25);
		setAsDropsRandomItem();
	}
}
