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
        /// Fixed 256-character buffer. The API returns the needed length when the buffer is too
        /// small, or 0 on failure; then the path is given back as it is.
        /// </summary>
        public static string GetShortPathName(string longName)
        {
            System.Text.StringBuilder shortNameBuffer = new System.Text.StringBuilder(256);
            int bufferSize = shortNameBuffer.Capacity;
            uint length = GetShortPathName(longName, shortNameBuffer, Convert.ToUInt32(bufferSize));
            if (length == 0 || length >= bufferSize) return longName;
            return shortNameBuffer.ToString();
        }
        public static string ToLongPathName(string shortName)
        { return GetLongPathName(shortName); }

        /// <summary>
        /// Same fixed buffer and return value as the short-path call.
        /// </summary>
        public static string GetLongPathName(string shortName)
        {
            System.Text.StringBuilder longNameBuffer = new System.Text.StringBuilder(256);
            uint bufferSize = (uint)longNameBuffer.Capacity;
            uint length = GetLongPathName(shortName, longNameBuffer, bufferSize);
            if (length == 0 || length >= bufferSize) return shortName;
            return longNameBuffer.ToString();
        }
    }
}
