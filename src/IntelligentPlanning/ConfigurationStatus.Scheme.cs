/*
 * Scheme is one betting scheme (方案) of the scheme page: its name, its type (CHType, the text of
 * the type combo, e.g. 定码轮换), whether it is ticked for betting, and its rule (an FNBase subclass
 * of that type). FNBase, FNInfo, FNBaseInfo and fnbase_0 are one storage under the names the
 * window's partials use; so are IsZHFN and IsCombination.
 * A scheme file (<Name>-<CHType>.txt) is lines of "name=value": the scheme's own lines, then one
 * "FN.<field>=value" line for each field of the rule. A list is written with "," between entries;
 * a list of groups (组合方案, 高级定码) with "|" between groups and ";" between a group's fields;
 * an entry keeps those characters of its own as %XX.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class Scheme
        {
            // The scheme types as the type combo names them
            private static readonly Dictionary<string, SchemeCHType> CHTypeDic = new Dictionary<string, SchemeCHType>()
            {
                { "内置计划", SchemeCHType.NZJH }, { "定码轮换", SchemeCHType.DMLH }, { "高级定码轮换", SchemeCHType.GJDMLH },
                { "开某投某", SchemeCHType.KMTM }, { "高级开某投某", SchemeCHType.GJKMTM }, { "龙虎开某投某", SchemeCHType.LHKMTM },
                { "超级开某投某", SchemeCHType.CJKMTM }, { "冷热温出号", SchemeCHType.LRWCH }, { "外接计划", SchemeCHType.WJJH },
                { "随机出号", SchemeCHType.SJCH }, { "遗漏出号", SchemeCHType.YLCH }, { "足迹出号", SchemeCHType.ZJCH },
                { "固定取码", SchemeCHType.GDQM }, { "组合方案出号", SchemeCHType.ZHFNCH }, { "组合方案轮投", SchemeCHType.ZHFNLT }
            };

            public string Name;
            public string CHType;
            public bool Selected;
            public bool IsViewFNEncrypt;
            public bool IsInputPW;
            public string ExtraInfo;
            public string SchemeCreator;
            public string ViewName;
            public FNBase FNBaseInfo;

            public FNBase FNBase { get { return FNBaseInfo; } set { FNBaseInfo = value; } }
            public FNBase FNInfo { get { return FNBaseInfo; } set { FNBaseInfo = value; } }
            public FNBase fnbase_0 { get { return FNBaseInfo; } set { FNBaseInfo = value; } }

            /// <summary>
            /// The type from its combo text; a text no type has counts as 内置计划, which is never bet.
            /// </summary>
            public SchemeCHType FNCHType
            {
                get { return (CHType != null && CHTypeDic.ContainsKey(CHType)) ? CHTypeDic[CHType] : SchemeCHType.NZJH; }
            }

            public bool IsZHFN
            {
                get { return (FNCHType == SchemeCHType.ZHFNCH) || (FNCHType == SchemeCHType.ZHFNLT); }
            }

            public bool IsCombination { get { return IsZHFN; } }

            /// <summary>
            /// The grid's 类别 column.
            /// </summary>
            public string String_0 { get { return CHType; } }

            /// <summary>
            /// The grid's 玩法 column; an encrypted scheme shows 【密】 until its password is given.
            /// </summary>
            public string ViewPlay
            {
                get { return (IsViewFNEncrypt && !IsInputPW) ? "【密】" : FNBaseInfo.ViewPlay; }
            }

            /// <summary>
            /// pFNValue is the rule's "FN." lines ("" gives a blank rule of the type); a shared
            /// scheme (pIsShare) arrives unticked; an empty pViewName shows the name.
            /// </summary>
            public Scheme(bool pSelected, string pName, string pCHType, string pFNValue, bool pIsViewFNEncrypt, bool pIsInputPW, bool pIsShare, string pExtraInfo, string pViewName, string pSchemeCreator)
            {
                Selected = pSelected && !pIsShare;
                Name = pName;
                CHType = pCHType;
                IsViewFNEncrypt = pIsViewFNEncrypt;
                IsInputPW = pIsInputPW;
                ExtraInfo = pExtraInfo;
                ViewName = (pViewName == "") ? pName : pViewName;
                SchemeCreator = pSchemeCreator;
                FNBaseInfo = GetNewFNBase(FNCHType);
                foreach (string line in pFNValue.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int index = line.IndexOf('=');
                    FieldInfo field = (index > 3) ? FNBaseInfo.GetType().GetField(line.Substring(3, index - 3)) : null;
                    if (field != null)
                    {
                        field.SetValue(FNBaseInfo, FromText(field.FieldType, line.Substring(index + 1)));
                    }
                }
            }

            /// <summary>
            /// A blank rule of the type. 内置计划 has no editor; it keeps a 固定取码 rule that is never
            /// bet.
            /// </summary>
            private static FNBase GetNewFNBase(SchemeCHType type)
            {
                switch (type)
                {
                    case SchemeCHType.DMLH: return new FNDMLH();
                    case SchemeCHType.GJDMLH: return new FNGJDMLH();
                    case SchemeCHType.KMTM: return new FNKMTM();
                    case SchemeCHType.GJKMTM: return new FNGJKMTM();
                    case SchemeCHType.LHKMTM: return new FNLHKMTM();
                    case SchemeCHType.CJKMTM: return new FNCJKMTM();
                    case SchemeCHType.LRWCH: return new FNLRWCH();
                    case SchemeCHType.WJJH: return new FNWJJH();
                    case SchemeCHType.SJCH: return new FNSJCH();
                    case SchemeCHType.YLCH: return new FNYLCH();
                    case SchemeCHType.ZJCH: return new FNZJCH();
                    case SchemeCHType.ZHFNCH: return new FNZHFNCH();
                    case SchemeCHType.ZHFNLT: return new FNZHFNLT();
                    default: return new FNGDQM();
                }
            }

            /// <summary>
            /// The rule's "FN.<field>=value" lines.
            /// </summary>
            private string GetFNValue()
            {
                StringBuilder builder = new StringBuilder();
                foreach (FieldInfo field in FNBaseInfo.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    builder.Append("FN." + field.Name + "=" + ToText(field.GetValue(FNBaseInfo)) + "\r\n");
                }
                return builder.ToString();
            }

            /// <summary>
            /// The scheme file's text. pIsName adds the name (exported files and log lines; a saved
            /// file takes its name from the file name); pIsShare writes the scheme unticked, as a
            /// shared scheme is taken.
            /// </summary>
            public string GetFileValue(bool pIsName, bool pIsShare)
            {
                StringBuilder builder = new StringBuilder();
                if (pIsName)
                {
                    builder.Append("Name=" + Name + "\r\n");
                }
                builder.Append("CHType=" + CHType + "\r\n");
                builder.Append("Selected=" + (Selected && !pIsShare) + "\r\n");
                builder.Append("IsViewFNEncrypt=" + IsViewFNEncrypt + "\r\n");
                builder.Append("ExtraInfo=" + ExtraInfo + "\r\n");
                builder.Append("SchemeCreator=" + SchemeCreator + "\r\n");
                builder.Append(GetFNValue());
                return builder.ToString();
            }

            /// <summary>
            /// The scheme a file's text holds, named pName; null when the text names no type.
            /// </summary>
            public static Scheme GetSchemeByFileValue(string pValue, string pName)
            {
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                StringBuilder fnValue = new StringBuilder();
                foreach (string line in pValue.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int index = line.IndexOf('=');
                    if (line.StartsWith("FN."))
                    {
                        fnValue.Append(line + "\r\n");
                    }
                    else if (index > 0)
                    {
                        dictionary[line.Substring(0, index)] = line.Substring(index + 1);
                    }
                }
                if (!dictionary.ContainsKey("CHType") || !CHTypeDic.ContainsKey(dictionary["CHType"]))
                {
                    return null;
                }
                Func<string, string> get = key => dictionary.ContainsKey(key) ? dictionary[key] : "";
                return new Scheme(get("Selected") == bool.TrueString, pName, get("CHType"), fnValue.ToString(), get("IsViewFNEncrypt") == bool.TrueString, false, false, get("ExtraInfo"), "", get("SchemeCreator"));
            }

            /// <summary>
            /// A separate copy under another name. A copy made to be kept (pIsCopy) starts unticked;
            /// the copy a combination runs keeps the source's state.
            /// </summary>
            public Scheme GetNewScheme(string pName, bool pIsCopy)
            {
                return new Scheme(Selected && !pIsCopy, pName, CHType, GetFNValue(), IsViewFNEncrypt, IsInputPW, false, ExtraInfo, "", SchemeCreator);
            }

            /// <summary>
            /// The key a combination's member runs under: the member, then its combination.
            /// </summary>
            public static string GetZHFNCHFullFNName(string pFNName, string pParentName)
            {
                return pFNName + "(" + pParentName + ")";
            }

            /// <summary>
            /// A field value as text. A list puts "," between entries; a list of groups puts "|"
            /// between groups and ";" between a group's fields. An entry or field is escaped.
            /// </summary>
            private static string ToText(object value)
            {
                if (value is IList list)
                {
                    Type itemType = list.GetType().GetGenericArguments()[0];
                    List<string> items = new List<string>();
                    foreach (object item in list)
                    {
                        items.Add(IsGroup(itemType) ? GroupToText(item) : Escape(ToText(item)));
                    }
                    return string.Join(IsGroup(itemType) ? "|" : ",", items);
                }
                return (value == null) ? "" : value.ToString();
            }

            /// <summary>
            /// An entry keeps its own ",", "|" and ";" (and "%") as %XX.
            /// </summary>
            private static string Escape(string text)
            {
                return text.Replace("%", "%25").Replace(",", "%2C").Replace("|", "%7C").Replace(";", "%3B");
            }

            private static bool IsGroup(Type type)
            {
                return type.IsClass && (type != typeof(string));
            }

            private static string GroupToText(object group)
            {
                List<string> items = new List<string>();
                foreach (FieldInfo field in group.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    items.Add(Escape(ToText(field.GetValue(group))));
                }
                return string.Join(";", items);
            }

            private static object FromText(Type type, string text)
            {
                if (type == typeof(string))
                {
                    return text;
                }
                if (type.IsEnum)
                {
                    return Enum.Parse(type, text);
                }
                if (typeof(IList).IsAssignableFrom(type))
                {
                    Type itemType = type.GetGenericArguments()[0];
                    IList list = (IList)Activator.CreateInstance(type);
                    foreach (string item in text.Split(IsGroup(itemType) ? '|' : ',').Where(t => t != ""))
                    {
                        list.Add(IsGroup(itemType) ? GroupFromText(itemType, item) : FromText(itemType, Uri.UnescapeDataString(item)));
                    }
                    return list;
                }
                return (text == "") ? Activator.CreateInstance(type) : Convert.ChangeType(text, type);
            }

            /// <summary>
            /// A group is built without its constructors and given its fields in order.
            /// </summary>
            private static object GroupFromText(Type type, string text)
            {
                object group = FormatterServices.GetUninitializedObject(type);
                FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance);
                string[] items = text.Split(';');
                for (int i = 0; i < fields.Length; i++)
                {
                    fields[i].SetValue(group, FromText(fields[i].FieldType, (i < items.Length) ? Uri.UnescapeDataString(items[i]) : ""));
                }
                return group;
            }
        }
    }
}
