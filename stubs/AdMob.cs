// Stand-in for the AdMob ad plug-in, not AdMob itself: no ad is served; it counts the interstitials
// asked for.
public static class AdMob
{
	public static int interstitialsShown;

	public static void showInterstitial ()
	{
		interstitialsShown++;
	}
}
