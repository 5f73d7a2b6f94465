// Stands in for the Unity engine (not Unity's code): time, input, screen, application and GUI.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>The frame's time, scaled by timeScale.</summary>
		public static float deltaTime { get; internal set; }
		/// <summary>Scaled time since the start.</summary>
		public static float time { get; internal set; }
		/// <summary>Unscaled time of the frames run so far, not the wall clock.</summary>
		public static float realtimeSinceStartup { get; internal set; }
	}

	/// <summary>Touches and mouse buttons as the host sets them for the next frame.</summary>
	public static class Input
	{
		static Touch[] touches = new Touch[0];
		static readonly HashSet<int> buttonsDown = new HashSet<int>();

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		/// <summary>As on a device, the first touch's Began is also a left click.</summary>
		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button) || (button == 0 && touches.Length > 0 && touches[0].phase == TouchPhase.Began); }

		public static void SetTouches(params Touch[] current) { touches = current; }
		public static void SetMouseButtonDown(int button, bool down) { if (down) buttonsDown.Add(button); else buttonsDown.Remove(button); }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public static class Application
	{
		/// <summary>The game's target, so input comes as touches; the host may set another.</summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel { get; internal set; } = -1;
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(int index) { Host.PendingLevel = index; }
	}

	/// <summary>No renderer: drawing does nothing.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static Color color = Color.white;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
