/*
 * Stores one settings string in a file under common application data as random padding bytes
 * followed by the Base64 AES ciphertext of a 2-hex-digit XOR checksum and the settings text.
 * GetSettings reverses this: it returns empty when the file is absent, "ERROR" when the file is
 * unreadable or fails the checksum, and otherwise the settings text without its checksum prefix.
 * WriteSettings replaces the file and then grants Modify rights to "everyone". Caught exceptions
 * store their text in LastException.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;

namespace LIBFacePluginCmn
{
    public class SimpleCamSettings
    {
        // カメラ設定用ファイル
        private const string CAMSETTINGS_FILENAME = @"Milestone.Plugins.FaceMatching.ExtentionThreads.exe";
        /// <summary>
        /// Number of random bytes written before the encrypted settings; GetSettings skips exactly
        /// this many.
        /// </summary>
        private const int CAMSETTINGS_FILE_DUMMYLEN = 183267;
        private const string MILESTONE_DATA_BASEPATH = @"Lorvolin\Milestone.Plugins.FaceMatching";

        private static byte[] _keyFile = Encoding.UTF8.GetBytes("AES256_KEY_PLACEHOLDER_000000003");

        /// <summary>
        /// Holds the text of the last caught exception and is never cleared on success.
        /// </summary>
        public static string LastException { get; set; }

        // 設定値を取得する：現行同等の機能
        public static string GetSettings()
        {
            string regCamSettingsVal = string.Empty;
            try
            {
                // ファイル名フルパス
                string filePath =
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), MILESTONE_DATA_BASEPATH, CAMSETTINGS_FILENAME);
                // An empty result means no settings have been saved yet.
                if (!File.Exists(filePath)) return regCamSettingsVal;

                // 存在するが読みこめない場合はエラー
                regCamSettingsVal = "ERROR";
                byte[] fileBytes = File.ReadAllBytes(filePath);
                // A file no longer than the padding holds no settings.
                if (fileBytes.Length <= CAMSETTINGS_FILE_DUMMYLEN) return regCamSettingsVal;

                // 先頭部のゴミデータを除外する
                byte[] wkCamSettings = new byte[fileBytes.Length - CAMSETTINGS_FILE_DUMMYLEN];
                int wix = 0;
                for (int i = CAMSETTINGS_FILE_DUMMYLEN; i < fileBytes.Length; i++)
                {
                    wkCamSettings[wix++] = fileBytes[i];
                }

                // Decrypt returns its input on failure, so CheckValue is what rejects data that
                // could not be decrypted.
                string decrypted = CryptgraphyAES256.Decrypt(Encoding.UTF8.GetString(wkCamSettings), _keyFile);  // 暗号を解除し、値をチェックする
                if (!CheckValue(decrypted))
                {
                    return regCamSettingsVal;
                }

                // Drops the two checksum characters, leaving the settings text.
                regCamSettingsVal = decrypted.Substring(2);
            }
            catch(Exception ex)
            {
                regCamSettingsVal = "ERROR";
                LastException = ex.ToString();
                return regCamSettingsVal;
            }
            return regCamSettingsVal;
        }

        private static bool CheckValue(string strVal)
        {
            try
            {
                if (string.IsNullOrEmpty(strVal)) return false;

                // BCCチェック
                string wkstr1 = strVal.Substring(0, 2);
                // A non-hex prefix throws and is caught as a failed check.
                int storedBcc = Convert.ToInt32(wkstr1, 16);

                string wkstr2 = strVal.Substring(2);
                // Worked check: stored "03AB" has the settings "AB", whose checksum 0x41 XOR 0x42
                // = 0x03 matches the prefix.
                int computedBcc = GetBccValue(wkstr2);

                if (storedBcc != computedBcc)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LastException = ex.ToString();
                return false;
            }

            return true;
        }

        // BCC値を取得する
        // 固有
        private static int GetBccValue(string mes)
        {
            // Encoding.ASCII turns every non-ASCII character into '?' (0x3F) before the XOR.
            byte[] asciiBytes = Encoding.ASCII.GetBytes(mes);

            int bcc = 0;
            foreach (var v in asciiBytes)
            {
                bcc ^= v;
            }
            bcc &= 0xff;
            return bcc;
        }

        // 設定値を書き込む
        public static bool WriteSettings(string settingsStr)
        {
            try
            {
                // The checksum is written first as two uppercase hex digits, the layout CheckValue
                // expects.
                int bcc = GetBccValue(settingsStr);
                // 元となる値
                string encStr = CryptgraphyAES256.Encrypt(bcc.ToString("X2") + settingsStr, _keyFile);
                // ファイル名フルパス
                string filePath =
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), MILESTONE_DATA_BASEPATH, CAMSETTINGS_FILENAME);

                if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                }

                // 削除
                if (File.Exists(filePath))
                {
                    FileInfo info = new FileInfo(filePath);

                    // A read-only flag is cleared first, since Delete fails on a read-only file.
                    if ((info.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        info.Attributes = FileAttributes.Normal;
                    }

                    info.Delete();
                }

                // 値作成
                Random rnd = new Random();

                using (var msDef = new MemoryStream())
                {
                    // 予め指定された長さまではダミーデータを作成する
                    for (int i = 0; i < CAMSETTINGS_FILE_DUMMYLEN; i++)
                    {
                        // Next(0, 255) excludes the upper bound, so padding bytes range from 0 to
                        // 254.
                        byte dummyByte = (byte)rnd.Next(0, 255);
                        msDef.WriteByte(dummyByte);
                    }

                    // カメラ設定を出力する
                    byte[] writeVal = Encoding.UTF8.GetBytes(encStr);
                    msDef.Write(writeVal, 0, writeVal.Length);

                    // 書出しを行う
                    File.WriteAllBytes(filePath, msDef.ToArray());
                }

                // Grants Modify on the new file so accounts other than the writer can also rewrite
                // it.
                FileSystemAccessRule rule = new FileSystemAccessRule(new NTAccount("everyone"), FileSystemRights.Modify, AccessControlType.Allow);
                FileSecurity fs = File.GetAccessControl(filePath);
                fs.AddAccessRule(rule);
                File.SetAccessControl(filePath, fs);
            }
            catch(Exception ex)
            {
                LastException = ex.ToString();
                return false;
            }
            return true;
        }

    }
}
