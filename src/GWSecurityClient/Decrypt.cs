using System;

namespace Com.Cytano.CC.Gateway.Security
{
    /// <summary>
    /// Decrypt 解密接口
    /// </summary>
    interface Decrypt
    {
        String decrypt(String src);
    }
}
