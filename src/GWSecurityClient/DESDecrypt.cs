/*
 * Reverses DESEncrypt: it splits the "ciphertext,key" string, decodes both Base64 parts, and
 * decrypts with the same ECB mode and PKCS7 padding to get back the UTF-8 text.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Com.Cytano.CC.Gateway.Security
{
    /// <summary>
    /// DESDecrypt - DES 解密类
    /// </summary>
    class DESDecrypt : Decrypt
    {
        public String decrypt(String src)
        {
            // A string without a comma makes words[1] throw IndexOutOfRangeException.
            String[] words = src.Split(',');
            byte[] temp = Convert.FromBase64String(words[0]);

            DES des = new DESCryptoServiceProvider();
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            des.Key = Convert.FromBase64String(words[1]);
            byte[] result = des.CreateDecryptor().TransformFinalBlock(temp, 0, temp.Length);
            return Encoding.UTF8.GetString(result);
        }
    }
}
