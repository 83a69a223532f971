/*
 * Defines argument objects for volume, data, password and new-file notifications. Each one except
 * NewFileEventArgs has a public ContinueOperation field that code holding the object can read or
 * set.
 */
using System.Runtime.CompilerServices;

namespace MPEG4Watcher
{
    class Global
    {
        public Global()
        {
        }
    }

    public class NewVolumeEventArgs
    {
        public string VolumeName;
        public bool ContinueOperation = true;

        public NewVolumeEventArgs(string volumeName)
        {
            VolumeName = volumeName;
        }
    }

    public class MissingVolumeEventArgs
    {
        public string VolumeName;
        /// <summary>
        /// Unlike NewVolumeEventArgs, this flag starts false, so it reads false unless something
        /// sets it.
        /// </summary>
        public bool ContinueOperation = false;

        public MissingVolumeEventArgs(string volumeName)
        {
            VolumeName = volumeName;
        }
    }

    public class DataAvailableEventArgs
    {
        public readonly byte[] Data;

        public bool ContinueOperation = true;
                
        public DataAvailableEventArgs( byte[] data )
        {
            Data = data;
        }
    }

    public class PasswordRequiredEventArgs
    {
        /// <summary>
        /// Starts as an empty string rather than null, so Password can be read without a null check
        /// even if it is never set.
        /// </summary>
        public string Password = string.Empty;
        public bool ContinueOperation = true;

        public PasswordRequiredEventArgs()
        {
        }
    }

    public class NewFileEventArgs
    {
        public RARFileInfo fileInfo;
        public NewFileEventArgs(RARFileInfo fileInfo)
        {
            this.fileInfo = fileInfo;
        }
    }
}
