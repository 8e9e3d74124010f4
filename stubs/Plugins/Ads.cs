// Stand-ins for the two ad services, which are not rebuilt: AdMob never has an ad loaded, and
// Chartboost has an interstitial ready only after cacheInterstitial, which showing uses up.
namespace NewAdmob
{
	public class Interstitial
	{
		public bool IsLoaded() => false;
	}

	public static class Admob
	{
		public static readonly Interstitial Interstitial = new Interstitial();

		public static void ShowInterstitial()
		{
		}
	}
}

public static class ChartBoostAndroid
{
	static bool cached;
	/// <summary>How many interstitials were shown, for the host to see.</summary>
	public static int shown;

	public static bool hasCachedInterstitial() => cached;

	public static void cacheInterstitial() => cached = true;

	public static void showInterstitial()
	{
		if (!cached) return;
		cached = false;
		shown++;
	}
}
