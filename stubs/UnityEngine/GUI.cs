// Stand-in for the Unity engine: immediate-mode GUI. Nothing is rendered: each call records what it
// draws in Engine.drawn, and a button answers the host's pending click.
namespace UnityEngine
{
	public enum TextAnchor
	{
		MiddleCenter
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle();
		public GUIStyle textField = new GUIStyle();
	}

	public static class GUI
	{
		static readonly GUISkin standard = new GUISkin();
		static GUISkin chosen;
		public static Matrix4x4 matrix;

		public delegate void WindowFunction(int id);

		/// <summary>Setting null gives the default skin back.</summary>
		public static GUISkin skin { get => chosen ?? standard; set => chosen = value; }

		static void Draw(string what)
		{
			Engine.drawn.Add(matrix.turn == 0 ? what : what + " turned " + matrix.turn);
		}

		public static bool Button(Rect position, string text, GUIStyle style = null)
		{
			Draw(text);
			return Engine.Hit(position);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style = null) => Button(position, image?.name);

		public static void Box(Rect position, string text, GUIStyle style = null) => Draw(text);

		public static void DrawTexture(Rect position, Texture image) => Draw(image?.name);

		/// <summary>Returns what the host typed, else the text it was given.</summary>
		public static string TextField(Rect position, string text)
		{
			text = Engine.typed ?? text;
			Engine.typed = null;
			Draw(text);
			return text;
		}

		/// <summary>Runs the window's function at once; its buttons take clicks in the window's coordinates.</summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Draw(text);
			Engine.window = clientRect;
			func(id);
			Engine.window = new Rect();
			return clientRect;
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => GUI.matrix.turn += angle;
	}
}
