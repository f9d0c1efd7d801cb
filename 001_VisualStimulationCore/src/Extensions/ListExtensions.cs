/*
 * Shuffles a list in place with a Fisher–Yates pass, using one Random instance shared by every
 * call.
 */
using System;
using System.Collections.Generic;

namespace VisualStimulation.Core.Extensions
{
    public static class ListExtensions
    {
        private static readonly Random Random = new Random();

        public static void Shuffle<T>(this IList<T> list)
        {
            var n = list.Count;
            // n walks down from Count−1 to 1, and each slot swaps with a random index between 0
            // and n. For three items that means n=2 with r in 0..2, then n=1 with r in 0..1. Lists
            // of zero or one item are left unchanged.
            while (n-- > 1)
            {
                var r = Random.Next(n + 1);
                var temp = list[r];
                list[r] = list[n];
                list[n] = temp;
            }
        }
    }
}
