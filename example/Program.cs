/*
 * Command-line entry that builds a GwSecurityService from a private-key PEM path and a public-key
 * PEM path, then prints the encrypted or decrypted text.
 */
using System;

namespace Com.Cytano.CC.Gateway.Security.Example
{
    /// <summary>
    /// Program 命令行示例：用私钥、公钥PEM文件加密或解密一段文本
    /// </summary>
    class Program
    {
        static void Main(String[] args)
        {
            if (args.Length == 4 && args[0] == "encrypt")
            {
                Console.WriteLine(GwSecurityService.Create(args[1], args[2]).encrypt(args[3]));
            }
            else if (args.Length == 4 && args[0] == "decrypt")
            {
                Console.WriteLine(GwSecurityService.Create(args[1], args[2]).decrypt(args[3]));
            }
            else
            {
                // Any other verb or argument count prints this usage line, and nothing is
                // encrypted.
                Console.WriteLine("usage: encrypt|decrypt <private.pem> <public.pem> <text>");
            }
        }
    }
}
