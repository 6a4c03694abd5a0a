/*
 * A betting platform in the platform-line list: its ID and name, from the header row "ID Name",
 * and the addresses (lines) it can be reached at.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class PTLine
        {
            public string ID;
            public string Name;
            public List<string> LineList = new List<string>();

            /// <summary>
            /// "12 平台" gives ID 12 and Name 平台; a row without a space is the name alone.
            /// </summary>
            public PTLine(string header)
            {
                int index = header.Trim().IndexOf(' ');
                ID = index < 0 ? "" : header.Trim().Substring(0, index);
                Name = header.Trim().Substring(index + 1).Trim();
            }
        }
    }
}
