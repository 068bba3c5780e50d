/*
 * Tracks a time-limited trial by keeping one 23-character record in two places: an encrypted
 * registry value and a file under the common application data folder holding random padding
 * followed by the record encrypted with a separate key. The record is the UTC start time as
 * yyyyMMddHHmmss (14 characters), the seconds of use so far as 7 digits, and a 2-hex-digit XOR
 * checksum over those 21 characters. TrialUseCheck runs first: it creates both copies on first
 * run, fails if either copy is unreadable or they differ, and sets IsTrialLicense and ExpiredDate.
 * UpdateTrialPeriod then adds elapsed seconds and rewrites both copies, doing nothing while the
 * flag is false. The trial ends at whichever comes first: 90 calendar days from the start or 90
 * days of accumulated use.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;

namespace LIBFacePluginCmn
{
    public class LicenseFlag
    {
        // 簡易トライアル用ファイルとレジストリ設定
        private const string TRIAL_FILENAME = @"FaceMatching.SubProcess.exe";
        /// <summary>
        /// Folder under common application data that holds the trial file.
        /// </summary>
        private const string MILESTONE_DATA_BASEPATH = @"Lorvolin\Milestone.Plugins.FaceMatching";

        /// <summary>
        /// Number of random bytes written before the encrypted record; the reader skips exactly
        /// this many.
        /// </summary>
        private const int TRIAL_FILE_DUMMYLEN = 23456;
        private const int TRIAL_DAYS = 90;
        /// <summary>
        /// 90 days is 7,776,000 seconds, which fits the 7-digit usage field.
        /// </summary>
        private const long TRIAL_SECS = 60 * 60 * 24 * TRIAL_DAYS;

        private static byte[] _keyFile = Encoding.UTF8.GetBytes("AES256_KEY_PLACEHOLDER_000000002");
        /// <summary>
        /// Set only by TrialUseCheck; UpdateTrialPeriodSub reads it but never changes it.
        /// </summary>
        private static bool _IsTrialLicense = false;

        /// <summary>
        /// トライアルライセンスのフラグを取得する
        /// </summary>
        public static bool IsTrialLicense
        {
            get { return _IsTrialLicense; }
        }

        /// <summary>
        /// 簡易トライアルの期限日時を更新する
        /// </summary>
        public static bool UpdateTrialPeriod(int intervalSec)
        {
            return UpdateTrialPeriodSub(intervalSec);
        }

        /// <summary>
        /// トライアルの期限日時
        /// </summary>
        private static DateTime _expiredDate = DateTime.MaxValue;
        /// <summary>
        /// Stays DateTime.MaxValue until a successful check or update computes an expiry, and is
        /// not reset when a later check fails.
        /// </summary>
        public static DateTime ExpiredDate { get { return _expiredDate; } }

        /// <summary>
        /// トライアルのチェック
        /// 簡易トライアルのチェックを行う
        /// </summary>
        public static bool TrialUseCheck()
        {
            // トライアル年月日情報を取得する (AES256で暗号化されている)
            string regTrialVal = GetRegTrialValue();    // レジストリから取得
            // Each getter returns empty when its copy is absent, "ERROR" when it is present but
            // unreadable or fails the checksum, and otherwise the decrypted 23-character record.
            string fileTrialVal = GetFileTrialValue();  // ファイルから取得

            // トライアルの年月日が存在しない場合(=トライアル初回起動の場合)
            if (string.IsNullOrEmpty(regTrialVal) && string.IsNullOrEmpty(fileTrialVal))
            {
                // トライアル年月日部分を作成する
                if (!CreateTrialUse())
                {
                    // Creating either copy failed, so the trial cannot start.
                    _IsTrialLicense = false;
                    return false;
                }

                // 再度トライアル情報を取得する
                regTrialVal = GetRegTrialValue();
                // Reading back confirms that both copies were stored and agree, since the file
                // copy is built from the registry copy.
                fileTrialVal = GetFileTrialValue();
            }

            // 読み込めていない or それぞれの値が異なる場合は、ライセンス失効とする(=ライセンスが黒色になる)
            if (regTrialVal == "ERROR" || fileTrialVal == "ERROR" || regTrialVal != fileTrialVal)
            {
                // One copy missing while the other exists also fails here, because an empty string
                // differs from a record.
                _IsTrialLicense = false;
                return false;
            }

            // トライアル情報から、開始年月日を取得する
            DateTime? startDate = GetTrialStartDate(regTrialVal);
            if (!startDate.HasValue)
            {
                _IsTrialLicense = false;
                return false;
            }
            // トライアル情報から、起動済み時間(秒)を取得する
            TimeSpan ts;
            long startedUpSecs;
            double nextTimeoutSec;
            DateTime wk, nextDate;
            // PCの時間が、EncryptKeyの時間より1日以上さかのぼっていたら、ライセンス失効とする(=ライセンスが黒色になる)
            if ((DateTime.Now.ToUniversalTime().AddDays(1) < startDate))
            {
                _IsTrialLicense = false;
                return false;
            }

            #region 開始日から90日以内に起動した場合

            wk = DateTime.Now;
            // ts is calendar time since the start, independent of the usage counter.
            ts = wk.ToUniversalTime() - startDate.Value;
            // A clock up to one day behind the start passes the test above but gives a negative
            // ts, which falls into the else branch below.
            if ((ts.TotalDays >= 0) && (ts.TotalDays < TRIAL_DAYS))
            {


                // トライアル起動済み時間(秒)情報を取得する
                startedUpSecs = GetTrialPeriodOfUse(regTrialVal);

                // 起動済み時間が90日(秒)以上になっている場合は、ライセンス失効とする(=ライセンスが黒色になる)
                if (startedUpSecs >= TRIAL_SECS)
                {
                    _IsTrialLicense = false;
                    return false;
                }

                // トライアル有効期限までのタイマー発火を計算する(ここは変更しない)
                nextTimeoutSec = 0;
                // The time left is the smaller of the calendar remainder and the usage remainder;
                // e.g. 10 days since start with 2 days used gives 90 − 10 = 80 days.
                if (ts.TotalSeconds > startedUpSecs)
                {
                    nextTimeoutSec = (TRIAL_DAYS * 24 * 60 * 60) - ts.TotalSeconds;
                }
                else
                {
                    nextTimeoutSec = (TRIAL_SECS) - startedUpSecs;
                }

                // 有効期限日を求める
                wk = DateTime.Now;
                wk = wk.ToUniversalTime();
                nextDate = wk.AddSeconds(nextTimeoutSec);
                // The expiry is computed in UTC and converted to local time for display.
                _expiredDate = nextDate.ToLocalTime();

                // ここまで到達したら、ライセンス有効とする(=ライセンスが緑色になる)
                _IsTrialLicense = true;
                return true;
            }

            #endregion

            #region 開始日から90日以上過ぎていた場合   起動済み時間を上限に設定して、ライセンス失効とする

            else
            {
                wk = startDate.Value;
                // The start is kept but usage is set to the full 90 days, so every later check
                // stops at the usage test even if the clock is moved back.
                UpdateRegTrialUse(wk.ToString("yyyyMMddHHmmss"), TRIAL_SECS);
                // The file copy is rebuilt from the new registry value so both copies still match.
                CreateFileTrialUse();
                _IsTrialLicense = false;
                return false;
            }

            #endregion
        }

        /// <summary>
        /// (2016/5/30版)レジストリからトライアル情報を取得する
        /// </summary>
        /// <returns>empty:レジストリ情報がない場合、または値が空の場合    "ERROR":エラーの時     その他:トライアル情報が入っている</returns>
        private static string GetRegTrialValue()
        {
            string regTrialVal = string.Empty;
            string encVal = string.Empty;
            try
            {
                // ユーザーホールが空なら、ローカルホールを見る
                if (!RegAccess.getRegist(RegAccess.STR_REG_KEY_TRIAL_BASE, RegAccess.STR_REG_TRIAL_STARTDATE, out encVal))
                {
                    // Reads prefer the current-user hive and fall back to local machine, while
                    // writes prefer local machine.
                    RegAccess.getRegistLM(RegAccess.STR_REG_KEY_TRIAL_BASE, RegAccess.STR_REG_TRIAL_STARTDATE, out encVal);
                }

                // No stored value is reported as empty, which callers treat as a first run.
                if (string.IsNullOrEmpty(encVal)) return regTrialVal;

                regTrialVal = "ERROR";
                // 暗号を解除し、値をチェックする
                string checkVal = CryptgraphyAES256.Decrypt(encVal);
                if (!CheckTrialValue(checkVal))
                {
                    return regTrialVal;
                }

                regTrialVal = checkVal;
            }
            catch
            {
                regTrialVal = "ERROR";
                return regTrialVal;
            }
            return regTrialVal;
        }

        /// <summary>
        /// (2016/5/30版)ファイルからトライアル情報を取得する
        /// </summary>
        private static string GetFileTrialValue()
        {
            string fileTrialVal = string.Empty;
            try
            {
                // ファイル名フルパス
                string filePath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                    , MILESTONE_DATA_BASEPATH, TRIAL_FILENAME);
                // A missing file is reported as empty, like a missing registry value.
                if (!File.Exists(filePath)) return fileTrialVal;

                // 存在するが読みこめない場合はエラー
                fileTrialVal = "ERROR";
                byte[] def = File.ReadAllBytes(filePath);
                // A file no longer than the padding holds no record.
                if (def.Length <= TRIAL_FILE_DUMMYLEN) return fileTrialVal;

                // 先頭部のゴミデータを除外する
                byte[] wkTrialValue = new byte[def.Length - TRIAL_FILE_DUMMYLEN];
                int wix = 0;
                // Copies only the bytes after the padding, which are the Base64 text of the
                // encrypted record.
                for (int i = TRIAL_FILE_DUMMYLEN; i < def.Length; i++)
                {
                    wkTrialValue[wix++] = def[i];
                }

                // The file is decrypted with its own key and yields the plain record directly.
                string checkVal = CryptgraphyAES256.Decrypt(Encoding.UTF8.GetString(wkTrialValue), _keyFile);    // 暗号を解除し、値をチェックする
                if (!CheckTrialValue(checkVal))
                {
                    return fileTrialVal;
                }

                fileTrialVal = checkVal;
            }
            catch
            {
                fileTrialVal = "ERROR";
                return fileTrialVal;
            }
            return fileTrialVal;
        }

        /// <summary>
        /// トライアル情報の復号チェックを行う
        /// </summary>
        private static bool CheckTrialValue(string trialValue)
        {
            try
            {
                if (trialValue == null) return false;

                // 長さチェック
                if (trialValue.Length != 23) return false;

                // BCCチェック
                int verNo = Convert.ToInt32(trialValue.Substring(21, 2), 16);
                int demoVal = GetBccValue(trialValue.Substring(0, 21));
                if (verNo != demoVal)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// BCC値を取得する
        /// </summary>
        private static int GetBccValue(string mes)
        {
            // Encoding.ASCII turns every non-ASCII character into '?' (0x3F) before the XOR.
            byte[] bytesunicode = Encoding.ASCII.GetBytes(mes);

            int demoValue = 0;
            foreach (var v in bytesunicode)
            {
                // Worked value: "AB" gives 0x41 XOR 0x42 = 0x03, written as "03".
                demoValue ^= v;
            }
            demoValue &= 0xff;
            return demoValue;
        }

        /// <summary>
        /// トライアル情報から、開始年月日情報を作成する
        /// </summary>
        /// <returns>null:作成失敗</returns>
        private static DateTime? GetTrialStartDate(string trialValue)
        {
            DateTime? startDate = null;
            try
            {
                if (trialValue == null) return startDate;

                // 長さチェック
                if (trialValue.Length != 23) return startDate;

                // 有効開始日を取得
                string wkStartDate = trialValue.Substring(0, 14);
                DateTime wkDate;
                // The 14 digits are rebuilt as "yyyy/MM/dd HH:mm:ss" and parsed with the current
                // culture's rules; impossible dates give null.
                if (DateTime.TryParse(wkStartDate.Substring(0, 4) + "/" + wkStartDate.Substring(4, 2) + "/" + wkStartDate.Substring(6, 2)
                    + " " + wkStartDate.Substring(8, 2) + ":" + wkStartDate.Substring(10, 2) + ":" + wkStartDate.Substring(12, 2)
                    , out wkDate))
                {
                    // 秒情報まで作成して返す
                    startDate = new DateTime(wkDate.Year, wkDate.Month, wkDate.Day, wkDate.Hour, wkDate.Minute, wkDate.Second);
                }
            }
            catch
            {
                return startDate;
            }
            return startDate;
        }

        /// <summary>
        /// トライアル開始日時から既に起動した経過秒数を取得する
        /// </summary>
        private static long GetTrialPeriodOfUse(string trialValue)
        {
            // Null or wrong-length input returns long.MaxValue, which callers treat as fully used.
            long startedUpSecs = long.MaxValue;
            try
            {
                if (trialValue == null) return startedUpSecs;

                // 長さチェック
                if (trialValue.Length != 23) return startedUpSecs;

                // If parsing fails, TryParse sets the value to 0.
                long.TryParse(trialValue.Substring(14, 7), out startedUpSecs);
            }
            catch
            {
                return startedUpSecs;
            }
            return startedUpSecs;
        }


        /// <summary>
        /// トライアルライセンス用情報の作成を行う
        /// 初回起動時（ライセンス取得直後）、トライアル情報を作成する
        /// </summary>
        private static bool CreateTrialUse()
        {
            // The registry copy must exist first because CreateFileTrialUse builds the file from
            // the registry value.
            if (!CreateRegTrialUse())
            {
                return false;
            }

            if (!CreateFileTrialUse())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// トライアルライセンスについて、レジストリの作成を行う
        /// レジストリ情報は、暗号化した状態で保存される
        /// </summary>
        /// <param name="period">起動済み時間(秒)</param>
        private static bool CreateRegTrialUse(long period = 0)
        {
            string wkStartDttm = string.Empty;
            try
            {
                // 年月日（秒まで）+ PC起動した秒数(90日)より、トライアル期間の判定を行う。
                DateTime wkDateTime = DateTime.Now;
                wkDateTime = wkDateTime.ToUniversalTime();
                // 14 UTC date digits plus the usage padded to 7 digits, e.g. 3600 seconds becomes
                // "0003600", giving 21 characters.
                string createVal = wkDateTime.ToString("yyyyMMddHHmmss")
                                    + period.ToString("D7");

                // Checksum over the 21 characters, appended as two uppercase hex digits to make
                // the 23-character record.
                int verNo = GetBccValue(createVal);

                // BCCチェック用の値を付加して暗号化する
                string encVal = CryptgraphyAES256.Encrypt(createVal + verNo.ToString("X2"));

                // ローカルもしくはユーザホールに登録する
                if (!RegAccess.setRegistLM(RegAccess.STR_REG_KEY_TRIAL_BASE, RegAccess.STR_REG_TRIAL_STARTDATE, encVal))
                {
                    if (!RegAccess.setRegist(RegAccess.STR_REG_KEY_TRIAL_BASE, RegAccess.STR_REG_TRIAL_STARTDATE, encVal))
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// トライアルライセンスの作成を行う
        /// ファイルの保存フォルダ：common app data（全ユーザー情報でも見れる場所）
        /// </summary>
        private static bool CreateFileTrialUse()
        {
            string wkStartDttm = string.Empty;
            try
            {
                // 元となる値
                string createVal = CryptgraphyAES256.Encrypt(GetRegTrialValue(), _keyFile);

                // ファイルパス
                string filePath =
                    System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        MILESTONE_DATA_BASEPATH, TRIAL_FILENAME);

                if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                {
                    // The folder under common application data is created on first use.
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                }

                // 削除
                if (File.Exists(filePath)) File.Delete(filePath);

                // 値作成
                Random rnd = new Random();

                using (var msDef = new MemoryStream())
                {
                    // 予め指定された長さまではダミーデータを作成する
                    for (int i = 0; i < TRIAL_FILE_DUMMYLEN; i++)
                    {
                        // Next(0, 255) excludes the upper bound, so padding bytes range from 0 to
                        // 254.
                        byte wkVal = (byte)rnd.Next(0, 255);
                        msDef.WriteByte(wkVal);
                    }

                    // トライアル情報を出力する
                    byte[] writeVal = Encoding.UTF8.GetBytes(createVal);
                    msDef.Write(writeVal, 0, writeVal.Length);

                    // 書出しを行う
                    File.WriteAllBytes(filePath, msDef.ToArray());
                    msDef.Close();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// 簡易トライアルライセンスの延長処理を行う
        /// </summary>
        /// <param name="intervalSec">加算する起動済み時間(秒)</param>
        private static bool UpdateTrialPeriodSub(int intervalSec)
        {
            // フラグが失効中であれば、何もしない
            if (!_IsTrialLicense) return true;

            // トライアル年月日情報を取得する (AES256で暗号化されている)
            string regTrialVal = GetRegTrialValue();    // レジストリから取得
            string fileTrialVal = GetFileTrialValue();  // ファイルから取得

            // トライアルの年月日が存在しない場合(=トライアル初回起動の場合)
            if (string.IsNullOrEmpty(regTrialVal) && string.IsNullOrEmpty(fileTrialVal))
            {
                // そもそもトライアル対象ライセンスかどうか判別する方法がないので、タイマー処理に入ったら初回起動時にトライアル情報を作成する
                // この時点ではトライアルのチェックを行っていないため、ライセンスデータは残っている
                // 次回起動時にチェックを行ったときに、有効・失効が判断される
                CreateRegTrialUse(TRIAL_SECS);
                CreateFileTrialUse();
                return false;
            }

            // 読み込めていない or それぞれの値が異なる場合は、ライセンス失効とする(=ライセンスが黒色になる)
            if (regTrialVal == "ERROR" || fileTrialVal == "ERROR" || regTrialVal != fileTrialVal)
            {
                // Failures here return false without changing IsTrialLicense; only the next
                // TrialUseCheck clears it.
                return false;
            }

            // トライアル情報から、開始年月日を取得する
            DateTime? startDate = GetTrialStartDate(regTrialVal);
            if (!startDate.HasValue)
            {
                return false;
            }
            // トライアル情報から、起動済み時間(秒)を取得する
            TimeSpan ts;
            long startedUpSecs;
            double nextTimeoutSec;
            DateTime wk, nextDate;
            // PCの時間が、EncryptKeyの時間より1日以上さかのぼっていたら、ライセンス失効とする(=ライセンスが黒色になる)
            if (DateTime.Now.ToUniversalTime().AddDays(1) < startDate)
            {
                return false;
            }

            #region 開始日から90日以内に起動した場合

            wk = DateTime.Now;
            ts = wk.ToUniversalTime() - startDate.Value;
            if ((ts.TotalDays >= 0) && (ts.TotalDays < TRIAL_DAYS))
            {


                startedUpSecs = GetTrialPeriodOfUse(regTrialVal);
                // Adds the elapsed interval; clamping to 90 days keeps the usage within the
                // 7-digit field.
                startedUpSecs += intervalSec;
                if (startedUpSecs >= TRIAL_SECS)
                {
                    startedUpSecs = TRIAL_SECS;
                }
                wk = startDate.Value;
                // The start time is kept and only the usage changes; the file is rewritten so both
                // copies match.
                UpdateRegTrialUse(wk.ToString("yyyyMMddHHmmss"), startedUpSecs);
                CreateFileTrialUse();
                // Reaching the limit returns false, while the flag stays set until the next
                // TrialUseCheck.
                if (startedUpSecs >= TRIAL_SECS)
                {
                    return false;
                }

                // トライアル有効期限までのタイマー発火を計算する
                nextTimeoutSec = 0;
                if (ts.TotalSeconds > startedUpSecs)
                {
                    // Same calculation as in TrialUseCheck: the time left is the smaller of the
                    // calendar and usage remainders.
                    nextTimeoutSec = (TRIAL_DAYS * 24 * 60 * 60) - ts.TotalSeconds;
                }
                else
                {
                    nextTimeoutSec = (TRIAL_SECS) - startedUpSecs;
                }

                // 有効期限日を求める
                wk = DateTime.Now;
                wk = wk.ToUniversalTime();
                nextDate = wk.AddSeconds(nextTimeoutSec);
                _expiredDate = nextDate.ToLocalTime();

                return true;
            }

            #endregion

            #region 開始日から90日以上過ぎていた場合

            else
            {
                // Past 90 calendar days the records are left unchanged here.
                return false;
            }

            #endregion
        }


        /// <summary>
        /// トライアルライセンスの延長処理を行う
        /// レジストリ情報は、暗号化した状態で保存される
        /// </summary>
        /// <param name="startDttm">開始日時(yyyyMMddHHmmss)</param>
        /// <param name="period">起動済み時間(秒)</param>
        private static bool UpdateRegTrialUse(string startDttm, long period)
        {
            string wkStartDttm = string.Empty;
            try
            {
                // 元となる値
                string createVal = startDttm + period.ToString("D7");

                int verNo = GetBccValue(createVal);

                // BCCチェック用の値を付加して暗号化する
                string encVal = CryptgraphyAES256.Encrypt(createVal + verNo.ToString("X2"));

                // ローカルもしくはユーザホールに登録する
                if (!RegAccess.setRegistLM(RegAccess.STR_REG_KEY_TRIAL_BASE, RegAccess.STR_REG_TRIAL_STARTDATE, encVal))
                {
                    if (!RegAccess.setRegist(RegAccess.STR_REG_KEY_TRIAL_BASE, RegAccess.STR_REG_TRIAL_STARTDATE, encVal))
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

    }
}
