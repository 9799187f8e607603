// Stand-in for the Unity engine's immediate-mode GUI: each call is recorded for the host's screen, and the host's click presses a button or sets a slider.
using System.Globalization;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	// A screen overlay: its transform's x, y are its centre and its localScale x, y its size, as parts of the screen
	public class GUITexture : Behaviour
	{
		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 centre = transform.position, size = transform.localScale;
			return System.Math.Abs(screenPosition.x / Screen.width - centre.x) <= size.x / 2
				&& System.Math.Abs(screenPosition.y / Screen.height - centre.y) <= size.y / 2;
		}
	}

	// One thing a GUI call drew
	public class GUIItem
	{
		public string kind, text;
		public Rect rect;
		public float rotation;

		public override string ToString()
		{
			return kind + " " + rect + " " + text + (rotation == 0 ? "" : " rotated " + rotation.ToString("0.#", CultureInfo.InvariantCulture));
		}
	}

	public enum EventType
	{
		Repaint
	}

	// One OnGUI pass a frame both takes the click and draws, so the current event reads as the repaint
	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Matrix4x4 matrix;

		static void Draw(string kind, Rect position, string text)
		{
			Engine.drawing.Add(new GUIItem { kind = kind, rect = position, text = text, rotation = matrix.rotation });
		}

		// The pending click, taken by the first control drawn over it
		static bool Clicked(Rect position)
		{
			if (Engine.click == null || !position.Contains(Engine.click.Value)) return false;
			Engine.click = null;
			return true;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("texture", position, image ? image.name : "none");
		}

		public static void Label(Rect position, string text)
		{
			Draw("label", position, text);
		}

		public static bool Button(Rect position, string text)
		{
			Draw("button", position, text);
			return Clicked(position);
		}

		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
		{
			Vector2 click = Engine.click.GetValueOrDefault();
			if (Clicked(position)) value = Mathf.Lerp(topValue, bottomValue, (click.y - position.y) / position.height);
			Draw("slider", position, value.ToString(CultureInfo.InvariantCulture));
			return value;
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			GUI.matrix.rotation += angle;
		}
	}
}
