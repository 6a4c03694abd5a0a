/*
 * Collects the application's general helpers: instance and install checks, file moves and
 * downloads, UI text and clipboard helpers, lookups in the embedded lottery XML, DES and MD5
 * routines, and digit classifiers for draw trends. Many methods catch their own exceptions and
 * fall back to a default (null, an empty string, false or the input unchanged), so callers test
 * the result rather than catch. The XML lookups parse the resource text anew on each call and read
 * attributes through GetAttributeText, GetAttributeInt and GetAttributeBool. BuildShareCodeJson
 * and ParseShareCodeJson rest on EncryptDes and DecryptDes, which normalize their keys through
 * NormalizeDesKey, while Encrypt and Decrypt use the key exactly as given.
 */
using IntelligentPlanning;
using static IntelligentPlanning.ConfigurationStatus;
using IntelligentPlanning.Properties;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Media;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;

internal partial class BetCalculator
{
	/// <summary>
	/// True when another process with the same process name runs from the same directory as this
	/// one, so a copy of the program installed in another folder does not count.
	/// </summary>
	public static bool IsAnotherInstanceRunning()
	{
		bool result = false;
		Process currentProcess = Process.GetCurrentProcess();
		Process[] processesByName = Process.GetProcessesByName(currentProcess.ProcessName);
		foreach (Process process in processesByName)
		{
			if (process.Id != currentProcess.Id)
			{
				string directoryName = Path.GetDirectoryName(process.MainModule.FileName);
				string directoryName2 = Path.GetDirectoryName(currentProcess.MainModule.FileName);
				if (directoryName == directoryName2)
				{
					result = true;
					break;
				}
			}
		}
		return result;
	}

	public static void ShowFieldError(ErrorProvider errorProvider, Control control, string message)
	{
		errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
		errorProvider.SetError(control, message);
	}

	/// <summary>
	/// Moves each .txt file in the source directory to the target directory, but only when no file
	/// of that name is already there; in that case the source file stays where it is.
	/// </summary>
	public static void MoveTextFiles(string sourceDirectory, string targetDirectory)
	{
		DirectoryInfo directoryInfo = new DirectoryInfo(sourceDirectory);
		FileInfo[] files = directoryInfo.GetFiles("*.txt");
		foreach (FileInfo fileInfo in files)
		{
			string name = fileInfo.Name;
			string text = targetDirectory + "\\" + name;
			if (!File.Exists(text))
			{
				fileInfo.MoveTo(text);
			}
		}
	}

	/// <summary>
	/// Replaces every entry of AppState.Separators, in list order, with the play's own separator
	/// character; with replace false the source comes back unchanged.
	/// </summary>
	public static string ReplaceSeparators(string source, PlayBase play, bool replace = true)
	{
		string text = source;
		if (replace)
		{
			foreach (string text2 in AppState.Separators)
			{
				text = text.Replace(text2, play.PlayChar);
			}
		}
		return text;
	}

	/// <summary>
	/// In 11X5 and PK10 single-entry plays, each play separator becomes a line break so that every
	/// ticket sits on its own row; other groups and plays leave the box untouched.
	/// </summary>
	public static void ApplyLineBreaks(RichTextBox richTextBox, PlayBase play)
	{
		if (AppState.ConfigurationState.Lottery.Group == LotteryGroup.GP11X5)
		{
			if (!BetCalculator.IsSingleEntryPlay(play.Play))
			{
				return;
			}
			richTextBox.Text = richTextBox.Text.Replace(play.PlayChar, "\r\n");
		}
		else if (AppState.ConfigurationState.Lottery.Group == LotteryGroup.GPPK10 && BetCalculator.IsSingleEntryPlay(play.Play))
		{
			richTextBox.Text = richTextBox.Text.Replace(play.PlayChar, "\r\n");
		}
	}

	/// <summary>
	/// With prefix "确定删除", 3 schemes, 0 advanced and isQuestion true this gives "确定删除【3】个方案？"; a
	/// nonzero advanced count adds a new line naming that count just before the closing mark.
	/// </summary>
	public static string BuildSchemeCountMessage(string prefix, int schemeCount, int advancedCount, bool isQuestion)
	{
		string text = "{0}【{1}】个方案{2}{3}";
		string text2 = isQuestion ? "？" : "！";
		string text3 = (advancedCount == 0) ? "" : string.Format("\r\n和【{0}】个高级倍投方案", advancedCount);
		return string.Format(text, new object[]
		{
			prefix,
			schemeCount,
			text3,
			text2
		});
	}

	/// <summary>
	/// Keeps hours and minutes of an "hh:mm:ss" value, so "12:30:45" gives "12:30"; any text
	/// without exactly two colons gives "".
	/// </summary>
	public static string GetTimePrefix(string time)
	{
		string text = "";
		List<string> list = BetCalculator.SplitWithPadding(time, ":", -1);
		if (list.Count == 3)
		{
			text = list[0] + ":" + list[1];
		}
		return text;
	}

