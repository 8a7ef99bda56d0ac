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
		// Each line ends in a newline so ReadLine returns it whole; after the last one ReadLine
		// gives null and Main returns.
		Console.SetIn (new StringReader (string.Concat (lines.Select (l => l + "\n"))));
		Console.SetOut (output);
		// Debug.Log writes to standard error; discarding it keeps logs out of the test run.
		Console.SetError (TextWriter.Null);
		try {
			Player.Main ();
		} finally {
			Console.SetIn (oldIn);
			Console.SetOut (oldOut);
			Console.SetError (oldError);
		}
		// Splitting gives the text before the first marker plus one piece per frame: with two
		// lines, three frames run and four pieces come back.
		string[] frames = output.ToString ().Split ("--- frame");
		Assert.Equal (lines.Length + 1, frames.Length - 1);
		// The last piece holds the final frame's draws; TrimEntries also strips the carriage
		// return a Windows newline leaves after splitting on '\n'.
		return frames.Last ().Split ('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
	}

	static string[] Names (string[] frame) {
		// The texture name is the text before the first space, so "naught (350, 375, 100, -150)"
		// gives "naught".
		return frame.Select (l => l.Split (' ')[0]).ToArray ();
	}

	static int Count (string[] frame, string name) {
		return Names (frame).Count (n => n == name);
	}

	// two players, cross first: cross 0,0 naught 1,0 cross 0,1 naught 1,1 cross 0,2
	static readonly string[] crossWins = { "660 410", "300 150", "400 150", "300 300", "400 300", "300 450" };
	// two players: a full board with no line
	static readonly string[] fullBoard = { "660 410", "300 150", "400 150", "500 150", "400 300", "300 300", "500 300", "400 450", "300 450", "500 450" };

	[Fact]
	public void StartDrawsTheMenuAndAnEmptyBoard () {
		string[] names = Names (LastFrame ());
		Assert.Equal (new[] { "grid", "reset", "oneplayer", "twoplayer50", "easy", "medium50", "hard50" }, names);
	}

	[Fact]
	public void OnePlayerClickPlacesANaughtAndTheComputerAnswers () {
		string[] frame = LastFrame ("400 300");
		Assert.Contains ("naught (350, 375, 100, -150)", frame);
		Assert.Equal (1, Count (frame, "cross"));
	}

	[Fact]
	public void DifficultyClearsTheBoardAndMediumAndHardBlock () {
		string[] frame = LastFrame ("400 300", "660 170");
		Assert.Equal (new[] { "grid", "reset", "cross", "oneplayer", "twoplayer50", "easy50", "medium50", "hard" }, Names (frame));

		Assert.Contains ("cross (450, 525, 100, -150)", LastFrame ("660 170", "400 300", "300 450"));
		// medium, the player opening: naught 0,0 and 1,0, and the computer blocks at 2,0
		Assert.Contains ("cross (450, 525, 100, -150)", LastFrame ("660 250", "45 490", "300 150", "400 150"));
	}

	[Fact]
	public void TwoPlayersTakeTurnsAndOnePlayerGoesBack () {
		string[] frame = LastFrame ("660 410", "300 150", "400 150");
		Assert.Equal (new[] { "grid", "reset", "cross", "naught", "oneplayer50", "twoplayer" }, Names (frame));
		Assert.Contains ("cross (250, 525, 100, -150)", frame);
		Assert.Contains ("naught (350, 525, 100, -150)", frame);

		// back to one player, on easy, with the board cleared and the computer opening
		frame = LastFrame ("660 170", "660 410", "300 150", "660 490");
		Assert.Equal (new[] { "grid", "reset", "cross", "oneplayer", "twoplayer50", "easy", "medium50", "hard50" }, Names (frame));
	}

	[Fact]
	public void ThreeInALineWinsAndEndsTheGame () {
		string[] frame = LastFrame (crossWins.Append ("500 450").ToArray ());
		Assert.Equal (3, Count (frame, "crosswon"));
		Assert.Equal (2, Count (frame, "naught"));
		Assert.Equal ("wincross", Names (frame).Last ());

		// naught: cross 0,0 naught 1,0 cross 0,1 naught 1,1 cross 2,2 naught 1,2
		frame = LastFrame ("660 410", "300 150", "400 150", "300 300", "400 300", "500 450", "400 450");
		Assert.Equal (3, Count (frame, "naughtwon"));
		Assert.Equal ("winnaught", Names (frame).Last ());
	}

	[Fact]
	public void FullBoardWithNoLineIsADraw () {
		string[] names = Names (LastFrame (fullBoard));
		Assert.Equal ("draw", names.Last ());
		Assert.DoesNotContain ("wincross", names);
		Assert.DoesNotContain ("winnaught", names);
	}

	[Fact]
	public void ResetClearsTheGameAndAlternatesWhoOpens () {
		string[] empty = { "grid", "reset", "oneplayer50", "twoplayer" };
		Assert.Equal (empty, Names (LastFrame (crossWins.Append ("45 490").ToArray ())));
		Assert.Equal (empty, Names (LastFrame (fullBoard.Append ("45 490").ToArray ())));

		// one player: the computer opens after a reset, the player after the next one
		string[] frame = LastFrame ("400 300", "45 490");
		Assert.Equal (1, Count (frame, "cross"));
		Assert.Equal (0, Count (frame, "naught"));
		Assert.Equal (0, Count (LastFrame ("400 300", "45 490", "45 490"), "cross"));
	}

	[Fact]
	public void MistakenClicksChangeNothing () {
		// a taken cell, outside the board and the buttons
		Assert.Equal (LastFrame ("660 410", "300 150", "400 150"),
			LastFrame ("660 410", "300 150", "300 150", "100 100", "780 590", "400 150"));
		// lines that are no click
		Assert.Equal (LastFrame ("45 490"), LastFrame ("45 490", "hello", ""));
	}
}
