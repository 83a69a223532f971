// Stand-in for System.Management (WMI), which Mono does not implement: a win32_logicaldisk
// object answers FreeSpace and Size for the mounted file system that holds its DeviceID.
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObject
    {
        readonly string path;
        DriveInfo drive;

        public ManagementObject(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// The DeviceID is taken as the start of a path ("C:", or "/t" here); the drive is the one
        /// whose mount point is the longest prefix of it.
        /// </summary>
        public void Get()
        {
            string deviceId = Regex.Match(path, "deviceid=\"(.*)\"", RegexOptions.IgnoreCase).Groups[1].Value;
            foreach (DriveInfo d in DriveInfo.GetDrives())
                if (deviceId.StartsWith(d.Name) && (drive == null || d.Name.Length > drive.Name.Length))
                    drive = d;
        }

        /// <summary>
        /// Null for an unknown property or a drive that was not found, as WMI gives no value then.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                if (drive == null) return null;
                if (propertyName == "FreeSpace") return drive.AvailableFreeSpace;
                if (propertyName == "Size") return drive.TotalSize;
                return null;
            }
        }
    }
}
