using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace norlero.WizardLibrary
{
    public static class Security
    {
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("norlero.WizardLibrary");

        /// <summary>
        /// Lower-case hex MD5 of the UTF-8 text: the form in which passwords travel.
        /// </summary>
        public static string EncryptMD5(string text)
        {
            using (var md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        public static string ComputeMD5Hash(string text)
        {
            return EncryptMD5(text);
        }

        private static SymmetricAlgorithm CreateCipher()
        {
            var aes = Aes.Create();
            var key = new Rfc2898DeriveBytes(Environment.MachineName, Salt, 1000);
            aes.Key = key.GetBytes(32);
            aes.IV = key.GetBytes(16);
            return aes;
        }

        /// <summary>
        /// AES with this machine's key, as Base64; Decrypt gives the text back.
        /// </summary>
        public static string Encrypt(string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            using (var aes = CreateCipher())
            using (var enc = aes.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// The text that Encrypt was given; empty for an empty or unreadable value.
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText)) return string.Empty;
            try
            {
                using (var aes = CreateCipher())
                using (var dec = aes.CreateDecryptor())
                {
                    byte[] data = Convert.FromBase64String(cipherText);
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (Exception ex)
            {
                Database.InsertEvent("Security.Decrypt: " + ex.Message, "wizard", "me", true);
                return string.Empty;
            }
        }

        /// <summary>
        /// The object as an encrypted JSON token; FromToken reads it back.
        /// </summary>
        public static string ToToken(object value)
        {
            return Encrypt(JsonConvert.SerializeObject(value));
        }

        public static T FromToken<T>(string token)
        {
            return JsonConvert.DeserializeObject<T>(Decrypt(token));
        }
    }
}
