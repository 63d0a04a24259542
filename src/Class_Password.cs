/*
 * Encrypts and decrypts strings with DES, using a key and IV built from ASCII constants. The
 * ciphertext travels as Base64 text, so DeCode reverses EnCode.
 */
namespace Clinic
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    public class Class_Password
    {
        private const string KEY_64 = "KEY_HERE";
        private const string IV_64 = "IV__HERE";

        public Class_Password()
        {
        }

        /// <summary>
        /// Text passes through a StreamWriter into the encrypting CryptoStream. FlushFinalBlock
        /// writes the padded last block, which would otherwise be missing from the buffer.
        /// </summary>
        public string EnCode(string data)
        {
            byte[] key = Encoding.ASCII.GetBytes(KEY_64);
            byte[] iv = Encoding.ASCII.GetBytes(IV_64);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateEncryptor(key, iv), CryptoStreamMode.Write);
            StreamWriter writer = new StreamWriter(cryptoStream);
            writer.Write(data);
            writer.Flush();
            cryptoStream.FlushFinalBlock();
            writer.Flush();
            // GetBuffer returns the stream's whole internal array, which can be longer than the
            // data, so only the first Length bytes are encoded.
            return Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int)memoryStream.Length);
        }

        public string DeCode(string data)
        {
            byte[] encrypted;
            byte[] key = Encoding.ASCII.GetBytes(KEY_64);
            byte[] iv = Encoding.ASCII.GetBytes(IV_64);
            try
            {
                encrypted = Convert.FromBase64String(data);
            }
            catch
            {
                // Input that is not valid Base64 yields null instead of an exception; errors
                // during decryption below are not caught.
                return null;
            }
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            MemoryStream memoryStream = new MemoryStream(encrypted);
            CryptoStream cryptoStream = new CryptoStream(memoryStream, des.CreateDecryptor(key, iv), CryptoStreamMode.Read);
            StreamReader reader = new StreamReader(cryptoStream);
            return reader.ReadToEnd();
        }
    }
}
