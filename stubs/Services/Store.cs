// Stand-in for the app store's in-app purchase service, for running the scripts headless.
using System;
using System.Collections.Generic;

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

        public static bool Purchase(string productId)
        {
            Purchases.Add(productId);
            Console.WriteLine("[store] purchase " + productId + ": " + (answerPaid ? "paid" : "unpaid"));
            return answerPaid;
        }
    }
}
