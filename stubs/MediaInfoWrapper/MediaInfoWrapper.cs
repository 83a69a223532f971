// Stand-in for the MediaInfoWrapper library: answers what MPEG4Watcher asks of a media file by
// handing on to Debian's MediaInfo library (libmediainfo.so.0).
using System;
using System.Runtime.InteropServices;

namespace MediaInfoWrapper
{
    public enum Videoinfo
    {
        Packed
    }

    public class MediaInfoWrapper
    {
        const string Library = "libmediainfo.so.0";
        const int StreamVideo = 1;
        const int InfoText = 1;
        const int InfoName = 0;

        [DllImport(Library)]
        static extern IntPtr MediaInfoA_New();
        [DllImport(Library)]
        static extern IntPtr MediaInfoA_Open(IntPtr handle, string fileName);
        [DllImport(Library)]
        static extern IntPtr MediaInfoA_Get(IntPtr handle, int streamKind, IntPtr streamNumber, string parameter, int kindOfInfo, int kindOfSearch);
        [DllImport(Library)]
        static extern void MediaInfoA_Close(IntPtr handle);
        [DllImport(Library)]
        static extern void MediaInfoA_Delete(IntPtr handle);

        IntPtr handle = IntPtr.Zero;

        public void AddMedia(string file)
        {
            CloseMedia();
            handle = MediaInfoA_New();
            MediaInfoA_Open(handle, file);
        }

        /// <summary>
        /// Packed is "Yes" when the first video stream is a packed bitstream, else "No".
        /// </summary>
        public string GetMediaInfo(Videoinfo info)
        {
            string muxingMode = Marshal.PtrToStringAnsi(MediaInfoA_Get(handle, StreamVideo, IntPtr.Zero, "MuxingMode", InfoText, InfoName));
            return muxingMode == "Packed bitstream" ? "Yes" : "No";
        }

        public void CloseMedia()
        {
            if (handle == IntPtr.Zero) return;
            MediaInfoA_Close(handle);
            MediaInfoA_Delete(handle);
            handle = IntPtr.Zero;
        }
    }
}
