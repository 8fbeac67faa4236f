// 替身（stand-in）：代替外部的 opensslkey PEM 读取类，只有本库调用的 DecodePEMKey，解析交给 .NET 的 RSA.ImportFromPem。
using System;
using System.Security.Cryptography;

namespace Com.Cytano.CC.Gateway.Security
{
    /// <summary>
    /// opensslkey PEM密钥读取类
    /// </summary>
    public class opensslkey
    {
        /// <summary>
        /// 读取PEM密钥
        /// </summary>
        /// <param name="pemstr">PEM内容（RSA PRIVATE KEY、PRIVATE KEY 或 PUBLIC KEY）</param>
        /// <returns>RSA公钥或私钥</returns>
        public static RSACryptoServiceProvider DecodePEMKey(String pemstr)
        {
            RSA rsa = RSA.Create();
            rsa.ImportFromPem(pemstr);
            RSACryptoServiceProvider result = new RSACryptoServiceProvider();
            result.ImportParameters(rsa.ExportParameters(pemstr.Contains("PRIVATE KEY")));
            return result;
        }
    }
}
