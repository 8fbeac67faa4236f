/*
 * Each test instance generates three fresh key pairs as temporary PEM files, which Dispose
 * deletes; Send and Receive carry every message from party a to party b.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Xunit;

namespace Com.Cytano.CC.Gateway.Security.Tests
{
    /// <summary>
    /// GwSecurityService 测试：甲方用自己的私钥和乙方的公钥加密，乙方用自己的私钥和甲方的公钥解密
    /// GwSecurityService 是单例，测试都放在这一个类里，不并行
    /// </summary>
    public class GwSecurityServiceTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets new keys.
        /// </summary>
        private String[] a = KeyPair(1024);
        private String[] b = KeyPair(1024);
        /// <summary>
        /// This 512-bit key is used only for the encryption case that must fail.
        /// </summary>
        private String[] small = KeyPair(512);

        /// <summary>
        /// 生成 RSA 密钥对，写入临时 PEM 文件
        /// </summary>
        /// <param name="bits">密钥位数</param>
        /// <returns>私钥文件路径、公钥文件路径</returns>
        private static String[] KeyPair(int bits)
        {
            RSA rsa = RSA.Create(bits);
            String prv = Path.GetTempFileName();
            String pub = Path.GetTempFileName();
            File.WriteAllText(prv, rsa.ExportRSAPrivateKeyPem());
            File.WriteAllText(pub, rsa.ExportSubjectPublicKeyInfoPem());
            return new String[] { prv, pub };
        }

        public void Dispose()
        {
            // Six temporary files, two per key pair, are removed after each test.
            foreach (String path in new String[] { a[0], a[1], b[0], b[1], small[0], small[1] })
            {
                File.Delete(path);
            }
        }

        private String Send(String text)
        {
            return GwSecurityService.Create(a[0], b[1]).encrypt(text);
        }

        private String Receive(String cipher)
        {
            return GwSecurityService.Create(b[0], a[1]).decrypt(cipher);
        }

        [Fact]
        public void EncryptThenDecryptBetweenTwoPartiesGivesTextBack()
        {
            Assert.Equal("你好，网关", Receive(Send("你好，网关")));
        }

        [Fact]
        public void TextLongerThanOneRsaBlockGivesTextBack()
        {
            // 100 characters, at least 200 bytes in UTF-8 or UTF-16, exceed the 128-byte modulus
            // of a 1024-bit key.
            String text = new String('长', 100);
            Assert.Equal(text, Receive(Send(text)));
        }

        [Fact]
        public void AlteredCiphertextDecryptsToEmpty()
        {
            String cipher = Send("你好");
            // The first character is swapped for A or B, whichever differs, so the ciphertext
            // always changes.
            String altered = (cipher[0] == 'A' ? "B" : "A") + cipher.Substring(1);
            Assert.Equal("", Receive(altered));
        }

        [Fact]
        public void FailedRsaStepThrowsInsteadOfPassingItsMessageOn()
        {
            Assert.ThrowsAny<CryptographicException>(() => GwSecurityService.Create(a[0], small[1]).encrypt(new String('长', 30)));
            String cipher = Send("你好");
            // The cipher was made for b, so a's private key cannot open it and the call must
            // throw.
            Assert.ThrowsAny<CryptographicException>(() => GwSecurityService.Create(a[0], a[1]).decrypt(cipher));
        }
    }
}
