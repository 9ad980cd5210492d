// Stand-in for the Unity player: it does the host's part and no more. Unity would load scene 0 and call the
// scripts' messages; engine scenes are not written, so this builds scene 0 itself: one GameObject holding Futile's
// component and the game's SceneManager component. It calls Awake and Start, then each frame Update (Futile's Update
// fires its update listeners) and the coroutines; Application.LoadLevel rebuilds the scene (static fields stay,
// as in Unity) and Application.Quit ends it. Input reaches the game only through UnityEngine.Input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

public class Session
{
	public const float FrameTime = 1f / 60f;

	private readonly List<MonoBehaviour> scene = new List<MonoBehaviour>();

	public readonly List<Exception> exceptions = new List<Exception>();

	public TextWriter errors = Console.Error;

	public bool quit => EngineHost.quitRequested;

	public void Start()
	{
		LoadScene(0);
		SendMessage("OnApplicationFocus", true);
		LoadRequestedLevel();
	}

	private void LoadScene(int level)
	{
		foreach (MonoBehaviour behaviour in scene)
		{
			EngineHost.Destroy(behaviour);
		}
		scene.Clear();
		scene.Add(new Futile());
		scene.Add(new SceneManager());
		EngineHost.LevelLoaded(level);
		SendMessage("Awake");
		SendMessage("Start");
	}

	private void LoadRequestedLevel()
	{
		for (int level = EngineHost.TakeLevelToLoad(); level >= 0 && !quit; level = EngineHost.TakeLevelToLoad())
		{
			LoadScene(level);
		}
	}

	private void SendMessage(string message, params object[] args)
	{
		foreach (MonoBehaviour behaviour in scene.ToArray())
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || method.GetParameters().Length != args.Length)
			{
				continue;
			}
			try
			{
				method.Invoke(behaviour, args);
			}
			catch (TargetInvocationException e)
			{
				// As in Unity, an exception in a script is logged and the game goes on.
				exceptions.Add(e.InnerException);
				errors.WriteLine("exception in " + behaviour.GetType().Name + "." + message + ": " + e.InnerException);
			}
		}
	}

	public void Frames(int count)
	{
		for (int i = 0; i < count && !quit; i++)
		{
			EngineHost.Frame(FrameTime, scene, () => SendMessage("Update"));
			LoadRequestedLevel();
		}
	}

	public void Key(KeyCode key)
	{
		EngineHost.Press(key);
		Frames(1);
		EngineHost.Release(key);
		Frames(1);
	}

	public void Click(float x, float y, int button)
	{
		EngineHost.MoveMouse(x, y);
		Key(KeyCode.Mouse0 + button);
	}

	// One line a visible node in drawing order: its centre and size in the screen pixels that `click` takes.
	public List<string> Screen()
	{
		List<string> lines = new List<string>();
		if (Futile.stage != null)
		{
			Describe(Futile.stage, 1f, lines);
		}
		return lines;
	}

	private static void Describe(FNode node, float alpha, List<string> lines)
	{
		alpha *= node.alpha;
		if (!node.isVisible || alpha <= 0f)
		{
			return;
		}
		if (node is FLabel label)
		{
			Print(label, label.textRect, "label", "\"" + (label.text ?? "").Replace("\n", "\\n") + "\"", lines);
		}
		else if (node is FSprite sprite)
		{
			Print(sprite, sprite.localRect, "sprite", sprite.element == null ? "" : sprite.element.name, lines);
		}
		if (node is FContainer container)
		{
			for (int i = 0; i < container.GetChildCount(); i++)
			{
				Describe(container.GetChildAt(i), alpha, lines);
			}
		}
	}

	private static void Print(FNode node, Rect rect, string kind, string what, List<string> lines)
	{
		float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
		foreach (Vector2 corner in new[] { new Vector2(rect.xMin, rect.yMin), new Vector2(rect.xMax, rect.yMin), new Vector2(rect.xMin, rect.yMax), new Vector2(rect.xMax, rect.yMax) })
		{
			Vector2 global = node.LocalToGlobal(corner);
			float px = (global.x + Futile.screen.halfWidth) * Futile.screen.displayScale;
			float py = (global.y + Futile.screen.halfHeight) * Futile.screen.displayScale;
			minX = Math.Min(minX, px);
			maxX = Math.Max(maxX, px);
			minY = Math.Min(minY, py);
			maxY = Math.Max(maxY, py);
		}
		if (maxX < 0f || maxY < 0f || minX > Futile.screen.pixelWidth || minY > Futile.screen.pixelHeight)
		{
			return;
		}
		lines.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1:0} {2:0} {3:0} {4:0} {5}", kind, (minX + maxX) / 2f, (minY + maxY) / 2f, maxX - minX, maxY - minY, what));
	}

	// Runs one command of README.md (Start the game); false once the game has ended.
	public bool Execute(string line, TextWriter output)
	{
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
		case "":
			break;
		case "frames":
			Frames(int.Parse(rest, CultureInfo.InvariantCulture));
			break;
		case "key":
			Key(ParseKey(rest));
			break;
		case "hold":
			EngineHost.Press(ParseKey(rest));
			break;
		case "release":
			EngineHost.Release(ParseKey(rest));
			break;
		case "mouse":
			Vector2 at = ParsePoint(rest);
			EngineHost.MoveMouse(at.x, at.y);
			break;
		case "click":
		case "rclick":
			Vector2 point = ParsePoint(rest);
			Click(point.x, point.y, words[0] == "click" ? 0 : 1);
			break;
		case "scroll":
			EngineHost.Scroll(float.Parse(rest, CultureInfo.InvariantCulture));
			Frames(1);
			break;
		case "seed":
			UnityEngine.Random.InitState(int.Parse(rest, CultureInfo.InvariantCulture));
			break;
		case "screen":
			foreach (string shown in Screen())
			{
				output.WriteLine(shown);
			}
			break;
		case "quit":
			return false;
		default:
			output.WriteLine("unknown command: " + words[0]);
			break;
		}
		return !quit;
	}

	private static KeyCode ParseKey(string name)
	{
		return (KeyCode)Enum.Parse(typeof(KeyCode), name.Trim(), true);
	}

	private static Vector2 ParsePoint(string text)
	{
		string[] xy = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		return new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
	}
}
