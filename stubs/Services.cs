// Stand-ins for Unity Ads, Chartboost and Google Play Games: each call prints what it was asked.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize(string gameId) => Console.WriteLine("Unity Ads: initialised with " + gameId);
	}
}

namespace ChartboostSDK
{
	public enum CBLocation { MainMenu }

	public static class Chartboost
	{
		public static void showInterstitial(CBLocation location) => Console.WriteLine("Chartboost: interstitial at " + location);
	}
}

namespace GooglePlayGames
{
	public static class PlayGamesPlatform
	{
		public static void Activate() => Console.WriteLine("Play Games: activated");
	}
}
