/*
 * Signs text with the private key in rsa. It takes an MD5 digest of the UTF-8 bytes, makes a
 * PKCS#1 v1.5 signature of it, and returns Base64. srcAndSignature appends that signature after a
 * comma so SignatureDecrypt.validate can split the two.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Com.Cytano.CC.Gateway.Security
{
    /// <summary>
    /// SignatureEncrypt 签名
    /// </summary>
    class SignatureEncrypt
    {
        private RSACryptoServiceProvider rsa;

        public SignatureEncrypt()
        {
        }

        public SignatureEncrypt(RSACryptoServiceProvider rsa)
        {
            this.rsa = rsa;
        }

        public void setRsa(RSACryptoServiceProvider rsa)
        {
            this.rsa = rsa;
        }
        /// <summary>
        /// 摘要加密
        /// </summary>
        /// <param name="src">要签名的原文</param>
        /// <returns>实现签名的字符串</returns>
        public String signature(String src)
        {
            byte[] temp = Encoding.UTF8.GetBytes(src);
            /*签名对象*/
            RSAPKCS1SignatureFormatter rdef = new RSAPKCS1SignatureFormatter(rsa);
            rdef.SetHashAlgorithm("MD5");
            HashAlgorithm hash = HashAlgorithm.Create("MD5");
            // CreateSignature takes the digest rather than the text, so the hash is computed
            // first. The signature is as long as the key modulus.
            byte[] sgc = rdef.CreateSignature(hash.ComputeHash(temp));

            return Convert.ToBase64String(sgc);
        }
        public String srcAndSignature(String src)
        {
            return src + "," + signature(src);
        }
    }
}
