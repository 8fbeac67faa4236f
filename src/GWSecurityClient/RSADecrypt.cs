/*
 * Decrypts Base64 RSA ciphertext with PKCS#1 v1.5 padding (the false argument) and returns UTF-8
 * text. Input longer than 128 bytes, the ciphertext size of one block under a 1024-bit key, is cut
 * into 128-byte blocks. Each block is decrypted on its own and the plaintext pieces are joined in
 * order, which matches the 117-byte chunking in RSAEncrypt. The key must be given through the
 * constructor or setRsa before decrypt is called.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Com.Cytano.CC.Gateway.Security
{
    class RSADecrypt : Decrypt
    {
        private RSACryptoServiceProvider rsa;

        public RSADecrypt()
        {
        }

        public RSADecrypt(RSACryptoServiceProvider rsa)
        {
            this.rsa = rsa;
        }

        public void setRsa(RSACryptoServiceProvider rsa)
        {
            this.rsa = rsa;
        }
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public String decrypt(String src)
        {
            try
            {
                byte[] temp = Convert.FromBase64String(src);
                byte[] result = null;
                byte[] MergerData = null;
                byte[] tempData;
                /*解密*/
                if (temp.Length > 128)
                {
                    /*循环次数*/
                    int trycount = 0;
                    /*平均每次 128 byte 解密*/
                    int fullBlocks = temp.Length / 128;
                    // Example: 384 bytes gives fullBlocks 3 and yu 0, so trycount is 3. 300 bytes
                    // gives fullBlocks 2 and yu 44, so trycount is 3 with a short last block.
                    int yu = temp.Length % 128;
                    if (yu == 0)
                    {
                        trycount = fullBlocks;
                    }
                    else
                    {
                        trycount = fullBlocks + 1;
                    }

                    // Blocks are numbered from 1 because GettempData computes each start offset as
                    // (blockNumber - 1) * 128.
                    for (int i = 1; i <= trycount; i++)
                    {
                        tempData = GettempData(temp, i);
                        MergerData = GetMergerData(MergerData, rsa.Decrypt(tempData, false));
                    }

                    result = MergerData;
                }
                else
                {
                    result = rsa.Decrypt(temp, false);
                }

                if (result != null)
                {
                    return Encoding.UTF8.GetString(result);
                }
            }
            catch (Exception)
            {
                // The catch only rethrows, so Base64 format errors and CryptographicException
                // reach the caller unchanged.
                throw;
            }
            return "";
        }
        /// <summary>
        /// Copies block blockNumber: bytes from (blockNumber - 1) * 128 up to blockNumber * 128, or
        /// to the end of the array once blockNumber is past the full blocks. Example: for 300
        /// bytes, block 3 copies bytes 256 to 299, which is 44 bytes.
        /// </summary>
        private byte[] GettempData(byte[] temp, int blockNumber)
        {
            int fullBlocks = temp.Length / 128;
            int length = 0;
            if (blockNumber > fullBlocks)
            {
                length = temp.Length;
            }
            else
            {
                length = blockNumber * 128;
            }

            byte[] model = new byte[length - (blockNumber - 1) * 128];
            int j = 0;
            for (int i = (blockNumber - 1) * 128; i < length; i++)
            {
                model[j] = temp[i];
                j++;
            }
            return model;
        }

        /// <summary>
        /// Returns a new array with hasMergerData appended to mergerData. The first call
        /// (mergerData null) allocates a fixed 117 bytes, the most plaintext one 128-byte PKCS#1
        /// v1.5 block can yield, and copies the piece to the front. Later calls copy the old bytes
        /// and then place the new piece at the tail. Example: pieces of 117, 117 and 66 bytes
        /// produce arrays of 117, 234 and 300 bytes.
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
                result = new byte[117];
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
