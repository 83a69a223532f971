using System;
using System.Text;
using System.Runtime.InteropServices;

namespace MPEG4Watcher
{
    public class ShortLongPath
    {
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern uint GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string lpszLongPath,
        [MarshalAs(UnmanagedType.LPTStr)] System.Text.StringBuilder lpszShortPath, uint cchBuffer);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern uint GetLongPathName(string lpszShortPath, [Out] System.Text.StringBuilder lpszLongPath, uint cchBuffer);

        public static string ToShortPathName(string longName)
        { return GetShortPathName(longName); }

        /// <summary>
        /// Fixed 256-character buffer. The API's return value, which gives the needed length or 0
        /// on failure, is ignored, so a longer or invalid path yields an empty or unusable string.
        /// </summary>
        public static string GetShortPathName(string longName)
        {
            System.Text.StringBuilder shortNameBuffer = new System.Text.StringBuilder(256);
            int bufferSize = shortNameBuffer.Capacity;
            GetShortPathName(longName, shortNameBuffer, Convert.ToUInt32(bufferSize));
            return shortNameBuffer.ToString();
        }
        public static string ToLongPathName(string shortName)
        { return GetLongPathName(shortName); }

        /// <summary>
        /// Same fixed buffer and ignored return value as the short-path call.
        /// </summary>
        public static string GetLongPathName(string shortName)
        {
            System.Text.StringBuilder longNameBuffer = new System.Text.StringBuilder(256);
            uint bufferSize = (uint)longNameBuffer.Capacity;
            GetLongPathName(shortName, longNameBuffer, bufferSize);
            return longNameBuffer.ToString();
        }
    }
}
