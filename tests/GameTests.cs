using System;
using System.IO;
using System.Linq;
using Xunit;

// Runs the game as the start joins it: Player.Main with the clicks on standard input.
// One class, since the console and the stand-in's state are shared.
public class GameTests {

	// runs the lines (one click "x y" each) and returns the draw lines of the last frame
	static string[] LastFrame (params string[] lines) {
		StringWriter output = new StringWriter ();
		TextReader oldIn = Console.In;
		TextWriter oldOut = Console.Out, oldError = Console.Error;
		Console.SetIn (new StringReader (string.Join ("\n", lines)));
		Console.SetOut (output);
		Console.SetError (TextWriter.Null);
		try {
			Player.Main ();
		} finally {
			Console.SetIn (oldIn);
			Console.SetOut (oldOut);
			Console.SetError (oldError);
		}
		string[] frames = output.ToString ().Split ("--- frame");
		Assert.Equal (lines.Length + 1, frames.Length - 1);
		return frames.Last ().Split ('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
	}

	static string[] Names (string[] frame) {
		return frame.Select (l => l.Split (' ')[0]).ToArray ();
	}

	static readonly string[] marks = { "naught", "cross", "naughtwon", "crosswon" };

	[Fact]
	public void StartDrawsTheMenuAndAnEmptyBoard () {
		string[] names = Names (LastFrame ());
		Assert.Equal (new[] { "grid", "reset", "oneplayer", "twoplayer50", "easy", "medium50", "hard50" }, names);
	}
}
