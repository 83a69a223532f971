// Stand-in for the MPEG4ModDLL library's modifier form: LoadSource reads the AVI's video chunks
// itself; SaveDest hands the unpacking of a DivX packed bitstream on to Debian's ffmpeg.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MPEG4ModDLL
{
    public class frmMPEG4Modifier : Form
    {
        public Label lblIsPacked = new Label();
        public CheckBox chkChangePacking = new CheckBox();
        public bool HideErrorDialog;
        public bool HideSuccessDialog;
        public bool StartCodeError = true;
        public bool VopError = true;
        private string error = string.Empty;
        private string source;

        public frmMPEG4Modifier()
        {
            Text = "MPEG-4 Modifier";
            chkChangePacking.Text = "Unpack bitstream";
            chkChangePacking.Top = lblIsPacked.Bottom;
            Controls.Add(lblIsPacked);
            Controls.Add(chkChangePacking);
        }

        public string GetError
        {
            get { return error; }
        }

        /// <summary>
        /// Walks the RIFF chunks (descending into every list) and checks each video chunk 00dc:
        /// start codes, the VOP count, and the DivX user data whose trailing 'p' marks packing.
        /// </summary>
        public bool LoadSource(string file)
        {
            source = file;
            bool packed = false;
            try
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
                {
                    Stream stream = reader.BaseStream;
                    string header = Encoding.ASCII.GetString(reader.ReadBytes(12));
                    if (header.Length < 12 || !header.StartsWith("RIFF") || !header.EndsWith("AVI "))
                        return Fail("Not an AVI file");
                    int frame = 0;
                    while (stream.Position + 8 <= stream.Length)
                    {
                        string id = ReadId(reader);
                        long size = reader.ReadUInt32();
                        if (id == "LIST" || id == "RIFF")
                        {
                            reader.ReadBytes(4);
                            continue;
                        }
                        if (id == "00dc" && size > 0)
                        {
                            frame++;
                            byte[] data = reader.ReadBytes((int)size);
                            if (StartCodeError && IndexOf(data, 0x00, 0) < 0)
                                return Fail("No startcode found in frame " + frame);
                            if (VopError && CountVops(data) > 2)
                                return Fail("Too many VOPs in frame " + frame);
                            string userData = DivXUserData(data);
                            if (userData != null)
                                packed = userData.EndsWith("p");
                        }
                        else
                            stream.Seek(size, SeekOrigin.Current);
                        stream.Seek(size % 2, SeekOrigin.Current);
                    }
                }
            }
            catch (Exception ex)
            {
                return Fail(ex.Message);
            }
            lblIsPacked.Text = packed ? "Yes" : "No";
            return true;
        }

        /// <summary>
        /// Writes the source to dest, unpacked by ffmpeg's mpeg4_unpack_bframes when
        /// chkChangePacking is checked, else copied as it is.
        /// </summary>
        public bool SaveDest(string dest)
        {
            string filter = chkChangePacking.Checked ? " -bsf:v mpeg4_unpack_bframes" : string.Empty;
            // ffmpeg gets the paths with this system's separator and writes AVI whatever the name.
            ProcessStartInfo info = new ProcessStartInfo("ffmpeg", "-nostdin -y -v error -i \"" + NativePath(source) + "\" -c copy" + filter + " -f avi \"" + NativePath(dest) + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            try
            {
                using (Process ffmpeg = Process.Start(info))
                {
                    string output = ffmpeg.StandardError.ReadToEnd();
                    ffmpeg.WaitForExit();
                    if (ffmpeg.ExitCode != 0)
                        return Fail(output.Trim());
                }
            }
            catch (Exception ex)
            {
                return Fail(ex.Message);
            }
            if (!HideSuccessDialog)
                MessageBox.Show("The file has been saved:\r\n\r\n" + dest, "Success");
            return true;
        }

        private bool Fail(string message)
        {
            error = message;
            if (!HideErrorDialog)
                MessageBox.Show(message, "Error");
            return false;
        }

        private static string NativePath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        private static string ReadId(BinaryReader reader)
        {
            return Encoding.ASCII.GetString(reader.ReadBytes(4));
        }

        /// <summary>
        /// Position of the next start code 00 00 01 from start whose code byte is code, or of any
        /// start code when code is 0; -1 when there is none.
        /// </summary>
        private static int IndexOf(byte[] data, byte code, int start)
        {
            for (int i = start; i + 3 < data.Length; i++)
                if (data[i] == 0 && data[i + 1] == 0 && data[i + 2] == 1 && (code == 0 || data[i + 3] == code))
                    return i;
            return -1;
        }

        private static int CountVops(byte[] data)
        {
            int count = 0;
            for (int i = IndexOf(data, 0xB6, 0); i >= 0; i = IndexOf(data, 0xB6, i + 4))
                count++;
            return count;
        }

        /// <summary>
        /// The text of the user data (start code B2) that begins with "DivX", up to the next start
        /// code or zero byte; null when the chunk has none.
        /// </summary>
        private static string DivXUserData(byte[] data)
        {
            for (int i = IndexOf(data, 0xB2, 0); i >= 0; i = IndexOf(data, 0xB2, i + 4))
            {
                int end = i + 4;
                while (end < data.Length && data[end] != 0)
                    end++;
                string text = Encoding.ASCII.GetString(data, i + 4, end - i - 4);
                if (text.StartsWith("DivX"))
                    return text;
            }
            return null;
        }
    }
}
