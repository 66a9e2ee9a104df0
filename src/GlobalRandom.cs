/*
 * Shares one static Random for uniform floats in [0,1) and uniform picks from a list.
 */
using System;
using System.Collections.Generic;

namespace ALife
{
    class GlobalRandom
    {
        private static Random Random = new Random();

        public static float GetFloat() {
            return (float)Random.NextDouble();
        }

        /// <summary>
        /// Throws on an empty list instead of indexing.
        /// </summary>
        public static T Choose<T>(IList<T> choices) {
            if (choices.Count == 0) {
                throw new Exception("Empty choices list not allowed.");
            }

            return choices[Random.Next(choices.Count)];
        }
    }
}
