// The start: plays Unity's part. It creates the game, gives it blank placeholder textures,
// sends Start, then runs one frame at once and one for each line of standard input.
// A line "x y" is a left click at that screen position; any other line is a frame without a click.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Player {

	public static void Main () {
		game g = new game ();
		foreach (FieldInfo f in typeof(game).GetFields ()) {
			if (f.FieldType == typeof(Texture)) {
				f.SetValue (g, new Texture { name = f.Name });
			}
		}
		g.SendMessage ("Start");

		// The empty first line gives one frame before any input; the end of input stops the loop.
		for (string line = ""; line != null; line = Console.ReadLine ()) {
			string[] xy = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			float x = 0, y = 0;
			bool click = xy.Length == 2 &&
				float.TryParse (xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) &&
				float.TryParse (xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
			if (click) {
				Input.mousePosition = new Vector3 (x, y, 0);
			}
			// Reset on every line, so a click lasts one frame.
			Input.mouseDown = click;

			g.SendMessage ("Update");
			// Printed before OnGUI, so draw lines follow their frame's marker.
			Console.WriteLine ("--- frame");
			g.SendMessage ("OnGUI");
		}
	}
}
