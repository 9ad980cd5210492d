/*
 * Keeps the messages in static lists that outlive any one container: NewUpdate adds a label at
 * index 0 with age zero, and each instance built later re-adds every stored label as its child.
 * Update, called every frame, ages all lines and fades and removes old ones, while PlaceLines
 * stacks them by index; lines and ages must stay the same length and order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The feed of short messages ("Fire on X!", "Y is full") in the corner above the main UI bar: the newest at the
// bottom, each fading out after a few seconds. The messages are kept across UI rebuilds (space / planet).
public class UI_MinorUpdates : FContainer
{
	public UI_MinorUpdates()
	{
		UI_MinorUpdates.instance = this;
		foreach (FLabel label in UI_MinorUpdates.lines)
		{
			this.AddChild(label);
		}
	}

	public static UI_MinorUpdates getInstance()
	{
		return UI_MinorUpdates.instance;
	}

	public static void NewUpdate(string text)
	{
		// Only the newest line is compared: repeating it restarts its age and alpha instead of
		// adding a copy.
		if (UI_MinorUpdates.lines.Count > 0 && UI_MinorUpdates.lines[0].text == text)
		{
			UI_MinorUpdates.ages[0] = 0f;
			UI_MinorUpdates.lines[0].alpha = 1f;
			return;
		}
		FLabel label = new FLabel("emulogic", text);
		label.alignment = FLabelAlignment.Left;
		UI_MinorUpdates.lines.Insert(0, label);
		UI_MinorUpdates.ages.Insert(0, 0f);
		// A seventh line removes index 6, the oldest.
		if (UI_MinorUpdates.lines.Count > UI_MinorUpdates.maxLines)
		{
			UI_MinorUpdates.RemoveLine(UI_MinorUpdates.maxLines);
		}
		if (UI_MinorUpdates.instance != null)
		{
			UI_MinorUpdates.instance.AddChild(label);
		}
		UI_MinorUpdates.PlaceLines();
	}

	public static void Update()
	{
		// Runs backward so the shifts from RemoveLine do not skip the next line.
		for (int i = UI_MinorUpdates.lines.Count - 1; i >= 0; i--)
		{
			UI_MinorUpdates.ages[i] += SettingsManager.modspeed * Time.deltaTime;
			if (UI_MinorUpdates.ages[i] > UI_MinorUpdates.lifeTime)
			{
				UI_MinorUpdates.lines[i].alpha -= 0.02f * SettingsManager.modspeed * Time.deltaTime;
				if (UI_MinorUpdates.lines[i].alpha <= 0f)
				{
					UI_MinorUpdates.RemoveLine(i);
				}
			}
		}
	}

	private static void RemoveLine(int i)
	{
		UI_MinorUpdates.lines[i].RemoveFromContainer();
		UI_MinorUpdates.lines.RemoveAt(i);
		UI_MinorUpdates.ages.RemoveAt(i);
	}

	private static void PlaceLines()
	{
		for (int i = 0; i < UI_MinorUpdates.lines.Count; i++)
		{
			UI_MinorUpdates.lines[i].x = 0f;
			UI_MinorUpdates.lines[i].y = 6f + (float)(i * 10);
		}
	}

	private static UI_MinorUpdates instance;

	private static List<FLabel> lines = new List<FLabel>();

	private static List<float> ages = new List<float>();

	private static int maxLines = 6;

	private static float lifeTime = 300f;
}
