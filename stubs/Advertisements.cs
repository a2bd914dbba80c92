// Stand-in for Unity Ads (UnityEngine.Advertisements): nothing initialises it here, so no video is
// ever ready, unless a test marks one ready; showing one prints an "ads:" line and uses it up.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        internal static readonly HashSet<string> ready = new HashSet<string>();

        public static bool IsReady(string placementId) { return ready.Contains(placementId); }

        public static void Show(string placementId)
        {
            Console.WriteLine("ads: Unity Ads " + placementId + " shown");
            ready.Remove(placementId);
        }
    }
}
