// A plain stand-in for Unity's engine (not Unity's code): the immediate GUI. Nothing is drawn: each OnGUI pass records
// its boxes and buttons in Engine.screen; a button returns true when the host clicked the text that it shows.
namespace UnityEngine
{
	public class GUISkin : Object { }

	public class GUILayoutOption { }

	public static class GUI
	{
		public static GUISkin skin;

		public static void DrawTexture(Rect position, Texture2D image) {
			Engine.screen.Add("[texture] " + image + " at " + position.x + ", " + position.y);
		}
	}

	public static class GUILayout
	{
		static GUILayoutOption option = new GUILayoutOption();
		public static GUILayoutOption Width(float width) { return option; }
		public static GUILayoutOption Height(float height) { return option; }
		public static GUILayoutOption MaxWidth(float width) { return option; }
		public static GUILayoutOption MaxHeight(float height) { return option; }

		public static void Box(string text, params GUILayoutOption[] options) { Engine.screen.Add("[box] " + text); }
		public static void Box(Texture2D image, params GUILayoutOption[] options) { Box(image + "", options); }

		public static bool Button(string text, params GUILayoutOption[] options) {
			Engine.screen.Add("[button] " + text);
			if (Engine.click == null || Engine.click != text) return false;
			Engine.click = null;
			return true;
		}
		public static bool Button(Texture2D image, params GUILayoutOption[] options) { return Button(image + "", options); }

		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) {
			if (Engine.slide != null) value = Engine.slide.Value;
			Engine.slide = null;
			Engine.screen.Add("[slider] " + value);
			return value;
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void Space(float pixels) { }
		public static void FlexibleSpace() { }
	}
}
