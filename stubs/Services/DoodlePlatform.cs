// Stand-in for the Doodle services SDK: interstitial and exit ads, the feature view, more games,
// rating, and the server time, answered through UnityHandler.GetServerTime with this machine's clock.
using System;
using com.unity3d.player;

namespace DoodleServices
{
    public static class DoodlePlatform
    {
        public const int LAND_BOTTOM = 8;

        public static bool AdShowing, ExitAdShowing, BannerShowing;
        public static int FeatureView = -1;
        public static string LastOpened;

        public static void ShowAds()
        {
            AdShowing = true;
            UnityPlayer.UnitySendMessage("UnityHandler", "Handle", "onFullScreenClosed");
        }

        public static void HideAds() { BannerShowing = false; AdShowing = false; }

        public static void ShowExitAds() { ExitAdShowing = true; }

        public static void HideExitAds() { ExitAdShowing = false; }

        public static bool IsFullScreenSmallIsReady() { return true; }

        public static void ShowFeatureviewRect(int position) { FeatureView = position; }

        public static void HideFeatureview() { FeatureView = -1; }

        public static void MoreGames() { LastOpened = "market://search?q=pub:Doodle"; }

        public static void Rate(string packageName) { LastOpened = "market://details?id=" + packageName; }

        public static void GetTime()
        {
            long seconds = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            UnityPlayer.UnitySendMessage("UnityHandler", "GetServerTime", seconds.ToString());
        }
    }
}
