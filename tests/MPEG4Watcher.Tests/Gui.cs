using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MPEG4Watcher.Tests
{
    /// <summary>
    /// Drives the program's real forms under the X display: MainForm reads config.ini and jobs.ini
    /// beside the running executable (here the test host), so each test writes its own there and
    /// removes them when it is disposed. MainForm is only hidden at the end: closing it exits.
    /// </summary>
    public class Gui : IDisposable
    {
        public static readonly string ConfigFile = Path.Combine(Application.StartupPath, "config.ini");
        public static readonly string JobsFile = Path.Combine(Application.StartupPath, "jobs.ini");
        public static readonly string DataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        public readonly string Dir = Path.Combine(Path.GetTempPath(), "mpeg4watcher-" + Guid.NewGuid().ToString("N"));
        public readonly string Watch;
        public readonly string Unpack;
        public MainForm Form;

        public Gui()
        {
            Watch = Path.Combine(Dir, "Watch");
            Unpack = Path.Combine(Dir, "unpack");
            Directory.CreateDirectory(Watch);
            Directory.CreateDirectory(Unpack);
            File.Delete(ConfigFile);
            File.Delete(JobsFile);
        }

        /// <summary>Copies a file of the test data into a folder under another name.</summary>
        public static string Copy(string dataFile, string folder, string name)
        {
            string path = Path.Combine(folder, name);
            File.Copy(Path.Combine(DataDir, dataFile), path, true);
            return path;
        }

        public static string JobXml(string name, string watch, string unpack, string isChecked = "yes", string program = "", string commands = "")
        {
            return "<job><checked>" + isChecked + "</checked><jobname>" + name + "</jobname><jobdate>2026-12-01</jobdate>"
                + "<inputfolder>" + watch + "</inputfolder><outputfolder>" + unpack + "</outputfolder>"
                + "<runprogram>" + (program.Length > 0 ? "yes" : "no") + "</runprogram><programtorun>" + program
                + "</programtorun><commands>" + commands + "</commands></job>";
        }

        /// <summary>Writes config.ini and jobs.ini (null leaves one out) and shows MainForm.</summary>
        public MainForm Start(string config, params string[] jobs)
        {
            if (config != null) File.WriteAllText(ConfigFile, config);
            if (jobs.Length > 0) File.WriteAllText(JobsFile, "<?xml version=\"1.0\"?><jobs>" + string.Concat(jobs) + "</jobs>");
            Form = new MainForm(new string[0]);
            Form.Show();
            Application.DoEvents();
            return Form;
        }

        /// <summary>A job of this test's two folders, checked, as the only one.</summary>
        public MainForm StartWithJob(string config)
        {
            return Start(config, JobXml("Job", Watch, Unpack));
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in All(child))
                    yield return inner;
            }
        }

        public static void Click(Control form, string button)
        {
            Find<Button>(form, button).PerformClick();
            Application.DoEvents();
        }

        public string Log
        {
            get { return Find<RichTextBox>(Form, "rtbInfo").Text; }
        }

        public static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static void SetField(object owner, string name, object value)
        {
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(owner, value);
        }

        public static void Call(object owner, string method)
        {
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        /// <summary>
        /// Runs the action on the next modal dialog that shows (a form, or a message box) from
        /// inside its own message loop, as a user would act on it; with messageBox set, only on a
        /// message box. Stopping the timer it returns gives up.
        /// </summary>
        public static Timer OnDialog(Action<Form> action, bool messageBox = false)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible
                    && (!messageBox || f.GetType().Name == "MessageBoxForm"));
                if (dialog == null) return;
                timer.Stop();
                timer.Dispose();
                action(dialog);
            };
            timer.Start();
            return timer;
        }

        /// <summary>Clicks the button and returns the text of the message box it shows, closing it.</summary>
        public static string ClickForMessage(Control form, string button, DialogResult answer = DialogResult.OK)
        {
            string text = null;
            OnDialog(box =>
            {
                text = (string)Field(box, "msgbox_text");
                box.DialogResult = answer;
            });
            Click(form, button);
            return text;
        }

        /// <summary>Lets the message loop run for a while, for timers and windows.</summary>
        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>Starts the program itself, as the README's start command does.</summary>
        public static Process Run(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MPEG4Watcher.exe") + "\" " + arguments);
            info.UseShellExecute = false;
            return Process.Start(info);
        }

        /// <summary>Runs a command (xdotool, wmctrl) and returns what it printed.</summary>
        public static string Command(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.Trim();
            }
        }

        /// <summary>The ids of the windows of that exact title that the X server shows.</summary>
        public static string[] Windows(string title)
        {
            string ids = Command("xdotool", "search --onlyvisible --name \"^" + title.Replace(".", "\\.") + "$\"");
            return ids.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>Waits for a shown window of that exact title, not one of those given, and returns its id.</summary>
        public static string WaitForWindow(string title, params string[] others)
        {
            for (int i = 0; i < 300; i++)
            {
                string id = Windows(title).FirstOrDefault(w => !others.Contains(w));
                if (id != null) return id;
                System.Threading.Thread.Sleep(100);
            }
            throw new TimeoutException("No window " + title);
        }

        /// <summary>Lets the message loop run until the condition holds, for at most 10 s.</summary>
        public static void PumpUntil(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 10000)
                Pump(20);
        }

        public void Dispose()
        {
            if (Form != null)
            {
                ((Timer)Field(Form, "timer1")).Stop();
                // Show first: after a restore from the tray Mono may count a shown form as hidden.
                Form.Show();
                Form.Hide();
            }
            File.Delete(ConfigFile);
            File.Delete(JobsFile);
            Directory.Delete(Dir, true);
        }
    }
}
