/*
 * Tests the shared library: AES encryption with its default and a given key, per-user and
 * per-machine registry reads and writes, the trial licence check and its period updates, and the
 * camera settings file. The trial and camera tests work on real registry keys and a folder under
 * common application data, and clear them first so each starts from a known state. Parallel runs
 * are turned off because these tests share that machine state.
 */
using System;
using System.IO;
using System.Text;
using LIBFacePluginCmn;
using Microsoft.Win32;
using Xunit;

// The tests share the registry, the data folder and LicenseFlag's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FaceMatchingPlugin.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Folder under common application data where the trial and camera settings files are
        /// expected.
        /// </summary>
        static readonly string DataFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Lorvolin\Milestone.Plugins.FaceMatching");

        static void CleanTrialState()
        {
            // Passing false means a missing key is not an error, so cleaning an already clean
            // machine succeeds.
            Registry.CurrentUser.DeleteSubKeyTree(RegAccess.STR_REG_KEY_TRIAL_BASE, false);
            Registry.LocalMachine.DeleteSubKeyTree(RegAccess.STR_REG_KEY_TRIAL_BASE, false);
            if (Directory.Exists(DataFolder)) Directory.Delete(DataFolder, true);
        }

        static void AssertAbout(DateTime expected, DateTime actual)
        {
            // Allows one minute either way, since the expected time is taken after the library
            // computed its own.
            Assert.InRange((actual - expected).TotalSeconds, -60, 60);
        }

        [Fact]
        public void EncryptDecrypt_RoundTripsAndLeavesWhatItCannotDecrypt()
        {
            string encrypted = CryptgraphyAES256.Encrypt("camera 1: on");
            Assert.NotEqual("camera 1: on", encrypted);
            Assert.Equal("camera 1: on", CryptgraphyAES256.Decrypt(encrypted));

            byte[] key = Encoding.UTF8.GetBytes("0123456789abcdef0123456789abcdef");
            string withKey = CryptgraphyAES256.Encrypt("camera 2", key);
            Assert.Equal("camera 2", CryptgraphyAES256.Decrypt(withKey, key));
            Assert.NotEqual("camera 2", CryptgraphyAES256.Decrypt(withKey));
            // A five-byte key is not a valid AES key length, and Encrypt returns null rather than
            // throwing.
            Assert.Null(CryptgraphyAES256.Encrypt("camera 3", new byte[5]));

            // Text that is not Base64 comes back unchanged instead of raising an error.
            Assert.Equal("not base64!", CryptgraphyAES256.Decrypt("not base64!"));
            string ivOnly = Convert.ToBase64String(new byte[16]);
            // Base64 of just 16 bytes, with nothing after them, is also returned as given.
            Assert.Equal(ivOnly, CryptgraphyAES256.Decrypt(ivOnly));
            Assert.Null(CryptgraphyAES256.Encrypt(null));
            Assert.Null(CryptgraphyAES256.Decrypt(null));
        }

        [Fact]
        public void Registry_SetThenGet_PerUserAndPerMachine()
        {
            string value;
            Assert.True(RegAccess.setRegist(@"SOFTWARE\FaceMatchingTest", "User", "u1"));
            Assert.True(RegAccess.getRegist(@"SOFTWARE\FaceMatchingTest", "User", out value));
            Assert.Equal("u1", value);
            Assert.True(RegAccess.setRegistLM(@"SOFTWARE\FaceMatchingTest", "Machine", "m1"));
            Assert.True(RegAccess.getRegistLM(@"SOFTWARE\FaceMatchingTest", "Machine", out value));
            Assert.Equal("m1", value);

            Assert.False(RegAccess.getRegist(@"SOFTWARE\FaceMatchingTest", "Missing", out value));
            Assert.Null(value);
            Assert.False(RegAccess.getRegistLM(@"SOFTWARE\FaceMatchingTest", "Missing", out value));
            Assert.Null(value);
        }

        [Fact]
        public void TrialUseCheck_StartsTheTrialOnACleanMachine_AndFailsWhenTheDataFileIsGone()
        {
            CleanTrialState();

            // On a clean machine the first check starts the trial, with expiry about 90 days
            // ahead.
            Assert.True(LicenseFlag.TrialUseCheck());
            Assert.True(LicenseFlag.IsTrialLicense);
            AssertAbout(DateTime.Now.AddDays(90), LicenseFlag.ExpiredDate);

            // Removing this data file makes the next check fail and clears the trial flag.
            File.Delete(Path.Combine(DataFolder, "FaceMatching.SubProcess.exe"));
            Assert.False(LicenseFlag.TrialUseCheck());
            Assert.False(LicenseFlag.IsTrialLicense);
        }

        [Fact]
        public void UpdateTrialPeriod_AddsUp_AndEndsTheTrialAtNinetyDays()
        {
            CleanTrialState();
            Assert.True(LicenseFlag.TrialUseCheck());

            // Each call adds 3600 seconds of use, so two calls move the expiry two hours earlier
            // than 90 days from now.
            Assert.True(LicenseFlag.UpdateTrialPeriod(3600));
            Assert.True(LicenseFlag.UpdateTrialPeriod(3600));
            AssertAbout(DateTime.Now.AddDays(90).AddHours(-2), LicenseFlag.ExpiredDate);
            Assert.True(LicenseFlag.TrialUseCheck());

            // 7776000 seconds is 90 days, which uses up the whole trial, so both the update and
            // the next check return false.
            Assert.False(LicenseFlag.UpdateTrialPeriod(7776000));
            Assert.False(LicenseFlag.TrialUseCheck());
        }

        [Fact]
        public void CamSettings_WriteThenRead_AndTheFilesItCannotRead()
        {
            string filePath = Path.Combine(DataFolder, "Milestone.Plugins.FaceMatching.ExtentionThreads.exe");
            if (File.Exists(filePath)) File.Delete(filePath);
            // With no settings file, GetSettings returns an empty string.
            Assert.Equal("", SimpleCamSettings.GetSettings());

            // Under Mono the write ends on the Windows-only access rule, after the file is written.
            SimpleCamSettings.WriteSettings("cam1=on;cam2=off");
            Assert.Equal("cam1=on;cam2=off", SimpleCamSettings.GetSettings());

            // A file of this many zero bytes cannot be read as settings, and GetSettings reports
            // "ERROR".
            File.WriteAllBytes(filePath, new byte[183267]);
            Assert.Equal("ERROR", SimpleCamSettings.GetSettings());
        }
    }
}
