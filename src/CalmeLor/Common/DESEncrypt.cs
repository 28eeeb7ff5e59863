/*
 * Turns text into a hex string of DES ciphertext and back, both directions building their cipher
 * through Provider so the same sKey always gives the same key and IV. Encrypt takes UTF-8 bytes
 * and returns uppercase hex without dashes; Decrypt reads that hex two characters per byte and
 * decodes the plaintext as UTF-8.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace CalmeLor.Common
{
    /// <summary>
    /// DES 加密/解密:密钥取 sKey 的 MD5 十六进制串前 8 位,结果以十六进制串保存
    /// </summary>
    public class DESEncrypt
    {
        private static DESCryptoServiceProvider Provider(string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] key;
            using (MD5 md5 = MD5.Create())
            {
                string hex = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(sKey))).Replace("-", "");
                // The first 8 hex characters of the MD5 digest, taken as ASCII, give exactly the 8
                // bytes a DES key needs.
                key = Encoding.ASCII.GetBytes(hex.Substring(0, 8));
            }
            des.Key = key;
            // The IV is the key itself, so a given text and sKey always encrypt to the same hex.
            des.IV = key;
            return des;
        }

        public static string Encrypt(string Text, string sKey)
        {
            byte[] input = Encoding.UTF8.GetBytes(Text);
            using (DESCryptoServiceProvider des = Provider(sKey))
            {
                byte[] output = des.CreateEncryptor().TransformFinalBlock(input, 0, input.Length);
                return BitConverter.ToString(output).Replace("-", "");
            }
        }

        public static string Decrypt(string Text, string sKey)
        {
            // The integer division drops an odd trailing hex character, and a non-hex pair makes
            // Convert.ToByte throw.
            byte[] input = new byte[Text.Length / 2];
            for (int i = 0; i < input.Length; i++)
            {
                input[i] = Convert.ToByte(Text.Substring(i * 2, 2), 16);
            }
            using (DESCryptoServiceProvider des = Provider(sKey))
            {
                byte[] output = des.CreateDecryptor().TransformFinalBlock(input, 0, input.Length);
                return Encoding.UTF8.GetString(output);
            }
        }
    }
}
