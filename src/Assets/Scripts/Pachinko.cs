/*
 * Runs the minigame as one static instance: Display builds and attaches it, the host has to call
 * StaticUpdate each frame, and Active reports whether it is open. A PLAY click charges the cost,
 * DropBall fixes the whole path up front, and MoveBall animates it and pays out; while the ball
 * moves, clicks are ignored. LEAVE removes everything and clears the instance so Display can open
 * it again.
 */
using System.Collections.Generic;
using UnityEngine;

//the casino's pachinko machine, opened from its special tile: a ball costs 50 dy, bounces left or right off each row of pins
//and lands in one of the cups at the bottom, which pays the cost times the cup's number. While it is open the planet waits.
public class Pachinko : FContainer
{
	private static Pachinko instance;

	/// <summary>
	/// One multiplier per cup. With 8 rows the ball ends in slot 0 to 8, so this needs rows+1
	/// entries. Slot k is reached with chance C(8,k)/256, so each x5 cup is hit 1 time in 256 and
	/// the average return is 154/256 of the stake, about 30 of 50 dy.
	/// </summary>
	private static readonly int[] payouts = new int[] { 5, 2, 0, 1, 0, 1, 0, 2, 5 };

	private const int cost = 50;

	private const int rows = 8;

	private const float pinSpace = 16f;

	private FLabel moneyLabel;

	private FLabel resultLabel;

	private FLabel playLabel;

	private FLabel leaveLabel;

	private FSprite ball;

	private List<Vector2> ballPath = new List<Vector2>();

	private float ballTimer;

	private int ballSlot;

	public Pachinko()
	{
		FSprite board = new FSprite("pachinko");
		board.width = 200f;
		board.height = 220f;
		AddChild(board);
		FLabel title = new FLabel("emulogic", "PACHINKO");
		title.y = 96f;
		AddChild(title);
		for (int r = 0; r < rows; r++)
		{
			for (int i = 0; i <= r; i++)
			{
				FSprite pin = new FSprite("1x1black");
				pin.scale = 2f;
				pin.SetPosition(PinPosition(r, i));
				AddChild(pin);
			}
		}
		for (int s = 0; s < payouts.Length; s++)
		{
			FLabel cup = new FLabel("emulogic", "x" + payouts[s]);
			cup.scale = 0.5f;
			cup.SetPosition(PinPosition(rows, s) + new Vector2(0f, -8f));
			AddChild(cup);
		}
		moneyLabel = new FLabel("emulogic", "");
		moneyLabel.y = -70f;
		AddChild(moneyLabel);
		resultLabel = new FLabel("emulogic", "");
		resultLabel.y = -84f;
		AddChild(resultLabel);
		playLabel = new FLabel("emulogic", "PLAY " + cost + " DY");
		playLabel.x = -50f;
		playLabel.y = -100f;
		AddChild(playLabel);
		leaveLabel = new FLabel("emulogic", "LEAVE");
		leaveLabel.x = 60f;
		leaveLabel.y = -100f;
		AddChild(leaveLabel);
		UpdateMoney();
	}

	public static void Display(FContainer parent)
	{
		if (instance != null)
		{
			return;
		}
		instance = new Pachinko();
		parent.AddChild(instance);
		instance.SetPosition(parent.GlobalToLocal(Vector2.zero));
		instance.sortZ = 1000f;
	}

	public static bool Active()
	{
		return instance != null;
	}

	public static void StaticUpdate()
	{
		if (instance != null)
		{
			instance.update();
		}
	}

	private void update()
	{
		if (ball != null)
		{
			MoveBall();
			return;
		}
		if (!Input.GetMouseButtonUp(0))
		{
			return;
		}
		Vector2 mouse = GetLocalMousePosition();
		if (leaveLabel.BoundingBox().Contains(mouse))
		{
			RemoveFromContainer();
			RemoveAllChildren();
			instance = null;
		}
		else if (playLabel.BoundingBox().Contains(mouse))
		{
			if (StatsAndModiferManager.getDY() < cost)
			{
				resultLabel.text = "NOT ENOUGH DY";
				return;
			}
			StatsAndModiferManager.removeDY(cost);
			UpdateMoney();
			DropBall();
		}
	}

	//the path of the ball: one pin a row, left or right at each
	private void DropBall()
	{
		ballPath.Clear();
		int slot = 0;
		// The path starts one pin space above the top pin, visits a point 4 units above one pin
		// per row, and ends on the chosen cup: 10 points in all.
		ballPath.Add(PinPosition(0, 0) + new Vector2(0f, pinSpace));
		for (int r = 0; r < rows; r++)
		{
			ballPath.Add(PinPosition(r, slot) + new Vector2(0f, 4f));
			// Random.Range with ints excludes the max, so each row gives 0 or 1 evenly; slot ends
			// as the count of rightward bounces.
			if (Random.Range(0, 2) == 1)
			{
				slot++;
			}
		}
		ballPath.Add(PinPosition(rows, slot));
		ballSlot = slot;
		ball = new FSprite("1x1black");
		ball.scale = 5f;
		ball.SetPosition(ballPath[0]);
		AddChild(ball);
		ballTimer = 0f;
		resultLabel.text = "";
	}

	private void MoveBall()
	{
		// Six path segments per second, so the 9 segments take about 1.5 s.
		ballTimer += Time.deltaTime * 6f;
		int step = (int)Mathf.Floor(ballTimer);
		if (step >= ballPath.Count - 1)
		{
			ball.RemoveFromContainer();
			ball = null;
			// Example: slot 0 pays 50 × 5 = 250 dy; a 0 cup pays nothing and the stake is lost.
			int won = cost * payouts[ballSlot];
			if (won > 0)
			{
				StatsAndModiferManager.addDy(won);
				resultLabel.text = "YOU WIN " + won + " DY";
			}
			else
			{
				resultLabel.text = "NO LUCK";
			}
			UpdateMoney();
			return;
		}
		ball.SetPosition(ballPath[step] + (ballPath[step + 1] - ballPath[step]) * (ballTimer - step));
	}

	private void UpdateMoney()
	{
		moneyLabel.text = StatsAndModiferManager.getDY() + " DY";
	}

	//pin i of row r; row "rows" is the row of cups
	private static Vector2 PinPosition(int r, int i)
	{
		// x centres each row on 0, so row 2 has pins at -16, 0 and 16; y drops 14.4 per row,
		// putting the cup row 8 at y -45.2 with slots from x -64 to 64.
		return new Vector2((i - r / 2f) * pinSpace, 70f - r * pinSpace * 0.9f);
	}
}
