/*
 * Reads the major version of the loaded Comctl32.dll through its DllGetVersion export.
 */
namespace MemberClient.APIs
{
    using Microsoft.VisualBasic;
    using System;
    using System.Runtime.InteropServices;
    using System.Timers;
    
    public class APIsComctl32
    {
        [DllImport("Comctl32.dll", CharSet = CharSet.Auto)]
        private static extern Int32 DllGetVersion(ref APIsStructs.DLLVERSIONINFO2 pdvi);

        public static Int32 GetMajorVersion()
        {
            var dvi2 = new APIsStructs.DLLVERSIONINFO2();
            // DllGetVersion reads cbSize to know which struct layout to fill; here it is the size
            // of the larger DLLVERSIONINFO2.
            dvi2.info1.cbSize = Marshal.SizeOf(typeof(APIsStructs.DLLVERSIONINFO2));
            DllGetVersion(ref dvi2);
            return dvi2.info1.dwMajorVersion;
        }
    }
}
