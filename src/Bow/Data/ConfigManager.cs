using System.Collections.Generic;
using PublicData.Player;
using UnityEngine;

namespace Bow.Data
{
    /// <summary>
    /// 本地设置：游戏设置的值存在PlayerPrefs里，重启后仍在；游戏中的状态标志只在内存里
    /// </summary>
    public class ConfigManager
    {
        private const string AccountListKey = "AccountList";
        private static ConfigManager _instance;
        private AccountInfo m_accountInfo;

        public bool IsMoveWorldMap;
        public bool IsDragingModel;
        public bool IsEnterMain;
        public bool ReconnectFlag;
        public bool FightWinFlag;

        public static ConfigManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ConfigManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 登录后服务器下发的账号信息，发包时用其Id和LoginTick
        /// </summary>
        public AccountInfo AccountInfo
        {
            get { return m_accountInfo; }
            set { m_accountInfo = value; }
        }

        public int AccountID
        {
            get { return m_accountInfo == null ? 0 : m_accountInfo.Id; }
        }

        public int LoginTick
        {
            get { return m_accountInfo == null ? 0 : m_accountInfo.LoginTick; }
        }

        /// <summary>
        /// 设置当前账号时记下它的账号类型和密码
        /// </summary>
        public string AccountName
        {
            get { return PlayerPrefs.GetString("AccountName"); }
            set
            {
                PlayerPrefs.SetString("AccountName", value);
                List<string> list = GetAccountList();
                if (!list.Contains(value))
                {
                    list.Add(value);
                    PlayerPrefs.SetString(AccountListKey, string.Join("\n", list));
                }
                PlayerPrefs.SetInt("AccountType_" + value, AccountType);
                PlayerPrefs.SetString("Password_" + value, Password);
            }
        }

        public string Password
        {
            get { return PlayerPrefs.GetString("Password"); }
            set
            {
                PlayerPrefs.SetString("Password", value);
                if (AccountName != string.Empty)
                {
                    PlayerPrefs.SetString("Password_" + AccountName, value);
                }
            }
        }

        public int AccountType
        {
            get { return PlayerPrefs.GetInt("AccountType"); }
            set { PlayerPrefs.SetInt("AccountType", value); }
        }

        public List<string> GetAccountList()
        {
            string list = PlayerPrefs.GetString(AccountListKey);
            return list == string.Empty ? new List<string>() : new List<string>(list.Split('\n'));
        }

        public string GetAccountPassword(string account)
        {
            return PlayerPrefs.GetString("Password_" + account);
        }

        public int GetAccountType(string account)
        {
            return PlayerPrefs.GetInt("AccountType_" + account);
        }

        /// <summary>
        /// 修改当前账号保存的密码
        /// </summary>
        public void ChangePassword(string pwd)
        {
            Password = pwd;
        }

        public void DeleteAccountInfo(string account)
        {
            List<string> list = GetAccountList();
            list.Remove(account);
            PlayerPrefs.SetString(AccountListKey, string.Join("\n", list));
            PlayerPrefs.DeleteKey("Password_" + account);
            PlayerPrefs.DeleteKey("AccountType_" + account);
        }

        public void DeleteAllAccountInfo()
        {
            foreach (string account in GetAccountList())
            {
                DeleteAccountInfo(account);
            }
        }

        public string GetPlayerPrefsValue(string key)
        {
            return PlayerPrefs.GetString(key);
        }

        /// <summary>
        /// 0为开，1为关
        /// </summary>
        public int Music
        {
            get { return PlayerPrefs.GetInt("Music"); }
            set { PlayerPrefs.SetInt("Music", value); }
        }

        /// <summary>
        /// 0为开，1为关
        /// </summary>
        public int Sound
        {
            get { return PlayerPrefs.GetInt("Sound"); }
            set { PlayerPrefs.SetInt("Sound", value); }
        }

        public int Language
        {
            get { return PlayerPrefs.GetInt("Language"); }
            set { PlayerPrefs.SetInt("Language", value); }
        }

        public int LocalLanguageType
        {
            get { return PlayerPrefs.GetInt("LocalLanguageType"); }
            set { PlayerPrefs.SetInt("LocalLanguageType", value); }
        }

        public int TransferLanguageType
        {
            get { return PlayerPrefs.GetInt("TransferLanguageType"); }
            set { PlayerPrefs.SetInt("TransferLanguageType", value); }
        }

        public int FeedBackCount
        {
            get { return PlayerPrefs.GetInt("FeedBackCount"); }
            set { PlayerPrefs.SetInt("FeedBackCount", value); }
        }

        public bool IsNewPlayer
        {
            get { return PlayerPrefs.GetInt("IsNewPlayer") == 1; }
            set { PlayerPrefs.SetInt("IsNewPlayer", value ? 1 : 0); }
        }

        public string BuyReceiptData
        {
            get { return PlayerPrefs.GetString("BuyReceiptData"); }
            set { PlayerPrefs.SetString("BuyReceiptData", value); }
        }

        public string NewBieGuideData
        {
            get { return PlayerPrefs.GetString("NewBieGuideData"); }
            set { PlayerPrefs.SetString("NewBieGuideData", value); }
        }

        public string Uuid
        {
            get { return PlayerPrefs.GetString("Uuid"); }
            set { PlayerPrefs.SetString("Uuid", value); }
        }

        public string PushUserId
        {
            get { return PlayerPrefs.GetString("PushUserId"); }
        }
    }
}
