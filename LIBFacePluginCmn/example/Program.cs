/*
 * Runs one library command named by the first argument and prints what it returns, so each public
 * call of the shared library can be tried from a shell. Operands are read by position from the
 * following arguments, and every recognised command returns exit code 0. An unknown or missing
 * command prints a usage line to standard error and returns 1.
 */
using System;
using LIBFacePluginCmn;

namespace LIBFacePluginCmn.Example
{
    /// <summary>
    /// 共通ライブラリの呼び出し例：コマンドごとに公開メソッドを呼び、戻り値を表示する
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            string value;
            // With no arguments the switch gets an empty string, which matches no case and falls
            // through to the usage message.
            switch (args.Length > 0 ? args[0] : "")
            {
                case "encrypt":
                    Console.WriteLine(CryptgraphyAES256.Encrypt(args[1]));
                    return 0;
                case "decrypt":
                    Console.WriteLine(CryptgraphyAES256.Decrypt(args[1]));
                    return 0;
                case "reg-set":
                    Console.WriteLine(RegAccess.setRegist(args[1], args[2], args[3]));
                    return 0;
                case "reg-set-lm":
                    Console.WriteLine(RegAccess.setRegistLM(args[1], args[2], args[3]));
                    return 0;
                case "reg-get":
                    // The out parameter is filled by the call before the concatenation reads it,
                    // so the line shows the success flag then the value, e.g. "True u1".
                    Console.WriteLine(RegAccess.getRegist(args[1], args[2], out value) + " " + value);
                    return 0;
                case "reg-get-lm":
                    Console.WriteLine(RegAccess.getRegistLM(args[1], args[2], out value) + " " + value);
                    return 0;
                case "trial":
                    Console.WriteLine("TrialUseCheck: " + LicenseFlag.TrialUseCheck());
                    Console.WriteLine("IsTrialLicense: " + LicenseFlag.IsTrialLicense);
                    Console.WriteLine("ExpiredDate: " + LicenseFlag.ExpiredDate);
                    return 0;
                case "trial-update":
                    Console.WriteLine("TrialUseCheck: " + LicenseFlag.TrialUseCheck());
                    // The second argument is parsed as a whole number of seconds, and int.Parse
                    // throws on anything else.
                    Console.WriteLine("UpdateTrialPeriod: " + LicenseFlag.UpdateTrialPeriod(int.Parse(args[1])));
                    Console.WriteLine("ExpiredDate: " + LicenseFlag.ExpiredDate);
                    return 0;
                case "camsettings-write":
                    bool written = SimpleCamSettings.WriteSettings(args[1]);
                    Console.WriteLine(written);
                    // Only the first line of the stored exception text is shown, keeping the
                    // output to one line.
                    if (!written) Console.WriteLine(SimpleCamSettings.LastException.Split('\n')[0]);
                    return 0;
                case "camsettings-read":
                    Console.WriteLine(SimpleCamSettings.GetSettings());
                    return 0;
            }
            Console.Error.WriteLine("usage: encrypt|decrypt TEXT, reg-set[-lm] KEY NAME VALUE, reg-get[-lm] KEY NAME, trial, trial-update SECONDS, camsettings-write TEXT, camsettings-read");
            return 1;
        }
    }
}
