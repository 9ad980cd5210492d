// Stand-in for the Unity engine: Time, Debug, Screen, Application, Cursor, Object, MonoBehaviour and coroutines,
// AudioClip and AudioSource (no sound device: a clip only records that it plays).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		/// <summary>
		/// Advanced only by the player's frames, 1/60 s each; Unity's realtimeSinceStartup follows
		/// the wall clock.
		/// </summary>
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Debug
	{
		public static bool enabled = Environment.GetEnvironmentVariable("UNITY_DEBUG_LOG") == "1";

		/// <summary>
		/// Unity always logs; here the message is written only when UNITY_DEBUG_LOG is 1.
		/// </summary>
		public static void Log(object message)
		{
			if (enabled)
			{
				Console.Error.WriteLine(message);
			}
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;
		public static bool fullScreen { get; set; }
		public static bool lockCursor { get; set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class Application
	{
		public static bool isMobilePlatform => false;
		public static bool isFocused { get; internal set; } = true;
		public static int loadedLevel { get; internal set; }
		internal static int levelToLoad = -1;
		internal static bool quitting;

		public static void LoadLevel(int index)
		{
			levelToLoad = index;
		}

		public static void Quit()
		{
			quitting = true;
		}
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public class Object
	{
		internal bool destroyed;

		public string name { get; set; } = "";

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object x, Object y)
		{
			bool xNull = (object)x == null || x.destroyed;
			bool yNull = (object)y == null || y.destroyed;
			if (xNull || yNull) return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) => !(x == y);
		public override bool Equals(object other) => other is Object o && this == o;
		public override int GetHashCode() => base.GetHashCode();
	}

	public class Component : Object
	{
	}

	public class Behaviour : Component
	{
	}

	public sealed class Coroutine
	{
		internal readonly string methodName;
		internal readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
		internal float waitUntil = -1f;

		internal Coroutine(IEnumerator routine)
		{
			routines.Push(routine);
			methodName = MethodName(routine);
		}

		// A compiler-made iterator's type is named "<Method>d__N".
		private static string MethodName(IEnumerator routine)
		{
			string typeName = routine.GetType().Name;
			int end = typeName.IndexOf('>');
			return typeName.StartsWith("<") && end > 1 ? typeName.Substring(1, end - 1) : typeName;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		// Unity runs the routine at once up to its first yield, then once a frame after Update.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(routine);
			coroutines.Add(coroutine);
			EngineHost.Step(this, coroutine);
			return coroutine;
		}

		/// <summary>
		/// Matches any coroutine by its iterator's method name; Unity's string overload stops only
		/// coroutines started by name.
		/// </summary>
		public void StopCoroutine(string methodName)
		{
			coroutines.RemoveAll(c => c.methodName == methodName);
		}
	}

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public class AudioSource : Behaviour
	{
		private bool playing;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float time { get; set; }
		public bool loop { get; set; }
		/// <summary>
		/// Nothing advances time here, so a played clip stays playing until Stop; Unity advances
		/// time as the clip plays.
		/// </summary>
		public bool isPlaying => playing && clip != null && (loop || clip.length <= 0f || time < clip.length);

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
			time = 0f;
		}
	}
}
