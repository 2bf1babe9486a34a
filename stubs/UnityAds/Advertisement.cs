// Stand-in for Unity Ads' UnityEngine.Advertisements.Advertisement: not supported here, never ready.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported
        {
            get { return false; }
        }

        public static void Initialize(string gameId, bool testMode)
        {
            Console.WriteLine("Unity Ads (stand-in): Initialize " + gameId);
        }

        public static void AddListener(IUnityAdsListener listener)
        {
            Console.WriteLine("Unity Ads (stand-in): AddListener");
        }

        public static bool IsReady()
        {
            return false;
        }

        public static bool IsReady(string placementId)
        {
            return false;
        }

        /// <summary>
        /// No ad is shown and no listener is told of a finish, unlike Unity Ads, which reports the
        /// result to the added listeners.
        /// </summary>
        public static void Show()
        {
            Console.WriteLine("Unity Ads (stand-in): Show");
        }

        public static void Show(string placementId)
        {
            Console.WriteLine("Unity Ads (stand-in): Show " + placementId);
        }
    }
}
