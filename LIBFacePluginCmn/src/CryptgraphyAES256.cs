/*
 * Encrypts strings with AES-256 in CBC mode with PKCS7 padding and returns Base64 text whose first
 * 16 bytes are the IV, followed by the ciphertext; Decrypt reads that layout back. Both methods
 * use a built-in key when none is passed, so a value must be decrypted with the same key that
 * encrypted it. Encrypt returns null on null input or any failure, while Decrypt returns its input
 * unchanged on failure, so callers can only tell a failed decryption from a real result by
 * validating the text they get back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace LIBFacePluginCmn
{
    public class CryptgraphyAES256
    {
        /// <summary>
        /// 暗号化処理
        /// </summary>
        public static string Encrypt(string src, byte[] key = null)
        {
            if (src == null) return null;
            if (key == null) key = _key;

            try
            {
                // A new provider is built on every call, so each encryption gets a freshly
                // generated IV unless one is assigned.
                using (var aes = GetAesCryptoServiceProviderBase(key))
                {
                    using (var msSrc = new MemoryStream(Encoding.UTF8.GetBytes(src)))
                    {
                        using (var msRet = new MemoryStream())
                        {
                            // write
                            var IVData = new byte[aes.IV.Length];
                            // The IV goes first so Decrypt can take it from the first block; with
                            // a 128-bit block it is 16 bytes.
                            aes.IV.CopyTo(IVData, 0);
                            msRet.Write(IVData, 0, IVData.Length);
                            // write encryptor's data 
                            using (var encryptor = aes.CreateEncryptor())
                            {
                                // In Read mode the stream pulls plaintext from msSrc and yields
                                // ciphertext, emitting the padded final block once the source is
                                // exhausted.
                                using (var cs = new CryptoStream(
                                    msSrc
                                    , encryptor
                                    , CryptoStreamMode.Read
                                    ))
                                {
                                    int totalSize = 0;
                                    var buff = new byte[1024];
                                    do
                                    {
                                        // Read returns 0 only when all ciphertext, including the
                                        // final padded block, has been produced.
                                        totalSize = cs.Read(buff, 0, buff.Length);

                                        if (totalSize > 0) msRet.Write(buff, 0, totalSize);
                                    }
                                    while (totalSize > 0);

                                    // Worked size: 5 bytes of UTF-8 pad to one 16-byte block, plus
                                    // the 16-byte IV gives 32 bytes, which is 44 Base64
                                    // characters.
                                    return System.Convert.ToBase64String(msRet.ToArray());
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure, such as a key that is not 32 bytes, yields null rather than an
                // exception.
                return null;
            }
        }

        /// <summary>
        /// 暗号化の解除処理
        /// </summary>
        public static string Decrypt(string src, byte[] key = null)
        {
            if (src == null) return null;
            if (key == null) key = _key;

            try
            {
                using (var aes = GetAesCryptoServiceProviderBase(key))
                {
                    using (var msSrc = new MemoryStream(System.Convert.FromBase64String(src)))
                    {
                        // Data no longer than one IV holds no ciphertext, so the input is handed
                        // back as is.
                        if (msSrc.Length <= aes.IV.Length) return src;

                        // read IV data
                        var IVData = new byte[aes.IV.Length];
                        // The length check above guarantees a full IV is available to read here.
                        msSrc.Read(IVData, 0, IVData.Length);
                        // The IV must be set before CreateDecryptor, which captures the current
                        // key and IV.
                        aes.IV = IVData;

                        using (var decryptor = aes.CreateDecryptor())
                        {
                            using (var cs = new CryptoStream(
                                msSrc
                                , decryptor
                                , CryptoStreamMode.Read))
                            {
                                // StreamReader decodes UTF-8 by default, matching the encoding
                                // Encrypt used.
                                using (var sr = new StreamReader(cs))
                                {
                                    return sr.ReadToEnd();
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Bad Base64, a wrong key or a padding error all land here and return the input
                // unchanged.
                return src;
            }
        }

        /// <summary>
        /// create aes policy
        /// </summary>
        private static AesCryptoServiceProvider GetAesCryptoServiceProviderBase(byte[] key)
        {
            // Key must be 32 bytes to match KeySize 256, otherwise assigning it throws inside the
            // callers' try blocks.
            return new AesCryptoServiceProvider
            {
                BlockSize = 128,
                KeySize = 256,
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7,
                Key = key
            };
        }

        /// <summary>
        /// Default key used whenever a caller passes null.
        /// </summary>
        private static byte[] _key = Encoding.UTF8.GetBytes("AES256_KEY_PLACEHOLDER_000000001");
    }
}
