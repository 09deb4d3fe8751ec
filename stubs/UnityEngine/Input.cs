// Stands in for UnityEngine (Unity's engine): Input (keys, touches) and immediate-mode GUI, both driven by the host.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
	}

	public struct Touch
	{
		public Vector2 position { get; internal set; }
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		internal static Touch[] touchList = new Touch[0];

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		/// <summary>
		/// An unknown key name gives false here, while Unity throws an ArgumentException.
		/// </summary>
		public static bool GetKeyDown(string name) { return pressed.Any(k => Name(k) == name); }
		public static Touch[] touches => touchList.ToArray();

		// Unity's key names: "a", "1" ...
		static string Name(KeyCode k)
		{
			if (k >= KeyCode.Alpha0 && k <= KeyCode.Alpha9) return (k - KeyCode.Alpha0).ToString();
			// Arrow keys come out as "uparrow" and so on here, while Unity names them "up",
			// "down", "left" and "right".
			return k.ToString().ToLowerInvariant();
		}
	}

	public static class GUI
	{
		internal static string clicked, typed;
		public static bool Button(Rect position, string text)
		{
			if (clicked == null || clicked != text) return false;
			clicked = null;
			return true;
		}
		public static string TextField(Rect position, string text) { return typed ?? text; }
	}
}
