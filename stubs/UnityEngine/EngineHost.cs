// Stand-in for the Unity engine: the engine side that the player (stubs/Player) drives. It is not Unity API:
// the player queues input for the next frame, runs frames, and learns of Application.LoadLevel and Quit here.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineHost
	{
		private static readonly List<KeyCode> pressed = new List<KeyCode>();
		private static readonly List<KeyCode> released = new List<KeyCode>();
		private static float scrolled;

		public static bool quitRequested => Application.quitting;

		public static void Press(KeyCode key) => pressed.Add(key);
		public static void Release(KeyCode key) => released.Add(key);
		public static void Scroll(float notches) => scrolled += notches;
		public static void MoveMouse(float x, float y) => Input.mousePosition = new Vector3(x, y, 0f);

		// One frame: the queued input becomes this frame's state, `update` runs the scene's Update messages,
		// then the coroutines of `behaviours` go on; the frame's key-down, key-up and wheel are then cleared.
		public static void Frame(float deltaTime, IList<MonoBehaviour> behaviours, System.Action update)
		{
			foreach (KeyCode key in pressed)
			{
				if (Input.held.Add(key)) Input.down.Add(key);
			}
			foreach (KeyCode key in released)
			{
				if (Input.held.Remove(key)) Input.up.Add(key);
			}
			pressed.Clear();
			released.Clear();
			Input.scrollWheel = scrolled * 0.1f; // Unity's wheel axis: 0.1 a notch
			scrolled = 0f;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.timeSinceLevelLoad += deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			update();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				foreach (Coroutine coroutine in behaviour.coroutines.ToArray())
				{
					if (coroutine.waitUntil <= Time.time) Step(behaviour, coroutine);
				}
			}
			Input.down.Clear();
			Input.up.Clear();
			Input.scrollWheel = 0f;
		}

		// The level that Application.LoadLevel asked for, or -1; asking clears it.
		public static int TakeLevelToLoad()
		{
			int level = Application.levelToLoad;
			Application.levelToLoad = -1;
			return level;
		}

		public static void LevelLoaded(int level)
		{
			Application.loadedLevel = level;
			Time.timeSinceLevelLoad = 0f;
		}

		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			if (obj is MonoBehaviour behaviour) behaviour.coroutines.Clear();
		}

		internal static void Step(MonoBehaviour owner, Coroutine coroutine)
		{
			while (coroutine.routines.Count > 0)
			{
				IEnumerator routine = coroutine.routines.Peek();
				if (!routine.MoveNext())
				{
					coroutine.routines.Pop();
					continue;
				}
				if (routine.Current is IEnumerator nested)
				{
					coroutine.routines.Push(nested);
					continue;
				}
				coroutine.waitUntil = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : -1f;
				return;
			}
			owner.coroutines.Remove(coroutine);
		}
	}
}
