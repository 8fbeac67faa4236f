// 替身（stand-in）：Win32.cs 传给 crypt32.dll 的 Windows 结构 CRYPT_KEY_PROV_INFO，与 opensslkey 同出一个外部文件。
using System;
using System.Runtime.InteropServices;

namespace Com.Cytano.CC.Gateway.Security
{
    /// <summary>
    /// CRYPT_KEY_PROV_INFO 密钥容器与提供者信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CRYPT_KEY_PROV_INFO
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public String pwszContainerName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public String pwszProvName;
        public uint dwProvType;
        public uint dwFlags;
        public uint cProvParam;
        public IntPtr rgProvParam;
        public uint dwKeySpec;
    }
}
