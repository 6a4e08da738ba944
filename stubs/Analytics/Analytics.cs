// Stand-in for the Firebase Analytics and Umeng Analytics SDKs, recording the calls the scripts make.
using System;
using System.Collections.Generic;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
    }
}

namespace Umeng
{
    public class Analytics
    {
        public static readonly List<string> Calls = new List<string>();

        /// <summary>
        /// Every call here is only appended to Calls and printed; the Umeng SDK sends these events
        /// to its analytics service.
        /// </summary>
        protected static void Record(string name, params object[] args)
        {
            string call = name + "(" + string.Join(", ", args) + ")";
            Calls.Add(call);
            Console.WriteLine("umeng: " + call);
        }

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Record("StartWithAppKeyAndChannelId", appKey, channelId);
        }

        public static void SetLogEnabled(bool value)
        {
            Record("SetLogEnabled", value ? "true" : "false");
        }

        public static void onPause()
        {
            Record("onPause");
        }

        public static void onResume()
        {
            Record("onResume");
        }

        public static void onKillProcess()
        {
            Record("onKillProcess");
        }
    }

    public class GA : Analytics
    {
        public static void StartLevel(string level)
        {
            Record("StartLevel", level);
        }

        public static void FinishLevel(string level)
        {
            Record("FinishLevel", level);
        }
    }
}
