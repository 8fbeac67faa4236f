/*
 * Encrypts UTF-8 text with RSA using PKCS#1 v1.5 padding (the false argument) and returns Base64.
 * Text longer than 117 bytes, which is 128 minus the 11-byte padding overhead for a 1024-bit key,
 * is cut into 117-byte chunks. Each chunk is encrypted on its own and the 128-byte results are
 * joined in order for RSADecrypt to split again. The key must be given through the constructor or
 * setRsa first.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Com.Cytano.CC.Gateway.Security
{
    /// <summary>
    /// RSAEncrypt 加密类
    /// </summary>
    class RSAEncrypt : Encrypt
    {
        private RSACryptoServiceProvider rsa;

        public RSAEncrypt()
        {
        }

        public RSAEncrypt(RSACryptoServiceProvider rsa)
        {
            this.rsa = rsa;
        }
       
        public void setRsa(RSACryptoServiceProvider rsa)
        {
            this.rsa = rsa;
        }
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public String encrypt(String src)
        {
            try
            {
                byte[] temp = Encoding.UTF8.GetBytes(src);
                byte[] result = null;
                byte[] MergerData = null;
                byte[] tempData;
                /*加密*/
                if (temp.Length > 117)
                {
                    /*循环次数*/
                    int trycount = 0;
                    /*平均每次 117 byte 加密*/
                    int fullBlocks = temp.Length / 117;
                    // Exactly 117 bytes takes the single-call branch, while 118 bytes gives
                    // fullBlocks 1 and yu 1, so trycount is 2. Example: 300 bytes gives chunks of
                    // 117, 117 and 66, encrypted to 384 bytes, which is 512 Base64 characters.
                    int yu = temp.Length % 117;
                    if (yu == 0)
                    {
                        trycount = fullBlocks;
                    }
                    else
                    {
                        trycount = fullBlocks + 1;
                    }

                    for (int i = 1; i <= trycount; i++)
                    {
                        tempData = GettempData(temp, i);
                        MergerData = GetMergerData(MergerData, rsa.Encrypt(tempData, false));
                    }

                    result = MergerData;
                }
                else
                {
                    result = rsa.Encrypt(temp, false);
                }

                if (result != null)
                {
                   return Convert.ToBase64String(result);
                }
            }
            catch (Exception)
            {
              // Rethrows unchanged, so an oversized chunk or missing key surfaces to the caller as
              // the original exception.
              throw;
            }
            return "";
        }
        /// <summary>
        /// Copies chunk blockNumber: bytes from (blockNumber - 1) * 117 up to blockNumber * 117, or
        /// to the end of the array for the final partial chunk. Example: for 300 bytes, chunk 3
        /// copies bytes 234 to 299, which is 66 bytes.
        /// </summary>
        private byte[] GettempData(byte[] temp, int blockNumber)
        {
            int fullBlocks = temp.Length / 117;
            int length = 0;
            if (blockNumber > fullBlocks)
            {
                length = temp.Length;
            }
            else
            {
                length = blockNumber * 117;
            }

            byte[] model = new byte[length - (blockNumber - 1) * 117];
            int j = 0;
            for (int i = (blockNumber - 1) * 117; i < length; i++)
            {
                model[j] = temp[i];
                j++;
            }
            return model;
        }

        /// <summary>
        /// Returns a new array with hasMergerData appended to mergerData. The first call allocates
        /// a fixed 128 bytes, one RSA output block, and copies the piece to the front. Later calls
        /// copy the old bytes and then put the new block at the tail, so the array grows 128, 256,
        /// 384.
        /// </summary>
        private byte[] GetMergerData(byte[] mergerData, byte[] hasMergerData)
        {
            byte[] result;
            if (mergerData == null)
            {
                result = mergerData;
            }
            else
            {
                result = new byte[mergerData.Length + hasMergerData.Length];
                for (int i = 0; i < mergerData.Length; i++)
                {
                    result[i] = mergerData[i];
                }
            }
            if (result == null)
            {
                result = new byte[128];
                for (int i = 0; i < hasMergerData.Length; i++)
                {
                    result[i] = hasMergerData[i];
                }
                return result;
            }
            int j = 0;
            for (int i = result.Length - hasMergerData.Length; i < result.Length; i++)
            {
                result[i] = hasMergerData[j];
                j++;
            }

            return result;
        }
    }
}
