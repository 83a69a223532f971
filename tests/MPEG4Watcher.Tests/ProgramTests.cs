/*
 * Runs the program as a separate process and drives its windows with xdotool and wmctrl. One test
 * passes a file on the command line and presses Return on the message box it shows. The other
 * closes the main window and reads back the config and jobs files the program leaves in the base
 * directory. A list of windows is taken before each start, so the helpers can tell the new window
 * from windows already open.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace MPEG4Watcher.Tests
{
    /// <summary>The program started as its own process: the command line, and the exit.</summary>
    public class ProgramTests
    {
        /// <summary>Presses Return in the new window of that title that the program shows.</summary>
        static void Answer(string title, string[] before)
        {
            // Gui.WaitForWindow gives the window's id, which xdotool focuses before it waits 0.2
            // seconds and sends Return.
            Gui.Command("xdotool", "windowfocus " + Gui.WaitForWindow(title, before) + " sleep 0.2 key Return");
        }

        [Fact]
        public void CommandLineUnpacksTheFileAndExits()
        {
            using (Gui gui = new Gui())
            {
                string packed = Gui.Copy("packed.avi", gui.Watch, "movie.avi");
                // The path is quoted so that a folder name with spaces reaches the program as one
                // argument.
                Process app = Gui.Run("\"" + packed + "\"");
                Answer("Success", Gui.Windows("Success"));
                // Mono may end the exit with a finalizer's crash (code 255); the process ends either way.
                Assert.True(app.WaitForExit(30000));
                // The output goes beside the input with unpacked_ put before its name, and it must
                // no longer hold the packed marker.
                Assert.False(UnpackTests.IsPacked(Path.Combine(gui.Watch, "unpacked_movie.avi")));

                string plain = Gui.Copy("plain.avi", gui.Watch, "plain.avi");
                // The list is taken before the start, because the message below shares its title
                // with the main window.
                string[] before = Gui.Windows("MPEG4Watcher v.1.0.0");
                app = Gui.Run("\"" + plain + "\"");
                // The message "The file does not contain a packed bitstream!" has the window's title.
                Answer("MPEG4Watcher v.1.0.0", before);
                Assert.True(app.WaitForExit(30000));
                // A plain file gives only the message and no output file.
                Assert.False(File.Exists(Path.Combine(gui.Watch, "unpacked_plain.avi")));
            }
        }

        [Fact]
        public void ExitWritesConfigAndJobsBesideTheProgram()
        {
            // Both files sit in the test's base directory, and the finally block deletes them so
            // later tests start without them.
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.ini");
            string jobs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jobs.ini");
            try
            {
                File.WriteAllText(config, "TimeInterval=9\r\nRecursiveSearch=yes\r\n");
                File.WriteAllText(jobs, "<jobs>" + Gui.JobXml("Kept", "/watched", "/unpacked", "no") + "</jobs>");
                string[] before = Gui.Windows("MPEG4Watcher v.1.0.0");
                Process app = Gui.Run("");
                string window = Gui.WaitForWindow("MPEG4Watcher v.1.0.0", before);
                // Each pass asks wmctrl to close the window and waits up to a second, for at most
                // 30 passes, so the loop ends within about 30 seconds.
                for (int i = 0; i < 30 && !app.HasExited; i++)
                {
                    Gui.Command("wmctrl", "-i -c " + window);
                    app.WaitForExit(1000);
                }
                Assert.True(app.HasExited);

                // The rewritten config keeps both values that were read at start, adds the
                // commented key notes, and writes the missing UnpackArchives as no.
                string written = File.ReadAllText(config);
                Assert.Contains("# Time interval in minutes, max 10080, ones a week", written);
                Assert.Contains("TimeInterval=9", written);
                Assert.Contains("RecursiveSearch=yes", written);
                Assert.Contains("UnpackArchives=no", written);
                written = File.ReadAllText(jobs);
                Assert.Contains("    <jobname>Kept</jobname>", written);
                Assert.Contains("<checked>no</checked>", written);
                Assert.Contains("<inputfolder>/watched</inputfolder>", written);
            }
            finally
            {
                File.Delete(config);
                File.Delete(jobs);
            }
        }
    }
}
