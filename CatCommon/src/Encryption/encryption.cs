using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

using CatCommon.ExceptionLog;

namespace CatCommon.Encryption
{

    public class Encryption
    {
        private static byte[] bytes = ASCIIEncoding.ASCII.GetBytes("KEYHERE0");

        /// <summary>
        /// Encrypt the password as a hash so comparison with stored password can take place without revealing the password
        /// uses System.Text.Encoding
        /// </summary>
        /// <param name="szinString">string string to be encrypted</param>
        /// <param name="szoutstring">output string</param>
        /// <returns>bool test for errors</returns>
        public static bool EncryptPassword(string szinString, ref string szoutstring)
        {
            if (string.IsNullOrEmpty(szinString))
            {
                return false;
            }

            var sha = new SHA256Managed();
            StringBuilder builder = new StringBuilder();
            var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(szinString), 0, Encoding.UTF8.GetByteCount(szinString));
            foreach (byte b in hash)
            {
                builder.Append(b.ToString("x2"));
            }
            szoutstring = builder.ToString();
            
            return true;
        }
        /// <summary>
        /// uses MEMORYSTREAM
        /// </summary>
        /// <param name="szinString"></param>
        /// <param name="szoutstring"></param>
        /// <returns></returns>
        public static bool Encrypt(string szinString, ref string szoutstring)
        {
            if (string.IsNullOrEmpty(szinString))
            {
                return false;
            }

            //Create the crypto service provider
            DESCryptoServiceProvider provider
                = new DESCryptoServiceProvider();

            //create the memory stream that will hold the
            //encrypted data
            System.IO.MemoryStream stream = new MemoryStream();

            //create the writer that will connect to the encryptor
            //that is wrapped around the memory stream
            CryptoStream writer = new CryptoStream(stream,
                provider.CreateEncryptor(bytes, bytes),
                CryptoStreamMode.Write);

            // StreamWriter(Stream) writes UTF-8 with no byte order mark, which matches what
            // Decrypt's StreamReader reads by default.
            StreamWriter sw = new StreamWriter(writer);

            //Write the string passed in through the crypto service
            sw.Write(szinString);
            sw.Flush();
            // The text must be flushed into the CryptoStream before FlushFinalBlock adds the last
            // padded block. FlushFinalBlock may only be called once.
            writer.FlushFinalBlock();
            sw.Flush();

            // GetBuffer can be longer than the data written, so only stream.Length bytes are
            // encoded.
            szoutstring = System.Convert.ToBase64String(stream.GetBuffer(), 0, (int)stream.Length);
            return true;
        }

        /// <summary>
        /// uses MEMORYSTREAM
        /// </summary>
        /// <param name="szinString"></param>
        /// <param name="szoutstring"></param>
        /// <returns></returns>
        public static bool Decrypt(string szinString, ref string szoutstring)
        {
            if (string.IsNullOrEmpty(szinString))
            {
                return false;
            }

            //Create the crypto service provider
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            
            //create the memory stream that holds the
            //encrypted data
            System.IO.MemoryStream buffer;
            // Bad Base64 throws FormatException, and data that does not decrypt with these key
            // bytes throws CryptographicException. Neither is caught here.
            buffer = new MemoryStream(Convert.FromBase64String(szinString));

            //create the reader stream that connects to the decryptor
            //that is wrapped around the memory stream
            CryptoStream cStream = new CryptoStream(buffer,
            provider.CreateDecryptor(bytes, bytes),
            CryptoStreamMode.Read);

            //let the reader read entire thing
            StreamReader sReader;
            sReader = new StreamReader(cStream);
            szoutstring = sReader.ReadToEnd();
            return true;
        }

    }
}
