using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Automation.Common.Security
{
    /// <summary>
    /// Encrypts the passwords the program stores: AES with a key made from the given text, a new
    /// initialisation vector in front of each result, Base64 text.
    /// </summary>
    internal class SecurityMethods
    {
        public string EncryptString(string text, string key)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            return Convert.ToBase64String(EncryptBytes(Encoding.UTF8.GetBytes(text), key));
        }

        /// <summary>
        /// The text EncryptString made with the same key; an empty text gives an empty one.
        /// </summary>
        public string DecryptString(string text, string key)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = CreateAes(key))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length));
                }
            }
        }

        public byte[] EncryptBytes(byte[] data, string key)
        {
            using (Aes aes = CreateAes(key))
            {
                aes.GenerateIV();
                using (MemoryStream stream = new MemoryStream())
                {
                    stream.Write(aes.IV, 0, aes.IV.Length);
                    using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    {
                        byte[] encrypted = encryptor.TransformFinalBlock(data, 0, data.Length);
                        stream.Write(encrypted, 0, encrypted.Length);
                    }
                    return stream.ToArray();
                }
            }
        }

        private static Aes CreateAes(string key)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key ?? string.Empty));
            }
            return aes;
        }
    }
}
