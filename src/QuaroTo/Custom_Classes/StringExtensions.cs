/*
 * Splits a string into pieces of partLength characters, with the last piece shorter when the
 * length doesn't divide evenly: abcde with 2 gives ab, cd, e.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaroTo.Custom_Classes
{
    internal static class StringExtensions
    {
        public static IEnumerable<String> SplitInParts(this String s, Int32 partLength)
        {
            // As an iterator, these checks throw only when enumeration starts.
            if (s == null)
                throw new ArgumentNullException("s");
            if (partLength <= 0)
                throw new ArgumentException("Part length has to be positive.", "partLength");

            for (var i = 0; i < s.Length; i += partLength)
                yield return s.Substring(i, Math.Min(partLength, s.Length - i));
        }
    }
}
