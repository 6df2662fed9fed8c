namespace MemberClient.APIs
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Win32 结构（Comctl32 DllGetVersion 的版本信息）
    /// </summary>
    public class APIsStructs
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct DLLVERSIONINFO
        {
            public int cbSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformID;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct DLLVERSIONINFO2
        {
            public DLLVERSIONINFO info1;
            public int dwFlags;
            public ulong ullVersion;
        }
    }
}
