// Stand-in for the ad service: it shows no ad.
public static class GameMode {
	public static void ShowAd () { System.Console.WriteLine("GameMode.ShowAd: no ad shown"); }
}
