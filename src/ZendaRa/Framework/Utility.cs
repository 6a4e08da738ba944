/*
 * Opens external links to rate the app in its store listing, email feedback to a given address,
 * and share the store link by email.
 */
using System;
using UnityEngine;

namespace ZendaRa
{
    public static class Utility
    {
        private static string StoreUrl
        {
            get { return "market://details?id=" + Application.identifier; }
        }

        public static void RateUs()
        {
            Application.OpenURL(StoreUrl);
        }

        public static void SendEmail(string address)
        {
            // The subject is percent-escaped for the mailto link; the address is added as given.
            Application.OpenURL("mailto:" + address + "?subject=" + Uri.EscapeDataString("Feedback"));
        }

        public static void Share()
        {
            Application.OpenURL("mailto:?subject=" + Uri.EscapeDataString("Archery") + "&body=" + Uri.EscapeDataString(StoreUrl));
        }
    }
}