	/// <summary>
	/// Collects the subkey names under this registry key that are numeric and hold no '-'.
	/// CreateSubKey creates the key when it is missing, and any failure returns what was collected
	/// so far.
	/// </summary>
	public static List<string> GetVasAccountKeys()
	{
		string name = "Software\\Tencent\\Plugin\\VAS";
		List<string> list = new List<string>();
		RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(name);
		try
		{
			string[] subKeyNames = registryKey.GetSubKeyNames();
			string[] array = subKeyNames;
			foreach (string text in array)
			{
				if (!text.Contains("-") && BetCalculator.IsNumericText(text))
				{
					list.Add(text);
				}
			}
			registryKey.Close();
		}
		catch
		{
		}
		return list;
	}

	/// <summary>
	/// Any state other than the three named here, the default included, reads as not submitted.
	/// </summary>
	public static string GetAuditStateText(SchemeAuditState state)
	{
		string result = "未提交";
		switch (state)
		{
		case SchemeAuditState.AuditRun:
			result = "审核中...";
			break;
		case SchemeAuditState.AuditYes:
			result = "审核通过";
			break;
		case SchemeAuditState.AuditNo:
			result = "审核未过";
			break;
		}
		return result;
	}

	/// <summary>
	/// Only AuditYes and AuditNo change the color; every other state keeps the current font color.
	/// </summary>
	public static Color GetAuditStateColor(SchemeAuditState state)
	{
		Color result = AppState.GetFontColor();
		SchemeAuditState schemeAuditState = state;
		if (schemeAuditState != SchemeAuditState.AuditYes)
		{
			if (schemeAuditState == SchemeAuditState.AuditNo)
			{
				result = AppState.WinColor;
			}
		}
		else
		{
			result = AppState.LossColor;
		}
		return result;
	}

	/// <summary>
	/// Returns the directory of the last running process with that name whose module path could be
	/// read, or "" when none is found.
	/// </summary>
	public static string GetRunningAppDirectory()
	{
		string text = "";
		string text2 = Path.GetFileNameWithoutExtension("方案大师.exe");
		Process[] processesByName = Process.GetProcessesByName(text2);
		Process[] array = processesByName;
		foreach (Process process in array)
		{
			try
			{
				text = Path.GetDirectoryName(process.MainModule.FileName);
			}
			catch
			{
			}
		}
		return text;
	}

