// Stand-in for the online leaderboard service, for running the scripts headless.
using System;
using System.Collections.Generic;

namespace Stubs.Services
{
    public static class Leaderboard
    {
        public static readonly List<int> Scores = new List<int>();

        public static void Submit(int score)
        {
            Scores.Add(score);
            Console.WriteLine("[leaderboard] score " + score);
        }

        public static void Show()
        {
            Console.WriteLine("[leaderboard] scores: " + string.Join(", ", Scores));
        }
    }
}
