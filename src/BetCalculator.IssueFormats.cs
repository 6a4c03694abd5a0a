/*
 * Converts draw issue numbers and bet numbers between the shapes used by different lotteries, and
 * reads platform line definitions from text. Issue conversion runs in both directions:
 * FormatLotteryCode cuts the leading two characters and rewrites separators, and FormatTicketCode
 * puts them back. The choice of format depends on the lottery ID, or on words found in the lottery
 * name. FormatNumberForLottery and NormalizeNumbersForLottery first look up that name and ID in
 * AppState.ConfigStatus.LotteryDic. ParsePtLines fills a caller-owned PTLine dictionary and
 * returns the platform names that pass the user's selection filters, and BuildIdValueString later
 * reads that dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using IntelligentPlanning;
using LotteryType = IntelligentPlanning.ConfigurationStatus.LotteryType;
using LotteryConfig = IntelligentPlanning.ConfigurationStatus.LotteryConfig;
using PTLine = IntelligentPlanning.ConfigurationStatus.PTLine;

internal partial class BetCalculator
{
    /// <summary>
    /// When IsAnyPositionPlay is true, selectedPositions must be non-null, because Contains is
    /// called on it directly. For every other play, any position above zero counts as selected, and
    /// zero or a negative position does not.
    /// </summary>
    public static bool IsSelected(int position, string playName, List<int> selectedPositions = null)
    {
        if (BetCalculator.IsAnyPositionPlay(playName)) return selectedPositions.Contains(position);
        return position > 0;
    }

    /// <summary>
    /// Returns the value of the first rank word from the table that appears anywhere in text, or -1
    /// when none appears. Matching is by substring, one word at a time, so numerals are never
    /// combined into larger numbers. For example, "第三名" gives 3.
    /// </summary>
    public static int ParseRankFromText(string text)
    {
        int rank = -1;
        Dictionary<string, int> dictionary = new Dictionary<string, int>();
        dictionary.Add("一", 1);
        dictionary.Add("二", 2);
        dictionary.Add("三", 3);
        dictionary.Add("四", 4);
        dictionary.Add("五", 5);
        dictionary.Add("六", 6);
        dictionary.Add("七", 7);
        dictionary.Add("八", 8);
        dictionary.Add("九", 9);
        dictionary.Add("十", 10);
        dictionary.Add("冠军", 1);
        dictionary.Add("亚军", 2);
        Dictionary<string, int> rankWords = dictionary;
        // The loop stops at the first key whose word occurs in text. Later keys that also occur in
        // text are ignored.
        foreach (string key in rankWords.Keys)
        {
            if (text.Contains(key))
            {
                rank = rankWords[key];
                break;
            }
        }
        return rank;
    }

    /// <summary>
    /// Scans every LotteryDic entry until one has a matching Type, and returns that entry's Name.
    /// Returns an empty string if no entry matches.
    /// </summary>
    public static string GetLotteryName(LotteryType lotteryType)
    {
        string result = "";
        foreach (string name in AppState.ConfigStatus.LotteryDic.Keys)
        {
            LotteryConfig lotteryConfig = AppState.ConfigStatus.LotteryDic[name];
            if (lotteryConfig.Type == lotteryType)
            {
                result = lotteryConfig.Name;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Works like GetLotteryName but returns the matching entry's ID. Returns an empty string when
    /// no entry has the type.
    /// </summary>
    public static string GetLotteryId(LotteryType lotteryType)
    {
        string result = "";
        foreach (string name in AppState.ConfigStatus.LotteryDic.Keys)
        {
            LotteryConfig lotteryConfig = AppState.ConfigStatus.LotteryDic[name];
            if (lotteryConfig.Type == lotteryType)
            {
                result = lotteryConfig.ID;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Does two separate dictionary scans, one for the name and one for the ID, and then hands both
    /// to FormatLotteryCode.
    /// </summary>
    public static string FormatNumberForLottery(string issue, LotteryType lotteryType)
    {
        string lotteryName = GetLotteryName(lotteryType);
        string lotteryId = GetLotteryId(lotteryType);
        return FormatLotteryCode(issue, lotteryName, lotteryId);
    }

    /// <summary>
    /// Shortens a full issue into a platform's short form. IDs found by IsSpecialLotteryCode come
    /// back unchanged except for the final "--" to "-" replacement. Any exception inside the try
    /// block leaves result as the last value assigned before the throw. For example, an issue
    /// shorter than two characters comes back as it was given.
    /// </summary>
    public static string FormatLotteryCode(string issue, string lotteryName, string lotteryId)
    {
        string result = issue;
        try
        {
            if (!IsSpecialLotteryCode(lotteryId))
            {
                // Drops the first two characters of the issue, so "20240101-001" becomes
                // "240101-001".
                result = result.Substring(2);
                if (lotteryId == "CQSSC" || lotteryId == "TJSSC" || lotteryId == "JLSSC" || lotteryId == "NMGSSC" || lotteryId == "HLJSSC" || lotteryId == "YNSSC")
                {
                    // For these IDs every dash is removed, so "240101-001" becomes "240101001".
                    result = result.Replace("-", "");
                }
                else if (lotteryId == "XJSSC" || lotteryId == "GD11X5" || lotteryId == "GS11X5" || lotteryId == "GX11X5" || lotteryId == "GZ11X5" || lotteryId == "SD11X5" || lotteryId == "SH11X5" || lotteryId == "JX11X5" || lotteryId == "JL11X5" || lotteryId == "JS11X5" || lotteryId == "AH11X5" || lotteryId == "TJ11X5" || lotteryId == "BJ11X5" || lotteryId == "FJ11X5" || lotteryId == "LN11X5" || lotteryId == "XJ11X5" || lotteryId == "YN11X5" || lotteryId == "ZJ11X5" || lotteryId == "HB11X5" || lotteryId == "QH11X5" || lotteryId == "HEB11X5" || lotteryId == "HLJ11X5" || lotteryId == "HUB11X5" || lotteryId == "NMG11X5" || lotteryId == "SXL11X5" || lotteryId == "SXR11X5" || lotteryId == "HN11X5")
                {
                    // This step depends on the length before replacing. A 9-character "240101-01"
                    // loses its dash and becomes "24010101". A 10-character "240101-001" loses
                    // "-0" and also becomes "24010101".
                    result = result.Length != 9 ? result.Replace("-0", "") : result.Replace("-", "");
                    if (result.Length == 9)
                    {
                        // If nine characters remain after the replace, the seventh character
                        // (index 6) is dropped, keeping the first six and the two that follow.
                        result = ((result).Substring(0, 6)) + ((result).Substring(7, 2));
                    }
                }
                else if (lotteryName.Contains("尚8") || lotteryName.Contains("博猫") || lotteryName.Contains("大丰") || lotteryName.Contains("悠彩") || lotteryName.Contains("梦之城") || lotteryName.Contains("梦时代") || lotteryName.Contains("M5") || lotteryName.Contains("吉米") || lotteryName.Contains("大发") || lotteryName.Contains("广发") || lotteryName.Contains("印尼") || lotteryName.Contains("河内") || lotteryName.Contains("澳门") || lotteryName.Contains("悉尼三分彩") || lotteryName.Contains("吉利") || lotteryName.Contains("博牛") || lotteryName.Contains("香港三分彩") || lotteryName.Contains("台湾分分彩") || lotteryName.Contains("纽约") || lotteryName.Contains("香港分分彩") || lotteryName.Contains("香港二分彩") || lotteryName.Contains("创利") || lotteryName.Contains("迪拜") || lotteryName.Contains("大圣") || lotteryName.Contains("万焰") || lotteryName.Contains("纬度") || lotteryName.Contains("新宝") || lotteryName.Contains("广东分分彩") || lotteryName.Contains("欧亿") || lotteryName.Contains("K5") || lotteryName.Contains("必火") || lotteryName.Contains("极速") || lotteryName.Contains("欢乐") || lotteryName.Contains("幸运五分彩") || lotteryName.Contains("大极乐") || lotteryName.Contains("A6") || lotteryName.Contains("新潮") || lotteryName.Contains("印度五分彩") || lotteryName.Contains("亿丰") || lotteryName.Contains("微博") || lotteryName.Contains("中胜") || lotteryName.Contains("易发") || lotteryName.Contains("台湾11选5") || lotteryName.Contains("天音") || lotteryName.Contains("瑞士分分彩") || lotteryName.Contains("星娱") || lotteryName.Contains("香港五分彩") || lotteryName.Contains("天地") || lotteryName.Contains("南下分分彩") || lotteryName.Contains("亿博") || lotteryName.Contains("越南") || lotteryName.Contains("酷彩1.5分PK10") || lotteryName.Contains("SKY") || lotteryName.Contains("乐趣") || lotteryName.Contains("新德里") || lotteryName.Contains("瑞典") || lotteryName.Contains("传奇") || lotteryName.Contains("亿游") || lotteryName.Contains("汇丰") || lotteryName.Contains("九龙城") || lotteryName.Contains("迪拜城") || lotteryName.Contains("经典") || lotteryName.Contains("俄罗斯") || lotteryName.Contains("鹿鼎") || lotteryName.Contains("新西兰") || lotteryName.Contains("马来三分彩") || lotteryName.Contains("久赢") || lotteryName.Contains("天富") || lotteryName.Contains("菲律宾") || lotteryName.Contains("腾讯") || lotteryName.Contains("QQ") || lotteryName.Contains("久发") || lotteryName.Contains("巴西")
                    || lotteryName.Contains("乐利") || lotteryName.Contains("风彩") || lotteryName.Contains("赢財") || lotteryName.Contains("百度") || lotteryName.Contains("谷歌") || lotteryName.Contains("VR") || lotteryName.Contains("嗨网") || lotteryName.Contains("吉祥") || lotteryName.Contains("优盛") || lotteryName.Contains("大阪") || lotteryName.Contains("台北") || lotteryName.Contains("吉隆坡") || lotteryName.Contains("极速赛车PK10") || lotteryName.Contains("马来") || lotteryName.Contains("快乐") || lotteryName.Contains("新德里1.5") || lotteryName.Contains("红馆迪拜") || lotteryName.Contains("加纳") || lotteryName.Contains("台湾") || lotteryName.Contains("济州岛") || lotteryName.Contains("伦敦") || lotteryName.Contains("GG") || lotteryName.Contains("博美") || lotteryName.Contains("帝都") || lotteryName.Contains("日本") || lotteryName.Contains("首尔") || lotteryName.Contains("泰国") || lotteryName.Contains("北京") || lotteryName.Contains("电信") || lotteryName.Contains("莫斯科") || lotteryName.Contains("韩国") || lotteryName.Contains("南宁") || lotteryName.Contains("旺旺") || lotteryName.Contains("兰博") || lotteryName.Contains("新腾讯") || lotteryName.Contains("LK") || lotteryName.Contains("比利时") || lotteryName.Contains("幸运飞艇") || lotteryName.Contains("高速") || lotteryName.Contains("富博") || lotteryName.Contains("新火") || lotteryName.Contains("新加坡") || lotteryName.Contains("加拿大") || lotteryName.Contains("恒发") || lotteryName.Contains("多伦") || lotteryName.Contains("联通")
                    || lotteryName.Contains("加州") || lotteryName.Contains("香港") || lotteryName.Contains("大马") || lotteryName.Contains("推特") || lotteryName.Contains("Skype") || lotteryName.Contains("邮件") || lotteryName.Contains("互联网流量") || lotteryName.Contains("Youtube") || lotteryName.Contains("时时彩一分") || lotteryName.Contains("时时彩两分") || lotteryName.Contains("赛车PK10一分") || lotteryName.Contains("11选5一分") || lotteryName.Contains("万美") || lotteryName.Contains("TA") || lotteryName.Contains("四季") || lotteryName.Contains("古巴") || lotteryName.Contains("巴西") || lotteryName.Contains("UT8") || lotteryName.Contains("好运") || lotteryName.Contains("幸运") || lotteryName.Contains("斯洛伐克") || lotteryName.Contains("澳洲") || lotteryName.Contains("赛车") || lotteryName.Contains("翡翠") || lotteryName.Contains("美福") || lotteryName.Contains("柬埔寨") || lotteryName.Contains("缅甸") || lotteryName.Contains("微信") || lotteryName.Contains("巴黎") || lotteryName.Contains("汇盛") || lotteryName.Contains("官方") || lotteryName.Contains("大众") || lotteryName.Contains("十里") || lotteryName.Contains("HK") || lotteryName.Contains("东京") || lotteryName.Contains("美国") || lotteryName.Contains("北海道") || lotteryName.Contains("欧洲") || lotteryName.Contains("金") || lotteryName.Contains("万达") || lotteryName.Contains("万和城") || lotteryName.Contains("高雄") || lotteryName.Contains("长隆") || lotteryName.Contains("数亿") || lotteryName.Contains("琥珀") || lotteryName.Contains("德州") || lotteryName.Contains("米兰") || lotteryName.Contains("恒瑞") || lotteryName.Contains("蓝冠") || lotteryName.Contains("风云") || lotteryName.Contains("汇众")
                    || lotteryName.Contains("澳利") || lotteryName.Contains("公爵") || lotteryName.Contains("德国") || lotteryName.Contains("西贡") || lotteryName.Contains("凯鑫") || lotteryName.Contains("侏罗纪") || lotteryName.Contains("盛世") || lotteryName.Contains("西班牙") || lotteryName.Contains("阿里") || lotteryName.Contains("亚洲") || lotteryName.Contains("强力球") || lotteryName.Contains("宝汇") || lotteryName.Contains("星多宝") || lotteryName.Contains("斗鱼") || lotteryName.Contains("土耳其") || lotteryName.Contains("巴登") || lotteryName.Contains("大版") || lotteryName.Contains("英国") || lotteryName.Contains("幻影") || lotteryName.Contains("芝加哥") || lotteryName.Contains("汶莱") || lotteryName.Contains("众博") || lotteryName.Contains("天辰") || lotteryName.Contains("中呗") || lotteryName.Contains("秒乐彩") || lotteryName.Contains("重庆分分彩") || lotteryName.Contains("不丹") || lotteryName.Contains("AS") || lotteryName.Contains("赢咖") || lotteryName.Contains("英豪") || lotteryName.Contains("天天") || lotteryName.Contains("蓝天") || lotteryName.Contains("荷兰") || lotteryName.Contains("正信") || lotteryName.Contains("鸿运") || lotteryName.Contains("山东分分") || lotteryName.Contains("芬兰") || lotteryName.Contains("豪彩") || lotteryName.Contains("万象") || lotteryName.Contains("曼谷") || lotteryName.Contains("顶尖") || lotteryName.Contains("信发") || lotteryName.Contains("佰盛") || lotteryName.Contains("意大利") || lotteryName.Contains("韩式")
                    || lotteryName.Contains("连盛") || lotteryName.Contains("美东") || lotteryName.Contains("恒大") || lotteryName.Contains("天信") || lotteryName.Contains("东美") || lotteryName.Contains("淘宝") || lotteryName.Contains("天猫") || lotteryName.Contains("拉斯维加斯") || lotteryName.Contains("晨兴") || lotteryName.Contains("阿根廷") || lotteryName.Contains("老重庆") || lotteryName.Contains("HI") || lotteryName.Contains("重庆五分") || lotteryName.Contains("申博") || lotteryId == "YGZXCQSSC" || lotteryName.Contains("比特币") || lotteryName.Contains("奇趣") || lotteryName.Contains("摩纳哥") || lotteryName.Contains("重庆十分彩") || lotteryName.Contains("宏海") || lotteryName.Contains("信和") || lotteryName.Contains("爱尔兰") || lotteryName.Contains("币安") || lotteryName.Contains("永胜") || lotteryName.Contains("三国") || lotteryName.Contains("高德") || lotteryName.Contains("水管") || lotteryName.Contains("指数") || lotteryName.Contains("morse") || lotteryName.Contains("天悦") || lotteryName.Contains("大赢家") || lotteryName.Contains("新新疆") || lotteryName.Contains("旧重庆") || lotteryName.Contains("新重庆") || lotteryName.Contains("海南") || lotteryName.Contains("360") || lotteryName.Contains("支付宝") || lotteryName.Contains("武汉"))
                {
                    // The width returned by GetLotteryTypeCode is used as the minimum digit count
                    // of the part after the first six characters.
                    int width = GetLotteryTypeCode(lotteryName, lotteryId);
                    // Example with width 4: "2401011234" becomes "240101-1234". If the input
                    // already has a dash, "240101-0005" becomes "240101--0005", and the doubled
                    // dash is collapsed on return.
                    result = ((result).Substring(0, 6)) + ("-") + result.Substring(6).PadLeft(width, '0');
                }
            }
        }
        catch
        {
        }
        // Collapses the doubled dash that the name-based branch produces when the issue already
        // had a separator.
        return result.Replace("--","-");
    }

    /// <summary>
    /// Looks up the lottery's display name, then lets NormalizeNumberSeparators decide from that
    /// name how separators are treated.
    /// </summary>
    public static string NormalizeNumbersForLottery(string numbers, LotteryType lotteryType)
    {
        string lotteryName = GetLotteryName(lotteryType);
        return NormalizeNumberSeparators(numbers, lotteryName);
    }

    /// <summary>
    /// Lotteries whose name contains 11选5 or 自行车 keep comma-separated numbers, so "01 02 03"
    /// becomes "01,02,03". For all others, commas and spaces are removed, so "1,2 3" becomes "123".
    /// </summary>
    public static string NormalizeNumberSeparators(string numbers, string lotteryName)
    {
        string result = numbers;
        if (lotteryName.Contains("11选5") || lotteryName.Contains("自行车"))
        {
            result = result.Replace(" ", ",");
        }
        else
        {
            result = result.Replace(",", "").Replace(" ", "");
        }
        return result;
    }

    /// <summary>
    /// Builds a full issue from a short one, undoing FormatLotteryCode. Each flag matters only when
    /// removeSeparator is true. stripDashZeroForXj applies only to XJSSC. stripDashZero applies
    /// only to the ten 11X5 IDs listed below it.
    /// </summary>
    public static string FormatTicketCode(string issue, string lotteryId, bool removeSeparator = false, bool stripDashZero = false, bool stripDashZeroForXj = false)
    {
        string text = issue;
        if (lotteryId == "CQSSC" || lotteryId == "TJSSC")
        {
            // Assumes at least six characters, for example "240101001" becomes "240101-001".
            text = text.Insert(6, "-");
        }
        else if (lotteryId == "XJSSC" || lotteryId == "GD11X5" || lotteryId == "GS11X5" || lotteryId == "GX11X5" || lotteryId == "GZ11X5" || lotteryId == "SD11X5" || lotteryId == "SH11X5" || lotteryId == "JX11X5" || lotteryId == "JL11X5" || lotteryId == "JS11X5" || lotteryId == "AH11X5" || lotteryId == "TJ11X5" || lotteryId == "BJ11X5" || lotteryId == "FJ11X5" || lotteryId == "LN11X5" || lotteryId == "XJ11X5" || lotteryId == "YN11X5" || lotteryId == "ZJ11X5" || lotteryId == "HB11X5" || lotteryId == "QH11X5" || lotteryId == "HEB11X5" || lotteryId == "HLJ11X5" || lotteryId == "HUB11X5" || lotteryId == "NMG11X5" || lotteryId == "SXL11X5" || lotteryId == "SXR11X5" || lotteryId == "HN11X5")
        {
            // Here "24010101" becomes "240101-001", which restores the zero-padded draw number.
            text = text.Insert(6, "-0");
        }
        if (!IsSpecialLotteryCode(lotteryId))
        {
            // Adds the "20" prefix, giving for example "20240101-001". Special IDs skip this step,
            // just as they skip the two-character cut in FormatLotteryCode.
            text = "20" + text;
        }
        if (removeSeparator)
        {
            if (lotteryId == "XJSSC")
            {
                if (stripDashZeroForXj)
                {
                    // For XJSSC with stripDashZeroForXj, "20240101-001" becomes "2024010101".
                    text = text.Replace("-0", "");
                }
                else
                {
                    text = text.Replace("-", "");
                }
            }
            else if ((lotteryId == "GD11X5" || lotteryId == "SD11X5" || lotteryId == "SH11X5" || lotteryId == "AH11X5" || lotteryId == "JX11X5" || lotteryId == "JS11X5" || lotteryId == "LN11X5" || lotteryId == "JL11X5" || lotteryId == "ZJ11X5" || lotteryId == "BJ11X5") && stripDashZero)
            {
                // With stripDashZero, "20240101-001" becomes "2024010101". Without it, the final
                // else branch gives "20240101001".
                text = text.Replace("-0", "");
            }
            else
            {
                text = text.Replace("-", "");
            }
        }
        return text;
    }

    /// <summary>
    /// Returns one formatted string per input, in the same order. An input of one character becomes
    /// two digits, so "5" becomes "05". Any longer input is split into two-character pairs joined
    /// by spaces, so "010203" becomes "01 02 03". Longer inputs therefore need an even length.
    /// </summary>
    public static List<string> FormatCodeList(List<string> pCodeList)
    {
        List<string> result = new List<string>();
        foreach (string text in pCodeList)
        {
            string code = "";
            if (text.Length == 1)
            {
                code = ToTwoDigits(text);
            }
            else
            {
                List<string> pairs = new List<string>();
                for (int i = 0; i < text.Length; i += 2)
                {
                    string pair = text.Substring(i, 2);
                    pairs.Add(pair);
                }
                code = JoinStrings(pairs, " ");
            }
            result.Add(code);
        }
        return result;
    }

    /// <summary>
    /// Works with any object through ToString, so the number 7 and the string "7" both give "07".
    /// Values that are already two or more characters long are returned unchanged.
    /// </summary>
    public static string ToTwoDigits(object value)
    {
        return value.ToString().PadLeft(2, '0');
    }

    /// <summary>
    /// Reads only the first ten characters as five pairs, so "0102030405" becomes "01,02,03,04,05".
    /// Any text after those ten characters is ignored.
    /// </summary>
    public static string SplitPairsToCsv(string text)
    {
        List<string> pairs = new List<string>();
        for (int i = 0; i < 5; i++)
        {
            string pair = text.Substring(i * 2, 2);
            pairs.Add(pair);
        }
        return JoinStrings(pairs, ",");
    }

    /// <summary>
    /// Needs at least twenty digit characters. Each pair is parsed as an integer, which drops
    /// leading zeros, so "0102…10" becomes "1,2,…,10".
    /// </summary>
    public static string ConvertPairsToNumbers(string text)
    {
        List<string> numbers = new List<string>();
        for (int i = 0; i < 10; i++)
        {
            string number = Convert.ToInt32(text.Substring(i * 2, 2)).ToString();
            numbers.Add(number);
        }
        return JoinStrings(numbers, ",");
    }

    /// <summary>
    /// Reads blocks separated by blank CRLF rows. The first row of each block is parsed into a
    /// PTLine and stored under its Name, and the rows that follow become its LineList. The returned
    /// list holds only the names that pass all three filters, while lines receives every block.
    /// </summary>
    public static List<string> ParsePtLines(ref Dictionary<string, PTLine> lines, string content)
    {
        List<string> names = new List<string>();
        List<string> rows = SplitWithPadding(content, "\r\n", -1);
        // A closing blank row, so the last block gets its rows even when the text ends without one.
        rows.Add("");
        // The caller's dictionary is emptied first, so entries from an earlier parse never
        // survive.
        lines.Clear();
        string currentName = "";
        List<string> lineRows = new List<string>();

        // If newlines.txt exists, it is read as a JSON string array and replaces
        // AppStatus.NewLines, so calling this more than once does not add the entries again.
        string path = AppState.GetAppDirectory() + "\\newlines.txt";
        if (File.Exists(path))
        {
            string json = ReadFileText(path);
            if (string.IsNullOrEmpty(json))
            {
                // An empty file is treated as an empty JSON array, so deserialisation gets valid
                // input.
                json = "[]";
            }
            List<string> collection = JsonConvert.DeserializeObject<List<string>>(json);
            AppStatus.NewLines.Clear();
            AppStatus.NewLines.AddRange(collection);
        }
        foreach (string row in rows)
        {
            if (row == "")
            {
                // A blank row closes the current block. A copy of the collected rows is assigned
                // to its LineList, because lineRows is cleared and reused for the next block.
                if (currentName != "")
                {
                    lines[currentName].LineList = CopyStringList(lineRows);
                    lineRows.Clear();
                    currentName = "";
                }
            }
            else if (currentName == "")
            {
                // A row that arrives while no block is open is taken as a new block header.
                PTLine pTLine = new PTLine(row);
                currentName = pTLine.Name;
                // A name is kept only if all three filters pass. It must be among the selected
                // platforms, or none are selected. It must be on the recommended list, or that
                // list is off or empty. It must be among the enabled lines, or that setting is
                // null.
                if (0 == AppState.SelectedPlatformNames.Count || AppState.SelectedPlatformNames.Contains(currentName))
                    if (!AppState.UseRecommendedPlatforms || 0 == AppState.AccountData.Configuration.TJPTNameList.Count || AppState.AccountData.Configuration.TJPTNameList.Contains(currentName))
                        if (null == AppState.AccountData.Configuration.EnabledLineNames || AppState.AccountData.Configuration.EnabledLineNames.Contains(pTLine.Name))
                            names.Add(currentName);
                // A repeated header name replaces the earlier PTLine. The name can then appear
                // more than once in the returned list.
                lines[currentName] = pTLine;
            }
            else
            {
                lineRows.Add(row);
            }
        }
        return names;
    }

    /// <summary>
    /// Produces "ID=value" for every enabled line, joined by semicolons. For example, IDs A and B
    /// with value "1" give "A=1;B=1". Every line counts as enabled when EnabledLineNames is null.
    /// </summary>
    public static string BuildIdValueString(string value, Dictionary<string, PTLine> lines)
    {
        List<string> list = new List<string>();
        List<string> ids = new List<string>();
        foreach (string key in lines.Keys)
        {
            if (null == AppState.AccountData.Configuration.EnabledLineNames || AppState.AccountData.Configuration.EnabledLineNames.Contains(key))
                ids.Add(lines[key].ID);
        }
        foreach (string id in ids)
        {
            string item = id + "=" + value;
            list.Add(item);
        }
        return JoinStrings(list, ";");
    }

    /// <summary>
    /// Returns true for the IDs in this list, and otherwise gives the answer of
    /// IsExtraSpecialLotteryCode. Both issue formatters use this result to skip the "20"
    /// year-prefix handling.
    /// </summary>
    public static bool IsSpecialLotteryCode(string lotteryId)
    {
        List<string> list = new List<string>();
        list.Add("PK10");
        list.Add("QQTHGPK10");
        list.Add("WBJOMPK10");
        list.Add("YSENTBPK10");
        list.Add("XGSM");
        list.Add("THPK10");
        list.Add("THOZPK10");
        list.Add("HDYLFF11X5");
        list.Add("HDYL2F11X5");
        list.Add("HDYL5F11X5");
        list.Add("HDYLFFPK10");
        list.Add("HDYLFFFT");
        list.Add("TXYLCSPK10");
        list.Add("HYINLPK10");
        list.Add("TCGJLPK10");
        list.Add("HFGJJSPK10");
        list.Add("TSYLAKLPK10");
        list.Add("TANYJSSC");
        list.Add("SUND5FPK10");
        list.Add("UYZXJSPK10");
        list.Add("SUNDCA5");
        list.Add("SUNDMLT5");
        list.Add("SUNDUS4");
        list.Add("SUNDGR5");
        list.Add("SUNDMXG");
        list.Add("SUNDKT4");
        list.Add("TWSSC");
        List<string> specialCodes = list;
        if (!specialCodes.Contains(lotteryId))
        {
            return IsExtraSpecialLotteryCode(lotteryId);
        }
        return true;
    }
}
