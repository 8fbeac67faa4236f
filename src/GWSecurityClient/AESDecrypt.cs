/*
 * Reverses AESEncrypt: it splits the "ciphertext,key" string, decodes both Base64 parts, and
 * decrypts with the same ECB mode and PKCS7 padding to get back the UTF-8 text.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Com.Cytano.CC.Gateway.Security
{
    /// <summary>
    /// AESDecrypt - AES 解密类
    /// </summary>
    class AESDecrypt : Decrypt
    {
        public String decrypt(String src)
        {
            // Base64 output never contains a comma, so well-formed input splits into exactly the
            // cipher part and the key part.
            String[] words = src.Split(',');
            byte[] temp = Convert.FromBase64String(words[0]);

            Rijndael rij = Rijndael.Create();
            rij.Mode = CipherMode.ECB;
            rij.Padding = PaddingMode.PKCS7;
            rij.Key = Convert.FromBase64String(words[1]);
            byte[] result = rij.CreateDecryptor().TransformFinalBlock(temp, 0, temp.Length);
            return Encoding.UTF8.GetString(result);
        }
    }
}
