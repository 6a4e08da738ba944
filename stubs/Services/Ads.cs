// Stand-in for the rewarded-video and interstitial ad service, for running the scripts headless.
using System;
using System.Collections.Generic;

namespace Stubs.Services
{
    public static class Ads
    {
        public static readonly List<string> Interstitials = new List<string>();

        // A rewarded video is always watched to the end.
        public static bool ShowRewarded(string channel)
        {
            Console.WriteLine("[ads] rewarded video (" + channel + "): watched");
            return true;
        }

        public static void RequestInterstitial(string position)
        {
            Interstitials.Add(position);
            Console.WriteLine("[ads] interstitial at " + position);
        }
    }
}
