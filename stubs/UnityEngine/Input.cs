// Stand-in for the Unity engine: input, time, screen and application. Input answers what
// Input.Hold was last given, and a key that it newly holds is down until the frame ends;
// Application keeps the level to load and notes a quit.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public enum KeyCode
	{
		Return,
		KeypadEnter,
		Escape,
		UpArrow,
		DownArrow,
		Mouse0
	}

	public static class Input
	{
		static HashSet<string> held = new HashSet<string>();
		internal static HashSet<string> down = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		// Holds keys and buttons by name (Return, Mouse0, Fire1), axes as Name=value and the mouse
		// as mousePosition=x,y, until the next call.
		public static void Hold(params string[] names)
		{
			HashSet<string> before = new HashSet<string>(held);
			held.Clear();
			axes.Clear();
			foreach (string name in names)
			{
				string[] parts = name.Split('=', ',');
				if (parts[0] == "mousePosition")
				{
					mousePosition = new Vector3(float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture), 0);
				}
				else if (parts.Length > 1)
				{
					axes[parts[0]] = float.Parse(parts[1], CultureInfo.InvariantCulture);
				}
				else if (held.Add(name) && !before.Contains(name))
				{
					down.Add(name);
				}
			}
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key.ToString());
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key.ToString());
		}

		public static bool GetButton(string buttonName)
		{
			return held.Contains(buttonName);
		}

		public static bool GetMouseButton(int button)
		{
			return held.Contains("Mouse" + button);
		}

		public static float GetAxis(string axisName)
		{
			return axes.TryGetValue(axisName, out float value) ? value : 0;
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static string levelToLoad;
		public static bool quit;

		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		public static void Quit()
		{
			quit = true;
		}
	}
}
