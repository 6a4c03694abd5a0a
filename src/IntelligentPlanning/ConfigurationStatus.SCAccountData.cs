/*
 * The tool account and the platform account in use: the tool account's ID, licence time and login
 * state, its schemes and configuration, and the platform login (PTID, PTPW, balance) with the
 * keys for following other users' shared bets. LoadDefultData puts the platform login back to its
 * defaults, and with true the configuration too; a new account starts from the defaults.
 */
using System.Collections.Generic;
using System.Drawing;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public class SCAccountData
        {
            public string ID = "";
            public string ActiveTimeString = "";
            public bool LoginStatus;
            public bool IsDL;
            public string AppName = "";
            public string AppPerName = "";
            public Image GGImage;
            public string RandomNum = "";
            public AccountConfiguration Configuration;
            public Dictionary<string, Scheme> SchemeDic = new Dictionary<string, Scheme>();
            public string PTName = "";
            public string PTID = "";
            public string PTPW = "";
            public double BankBalance;
            public Dictionary<string, string> PtUserIds = new Dictionary<string, string>();
            // The user ID bets are shared under, and its share password.
            public string SendUserID = "";
            public string string_1 = "";
            public Dictionary<string, string> CJEncryptFollowDic = new Dictionary<string, string>();
            public Dictionary<string, string> CJEncryptFollowPWDic = new Dictionary<string, string>();

            public SCAccountData()
            {
                LoadDefultData(true);
            }

            public void LoadDefultData(bool loadConfiguration)
            {
                PTName = "";
                PTID = "";
                PTPW = "";
                BankBalance = 0.0;
                if (loadConfiguration || Configuration == null)
                {
                    Configuration = new AccountConfiguration();
                }
            }
        }
    }
}
