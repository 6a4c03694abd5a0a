/*
 * A 高级倍投 progression plan: its steps and whether its content is hidden (encrypted plans
 * show only their name). GetFileValue is the text of its file under GJBTScheme\ (also the value that
 * is shared online): a first line "GJBT|encrypted|password entry|creator|key", then one line per step
 * "ID|Times|YesAfter|NoAfter|IsYLTZ|YL steps|IsKSTZ|KS steps" with the lists joined by commas.
 * GetBTFNByFileValue reads it back and gives null for any other text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class GJBTScheme
        {
            public List<TimesScheme> TimesSchemeList;
            public bool IsViewFNEncrypt;
            public bool IsInputPW;
            public string SchemeCreator;
            public string FNEncryptKey;

            public GJBTScheme(List<TimesScheme> timesSchemeList, bool isViewFNEncrypt, bool isInputPW, string schemeCreator, string fnEncryptKey)
            {
                // A null list becomes empty so that GetBTFNByFileValue can add the steps it reads.
                this.TimesSchemeList = timesSchemeList ?? new List<TimesScheme>();
                this.IsViewFNEncrypt = isViewFNEncrypt;
                this.IsInputPW = isInputPW;
                this.SchemeCreator = schemeCreator;
                this.FNEncryptKey = fnEncryptKey;
            }

            public string GetFileValue()
            {
                List<string> lines = new List<string>();
                // The two flags are written as True or False, which Convert.ToBoolean reads back.
                // A creator or key holding "|" gives more than five header fields, and the text
                // then reads back as null.
                lines.Add(string.Join("|", "GJBT", this.IsViewFNEncrypt, this.IsInputPW, this.SchemeCreator, this.FNEncryptKey));
                foreach (TimesScheme scheme in this.TimesSchemeList)
                {
                    // An empty YL or KS list gives an empty field, which the reader turns back
                    // into an empty list.
                    lines.Add(string.Join("|", scheme.ID, scheme.Times, scheme.YesAfter, scheme.NoAfter, scheme.IsYLTZ, string.Join(",", scheme.GetYLAfterList), scheme.IsKSTZ, string.Join(",", scheme.GetKSAfterList)));
                }
                return string.Join("\r\n", lines);
            }

            public static GJBTScheme GetBTFNByFileValue(string fileValue)
            {
                try
                {
                    // Splitting on both CRLF and LF and dropping blank lines lets LF-only text and
                    // trailing line breaks read the same. Empty text leaves no lines, so lines[0]
                    // throws and the catch gives null.
                    string[] lines = fileValue.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] head = lines[0].Split('|');
                    // The header must have exactly five fields and start with GJBT.
                    if (head.Length != 5 || head[0] != "GJBT")
                    {
                        return null;
                    }
                    GJBTScheme result = new GJBTScheme(null, Convert.ToBoolean(head[1]), Convert.ToBoolean(head[2]), head[3], head[4]);
                    // Steps are added in file order, with the IDs as written; nothing here checks
                    // that YesAfter or NoAfter name an existing ID.
                    for (int i = 1; i < lines.Length; i++)
                    {
                        // A step line with fewer than eight fields, or a field that does not
                        // convert, throws, and the whole text reads as null rather than skipping
                        // that step.
                        string[] fields = lines[i].Split('|');
                        TimesScheme scheme = new TimesScheme(Convert.ToInt32(fields[0]));
                        scheme.Times = Convert.ToInt32(fields[1]);
                        scheme.YesAfter = Convert.ToInt32(fields[2]);
                        scheme.NoAfter = Convert.ToInt32(fields[3]);
                        scheme.IsYLTZ = Convert.ToBoolean(fields[4]);
                        // "3,5" gives [3, 5] and an empty field gives an empty list.
                        scheme.GetYLAfterList = fields[5].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
                        scheme.IsKSTZ = Convert.ToBoolean(fields[6]);
                        scheme.GetKSAfterList = fields[7].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
                        result.TimesSchemeList.Add(scheme);
                    }
                    return result;
                }
                catch
                {
                    // Any exception while reading, including a null fileValue, gives the same null
                    // as a wrong header.
                    return null;
                }
            }
        }
    }
}
