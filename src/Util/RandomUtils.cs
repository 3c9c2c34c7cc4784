/*
 * Picks a uniformly random element from one shared Random; an empty list throws, since index 0 is
 * out of range.
 */
using System;
using System.Collections.Generic;
namespace Karting.Util
{
    public class RandomUtils
    {
        private static readonly Random random = new Random();

        public static T Select<T>(IList<T> list)
        {
            return list[random.Next(list.Count)];
        }
    }
}
