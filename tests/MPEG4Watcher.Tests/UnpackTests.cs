/*
 * Tests the unpacking job end to end through the form. Each test copies test data into a watch
 * folder, starts a job with extra config lines, clicks buttCheckNow, and then checks the unpack
 * folder, the watch folder and the log. IsPacked treats a file as packed when the packed user-data
 * text appears after the movi list. CopyBroken makes a packed file whose third video chunk has its
 * start codes broken, which tests the failure path.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace MPEG4Watcher.Tests
{
    public class UnpackTests
    {
        /// <summary>True while the file's video frames (after "movi") hold the packed user data.</summary>
        public static bool IsPacked(string path)
        {
            // ASCII decoding turns each byte into one char, so the search runs over the whole
            // file. A file with no "movi" gives a start index of -1, and that makes IndexOf throw.
            string text = Encoding.ASCII.GetString(File.ReadAllBytes(path));
            return text.IndexOf("DivX503b1393p", text.IndexOf("movi")) >= 0;
        }

        /// <summary>packed.avi with the start codes of its third video chunk broken.</summary>
        static string CopyBroken(string folder, string name)
        {
            byte[] data = File.ReadAllBytes(Path.Combine(Gui.DataDir, "packed.avi"));
            // Code page 28591 maps each byte to the char of the same value, so offsets in the text
            // equal positions in data.
            string text = Encoding.GetEncoding(28591).GetString(data);
            // 00dc tags a compressed video chunk in AVI, so the first match after movi is the
            // first frame.
            int chunk = text.IndexOf("00dc", text.IndexOf("movi"));
            // Two more searches, each starting 8 bytes past the last match (the 4-byte tag plus
            // the 4-byte size), step from the first 00dc chunk to the third.
            chunk = text.IndexOf("00dc", text.IndexOf("00dc", chunk + 8) + 8);
            // The little-endian 32-bit size follows the tag, and the payload starts at chunk + 8.
            int size = BitConverter.ToInt32(data, chunk + 4);
            // Every 00 00 01 start-code prefix has its third byte changed to 2. The bound of size
            // - 2 keeps data[i + 2] on the last payload byte at most.
            for (int i = chunk + 8; i < chunk + 8 + size - 2; i++)
                if (data[i] == 0 && data[i + 1] == 0 && data[i + 2] == 1) data[i + 2] = 2;
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        [Fact]
        public void CheckNowWritesUnpackedCopies()
        {
            using (Gui gui = new Gui())
            {
                Gui.Copy("packed.avi", gui.Watch, "a.avi");
                Gui.Copy("packed.avi", gui.Watch, "b.divx");
                Gui.Copy("plain.avi", gui.Watch, "plain.avi");
                // MoveNonPacked=yes sends the plain file to the unpack folder and removes it from
                // the watch folder.
                gui.StartWithJob("MoveNonPacked=yes\r\n");

                Gui.Click(gui.Form, "buttCheckNow");

                // Outputs keep the input's name, and the inputs stay packed. gui.Log is shown if
                // the assert fails.
                Assert.False(IsPacked(Path.Combine(gui.Unpack, "a.avi")), gui.Log);
                Assert.False(IsPacked(Path.Combine(gui.Unpack, "b.divx")));
                Assert.True(IsPacked(Path.Combine(gui.Watch, "a.avi")));
                Assert.True(File.Exists(Path.Combine(gui.Unpack, "plain.avi")));
                Assert.False(File.Exists(Path.Combine(gui.Watch, "plain.avi")));
                // The expected log line joins the path with a backslash, whatever the platform's
                // separator is.
                Assert.Contains("Unpacking to: " + gui.Unpack + "\\a.avi", gui.Log);
            }
        }

        [Theory]
        [InlineData("IgnoreFileWithWord=yes\r\nIgnoreWord=sample\r\nRecursiveSearch=yes\r\n", true, false)]
        [InlineData("IgnoreFileWithWord=no\r\nIgnoreWord=sample\r\nRecursiveSearch=no\r\n", false, true)]
        public void IgnoreWordAndRecursiveSearch(string config, bool deepUnpacked, bool sampleUnpacked)
        {
            using (Gui gui = new Gui())
            {
                Directory.CreateDirectory(Path.Combine(gui.Watch, "sub"));
                Gui.Copy("packed.avi", Path.Combine(gui.Watch, "sub"), "deep.avi");
                Gui.Copy("packed.avi", gui.Watch, "movie_sample.avi");
                gui.StartWithJob(config);

                Gui.Click(gui.Form, "buttCheckNow");

                Assert.Equal(deepUnpacked, File.Exists(Path.Combine(gui.Unpack, "deep.avi")));
                Assert.Equal(sampleUnpacked, File.Exists(Path.Combine(gui.Unpack, "movie_sample.avi")));
            }
        }

        [Fact]
        public void OriginalDeletedOnlyAfterGoodSaveAndExistingOutputSkipped()
        {
            using (Gui gui = new Gui())
            {
                Gui.Copy("packed.avi", gui.Watch, "good.avi");
                // good.avi unpacks and its original is deleted, while broken.avi fails and is
                // kept. done.avi already has an output and is skipped, and plain.avi stays because
                // MoveNonPacked=no.
                CopyBroken(gui.Watch, "broken.avi");
                Gui.Copy("packed.avi", gui.Watch, "done.avi");
                // Output with other content shows whether the existing file was overwritten.
                File.WriteAllText(Path.Combine(gui.Unpack, "done.avi"), "earlier");
                Gui.Copy("plain.avi", gui.Watch, "plain.avi");
                gui.StartWithJob("DeleteOrgFile=yes\r\nMoveNonPacked=no\r\n");

                Gui.Click(gui.Form, "buttCheckNow");

                Assert.False(File.Exists(Path.Combine(gui.Watch, "good.avi")));
                Assert.False(IsPacked(Path.Combine(gui.Unpack, "good.avi")));
                Assert.True(File.Exists(Path.Combine(gui.Watch, "broken.avi")));
                Assert.False(File.Exists(Path.Combine(gui.Unpack, "broken.avi")));
                Assert.True(File.Exists(Path.Combine(gui.Watch, "done.avi")));
                Assert.Equal("earlier", File.ReadAllText(Path.Combine(gui.Unpack, "done.avi")));
                Assert.True(File.Exists(Path.Combine(gui.Watch, "plain.avi")));
                Assert.False(File.Exists(Path.Combine(gui.Unpack, "plain.avi")));

                RichTextBox log = Gui.Find<RichTextBox>(gui.Form, "rtbInfo");
                int failed = log.Text.IndexOf("Failed to load: " + Path.Combine(gui.Watch, "broken.avi"));
                Assert.True(failed >= 0, log.Text);
                // Selecting 10 characters and reading SelectionColor gives the color the log used
                // there: red for the failure and black for a normal line.
                log.Select(failed, 10);
                Assert.Equal(Color.Red.ToArgb(), log.SelectionColor.ToArgb());
                log.Select(log.Text.IndexOf("Unpacking to:"), 10);
                Assert.Equal(Color.Black.ToArgb(), log.SelectionColor.ToArgb());
            }
        }

        [Fact]
        public void CheckNowReportsMissingJobsAndFolders()
        {
            using (Gui gui = new Gui())
            {
                // The fourth JobXml argument "no" leaves the only job unchecked.
                gui.Start(null, Gui.JobXml("Unchecked", gui.Watch, gui.Unpack, "no"));
                Gui.Click(gui.Form, "buttCheckNow");
                Assert.Contains("No jobs selected!", gui.Log);
            }
            using (Gui gui = new Gui())
            {
                // A watch folder that does not exist fails the folder check, and the failure is
                // reported by job name.
                gui.Start(null, Gui.JobXml("Gone", gui.Watch + "-removed", gui.Unpack));
                Gui.Click(gui.Form, "buttCheckNow");
                Assert.Contains("Check the job folders in \"Gone\"!", gui.Log);
            }
        }

        [Fact]
        public void RunsTheJobsProgramWithItsFolders()
        {
            using (Gui gui = new Gui())
            {
                string script = Path.Combine(gui.Dir, "after.sh");
                string output = Path.Combine(gui.Dir, "after.txt");
                // The script writes its first two arguments joined by |, showing what %W and %D
                // became.
                File.WriteAllText(script, "#!/bin/sh\necho \"$1|$2\" > \"" + output + "\"\n");
                Process.Start("chmod", "+x " + script).WaitForExit();
                gui.Start(null, Gui.JobXml("Job", gui.Watch, gui.Unpack, "yes", script, "%W %D"));

                Gui.Click(gui.Form, "buttCheckNow");

                // The output may appear after Click returns, so the test polls for up to 5 seconds
                // (100 × 50 ms) and then waits 100 ms more for the write to finish.
                for (int i = 0; i < 100 && !File.Exists(output); i++) System.Threading.Thread.Sleep(50);
                System.Threading.Thread.Sleep(100);
                Assert.Equal(gui.Watch + "|" + gui.Unpack, File.ReadAllText(output).Trim());
            }
        }
    }
}
