using System;

namespace Com.Cytano.CC.Gateway.Security
{
    /// <summary>
    /// Encrypt 加密接口
    /// </summary>
    interface Encrypt
    {
        String encrypt(String src);
    }
}
