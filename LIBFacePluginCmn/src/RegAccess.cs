/*
 * Thin wrappers that read and write string values under the current-user or local-machine registry
 * hive. Each method swallows exceptions and reports success only through its bool result, closing
 * any key it opened. The two constants name the key path and the value name used for the trial
 * record.
 */
using Microsoft.Win32;

namespace LIBFacePluginCmn
{
    public class RegAccess
    {
        // トライアル部分のレジストリ設定
        public static readonly string STR_REG_KEY_TRIAL_BASE = @"SOFTWARE\MileNor";
        public static readonly string STR_REG_TRIAL_STARTDATE = "ImageInformation";

        /// <summary>
        /// ユーザーホールにレジストリの書き込みを行う 
        /// </summary>
        public static bool setRegist(string RegKey, string Name, string Value)
        {
            bool ret = false;
            RegistryKey subKey = null;
            try
            {
                // CreateSubKey opens or creates the key with write access; any failure, such as
                // lacking rights, leaves ret false.
                subKey = Registry.CurrentUser.CreateSubKey(RegKey);
                if (subKey != null)
                {
                    // The value is stored as a registry string (REG_SZ).
                    subKey.SetValue(Name, Value, RegistryValueKind.String);
                    ret = true;
                }
            }
            catch (System.Exception)
            {
            }
            if (subKey != null)
            {
                // The key is closed outside the try so it is released whether the write succeeded
                // or threw.
                subKey.Close();
            }
            return ret;
        }
        /// <summary>
        /// ローカルホールにレジストリの書き込みを行う
        /// </summary>
        public static bool setRegistLM(string RegKey, string Name, string Value)
        {
            bool ret = false;
            RegistryKey subKey = null;
            try
            {
                // Writing under local machine usually needs administrative rights; without them
                // the exception is swallowed and false is returned.
                subKey = Registry.LocalMachine.CreateSubKey(RegKey);
                if (subKey != null)
                {
                    subKey.SetValue(Name, Value, RegistryValueKind.String);
                    ret = true;
                }
            }
            catch (System.Exception)
            {
            }
            if (subKey != null)
            {
                subKey.Close();
            }
            return ret;
        }

        /// <summary>
        /// ユーザーホールにレジストリ情報を取得する
        /// </summary>
        public static bool getRegist(string RegKey, string Name, out string Value)
        {
            // Value stays null whenever the method returns false.
            Value = null;
            bool ret = false;
            RegistryKey subKey = null;
            try
            {
                subKey = Registry.CurrentUser.OpenSubKey(RegKey);
                if (subKey != null)
                {
                    // The "as string" cast makes a non-string value, such as a DWORD, read as
                    // missing.
                    string val = subKey.GetValue(Name) as string;
                    if (val != null)
                    {
                        Value = val;
                        ret = true;
                    }
                }
            }
            catch (System.Exception)
            {
            }
            if (subKey != null)
            {
                subKey.Close();
            }
            return ret;
        }

        /// <summary>
        /// ローカルホールにレジストリ情報を取得する
        /// レジストリがなくても、エラーにならない
        /// </summary>
        public static bool getRegistLM(string RegKey, string Name, out string Value)
        {
            Value = null;
            bool ret = false;
            RegistryKey subKey = null;
            try
            {
                // OpenSubKey opens read-only and returns null for a missing key, so a missing key
                // gives false without an exception.
                subKey = Registry.LocalMachine.OpenSubKey(RegKey);
                if (subKey != null)
                {
                    string val = subKey.GetValue(Name) as string;
                    if (val != null)
                    {
                        Value = val;
                        ret = true;
                    }
                }
            }
            catch (System.Exception)
            {
            }
            if (subKey != null)
            {
                subKey.Close();
            }
            return ret;
        }
    }
}
