// Stand-in for the Unity engine's input: the host's device puts fingers on the screen; there is no keyboard.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static readonly List<Touch> fingers = new List<Touch>();

		public static Touch[] touches { get { return fingers.ToArray(); } }

		public static float GetAxis(string axisName)
		{
			return 0;
		}

		// Position in screen pixels, y from the bottom
		public static void SetTouch(int fingerId, TouchPhase phase, Vector2 position)
		{
			Touch touch = new Touch { fingerId = fingerId, phase = phase, position = position };
			int i = fingers.FindIndex(t => t.fingerId == fingerId);
			if (i < 0) fingers.Add(touch);
			else fingers[i] = touch;
		}

		// After a frame an ended finger is gone, and one that began or moved rests
		internal static void NextFrame()
		{
			fingers.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < fingers.Count; i++) fingers[i] = new Touch { fingerId = fingers[i].fingerId, position = fingers[i].position, phase = TouchPhase.Stationary };
		}
	}
}
