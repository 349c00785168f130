using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

public class ScriptTests {

	static readonly string BannerServer = Path.GetFullPath("../../../../stubs/banners/");

	// What the example prints, its banners read through file:// URLs.
	static readonly string[] Output = Run();

	static string[] Run () {
		StringWriter output = new();
		Console.SetOut(output);
		Assembly.Load("Example").EntryPoint.Invoke(null, new object[] { new[] { new Uri(BannerServer).AbsoluteUri } });
		return output.ToString().Split(Environment.NewLine);
	}

	// The rest of each line that starts so, in order.
	static string Lines (string start) => string.Join(" | ", Output.Where(line => line.StartsWith(start)).Select(line => line[start.Length..]));

	[Fact]
	public void MenuCanvasesSwapOnlyInSceneZero () => Assert.Equal("True False | False True | True False | True False", Lines("canvases main, level select: "));

	[Fact]
	public void LevelsLoadInOrderAndWrapToTheMenu () => Assert.Equal("0 | 1 | 2 | 2 | 0 | 2 | 0", Lines("Loaded level "));

	// Per level: open (button enabled, locker hidden), locked, or mixed.
	[Fact]
	public void LevelsOpenUpToTheSavedOne () => Assert.Equal("open locked locked | open open locked | open open open | open locked locked", Lines("levels: "));

	// From (1, 0, 2) facing +x, a frame moves 0.7 along the facing, then turns 9 degrees and pitches 9, then -18.
	[Fact]
	public void PawnMovesAlongItsFacingAndHoldsItsPitch () => Assert.Equal("x 5.8, z -2.1, facing 180, pitch 80 | x 1.7, z -6.89, facing 270, pitch -80", Lines("pawn at "));

	[Fact]
	public void BannerShowsFromTheServerAndItsButtonOpensTheLink () {
		// img/1.png is 2 pixels wide, img/2.png 3.
		int id = Lines("banner of com.example.game shown: True, ") == "pivot x 1" ? 1 : 2;
		Assert.Equal($"com.example.unknown shown: False, pivot x 0 | com.example.game shown: True, pivot x {(id + 1) / 2f} | com.example.game shown: False", Lines("banner of "));
		Assert.Equal("market://details?id=" + File.ReadAllText(BannerServer + $"link/{id}.txt").Trim(), Lines("Open "));
	}
}
