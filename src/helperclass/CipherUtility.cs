/*
 * Encrypts and decrypts text with a symmetric algorithm and a text encoding picked by the type
 * parameters. Both directions use zero padding, the same key built by getValidKey from the
 * password, and the encoded SALT bytes as the IV. The ciphertext goes out as Base64. Decryption
 * reverses the steps and strips the NUL characters that zero padding leaves behind. Text encrypted
 * with one pair of T and TK can only be decrypted with the same pair and password.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace de.welrotix.ShopConnector.helperclass
{
    public static class CipherUtility
    {
        /// <summary>
        /// The bytes of this constant under TK become the IV in both methods. That byte count must
        /// be an IV length that T accepts, or creating the transform fails.
        /// </summary>
        private const string SALT = "SALT_PLACEHOLDER";

        /// <typeparam name="T">Methode: Die verwendete Methode. In PHP verwendet: RijndaelManaged, DESCryptoServiceProvider</typeparam>
        /// <typeparam name="TK">Encoding: Das verwendete Encoding. In PHP verwendet: UTF7Encoding, UTF8Encoding, UnicodeEncoding, ASCIIEncoding</typeparam>
        public static string EncryptPhp<T, TK>(string text, string password) where T : SymmetricAlgorithm, new()
            where TK : Encoding, new()
        {
            using (var method = new T())
            {
                // Zero padding stores no padding length, so decryption cannot strip it and gets
                // trailing NUL characters instead. DecryptPhp trims those characters itself.
                method.Padding = PaddingMode.Zeros;
                var encoding = new TK();
                var encryptor = method.CreateEncryptor(getValidKey(encoding, password), encoding.GetBytes(SALT));
                using (var ms = new MemoryStream())
                {
                    using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                    {
                        // UTF-16 with a byte order mark is written here; the StreamReader in
                        // DecryptPhp detects that mark.
                        using (var writer = new StreamWriter(cs, Encoding.Unicode))
                        {
                            writer.Write(text);
                        }
                    }
                    // This runs only after the CryptoStream block has ended, because disposing it
                    // writes the final padded block. ToArray still works on the closed
                    // MemoryStream.
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        public static string DecryptPhp<T, TK>(string text, string password) where T : SymmetricAlgorithm, new()
            where TK : Encoding, new()
        {
            var lines = new List<string>();
            using (var method = new T())
            {
                method.Padding = PaddingMode.Zeros;
                var encoding = new TK();
                var decryptor = method.CreateDecryptor(getValidKey(encoding, password), encoding.GetBytes(SALT));
                using (var ms = new MemoryStream(Convert.FromBase64String(text)))
                {
                    using (var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                    {
                        using (var reader = new StreamReader(cs))
                        {
                            string line;
                            while ((line = reader.ReadLine()) != null)
                            {
                                // Zero padding shows up as trailing '\0' characters, normally on
                                // the last line. Every such character is removed, including a NUL
                                // that was part of the original text.
                                while (line.EndsWith("\0"))
                                {
                                    line = line.Remove(line.Length - 1);
                                }

                                lines.Add(line);
                            }
                        }
                    }
                }
            }

            return string.Join("\n", lines); // ReadLine takes the line breaks off, so they are put back between the lines
        }

        private static byte[] getValidKey(Encoding encoding, string password)
        {
            var passwordBytes = encoding.GetBytes(password);
            var length = passwordBytes.Length;
            // Rounds the byte count up to the next multiple of 16, for example 5 bytes become 16
            // (11 zeros added) and 20 bytes become 32. A length already at a multiple of 16 is
            // kept as is.
            var fixedLength = Convert.ToInt32(Math.Ceiling(length / 16.0m) * 16);
            var zeros = fixedLength - length;
            return passwordBytes.Concat(new byte[zeros]).ToArray();
        }
    }
}
