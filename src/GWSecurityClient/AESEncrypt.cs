/*
 * Encrypts UTF-8 text with a new random AES (Rijndael) key in ECB mode with PKCS7 padding, and
 * returns "Base64 ciphertext,Base64 key" for AESDecrypt to split.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Com.Cytano.CC.Gateway.Security
{
    /// <summary>
    /// AESEncrypt AES加密类
    /// </summary>
    class AESEncrypt : Encrypt
    {
        public String encrypt(String src)
        {
            byte[] temp = Encoding.UTF8.GetBytes(src);
            Rijndael rij = Rijndael.Create();
            rij.Mode = CipherMode.ECB;
            rij.Padding = PaddingMode.PKCS7;
            byte[] result = rij.CreateEncryptor().TransformFinalBlock(temp, 0, temp.Length);
            // rij.Key is the key the provider generated for this call, so it must travel with the
            // ciphertext or the data cannot be decrypted.
            return Convert.ToBase64String(result) + "," + Convert.ToBase64String(rij.Key);
        }
    }
}
