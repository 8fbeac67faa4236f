/*
 * Verifies signatures made by SignatureEncrypt. It hashes the UTF-8 text with MD5 and checks the
 * PKCS#1 v1.5 signature against that digest using the public key in rsa, which must be set first.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Com.Cytano.CC.Gateway.Security
{
    /// <summary>
    /// SignatureDecrypt 验证签名
    /// </summary>
    class SignatureDecrypt
    {
        private RSACryptoServiceProvider rsa;

        public SignatureDecrypt()
        {
        }

        public SignatureDecrypt(RSACryptoServiceProvider rsa)
        {
            this.rsa = rsa;
        }

        public void setRsa(RSACryptoServiceProvider rsa)
        {
            this.rsa = rsa;
        }
        /// <summary>
        /// 验证签名
        /// </summary>
        /// <param name="src">要检验的字符串其中包含原文、签名</param>
        /// <returns>是否验证成功</returns>
        public bool validate(String src)
        {
            // Expects "text,signature". Without a comma, words[1] throws IndexOutOfRangeException,
            // and any fields after the second are ignored.
            String[] words = src.Split(',');
            return validate(words[0], words[1]);
        }
        /// <summary>
        /// 验证签名
        /// </summary>
        /// <param name="src">要验证的原文</param>
        /// <param name="sign">要验证的签名</param>
        /// <returns>是否验证成功</returns>
        public bool validate(String src, String sign)
        {
            byte[] temp = Encoding.UTF8.GetBytes(src);
            /*签名对象*/
            RSAPKCS1SignatureDeformatter rdef = new RSAPKCS1SignatureDeformatter(rsa);
            // The deformatter and the hash must both use MD5, as SignatureEncrypt does, or no
            // signature will verify.
            rdef.SetHashAlgorithm("MD5");
            HashAlgorithm hash = HashAlgorithm.Create("MD5");
            
            byte[] warr = hash.ComputeHash(temp);
            // A signature that is not valid Base64 throws FormatException here instead of
            // returning false.
            byte[] sarr = Convert.FromBase64String(sign);
           /*是否符合签名*/
           return rdef.VerifySignature(warr, sarr);
        }
    }
}
