// Stand-ins for the ad networks (Unity Ads, Chartboost) and Google Play Games: each call prints what
// it was asked; no ad is shown and no account is reached.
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
        public static void showInterstitial(CBLocation location) => Console.WriteLine("Chartboost: interstitial asked for at " + location);
    }
}

namespace GooglePlayGames
{
    public static class PlayGamesPlatform
    {
        public static void Activate() => Console.WriteLine("Play Games: activated");
    }
}
