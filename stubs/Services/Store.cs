// Stand-in for the app store's in-app purchase service, for running the scripts headless.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Stubs.Services
{
    public static class Store
    {
        private static bool answerPaid;

        public static readonly List<string> Purchases = new List<string>();

        // Only a test's own call may make the store answer paid.
        public static void AnswerPaidForTests(bool paid)
        {
            answerPaid = paid;
        }

        // PlayerLoop.Reset puts the services back to their first state.
        [ModuleInitializer]
        internal static void Register()
        {
            UnityEngine.EngineHooks.Reset += () =>
            {
                answerPaid = false;
                Purchases.Clear();
                Ads.Interstitials.Clear();
                Leaderboard.Scores.Clear();
            };
        }

        public static bool Purchase(string productId)
        {
            Purchases.Add(productId);
            Console.WriteLine("[store] purchase " + productId + ": " + (answerPaid ? "paid" : "unpaid"));
            return answerPaid;
        }
    }
}
