/*
 * Sorts a string's characters as one-character strings with the default culture-aware comparer, so
 * "cab" becomes "abc"; null input throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Utility
{
    public class StringHelper
    {
        public static string SortString(string input)
        {
            List<Char> charList = input.ToList();
            var OrderedRes = from t in charList.Select(t => t.ToString()) orderby t select t;
            return string.Join("", OrderedRes.ToArray());
        }
    }
}
