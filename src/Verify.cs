using System;
using System.Windows.Forms;
using System.IO;

namespace MPEG4Watcher
{
    public class Verify
    {
        #region Instance variables
        /// <summary>
        /// This is shared static state. The message always belongs to the most recent call from any
        /// caller.
        /// </summary>
        static string statusMessage = string.Empty;
        static readonly string statusOK = "Status: You are good to go!";
        static readonly string statusNoFolder = "Status: Set input and output directories!";
        static readonly string statusSameFolder = "Status: Input and output directory can not be the same!";
        #endregion
        public static string StatusMessage
        {
            get { return statusMessage; }
        }
        /// <summary>
        /// The same-folder check comes first and is a case-sensitive string compare that ignores a
        /// trailing slash. Paths that differ only in case pass it.
        /// </summary>
        public static bool VerifyDirectories(string folderMonitor, string folderUnpack)
        {
            // Throws NullReferenceException if a folder is null. The fields that feed this
            // call start as empty strings.
            if (folderMonitor.TrimEnd('\\', '/').Equals(folderUnpack.TrimEnd('\\', '/')))
            {
                statusMessage = statusSameFolder;
                return false;
            }
            else if (Directory.Exists(folderMonitor) && Directory.Exists(folderUnpack)) 
            {
                statusMessage = statusOK;
                return true;
            }
            else
            {
                statusMessage = statusNoFolder;
                return false;
            }

        }
        public static bool VerifyJobWizard(JobWizard jw)
        {
            if (jw.JobName.Equals(string.Empty)) return false;
            else return VerifyDirectories(jw.FolderMonitor, jw.FolderUnpack);
        }
    }
}
