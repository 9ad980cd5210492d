// Stand-in for the Unity engine: Input and KeyCode. The player (stubs/Player) feeds the keys, buttons, pointer and
// mouse wheel of each frame through EngineHost; the game reads them here as it would in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Delete = 127,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		KeypadEnter = 271,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		F8 = 289,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0 = 323, Mouse1, Mouse2,
		Joystick1Button0 = 350, Joystick1Button1, Joystick1Button2, Joystick1Button3,
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }
		internal static float scrollWheel;

		public static bool anyKey => held.Count > 0;
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		public static bool GetKeyUp(string name) => up.Contains(KeyFromName(name));

		public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonUp(int button) => up.Contains(KeyCode.Mouse0 + button);

		/// <summary>
		/// Gives raw -1, 0 or 1 at once, where Unity smooths Horizontal and Vertical over time; an
		/// unknown axis gives 0 here, while Unity throws.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float value = 0f;
			if (axisName == "Horizontal")
			{
				if (held.Contains(KeyCode.RightArrow) || held.Contains(KeyCode.D)) value += 1f;
				if (held.Contains(KeyCode.LeftArrow) || held.Contains(KeyCode.A)) value -= 1f;
			}
			else if (axisName == "Vertical")
			{
				if (held.Contains(KeyCode.UpArrow) || held.Contains(KeyCode.W)) value += 1f;
				if (held.Contains(KeyCode.DownArrow) || held.Contains(KeyCode.S)) value -= 1f;
			}
			else if (axisName == "Mouse ScrollWheel")
			{
				value = scrollWheel;
			}
			return value;
		}

		// Unity's key names: "enter" is the keypad's Enter, "return" the main one.
		private static KeyCode KeyFromName(string name)
		{
			if (name == "enter") return KeyCode.KeypadEnter;
			// A name with a space, such as "left shift", does not parse and becomes None, so its
			// key-up is false; Unity knows such names and throws on unknown ones.
			return System.Enum.TryParse(name, true, out KeyCode key) ? key : KeyCode.None;
		}
	}
}
