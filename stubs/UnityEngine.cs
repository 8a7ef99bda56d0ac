// Stand-in for the Unity engine, which these machines don't have: only the members that game.cs
// and the start (example/Player.cs) call. GUI.DrawTexture is the renderer: it prints one line per call.
using System;
using System.Globalization;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class Texture : Object {
	}

	public class MonoBehaviour : Object {
		// calls the component's method of that name, as Unity calls Start, Update and OnGUI
		public void SendMessage (string methodName) {
			GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke (this, null);
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 800 by 600 here; Unity reports the real window size.
		/// </summary>
		public static int width = 800;
		public static int height = 600;
	}

	public static class Input {
		public static Vector3 mousePosition;// screen pixels, origin bottom-left, y up
		public static bool mouseDown;// set by the start for a frame with a left click

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseDown;
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static float Floor (float f) {
			return (float)Math.Floor (f);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
	}

	public static class GUI {
		public static void DrawTexture (Rect position, Texture image) {
			Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "{0} ({1}, {2}, {3}, {4})",
				image.name, position.x, position.y, position.width, position.height));
		}
	}
}
