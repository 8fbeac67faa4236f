// 替身（stand-in）：Win32.cs 传给 crypt32.dll 的 Windows 结构 CERT_NAME_BLOB，与 opensslkey 同出一个外部文件。
using System;
using System.Runtime.InteropServices;

namespace Com.Cytano.CC.Gateway.Security
{
    /// <summary>
    /// CERT_NAME_BLOB 编码后的证书名称
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CERT_NAME_BLOB
    {
        public uint cbData;
        public IntPtr pbData;
    }
}
