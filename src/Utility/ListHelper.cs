/*
 * Builds an inclusive list of integer strings; (1, 3) gives "1","2","3" and start > end gives an
 * empty list.
 */
using IntelligentPlanning;
using System.Collections.Generic;

namespace Utility
{
    public class ListHelper
    {
        public static List<string> GenSequenceList(int start, int end)
        { 
            var list = new List<string>();
            for (int i = start; i <= end; i++)
            {
                list.Add(i.ToString());
            }


            return list;
        }
    }
}
