/*
 * Reads a drive's free and total size in bytes by querying the WMI Win32_LogicalDisk object whose
 * device id is the given drive string. Both methods build the same object path, load it with
 * Get(), then parse one property as a 64-bit number.
 */
using System;

namespace MPEG4Watcher
{
    class DriveSpace
    {
        public static long GetFreeSpace(string driveLetter)
        {
            try
            {
                System.Management.ManagementObject disk =
                    new System.Management.ManagementObject(
                        "win32_logicaldisk.deviceid=\"" + driveLetter + "\"");
                disk.Get();
                return System.Convert.ToInt64(disk["FreeSpace"].ToString());
            }
            catch (Exception)
            {
                // Any exception, such as an unknown drive or an unreadable value, returns 0, so
                // callers cannot tell a failure from a zero reading.
                return 0;
            }
        }

        public static long GetTotalSpace(string driveLetter)
        {
            try
            {
                System.Management.ManagementObject disk =
                    new System.Management.ManagementObject(
                        "win32_logicaldisk.deviceid=\"" + driveLetter + "\"");
                disk.Get();
                return System.Convert.ToInt64(disk["Size"].ToString());
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
