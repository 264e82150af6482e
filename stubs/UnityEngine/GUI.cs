// Stand-in of the Unity engine: the immediate-mode GUI and the screen. Nothing is drawn.
namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class GUISkin : Object
	{
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;
	}

	public static class GUI
	{
		internal static (float x, float y)? click;

		public static GUISkin skin;

		public static void DrawTexture(Rect position, Texture image)
		{
		}

		// True when the queued click falls in the button; the first button that takes it uses it up.
		public static bool Button(Rect position, Texture image)
		{
			if (click is not (float x, float y) || !position.Contains(x, y))
				return false;
			click = null;
			return true;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 800;
		public static int height { get; private set; } = 480;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}
}
