/*
 * Decrypts Base64 Rijndael ciphertext with a key and IV derived through PasswordDeriveBytes and
 * returns the plaintext as UTF-16 text. Calculatekey applies this to the stored Amazon validation
 * key and saves the result as the secret access key in the settings. CalcKey decrypts any given
 * string the same way.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace de.welrotix.ShopConnector.helperclass
{
    public static class ParameterValidator
    {
        #region Funktionssignaturen

        public static bool IsValidShopUrl(string shopUrl)
        {
            return true;
        }

        #endregion

        #region Verschlüsselung

        /// <summary>
        /// Plaintext collects in the MemoryStream as ciphertext is written through the decrypting
        /// CryptoStream. Close flushes the final block and strips padding, so a padding error
        /// surfaces there, reaches the outer catch and yields null.
        /// </summary>
        private static byte[] decryptString(byte[] chiffre, byte[] key, byte[] iv)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                Rijndael alg = Rijndael.Create();
                alg.Key = key;
                alg.IV = iv;
                CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
                try
                {
                    cs.Write(chiffre, 0, chiffre.Length);
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex.Message);
                }
                finally
                {
                    cs.Close();
                }
                return ms.ToArray();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message);
                return null;
            }
        }

        private static String decryptString(string ciffre, String key)
        {
            byte[] encryptedBytes = Convert.FromBase64String(ciffre);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(key, Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
            // Successive GetBytes calls return further bytes, so the first 32 become the key and
            // the next 16 the IV.
            byte[] decryptedData = decryptString(encryptedBytes, pdb.GetBytes(32), pdb.GetBytes(16));
            pdb.Reset();
            pdb.Salt = null;

            // If decryption failed, decryptedData is null and GetString throws to the caller.
            return Encoding.Unicode.GetString(decryptedData);
        }

        public static void Calculatekey()
        {
            var config = new ShopConnector.Properties.Settings();
            config.amazon_secrectAccessKey = decryptString(config.amazon_validationkey, keychain);
            config.Save();
        }

        public static String CalcKey(string input)
        {
            return decryptString(input, keychain);
        }

        static String keychain = "KEYCHAIN_PLACEHOLDER";
        
        #endregion
    }
}
