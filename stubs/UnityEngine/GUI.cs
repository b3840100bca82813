// A stand-in for the Unity engine, not the engine: the screen records what the scripts draw in a frame.
using System.Collections.Generic;

namespace UnityEngine {
	public static class GUI {
		public static readonly List<(Rect rect, string text, GUIStyle style)> drawn = new List<(Rect rect, string text, GUIStyle style)>();

		// True when the current event is a mouse-up inside rect.
		public static bool Button (Rect rect, string text, GUIStyle style) {
			Box(rect, text, style);
			return Event.current.type == EventType.MouseUp && rect.Contains(Event.current.mousePosition);
		}

		public static void Label (Rect rect, string text, GUIStyle style) {
			drawn.Add((rect, text, style));
		}

		public static void Box (Rect rect, string text, GUIStyle style) {
			drawn.Add((rect, text, style));
		}
	}

	public class GUIStyle {
		public string name;
		public GUIStyleState normal = new GUIStyleState();

		public static implicit operator GUIStyle (string name) {
			return new GUIStyle { name = name };
		}
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUISkin {
		public GUIStyle button = new GUIStyle(), label = new GUIStyle(), box = new GUIStyle();
	}

	public class Event {
		public static readonly Event current = new Event();
		public EventType type;
		public Vector2 mousePosition;
	}

	public enum EventType { MouseDown, MouseUp, Repaint }

	public static class Screen {
		public static int width = 800, height = 600;
	}
}
