/*
 * Whether a tab page is shown, and its place. GetValue writes it as "Name|1|Index" for the
 * registry, and the one-argument constructor reads that back; a value it can't read leaves Name
 * null.
 */
using System;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class ShowTap
        {
            public string Name;
            public bool Selected;
            public int Index;

            public ShowTap(string value)
            {
                string[] parts = value.Split('|');
                if (parts.Length == 3 && int.TryParse(parts[2], out int index))
                {
                    Name = parts[0];
                    Selected = parts[1] == "1";
                    Index = index;
                }
            }

            public ShowTap(string name, bool isDefault, int index)
            {
                Name = name;
                Selected = isDefault;
                Index = index;
            }

            public string GetValue()
            {
                return Name + "|" + (Selected ? "1" : "0") + "|" + Index;
            }
        }
    }
}
