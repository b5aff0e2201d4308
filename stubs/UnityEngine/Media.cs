// Stand-in for the Unity engine: renderers, sounds and the GUI. Nothing is drawn or played: the
// GUI keeps the labels shown in the frame and AudioSource.Play the clip that plays.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		public void Play()
		{
			Engine.sounds.Add(clip);
		}
	}

	public class GUIText : Component
	{
		public string text;
	}

	public enum TextAnchor
	{
		MiddleLeft,
		MiddleRight
	}

	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUILayoutOption
	{
	}

	public static class GUI
	{
		// The labels shown in this frame, each with its colour when it has a style.
		public static List<string> labels = new List<string>();

		public static void Label(Rect position, string text, GUIStyle style)
		{
			labels.Add(text + " " + style.normal.textColor);
		}
	}

	public static class GUILayout
	{
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}

		public static void Label(string text, params GUILayoutOption[] options)
		{
			GUI.labels.Add(text);
		}

		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption();
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption();
		}
	}
}
