// Stand-in of the Unity 4 engine (UnityEngine), not the engine itself: the immediate-mode GUI.
// Nothing is drawn: during the Repaint event each call is recorded in GUI.drawn, in order, for the
// host to print; a button is true when the current event is a click inside it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum EventType { MouseUp, Repaint }

	public enum TextAnchor { MiddleLeft, MiddleCenter, MiddleRight }

	public enum ScaleMode { StretchToFill, ScaleToFit }

	public class Event
	{
		public static Event current = new Event ();
		public EventType type = EventType.Repaint;
		public Vector2 mousePosition;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public GUIStyleState normal = new GUIStyleState ();
		public TextAnchor alignment;
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle ();
	}

	public static class GUI
	{
		// One drawn item: kind is "button", "label", "texture" or "glyph".
		public class Drawn
		{
			public string kind;
			public Rect rect;
			public Texture texture;
			public string text;
			public Rect texCoords;
		}

		public static List<Drawn> drawn = new List<Drawn> ();
		public static GUISkin skin = new GUISkin ();

		static void record (string kind, Rect rect, Texture texture, string text, Rect texCoords)
		{
			if (Event.current.type == EventType.Repaint)
				drawn.Add (new Drawn { kind = kind, rect = rect, texture = texture, text = text, texCoords = texCoords });
		}

		public static bool Button (Rect position, Texture image, GUIStyle style)
		{
			record ("button", position, image, null, new Rect ());
			return Event.current.type == EventType.MouseUp && position.Contains (Event.current.mousePosition);
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			record ("label", position, null, text, new Rect ());
		}

		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect = 0)
		{
			record ("texture", position, image, null, new Rect ());
		}

		public static void DrawTextureWithTexCoords (Rect position, Texture image, Rect texCoords, bool alphaBlend = true)
		{
			record ("glyph", position, image, null, texCoords);
		}
	}
}
