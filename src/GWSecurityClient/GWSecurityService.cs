/*
 * Wraps text in a hybrid envelope. The text is DES-encrypted under a fresh key, the resulting
 * "ciphertext,key" string is RSA-encrypted with the public key, and that result is signed with the
 * private key, giving "rsaBase64,signatureBase64". Decrypt checks the signature with the public
 * key, then removes the RSA layer with the private key and the DES layer with the recovered key.
 * One shared instance holds both keys, so Create must run before encrypt or decrypt.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Com.Cytano.CC.Gateway.Security
{
    public class GwSecurityService
    {
       
        /// <summary>
        /// Only instance; each Create call replaces its keys, so every holder sees the keys from
        /// the most recent Create.
        /// </summary>
        private static GwSecurityService instance =new GwSecurityService();
        
        private RSACryptoServiceProvider prvKey;
        private RSACryptoServiceProvider pubKey;

        private GwSecurityService()
        {
        }
        
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="PrvKeyPath"> 私钥PEM文件路径</param>
        /// <param name="PubKeyPath"> 公钥PEM文件路径</param>
        /// <returns>GWSecurityService实例</returns>
        public static GwSecurityService Create(String PrvKeyPath, String PubKeyPath)
        {
            GwSecurityService.instance.prvKey = GwSecurityService.instance.readPem(GwSecurityService.instance.readPemFile(PrvKeyPath));
            GwSecurityService.instance.pubKey = GwSecurityService.instance.readPem(GwSecurityService.instance.readPemFile(PubKeyPath));
            return GwSecurityService.instance;
        }
             
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="src">原文</param>
        /// <returns>密文包括 被对称加密后的串Base64编码 及 对称密钥的Base64编码 经非对称加密后 加上签名</returns>
        public String encrypt(String src)
        {
            DESEncrypt enc = new DESEncrypt();
            // The public key encrypts and the private key signs here, and decrypt uses them the
            // other way round. For a round trip, each party therefore loads its own private key
            // and the other party's public key.
            RSAEncrypt rsaenc = new RSAEncrypt(pubKey);
            SignatureEncrypt sign = new SignatureEncrypt(prvKey);
            return sign.srcAndSignature(rsaenc.encrypt(enc.encrypt(src)));
        }
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="src">合法的密文</param>
        /// <returns>原文，签名验证失败时为空串</returns>
        public String decrypt(String src)
        {
            SignatureDecrypt sigDec = new SignatureDecrypt(pubKey);
            // The signature covers only the RSA Base64 field, so nothing is decrypted unless that
            // field verifies.
            if (sigDec.validate(src))
            {
                DESDecrypt dec = new DESDecrypt();
                RSADecrypt rsadec = new RSADecrypt(prvKey);
                return dec.decrypt(rsadec.decrypt(src.Split(',')[0]));
            }

            return "";

        }

        /// <summary>
        /// 读取PEM密钥文件
        /// </summary>
        /// <param name="pemContext">PEM内容</param>
        /// <returns>RSA公钥或私钥</returns>
        private RSACryptoServiceProvider readPem(String pemContext)
        {
            return opensslkey.DecodePEMKey(pemContext);
        }

        private String readPemFile(String pemPath)
        {
            StreamReader sr = File.OpenText(pemPath);
            String pemContext = sr.ReadToEnd();
            return pemContext;
        }
    }
}
