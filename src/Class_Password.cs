namespace Clinic
{
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Text;

    public class Class_Password
    {
        private const string KEY_64 = "KEY_HERE";
        private const string IV_64 = "IV__HERE";

        public Class_Password()
        {
        }

        public string EnCode(string data)
        {
            byte[] buffer1 = Encoding.ASCII.GetBytes(KEY_64);
            byte[] buffer2 = Encoding.ASCII.GetBytes(IV_64);
            DESCryptoServiceProvider provider1 = new DESCryptoServiceProvider();
            int num1 = provider1.KeySize;
            MemoryStream stream1 = new MemoryStream();
            CryptoStream stream2 = new CryptoStream(stream1, provider1.CreateEncryptor(buffer1, buffer2), CryptoStreamMode.Write);
            StreamWriter writer1 = new StreamWriter(stream2);
            writer1.Write(data);
            writer1.Flush();
            stream2.FlushFinalBlock();
            writer1.Flush();
            return Convert.ToBase64String(stream1.GetBuffer(), 0, (int)stream1.Length);
        }

        public string DeCode(string data)
        {
            byte[] buffer3;
            byte[] buffer1 = Encoding.ASCII.GetBytes(KEY_64);
            byte[] buffer2 = Encoding.ASCII.GetBytes(IV_64);
            try
            {
                buffer3 = Convert.FromBase64String(data);
            }
            catch
            {
                return null;
            }
            DESCryptoServiceProvider provider1 = new DESCryptoServiceProvider();
            MemoryStream stream1 = new MemoryStream(buffer3);
            CryptoStream stream2 = new CryptoStream(stream1, provider1.CreateDecryptor(buffer1, buffer2), CryptoStreamMode.Read);
            StreamReader reader1 = new StreamReader(stream2);
            return reader1.ReadToEnd();
        }
    }
}
