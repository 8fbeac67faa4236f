using System;

namespace Com.Cytano.CC.Gateway.Security
{
    /// <summary>
    /// DecryptException 解密错误提示类
    /// </summary>
    class DecryptException :Exception
    {
    }
}
