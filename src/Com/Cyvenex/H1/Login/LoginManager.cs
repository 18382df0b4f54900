/*
 * Process-wide login store reached through the static instance: it keeps the fetched zone list,
 * the chosen zone and the current account in memory, and persists the account name and login type
 * in PlayerPrefs between runs. UnzipFile extracts the first entry of a zip archive to a target
 * path and reports failure as false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using UnityEngine;

namespace Com.Cyvenex.H1.Login
{
    public class LoginManager
    {
        private const string LOGIN_TYPE_KEY = "LoginType";
        private const string ACCOUNT_KEY = "Account";

        /// <summary>
        /// Persisted as its integer value (NO 0, QUICK 1, ACCOUNT 2), so reordering members changes
        /// how saved values read back.
        /// </summary>
        public enum LoginType
        {
            LOGIN_TYPE_NO,
            LOGIN_TYPE_QUICK,
            LOGIN_TYPE_ACCOUNT,
        }

        public class AccountInfo
        {
            public long ID;
            public string account = string.Empty;
            public string password = string.Empty;
        }

        public static LoginManager instance = new LoginManager();

        public List<ConfigZone> m_zoneList = new List<ConfigZone>();

        public ConfigZone m_curZone;

        public AccountInfo accountInfo = new AccountInfo();

        public static LoginType GetLoginType()
        {
            int l_type;
            // A missing key gives an empty string and a failed parse leaves 0, so both read as
            // LOGIN_TYPE_NO; a stored "2" reads as LOGIN_TYPE_ACCOUNT.
            int.TryParse(PlayerPrefs.GetString(LOGIN_TYPE_KEY, string.Empty), out l_type);
            return (LoginType)l_type;
        }

        public static void SetLoginType(LoginType pType)
        {
            PlayerPrefs.SetString(LOGIN_TYPE_KEY, ((int)pType).ToString());
        }

        public static string GetSavedAccount()
        {
            return PlayerPrefs.GetString(ACCOUNT_KEY, string.Empty);
        }

        public void SetAccount(long pId, string pAccount, string pPassword, LoginType pType)
        {
            accountInfo.ID = pId;
            accountInfo.account = pAccount;
            accountInfo.password = pPassword;
            // Only the account name and type are saved; the password stays in memory.
            PlayerPrefs.SetString(ACCOUNT_KEY, pAccount);
            SetLoginType(pType);
        }

        public bool UnzipFile(string pZipPath, string pDBPath, string pPwd)
        {
            try
            {
                using (ZipArchive l_zip = ZipFile.OpenRead(pZipPath))
                {
                    if (l_zip.Entries.Count == 0)
                    {
                        return false;
                    }
                    // Only the first entry is extracted, overwriting any existing file at pDBPath.
                    l_zip.Entries[0].ExtractToFile(pDBPath, true);
                }
                return true;
            }
            catch (Exception e)
            {
                Debug.LogError("Unzip " + pZipPath + " failed: " + e.Message);
                return false;
            }
        }
    }
}
