using System;
using System.Threading;
using UnityEngine;

public class FPSlocker
{
	public FPSlocker()
	{
		FPSlocker.frameTime = 1f / (float)FPSlocker.framesPerSecond;
	}

	// Holds the frame rate at 60: a frame that came quicker waits out the rest of its 1/60 s.
	public static void Update()
	{
		// Truncates to whole milliseconds, so 16.9 ms left sleeps 16.
		float wait = FPSlocker.frameTime - (Time.realtimeSinceStartup - FPSlocker.lastFrameEnd);
		if (wait > 0f)
		{
			Thread.Sleep((int)(wait * 1000f));
		}
		// Taken after the sleep, so sleeping counts toward this frame.
		FPSlocker.lastFrameEnd = Time.realtimeSinceStartup;
	}

	private static int framesPerSecond = 60;

	private static float frameTime = 1f / 60f;

	private static float lastFrameEnd;
}
