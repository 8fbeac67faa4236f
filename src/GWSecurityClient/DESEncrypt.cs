/*
 * Encrypts UTF-8 text with a new random DES key in ECB mode with PKCS7 padding, and returns
 * "Base64 ciphertext,Base64 key".
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Com.Cytano.CC.Gateway.Security
{
    /// <summary>
    /// DESEncrypt DES加密类
    /// </summary>
    class DESEncrypt : Encrypt
    {
        public String encrypt(String src)
        {
            byte[] temp = Encoding.UTF8.GetBytes(src);
            DES des = new DESCryptoServiceProvider();
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            // PKCS7 always adds padding up to the 8-byte DES block. For example, 5 bytes become
            // one 8-byte block (12 Base64 characters), and exactly 8 bytes become 16.
            byte[] result = des.CreateEncryptor().TransformFinalBlock(temp, 0, temp.Length);
            return Convert.ToBase64String(result) + "," + Convert.ToBase64String(des.Key);
        }
    }
}
