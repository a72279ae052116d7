// Stand-in for UnityEngine's immediate-mode GUI (Unity 4): GUI, GUIStyle and GUIStyleState. Nothing
// is drawn: each call is recorded for the frame with its on-screen rectangle and its text, texture
// or style, so the host can show the screen; a button takes the click of the frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		public sealed class Drawn
		{
			public string kind, what;
			public Rect rect;
			public override string ToString () { return kind + " " + rect + " " + what; }
		}

		internal static readonly List<Drawn> drawn = new List<Drawn>();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 group;
		static string hot;

		// Maps GUI units to screen pixels; each OnGUI call starts with the identity.
		public static Matrix4x4 matrix = Matrix4x4.identity;

		internal static void Reset ()
		{
			drawn.Clear();
			hot = null;
			BeginFrame();
		}
		internal static void BeginFrame ()
		{
			if (Input.press) hot = null;
			BeginCall();
		}

		internal static void BeginCall ()
		{
			matrix = Matrix4x4.identity;
			groups.Clear();
			group = new Vector2(0, 0);
		}

		public static void BeginGroup (Rect position)
		{
			groups.Push(group);
			group = new Vector2(group.x + position.x, group.y + position.y);
		}

		public static void EndGroup () { group = groups.Pop(); }

		static Rect Record (string kind, Rect r, string what)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(group.x + r.x, group.y + r.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(group.x + r.x + r.width, group.y + r.y + r.height, 0));
			var screen = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
			drawn.Add(new Drawn { kind = kind, rect = screen, what = what });
			return screen;
		}

		static string Describe (GUIStyle style, string text)
		{
			string what = style.name + (style.normal.background ? " [" + style.normal.background.name + "]" : string.Empty);
			return text == string.Empty ? what : what + " \"" + text.Replace("\n", "\\n") + "\"";
		}

		// True on the frame the mouse is released (or a touch ends) inside the button that took the
		// press: the first button called, in the frame of the press, that held it. A button is
		// known by its style and its content.
		static bool Press (Rect screen, GUIStyle style, string content)
		{
			Vector3 m = Input.mousePosition;
			bool inside = screen.Contains(new Vector2(m.x, Screen.height - m.y));
			string id = style.name + "|" + content;
			if (Input.press && inside && hot == null) hot = id;
			return Input.click && inside && id == hot;
		}

		public static bool Button (Rect position, string text, GUIStyle style) { return Press(Record("button", position, Describe(style, text)), style, text); }

		public static bool Button (Rect position, Texture image, GUIStyle style)
		{
			string content = image ? image.name : string.Empty;
			return Press(Record("button", position, Describe(style, content)), style, content);
		}
		public static void Label (Rect position, string text, GUIStyle style) { Record("label", position, Describe(style, text)); }
		public static void DrawTexture (Rect position, Texture image) { Record("texture", position, image ? image.name : "(none)"); }
		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }
	}
}