	/// <summary>
	/// Parses the LotteryData resource and returns the first child of Lotterys whose attribute
	/// matches value, or null when none matches or the XML fails to load.
	/// </summary>
	public static XmlNode FindLotteryDataNode(string value, string attributeName = "Name")
	{
		XmlNode result = null;
		try
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml(Resources.LotteryData);
			XmlNodeList childNodes = xmlDocument.SelectSingleNode("Lotterys").ChildNodes;
			foreach (XmlNode xmlNode in childNodes)
			{
				if (BetCalculator.GetAttributeText(xmlNode, attributeName, "") == value)
				{
					// For the 时时彩 entry a deep copy gets nine extra plays, so repeated calls never
					// stack them on one shared node; the last argument lists the code positions
					// each play covers, with -1 for positions the user picks.
					if ("时时彩".Equals(value))
					{
						XmlNode xmlNode2 = xmlNode.CloneNode(true);
						BetCalculator.addCustomPlay(xmlNode2, "前三", "组选包胆", "1", "1,2,3");
						BetCalculator.addCustomPlay(xmlNode2, "中三", "组选包胆", "1", "2,3,4");
						BetCalculator.addCustomPlay(xmlNode2, "后三", "组选包胆", "1", "3,4,5");
						BetCalculator.addCustomPlay(xmlNode2, "前二", "组选包胆", "1", "1,2");
						BetCalculator.addCustomPlay(xmlNode2, "后二", "组选包胆", "1", "4,5");
						BetCalculator.addCustomPlay(xmlNode2, "任二", "直选和值", "1", "-1,-1");
						BetCalculator.addCustomPlay(xmlNode2, "任二", "组选和值", "1", "-1,-1");
						BetCalculator.addCustomPlay(xmlNode2, "任三", "直选和值", "1", "-1,-1,-1");
						BetCalculator.addCustomPlay(xmlNode2, "任三", "组选和值", "1", "-1,-1,-1");
						return xmlNode2;
					}
					return xmlNode;
				}
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.ToString());
		}
		return result;
	}

	/// <summary>
	/// Appends a Play element with the given name, code and positions, and a Number of 10, under
	/// the PlayType that the path finds by Name. A missing PlayType makes this throw, which the
	/// caller's catch turns into a null result.
	/// </summary>
	private static void addCustomPlay(XmlNode node, string playType, string playName, string code, string index)
	{
		XmlNode playTypeNode = node.SelectSingleNode("//PlayType[@Name='" + playType + "']");
		XmlElement xmlElement = playTypeNode.OwnerDocument.CreateElement("Play");
		xmlElement.SetAttribute("Name", playName);
		xmlElement.SetAttribute("Code", code);
		xmlElement.SetAttribute("Number", "10");
		xmlElement.SetAttribute("Index", index);
		playTypeNode.AppendChild(xmlElement);
	}

	/// <summary>
	/// Same matching as FindLotteryDataNode, run over the LotteryList resource and without any
	/// added plays.
	/// </summary>
	public static XmlNode FindLotteryListNode(string value, string attributeName = "Name")
	{
		XmlNode result = null;
		try
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml(Resources.LotteryList);
			XmlNodeList childNodes = xmlDocument.SelectSingleNode("Lotterys").ChildNodes;
			foreach (XmlNode xmlNode in childNodes)
			{
				if (BetCalculator.GetAttributeText(xmlNode, attributeName, "") == value)
				{
					result = xmlNode;
					break;
				}
			}
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// One ID per Lottery element in document order; an element without an ID adds "".
	/// </summary>
	public static List<string> GetLotteryIds()
	{
		List<string> list = new List<string>();
		try
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml(Resources.LotteryData);
			XmlNodeList xmlNodeList = xmlDocument.SelectSingleNode("Lotterys").SelectNodes("Lottery");
			foreach (XmlNode xmlNode in xmlNodeList)
			{
				list.Add(BetCalculator.GetAttributeText(xmlNode, "ID", ""));
			}
		}
		catch
		{
		}
		return list;
	}

	/// <summary>
	/// First child whose Name attribute equals name, or null.
	/// </summary>
	public static XmlNode FindChildByName(XmlNode parent, string name)
	{
		XmlNode result = null;
		try
		{
			XmlNodeList childNodes = parent.ChildNodes;
			foreach (XmlNode xmlNode in childNodes)
			{
				if (BetCalculator.GetAttributeText(xmlNode, "Name", "") == name)
				{
					return xmlNode;
				}
			}
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// A node that is not an element makes the cast fail and returns defaultValue, whereas an
	/// element lacking the attribute yields "" from GetAttribute, not the default.
	/// </summary>
	public static string GetAttributeText(XmlNode node, string attributeName, string defaultValue = "")
	{
		string result = defaultValue;
		try
		{
			result = ((XmlElement)node).GetAttribute(attributeName);
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// A missing or non-numeric attribute fails the conversion, so the default is returned.
	/// </summary>
	public static int GetAttributeInt(XmlNode node, string attributeName, int defaultValue = 0)
	{
		int result = defaultValue;
		try
		{
			result = Convert.ToInt32(((XmlElement)node).GetAttribute(attributeName));
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// Only text that Convert.ToBoolean accepts, such as "True" or "false", changes the result;
	/// anything else keeps the default.
	/// </summary>
	public static bool GetAttributeBool(XmlNode node, string attributeName, bool defaultValue = false)
	{
		bool result = defaultValue;
		try
		{
			result = Convert.ToBoolean(((XmlElement)node).GetAttribute(attributeName));
		}
		catch
		{
		}
		return result;
	}

	public static void ForceGarbageCollection()
	{
		try
		{
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}
		catch
		{
		}
	}

	/// <summary>
	/// Plays Sound\&lt;name&gt;.wav from the application directory; it stays silent when
	/// AppState.bool_20 is set, sound is switched off or the file is missing. SoundPlayer.Play
	/// returns without waiting for the sound to end.
	/// </summary>
	public static void PlaySound(string soundName)
	{
		if (!AppState.bool_20)
		{
			string path = BetCalculator.GetAppDirectory() + "\\Sound\\";
			string text = path + soundName + ".wav";
			if (File.Exists(text) && AppState.IsPlaySound)
			{
				SoundPlayer soundPlayer = new SoundPlayer(text);
				soundPlayer.Play();
			}
		}
	}

	/// <summary>
	/// Lets the shell open the target; when that throws it tries a browser executable with the
	/// target as its argument, and a second failure is ignored.
	/// </summary>
	public static void OpenTarget(string target)
	{
		if (target != "")
		{
			try
			{
				Process.Start(target);
			}
			catch
			{
				try
				{
					Process.Start("iexplore.exe", target);
				}
				catch
				{
				}
			}
		}
	}

	/// <summary>
	/// Builds a chat link for the number and opens it; an empty number does nothing.
	/// </summary>
	public static void OpenQqChat(string qqNumber)
	{
		if (!(qqNumber == ""))
		{
			string url = string.Format("http://wpa.qq.com/msgrd?v=1&uin={0}&Site=dorletro&Menu=yes", qqNumber);
			BetCalculator.OpenTarget(url);
		}
	}

	public static void DownloadToFile(string url, string filePath)
	{
		try
		{
			WebClient webClient = new WebClient();
			webClient.DownloadFile(url, filePath);
		}
		catch
		{
		}
	}

	/// <summary>
	/// Downloads the image when forced or when it is not cached yet, then loads it into images. A
	/// file that fails to load as an image is deleted, so the next call downloads it again.
	/// </summary>
	public static void LoadCachedImage(ref List<Image> images, string baseUrl, string directory, string fileName, bool forceDownload = true)
	{
		string text = directory + fileName;
		if (forceDownload || !File.Exists(text))
		{
			// A name holding "V" carries a version: cached files sharing the text before their
			// first "V" are removed first, so fetching "logoV2.png" deletes an older "logoV1.png",
			// as pattern "logo*" matches.
			if (fileName.Contains("V"))
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(directory);
				FileInfo[] files = directoryInfo.GetFiles("*");
				foreach (FileInfo fileInfo in files)
				{
					string name = fileInfo.Name;
					if (name.Contains("V") && !name.Contains(".txt"))
					{
						string[] array = Strings.Split(name, "V", -1, CompareMethod.Binary);
						string pattern = array[0] + "*";
						if (BetCalculator.MatchesLikePattern(fileName, pattern))
						{
							fileInfo.Delete();
						}
					}
				}
			}
			BetCalculator.DownloadToFile(string.Format("{0}/{1}", baseUrl, fileName), text);
		}
		if (File.Exists(text))
		{
			try
			{
				images.Add(Image.FromFile(text));
			}
			catch
			{
				BetCalculator.DeleteFile(text);
			}
		}
	}

	/// <summary>
	/// Returns true only when the whole response was written and copied over the target.
	/// </summary>
	public static bool DownloadFileSafely(string fileName, string targetDirectory, string baseUrl)
	{
		bool result = false;
		Stream stream = null;
		Stream stream2 = null;
		string text = "";
		string text2 = "";
		bool result2;
		try
		{
			text = targetDirectory + fileName;
			// Downloads first into a temporary file with a unique suffix, so a failed transfer
			// never leaves a half-written target; the target is replaced only after the full body
			// has arrived.
			text2 = Path.GetTempPath() + Path.GetFileNameWithoutExtension(fileName) + BetCalculator.smethod_374() + Path.GetExtension(fileName);
			if (File.Exists(text2))
			{
				File.Delete(text2);
			}
			string requestUriString = baseUrl + fileName;
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(requestUriString);
			HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
			stream = httpWebResponse.GetResponseStream();
			stream2 = new FileStream(text2, FileMode.Create);
			byte[] array = new byte[2048];
			for (int count = stream.Read(array, 0, array.Length); count > 0; count = stream.Read(array, 0, array.Length))
			{
				stream2.Write(array, 0, count);
			}
			stream2.Close();
			stream.Close();
			string directoryName = Path.GetDirectoryName(text);
			if (!Directory.Exists(directoryName))
			{
				Directory.CreateDirectory(directoryName);
			}
			File.Copy(text2, text, true);
			File.Delete(text2);
			result = true;
			result2 = result;
		}
		catch
		{
			// On failure both streams are closed before the temporary file is deleted, and the
			// result stays false.
			if (stream2 != null)
			{
				stream2.Close();
			}
			if (stream != null)
			{
				stream.Close();
			}
			try
			{
				if (File.Exists(text2))
				{
					File.Delete(text2);
					result2 = result;
				}
				else
				{
					result2 = result;
				}
			}
			catch
			{
				result2 = result;
			}
		}
		return result2;
	}

	/// <summary>
	/// CRLF is replaced first so that each line break yields one replacement, not two.
	/// </summary>
	public static string RemoveLineBreaks(string text, string replacement = "")
	{
		return text.Replace("\r\n", replacement).Replace("\r", replacement).Replace("\n", replacement);
	}

	public static bool IsOne(string value)
	{
		return value == "1";
	}

	public static void CopyToClipboard(string text)
	{
		Clipboard.Clear();
		Clipboard.SetDataObject(text);
	}

	/// <summary>
	/// The box is selected and focused even when the clipboard holds no text and its content stays
	/// as it was.
	/// </summary>
	public static void PasteIntoTextBox(TextBox textBox)
	{
		IDataObject dataObject = Clipboard.GetDataObject();
		if (dataObject.GetDataPresent(DataFormats.Text))
		{
			textBox.Text = dataObject.GetData(DataFormats.Text).ToString();
		}
		textBox.SelectAll();
		textBox.Focus();
	}

	public static void PasteIntoRichTextBox(RichTextBox richTextBox)
	{
		IDataObject dataObject = Clipboard.GetDataObject();
		if (dataObject.GetDataPresent(DataFormats.Text))
		{
			richTextBox.Text = dataObject.GetData(DataFormats.Text).ToString();
		}
		richTextBox.SelectAll();
		richTextBox.Focus();
	}

	/// <summary>
	/// Parses with the current culture, so anything double.TryParse accepts counts, decimals and
	/// signs included.
	/// </summary>
	public static bool IsNumeric(string value)
	{
		double num = 0;
		return double.TryParse(value, out num);
	}

	/// <summary>
	/// Fetches a page with a ten-second timeout and returns the text between its IP marker and the
	/// next '&lt;'.
	/// </summary>
	public static string GetPublicIp()
	{
		string text = "http://www.ip.cn/";
		string referer = text;
		string empty = "";
		HttpHelper.GetResponse(ref empty, text, "GET", string.Empty, referer, 10000, "UTF-8", true, false, "");
		return BetCalculator.ExtractBetween(empty, "当前 IP：<code>", "<", 0);
	}

	/// <summary>
	/// An empty value gives IntPtr.Zero; any other text must be an integer or int.Parse throws.
	/// </summary>
	public static IntPtr ParseIntPtr(string value)
	{
		if (!(value == ""))
		{
			return new IntPtr(int.Parse(value));
		}
		return IntPtr.Zero;
	}

	public static List<string> GetDictionaryKeys<T>(Dictionary<string, T> pDic)
	{
		List<string> list = new List<string>();
		foreach (string item in pDic.Keys)
		{
			list.Add(item);
		}
		return list;
	}

	/// <summary>
	/// Each value's ToString, in the same order as GetDictionaryKeys returns the keys.
	/// </summary>
	public static List<string> GetDictionaryValues<T>(Dictionary<string, T> pDic)
	{
		List<string> list = new List<string>();
		foreach (string text in pDic.Keys)
		{
			list.Add(pDic[text].ToString());
		}
		return list;
	}

	/// <summary>
	/// Uses the Visual Basic Like operator with binary comparison, so '*', '?', '#' and bracket
	/// lists act as wildcards and case matters.
	/// </summary>
	public static bool MatchesLikePattern(string value, string pattern)
	{
		return LikeOperator.LikeString(value, pattern, Microsoft.VisualBasic.CompareMethod.Binary);
	}

	/// <summary>
	/// Writes the same DWORD value for this executable's file name under both the normal and the
	/// Wow6432Node key, so 32-bit and 64-bit registry views agree.
	/// </summary>
	public static void SetBrowserEmulationVersion()
	{
		string fileName = Path.GetFileName(BetCalculator.GetExecutablePath());
		string subKey = "Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION";
		string subKey2 = "Software\\Wow6432Node\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION";
		BetCalculator.WriteRegistryValueKind(subKey, fileName, "11001", RegistryValueKind.DWord);
		BetCalculator.WriteRegistryValueKind(subKey2, fileName, "11001", RegistryValueKind.DWord);
	}

	public static string UnescapeUnicode(string value)
	{
		string text = "";
		try
		{
			string[] array = value.Replace("\\", "").Split(new char[]
			{
				'u'
			});
			for (int i = 1; i < array.Length; i++)
			{
				string text2 = array[i];
				if (!(text2 == ""))
				{
					string hex = text2.Substring(0, 4);
					string str = text2.Substring(4);
					text2 = ((char)int.Parse(hex, NumberStyles.HexNumber)).ToString() + str;
					text += text2;
				}
			}
		}
		catch
		{
		}
		return text;
	}

	/// <summary>
	/// Keeps digits and any character in allowedChars and replaces every other character with
	/// replacement, so "12a3" with "-" gives "12-3". Text longer than 100000 characters is returned
	/// unchanged.
	/// </summary>
	public static string ReplaceNonDigits(string value, string replacement, string allowedChars = "")
	{
		if (value.Length > 100000)
		{
			return value;
		}
		string text = "";
		for (int i = 0; i < value.Length; i++)
		{
			char c = value[i];
			if (c >= '0' && c <= '9')
			{
				text += c.ToString();
			}
			else if (allowedChars != "" && allowedChars.Contains(c.ToString()))
			{
				text += c.ToString();
			}
			else
			{
				text += replacement;
			}
		}
		return text;
	}

	/// <summary>
	/// Keeps Chinese characters, every character in the skip list and each character right next to
	/// one; others become mask. With skip list ["-"] and mask "*", "ab-c" gives "*b-c".
	/// </summary>
	public static string MaskNonChinese(string value, string mask, List<string> pSikpList = null)
	{
		string text = "";
		for (int i = 0; i < value.Length; i++)
		{
			string part = mask;
			char c = value[i];
			string text2 = c.ToString();
			if (BetCalculator.IsChineseChar(c))
			{
				part = text2;
			}
			else if (pSikpList != null)
			{
				bool flag = pSikpList.Contains(text2);
				bool flag2 = i < value.Length - 1 && pSikpList.Contains(value[i + 1].ToString());
				bool flag3 = i > 0 && pSikpList.Contains(value[i - 1].ToString());
				if (flag || flag2 || flag3)
				{
					part = text2;
				}
			}
			text += part;
		}
		return text;
	}

	/// <summary>
	/// Covers the CJK range from U+4E00 up to U+9FBB.
	/// </summary>
	public static bool IsChineseChar(char value)
	{
		return value >= '一' && value <= '\u9fbb';
	}

	/// <summary>
	/// Values of three or four characters keep one character at each end and longer ones keep two,
	/// so "abcdef" gives "ab**ef" and "abc" gives "a*c"; shorter values stay as they are.
	/// </summary>
	public static string MaskMiddle(string value, char maskChar = '*')
	{
		string str = value;
		int length = str.Length;
		if (length >= 3)
		{
			int num = (length < 5) ? 1 : 2;
			string str2 = Strings.Left(str, num);
			string str3 = Strings.Right(str, num);
			string text = "";
			int num2 = length - num * 2;
			for (int i = 0; i < num2; i++)
			{
				text += maskChar;
			}
			str = str2 + text + str3;
		}
		return str;
	}

	/// <summary>
	/// Sets the missing-file message first, so either missing file returns false with it; the
	/// temporary-path check swaps in its own message.
	/// </summary>
	public static bool ValidateInstallLocation(ref string message)
	{
		message = "缺少程序运行的文件，请检查以下2点：\r\n1.如果你没有解压运行，则右击整个压缩包选择【解压到...】。\r\n2.如果你已经解压成功，请在文件夹目录里面打开【挂机EXE文件】，不要将【挂机EXE文件】复制到桌面或者其他地方。";
		string text = BetCalculator.GetAppDirectory() + "\\MdiTabControl.dll";
		if (!File.Exists(text))
		{
			return false;
		}
		string text2 = BetCalculator.GetAppDirectory() + "\\Update\\AutoUpdatePlus.exe";
		if (!File.Exists(text2))
		{
			return false;
		}
		if (BetCalculator.GetAppDirectory().Contains(Path.GetTempPath()))
		{
			message = "程序不能在临时目录下打开，请检查以下2点：：\r\n1.如果你没有解压运行，则右击整个压缩包选择【解压到...】。\r\n2.如果你已经解压成功，请将整个文件夹复制到桌面或其他文件夹。";
			return false;
		}
		return true;
	}

	public static string DecryptText(string source, string key)
	{
		return BetCalculator.DecryptDes(source, key);
	}

	/// <summary>
	/// The normalized key's eight ASCII bytes serve as both DES key and IV in CBC mode; the UTF-8
	/// text is encrypted and returned as Base64.
	/// </summary>
	public static string EncryptDes(string source, string key)
	{
		key = BetCalculator.NormalizeDesKey(key);
		string result;
		using (DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider())
		{
			byte[] bytes = Encoding.ASCII.GetBytes(key);
			byte[] bytes2 = Encoding.ASCII.GetBytes(key);
			byte[] bytes3 = Encoding.UTF8.GetBytes(source);
			descryptoServiceProvider.Mode = CipherMode.CBC;
			descryptoServiceProvider.Key = bytes;
			descryptoServiceProvider.IV = bytes2;
			string result2 = "";
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (CryptoStream cryptoStream = new CryptoStream(memoryStream, descryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write))
				{
					cryptoStream.Write(bytes3, 0, bytes3.Length);
					cryptoStream.FlushFinalBlock();
					result2 = Convert.ToBase64String(memoryStream.ToArray());
				}
			}
			result = result2;
		}
		return result;
	}

	/// <summary>
	/// Reverses EncryptDes. Empty input, bad Base64 or a failed decryption all return the source
	/// unchanged, so callers cannot tell a failure from plaintext by an exception.
	/// </summary>
	public static string DecryptDes(string source, string key)
	{
		string result = source;
		if (!string.IsNullOrEmpty(result))
		{
			try
			{
				byte[] array = Convert.FromBase64String(source);
				key = BetCalculator.NormalizeDesKey(key);
				using (DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider())
				{
					descryptoServiceProvider.Key = Encoding.ASCII.GetBytes(key);
					descryptoServiceProvider.IV = Encoding.ASCII.GetBytes(key);
					MemoryStream memoryStream = new MemoryStream();
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, descryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Write))
					{
						cryptoStream.Write(array, 0, array.Length);
						cryptoStream.FlushFinalBlock();
						cryptoStream.Close();
					}
					result = Encoding.UTF8.GetString(memoryStream.ToArray());
					memoryStream.Close();
				}
			}
			catch (Exception)
			{
			}
		}
		return result;
	}

	/// <summary>
	/// The key is used without normalization, so it must be exactly eight ASCII bytes or setting
	/// Key throws; every failure returns an empty string.
	/// </summary>
	public static string Decrypt(string source, string key)
	{
		string result = string.Empty;
		try
		{
			byte[] array = Convert.FromBase64String(source);
			using (DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider())
			{
				descryptoServiceProvider.Key = Encoding.ASCII.GetBytes(key);
				descryptoServiceProvider.IV = Encoding.ASCII.GetBytes(key);
				MemoryStream memoryStream = new MemoryStream();
				using (CryptoStream cryptoStream = new CryptoStream(memoryStream, descryptoServiceProvider.CreateDecryptor(), CryptoStreamMode.Write))
				{
					cryptoStream.Write(array, 0, array.Length);
					cryptoStream.FlushFinalBlock();
					cryptoStream.Close();
				}
				result = Encoding.UTF8.GetString(memoryStream.ToArray());
				memoryStream.Close();
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
		}
		return result;
	}

	/// <summary>
	/// Like EncryptDes but without key normalization; any failure, such as a key that is not eight
	/// bytes long, returns an empty string.
	/// </summary>
	public static string Encrypt(string source, string key)
	{
		string result = string.Empty;
		try
		{
			DESCryptoServiceProvider descryptoServiceProvider = new DESCryptoServiceProvider();
			byte[] bytes = Encoding.ASCII.GetBytes(key);
			byte[] bytes2 = Encoding.ASCII.GetBytes(key);
			byte[] bytes3 = Encoding.UTF8.GetBytes(source);
			descryptoServiceProvider.Mode = CipherMode.CBC;
			descryptoServiceProvider.Key = bytes;
			descryptoServiceProvider.IV = bytes2;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (CryptoStream cryptoStream = new CryptoStream(memoryStream, descryptoServiceProvider.CreateEncryptor(), CryptoStreamMode.Write))
				{
					cryptoStream.Write(bytes3, 0, bytes3.Length);
					cryptoStream.FlushFinalBlock();
					result = Convert.ToBase64String(memoryStream.ToArray());
				}
			}
			return result;
		}
		catch (Exception)
		{
		}
		return result;
	}

	/// <summary>
	/// Keeps the part before the first '-', pads with '8' and cuts to eight characters, so
	/// "abc-xyz" gives "abc88888" and a long key keeps its first eight.
	/// </summary>
	public static string NormalizeDesKey(string key)
	{
		string text = key;
		text = text.Split(new char[]
		{
			'-'
		})[0];
		return text.PadRight(8, '8').Substring(0, 8);
	}

	/// <summary>
	/// Produces the inside of a JSON object, without braces: the encoded user ID as "key" and the
	/// content encrypted with a key derived from the password as "value".
	/// </summary>
	public static string BuildShareCodeJson(string content, string userId = "", string password = "")
	{
		string encodeShareCode = ShareBets.GetEncodeShareCode(userId);
		string str = BetCalculator.EncryptDes(content, AppState.AccountData.Configuration.method_0(password));
		return string.Format("\"key\":\"{0}\",\"value\":\"{1}\"", encodeShareCode, str);
	}

	/// <summary>
	/// Reads the user and encrypted content out of a BuildShareCodeJson fragment, picks the
	/// password for that user and decrypts the content with it. A scheme creator found in the
	/// decrypted input is cached in CJEncryptFollowDic once. Returns false when the user, the
	/// password or the decrypted content is empty.
	/// </summary>
	public static bool ParseShareCodeJson(string input, ref string userId, ref string password, ref string content, string endString = "")
	{
		userId = ShareBets.GetDecodeShareCode(BetCalculator.ExtractBetween(input, "\"key\":\"", "\"", 0));
		content = BetCalculator.ExtractBetween(input, "\"value\":\"", "\"", 0);
		string input2 = BetCalculator.DecryptText(input, AppState.AccountData.Configuration.FNEncryptKey);
		string text = BetCalculator.ExtractBetween(input2, "SchemeCreator=", endString, 0);
		if (!string.IsNullOrEmpty(text) && !AppState.AccountData.CJEncryptFollowDic.ContainsKey(text))
		{
			string decodeShareCode = ShareBets.GetDecodeShareCode(text);
			string cjencrypt = AccountService.getCJEncrypt(decodeShareCode);
			AppState.AccountData.CJEncryptFollowDic[text] = cjencrypt;
		}
		if (userId == "" || content == "")
		{
			return false;
		}
		// The sender's own password is used directly; other users' passwords are fetched once and
		// then taken from CJEncryptFollowPWDic.
		if (userId == AppState.AccountData.SendUserID)
		{
			password = AppState.AccountData.string_1;
		}
		else if (!AppState.AccountData.CJEncryptFollowPWDic.ContainsKey(userId))
		{
			password = AccountService.getCJEncrypt("");
			AppState.AccountData.CJEncryptFollowPWDic[userId] = password;
		}
		else
		{
			password = AppState.AccountData.CJEncryptFollowPWDic[userId];
		}
		if (password == "")
		{
			return false;
		}
		content = BetCalculator.DecryptDes(content, AppState.AccountData.Configuration.method_0(password));
		if (content == "")
		{
			return false;
		}
		return true;
	}

	public static string EncryptDefault(string source = "")
	{
		if (source == "")
		{
			source = "Administrator";
		}
		return BetCalculator.EncryptDes(source, "");
	}

	/// <summary>
	/// Lowercase hex of the UTF-8 MD5 hash, 32 characters; any failure gives an empty string.
	/// </summary>
	public static string ComputeMd5Hex(string source)
	{
		string result;
		try
		{
			byte[] bytes = Encoding.UTF8.GetBytes(source);
			MD5 md = new MD5CryptoServiceProvider();
			byte[] array = md.ComputeHash(bytes);
			result = BitConverter.ToString(array).Replace("-", "").ToLower();
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.ToString());
			result = string.Empty;
		}
		return result;
	}

	/// <summary>
	/// Appends the app name before hashing and returns uppercase hex, so its output never equals
	/// ComputeMd5Hex for the same source.
	/// </summary>
	public static string ComputeAppMd5(string source)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(source + AppState.AccountData.AppName);
		MD5 md = new MD5CryptoServiceProvider();
		byte[] array = md.ComputeHash(bytes);
		return BitConverter.ToString(array).Replace("-", "");
	}

	/// <summary>
	/// Looks the value's text up in a fixed table that ends at 199, so any larger or negative value
	/// gives false.
	/// </summary>
	public static bool IsPrime(int value)
	{
		bool result = false;
		try
		{
			List<string> list = new List<string>();
			list.Add("1");
			list.Add("2");
			list.Add("3");
			list.Add("5");
			list.Add("7");
			list.Add("11");
			list.Add("13");
			list.Add("17");
			list.Add("19");
			list.Add("23");
			list.Add("29");
			list.Add("31");
			list.Add("37");
			list.Add("41");
			list.Add("43");
			list.Add("47");
			list.Add("53");
			list.Add("59");
			list.Add("61");
			list.Add("67");
			list.Add("71");
			list.Add("73");
			list.Add("79");
			list.Add("83");
			list.Add("89");
			list.Add("97");
			list.Add("101");
			list.Add("103");
			list.Add("107");
			list.Add("109");
			list.Add("113");
			list.Add("127");
			list.Add("131");
			list.Add("137");
			list.Add("139");
			list.Add("149");
			list.Add("151");
			list.Add("157");
			list.Add("163");
			list.Add("167");
			list.Add("173");
			list.Add("179");
			list.Add("181");
			list.Add("191");
			list.Add("193");
			list.Add("197");
			list.Add("199");
			List<string> list2 = list;
			result = list2.Contains(value.ToString());
		}
		catch
		{
		}
		return result;
	}

	/// <summary>
	/// Largest minus smallest value, so 3, 8, 5 give 5; an empty list throws on its first element.
	/// </summary>
	public static int GetSpan(List<int> pList)
	{
		int num = pList[0];
		int num2 = pList[0];
		for (int i = 0; i < pList.Count; i++)
		{
			int num3 = pList[i];
			if (num3 > num)
			{
				num = num3;
			}
			if (num3 < num2)
			{
				num2 = num3;
			}
		}
		return num - num2;
	}

	/// <summary>
	/// Each character must be a digit or the conversion throws; "375" gives "15".
	/// </summary>
	public static string SumDigits(string digits)
	{
		int num = 0;
		string text = digits;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			num += Convert.ToInt32(c.ToString());
		}
		return num.ToString();
	}

	public static int SumInts(List<int> pList)
	{
		int num = 0;
		for (int i = 0; i < pList.Count; i++)
		{
			int num2 = pList[i];
			num += num2;
		}
		return num;
	}

	public static int SumStrings(List<string> pList)
	{
		int num = 0;
		for (int i = 0; i < pList.Count; i++)
		{
			int num2 = Convert.ToInt32(pList[i]);
			num += num2;
		}
		return num;
	}

	public static string GetSingleDouble(string value)
	{
		if (Convert.ToInt32(value) % 2 == 1)
		{
			return "单";
		}
		return "双";
	}

	/// <summary>
	/// With the default threshold, 5 to 9 count as 大 and 0 to 4 as 小.
	/// </summary>
	public static string GetBigSmall(string value, int threshold = 4)
	{
		if (Convert.ToInt32(value) > threshold)
		{
			return "大";
		}
		return "小";
	}

	public static string GetBigSmallSequence(List<int> pList, int threshold = 4)
	{
		string text = "";
		foreach (int num in pList)
		{
			string text2 = (num > threshold) ? "大" : "小";
			text += text2;
		}
		return text;
	}

	/// <summary>
	/// Compares the two values as integers: equal gives 和, a larger first gives 龙, otherwise 虎.
	/// </summary>
	public static string GetDragonTiger(string first, string second)
	{
		int num = Convert.ToInt32(first);
		int num2 = Convert.ToInt32(second);
		if (num == num2)
		{
			return "和";
		}
		if (num > num2)
		{
			return "龙";
		}
		return "虎";
	}

	public static string GetPrimeComposite(string value)
	{
		if (BetCalculator.IsPrime(Convert.ToInt32(value)))
		{
			return "质";
		}
		return "合";
	}

	public static string GetOddEvenSequence(List<int> pList)
	{
		string text = "";
		foreach (int num in pList)
		{
			string text2 = (num % 2 == 1) ? "奇" : "偶";
			text += text2;
		}
		return text;
	}

	public static string GetPrimeCompositeSequence(List<int> pList)
	{
		string text = "";
		foreach (int pInt in pList)
		{
			string text2 = BetCalculator.IsPrime(pInt) ? "质" : "合";
			text += text2;
		}
		return text;
	}

	/// <summary>
	/// 7 and up is 大, 3 to 6 is 中 and 0 to 2 is 小; a negative value adds nothing, so the result can
	/// be shorter than the list.
	/// </summary>
	public static string GetSizeSequence(List<int> pList)
	{
		string text = "";
		foreach (int num in pList)
		{
			string text2 = "";
			if (num >= 7)
			{
				text2 = "大";
			}
			else if (num >= 3 && num <= 6)
			{
				text2 = "中";
			}
			else if (num >= 0 && num <= 2)
			{
				text2 = "小";
			}
			text += text2;
		}
		return text;
	}

	/// <summary>
	/// True when exactly two different characters occur, however often each does, so "112" gives
	/// true and "123" false.
	/// </summary>
	public static bool HasExactlyTwoDistinctChars(string value)
	{
		Dictionary<char, string> dictionary = new Dictionary<char, string>();
		for (int i = 0; i < value.Length; i++)
		{
			dictionary[value[i]] = "";
		}
		return dictionary.Count == 2;
	}
}
