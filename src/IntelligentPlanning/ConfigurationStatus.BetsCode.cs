/*
 * The codes a scheme bets under one key for one draw, and how that key came out: won, or
 * cancelled when the draw was void.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class BetsCode
        {
            public List<string> CodeList = new List<string>();
            public bool IsCancel;
            public bool IsWin;
        }
    }
}
