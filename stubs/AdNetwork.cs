// Stand-in for the ad network plug-in, not the plug-in itself: no ad is served; it keeps the places
// that ads were asked for.
using System.Collections.Generic;

public static class AdNetwork
{
	public static readonly List<string> shown = new List<string> ();

	public static void showChartboost (string location)
	{
		shown.Add (location);
	}
}
