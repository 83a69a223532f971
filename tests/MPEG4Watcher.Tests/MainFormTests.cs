/*
 * These tests drive the main form and its dialogs as a user would. The Gui helper writes the ini
 * files, clicks buttons and reads private fields and the log. Modal dialogs are handled by arming
 * Gui.OnDialog before the click that opens them: the click blocks in the dialog's own message
 * loop, and the armed timer acts there. Steps that depend on the window manager, such as the tray,
 * are checked against the windows the X server shows rather than against Visible.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace MPEG4Watcher.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartReadsConfigAndJobs()
        {
            using (Gui gui = new Gui())
            {
                // An interval of 7 and timer start on startup are set, plus two jobs, one checked
                // and one not, listed in file order.
                MainForm form = gui.Start("TimeInterval=7\r\nStartTimerOnStartup=yes\r\n",
                    Gui.JobXml("First", gui.Watch, gui.Unpack, "yes"), Gui.JobXml("Second", gui.Watch, gui.Unpack, "no"));

                Assert.Equal("MPEG4Watcher v.1.0.0", form.Text);
                Assert.Equal(7, Gui.Find<NumericUpDown>(form, "numericUpDown1").Value);
                ListView jobs = Gui.Find<ListView>(form, "lvJobs");
                // SubItems[2] holds the job name; SubItems[1] holds the date (see the wizard
                // test).
                Assert.Equal(new[] { "First", "Second" }, jobs.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
                Assert.Equal(new[] { true, false }, jobs.Items.Cast<ListViewItem>().Select(i => i.Checked));
                // StartTimerOnStartup=yes is what leaves timer1 running right after the form
                // loads.
                Assert.True(((Timer)Gui.Field(form, "timer1")).Enabled);
            }
        }
        [Fact]
        public void WizardAddsEditsAndRemovesJobs()
        {
            using (Gui gui = new Gui())
            {
                // Without a jobs file the list starts empty, so Items[0] below is the wizard's
                // job.
                MainForm form = gui.Start(null);
                List<string> messages = new List<string>();
                // The first OK has both folders empty, and two empty paths compare as the same
                // folder. With only the input folder set, the second OK asks for both folders.
                // With both set, the third OK asks for a name. The last OK, with a name, shows no
                // message and closes the wizard.
                Gui.OnDialog(dialog =>
                {
                    JobWizard wizard = (JobWizard)dialog;
                    messages.Add(Gui.ClickForMessage(wizard, "buttOk"));
                    wizard.FolderMonitor = gui.Watch;
                    messages.Add(Gui.ClickForMessage(wizard, "buttOk"));
                    wizard.FolderUnpack = gui.Unpack;
                    messages.Add(Gui.ClickForMessage(wizard, "buttOk"));
                    Gui.Find<TextBox>(wizard, "txtJobName").Text = "Movies";
                    Gui.Click(wizard, "buttOk");
                });
                Gui.Click(form, "buttAddJob");

                Assert.Equal(new[] { "Status: Input and output directory can not be the same!",
                    "Status: Set input and output directories!", "Please enter a jobname." }, messages);
                ListView jobs = Gui.Find<ListView>(form, "lvJobs");
                // A new job gets today's short date and starts out checked.
                Assert.Equal(DateTime.Now.ToShortDateString(), jobs.Items[0].SubItems[1].Text);
                Assert.Equal("Movies", jobs.Items[0].SubItems[2].Text);
                Assert.True(jobs.Items[0].Checked);

                // Edit and Remove act on the selected item.
                jobs.Items[0].Selected = true;
                Gui.OnDialog(dialog =>
                {
                    Gui.Find<TextBox>(dialog, "txtJobName").Text = "Films";
                    Gui.Click(dialog, "buttOk");
                });
                Gui.Click(form, "buttEdit");
                Assert.Equal("Films", jobs.Items[0].SubItems[2].Text);

                // Removing takes no confirmation, so no dialog is armed for it.
                Gui.Click(form, "buttRemoveJob");
                Assert.Empty(jobs.Items);
            }
        }

        [Fact]
        public void TimerCountsDownAndChecksWhenTheIntervalHasPassed()
        {
            using (Gui gui = new Gui())
            {
                Gui.Copy("packed.avi", gui.Watch, "movie.avi");
                // TimeInterval is given in minutes, so 1 means a 60-second countdown.
                MainForm form = gui.StartWithJob("TimeInterval=1\r\n");
                Gui.Click(form, "buttStartTimer");
                Gui.Pump(1500);
                // After about 1.5 s of a 60 s interval, the label reads 00:00:58 or so, which is
                // why the pattern is 5[0-9]. No check has run yet.
                Assert.Matches(new Regex("^Time until next check: 00:00:5[0-9]$"), Gui.Find<Label>(form, "lblTimeLeft").Text);
                Assert.False(File.Exists(Path.Combine(gui.Unpack, "movie.avi")));

                // Setting lastCheck back a full interval makes the next tick run the check without
                // a real minute's wait.
                Gui.SetField(form, "lastCheck", DateTime.Now.AddMinutes(-1));
                Gui.Pump(1500);
                Assert.True(File.Exists(Path.Combine(gui.Unpack, "movie.avi")));
                // The timer keeps running after a check it started itself.
                Assert.True(((Timer)Gui.Field(form, "timer1")).Enabled);

                // Past the interval by more than a minute, as after sleep, the check still runs.
                Gui.Copy("packed.avi", gui.Watch, "later.avi");
                Gui.SetField(form, "lastCheck", DateTime.Now.AddMinutes(-3));
                Gui.Pump(1500);
                Assert.True(File.Exists(Path.Combine(gui.Unpack, "later.avi")));

                // A folder that can't be listed (its name is no UTF-8, as from an old disk) is
                // logged, and the timer goes on.
                ((Config)Gui.Field(form, "config")).GetRecursiveSearch = true;
                // The shell creates the folder because its name is a raw byte, not valid UTF-8.
                // The watch path arrives as $0, so no quoting of it reaches the script.
                Process.Start("sh", "-c \"mkdir \\\"$0/caf$(printf '\\351')\\\"\" \"" + gui.Watch + "\"").WaitForExit();
                try
                {
                    // With recursive search on, the check descends into that folder and fails to
                    // list it.
                    Gui.Click(form, "buttCheckNow");
                }
                finally
                {
                    // Mono can't delete that folder: the shell does
                    Process.Start("rm", "-r \"" + gui.Watch + "\"").WaitForExit();
                }
                // The failure is logged as an error rather than thrown out of the click, and the
                // timer stays enabled.
                Assert.Contains("Error :", gui.Log);
                Assert.True(((Timer)Gui.Field(form, "timer1")).Enabled);

                Gui.Click(form, "buttStopTimer");
                Assert.False(((Timer)Gui.Field(form, "timer1")).Enabled);
            }
        }

        [Fact]
        public void ConfigDialogKeepsOkDropsCancelAndWritesTheContextMenu()
        {
            // These are per-user shell verb keys for both video extensions, which the context menu
            // option creates and removes.
            string[] verbs = { @"Software\Classes\.avi\shell\MPEG4Watcher", @"Software\Classes\.divx\shell\MPEG4Watcher" };
            using (Gui gui = new Gui())
            {
                MainForm form = gui.Start("RecursiveSearch=yes\r\nIgnoreWord=sample\r\n");
                Config config = (Config)Gui.Field(form, "config");
                bool shownRecursive = false;
                string shownWord = null;
                Gui.OnDialog(dialog =>
                {
                    // The dialog opens with the values read from config.ini.
                    shownRecursive = Gui.Find<CheckBox>(dialog, "cbRecursiveSearch").Checked;
                    shownWord = Gui.Find<TextBox>(dialog, "txtIgnoreWord").Text;
                    Gui.Find<CheckBox>(dialog, "cbUnpackArchives").Checked = true;
                    Gui.Find<CheckBox>(dialog, "cbContextMenu").Checked = true;
                    Gui.Click(dialog, "buttOk");
                });
                Gui.Click(form, "buttConfig");
                Assert.True(shownRecursive);
                Assert.Equal("sample", shownWord);
                // OK copies the dialog's choices into the Config object the form holds, and
                // installs the verb with "Save as unpacked" as its default value.
                Assert.True(config.GetUnpackArchive);
                foreach (string verb in verbs)
                    Assert.Equal("Save as unpacked", Registry.CurrentUser.OpenSubKey(verb).GetValue(""));

                bool shownInstalled = false;
                Gui.OnDialog(dialog =>
                {
                    // On reopening, the context menu box reflects that the verb is installed.
                    shownInstalled = Gui.Find<CheckBox>(dialog, "cbContextMenu").Checked;
                    Gui.Find<CheckBox>(dialog, "cbUnpackArchives").Checked = false;
                    Gui.Find<CheckBox>(dialog, "cbContextMenu").Checked = false;
                    // Cancel drops both unchecked boxes, so the unpack setting and the registry
                    // key stay.
                    Gui.Click(dialog, "buttCancel");
                });
                Gui.Click(form, "buttConfig");
                Assert.True(shownInstalled);
                Assert.True(config.GetUnpackArchive);
                Assert.NotNull(Registry.CurrentUser.OpenSubKey(verbs[0]));

                // A third opening with the box cleared and OK deletes the key for each extension.
                Gui.OnDialog(dialog =>
                {
                    Gui.Find<CheckBox>(dialog, "cbContextMenu").Checked = false;
                    Gui.Click(dialog, "buttOk");
                });
                Gui.Click(form, "buttConfig");
                foreach (string verb in verbs)
                    Assert.Null(Registry.CurrentUser.OpenSubKey(verb));
            }
        }

        /// <summary>
        /// Returns the four ASCII bytes at a fixed offset in the test AVI, where these tests expect
        /// the changer to write the FourCC code.
        /// </summary>
        static string FourCCOf(string path)
        {
            return Encoding.ASCII.GetString(File.ReadAllBytes(path), 0xBC, 4);
        }

        /// <summary>
        /// Picks the file in the changer's open dialog; returns the text of a message box that
        /// follows, closing it.
        /// </summary>
        static string Browse(Form changer, string file)
        {
            // A nested OnDialog is armed: the outer one fires on the open dialog, types the file
            // into its only editable combo box and presses Open. Only then is a second timer
            // armed, for a message box alone. That timer is kept in answer so that it can be
            // stopped when no box follows, and so cannot act on a later dialog.
            string message = null;
            Timer answer = null;
            Gui.OnDialog(open =>
            {
                Gui.All(open).OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                Gui.All(open).OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                answer = Gui.OnDialog(box =>
                {
                    message = (string)Gui.Field(box, "msgbox_text");
                    box.DialogResult = DialogResult.OK;
                }, true);
            });
            // The click returns once the open dialog has closed and the changer has handled the
            // file, and any message box has been answered by then.
            Gui.Click(changer, "buttBrowse");
            answer.Stop();
            return message;
        }

        [Fact]
        public void FourCCChangerSetsTheCodeInACopyOrInTheFile()
        {
            using (Gui gui = new Gui())
            {
                MainForm form = gui.Start(null);
                // plain.avi carries the code DX50, which the changer's label shows after browsing.
                string file = Gui.Copy("plain.avi", gui.Watch, "clip.avi");
                string copy = Path.Combine(gui.Watch, "FourCC_Changed_clip.avi");
                string shown = null;
                List<string> messages = new List<string>();
                Gui.OnDialog(dialog =>
                {
                    Browse(dialog, file);
                    shown = Gui.Find<Label>(dialog, "lblFourCC").Text;

                    // Under the default save option, the code goes into a copy named
                    // FourCC_Changed_clip.avi beside the file.
                    Gui.Find<ComboBox>(dialog, "cbNewFourCC").SelectedItem = "XVID";
                    messages.Add(Gui.ClickForMessage(dialog, "buttSetFourCC"));
                    Gui.Find<ComboBox>(dialog, "cbNewFourCC").SelectedItem = "DIVX";
                    // The copy now exists, so the changer asks whether to overwrite it. Cancel
                    // keeps the copy at XVID, as checked below.
                    messages.Add(Gui.ClickForMessage(dialog, "buttSetFourCC", DialogResult.Cancel));

                    // Save option 0 writes the code into the browsed file itself, so clip.avi ends
                    // up DIV3 while the copy keeps XVID.
                    Gui.Find<ComboBox>(dialog, "cbSaveOption").SelectedIndex = 0;
                    Gui.Find<ComboBox>(dialog, "cbNewFourCC").SelectedItem = "DIV3";
                    messages.Add(Gui.ClickForMessage(dialog, "buttSetFourCC"));
                    // Close ends the changer, which lets the click on buttFourCC return.
                    Gui.Click(dialog, "buttClose");
                });
                Gui.Click(form, "buttFourCC");

                Assert.Equal("Current FourCC: DX50", shown);
                // The reported path joins folder and name with a backslash, whatever the system
                // separator.
                Assert.Equal("FourCC code has been changed to file:\r\n\r\n" + gui.Watch + "\\FourCC_Changed_clip.avi", messages[0]);
                Assert.StartsWith("A file with that name exists, overwrite?", messages[1]);
                Assert.Equal("XVID", FourCCOf(copy));
                Assert.Equal("DIV3", FourCCOf(file));
            }
        }

        [Fact]
        public void FourCCChangerReadsAFileThatIsOpenElsewhere()
        {
            using (Gui gui = new Gui())
            {
                MainForm form = gui.Start(null);
                string file = Gui.Copy("plain.avi", gui.Watch, "clip.avi");
                string shown = null, message = null;
                Gui.OnDialog(dialog =>
                {
                    // as a player holds it: read, shared for reading
                    using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                        Browse(dialog, file);
                    // Reading succeeded while the file was held with FileShare.Read, so the
                    // changer must open it for reading only; asking for write access would fail
                    // against that share.
                    shown = Gui.Find<Label>(dialog, "lblFourCC").Text;
                    // FileShare.None blocks every other open, so reading fails and the changer
                    // reports it in a message box, which Browse returns.
                    using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.None))
                        message = Browse(dialog, file);
                    Gui.Click(dialog, "buttClose");
                });
                Gui.Click(form, "buttFourCC");

                Assert.Equal("Current FourCC: DX50", shown);
                Assert.StartsWith("FourCC code could not be read", message);
            }
        }

        [Fact]
        public void AboutBoxShowsNameAndVersion()
        {
            using (Gui gui = new Gui())
            {
                MainForm form = gui.Start(null);
                string title = null, text = null;
                Gui.OnDialog(dialog =>
                {
                    title = dialog.Text;
                    text = string.Join(" ", Gui.All(dialog).OfType<Label>().Select(l => l.Text));
                    Gui.Click(dialog, "buttOk");
                });
                Gui.Click(form, "buttAbout");
                // The about box's caption is the main form's title, passed to its constructor.
                Assert.Equal(form.Text, title);
                Assert.Contains("MPEG4Watcher", text);
                Assert.Contains("1.0.0", text);
                // After OK, no about box may stay visible.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is AboutBox && f.Visible);
            }
        }

        [Fact]
        public void TrayAndLogMenus()
        {
            using (Gui gui = new Gui())
            {
                MainForm form = gui.Start(null);
                NotifyIcon tray = (NotifyIcon)Gui.Field(form, "notifyIcon1");
                // Minimizing the window found by its exact title makes the form go to the tray:
                // the tray icon shows and the X server lists no such window.
                Gui.Command("xdotool", "windowminimize " + Gui.WaitForWindow(form.Text));
                Gui.PumpUntil(() => tray.Visible);
                Assert.True(tray.Visible);
                Assert.Empty(Gui.Windows(form.Text));
                // Mono's Visible lags here, so what the X server shows is asked instead.
                ((ToolStripMenuItem)Gui.Field(form, "restoreToolStripMenuItem")).PerformClick();
                // Restore from the tray menu shows the window again and hides the tray icon.
                Gui.PumpUntil(() => Gui.Windows(form.Text).Length > 0);
                Assert.NotEmpty(Gui.Windows(form.Text));
                Assert.False(tray.Visible);

                // An error text switches the tray to the warning icon. The test tells the two
                // resource icons apart by their size.
                form.SetErrorText("Something failed");
                Assert.Equal(Properties.Resources.gnome_monitor_warning.Size, tray.Icon.Size);
                // Invoking the double-click handler through reflection, with the form as sender,
                // puts the normal icon back.
                Gui.Call(form, "notifyIcon1_DoubleClick");
                Assert.Equal(Properties.Resources.gnome_monitor_small.Size, tray.Icon.Size);

                RichTextBox log = Gui.Find<RichTextBox>(form, "rtbInfo");
                // Copy takes the selection, so the whole log is selected first, and the clipboard
                // then holds the error text.
                log.Select(0, log.TextLength);
                ((ToolStripMenuItem)Gui.Field(form, "copyToolStripMenuItem")).PerformClick();
                Assert.Contains("Something failed", Clipboard.GetText());
                ((ToolStripMenuItem)Gui.Field(form, "clearLogToolStripMenuItem")).PerformClick();
                Assert.Equal("", log.Text);
            }
        }
    }
}
