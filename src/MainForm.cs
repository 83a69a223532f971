using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MPEG4Watcher
{
	public partial class MainForm : Form
	{
		#region Variables

		private readonly Config config = new Config();

		private Unpacking unpacking;
		private Rar rar;
		private Zip zip;

		private ArrayList files;

		private readonly string appText = Application.ProductName + " v." + Application.ProductVersion;

		private DateTime lastCheck = DateTime.Now;
		private TimeSpan timeLeft = TimeSpan.Zero;

		private string folderMonitor = String.Empty;
		private string folderUnpack = String.Empty;
		
		private bool timerWasRunning = false;

		private readonly string inputFile = String.Empty;

		private delegate void UpdateInfoDelegate(string newEvent, Color c);

		#endregion

		#region MainForm

		/// <summary>
		/// Constructor
		/// </summary>
		public MainForm(string[] args)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

			//
			// File to unpack
			//
			if (args.Length > 0)
				inputFile = args[0];
		}

		/// <summary>
		/// Loads all preferences and everything needed on startup
		/// </summary>
		private void Form1_Load(object sender, EventArgs e)
		{
			// set the form text
			Text = appText;
			notifyIcon1.Text = appText;

			#region Load Config

			// load config
			config.ReadConfig();
			numericUpDown1.Value = config.GetTimeInterval;

			//
			// make an instance of unpacking
			//
			unpacking = new Unpacking(this);

			//
			// Unpack file if any
			//
			if (!inputFile.Equals(String.Empty))
			{
				// This runs before rar, zip and the jobs are set up, so nothing after it may be
				// needed if the call returns.
				unpacking.UnpackFileAndExit(inputFile, config);
			}

			//
			// make an instance of rar
			//
			rar = new Rar(this);

			//
			// make an instance of zip
			//
			zip = new Zip(this);
			#endregion

			#region Create JobWizards

			JobWizard[] jobWizards = JobIO.ReadJobs();

			if (jobWizards != null)
				foreach (JobWizard jw in jobWizards)
					AddJob(jw);

			#endregion

			// clear status bar
			lblStatus.Text = String.Empty;

			// timerWasRunning must match the timer, or StartTimer will not resume it after a
			// check.
			if (config.GetStartTimerOnStartup)
			{
				timer1.Start();
				timerWasRunning = true;
			}
		}

		/// <summary>
		/// Update the Textbox
		/// </summary>
		private void UpdateInfo(string newEvent, Color c)
		{
			rtbInfo.SelectionStart = rtbInfo.TextLength;
			rtbInfo.SelectionColor = c;
			rtbInfo.AppendText(newEvent);
		}

		#endregion

		#region Timer

		/// <summary>
		/// Timer interval elapsed
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			// elapsed time since last check
			TimeSpan elapsedSpan = DateTime.Now.Subtract(lastCheck);

			// update passed time
			lblTimePassed.Text = "Time passed: " + elapsedSpan.Minutes + ":" + elapsedSpan.Seconds;

			// time of next check
			DateTime dateLeft = DateTime.Now.AddMinutes((double)numericUpDown1.Value);
			// Adding then subtracting Now cancels, so timeLeft is the interval minus elapsed; e.g.
			// interval 10, elapsed 3:20 gives 00:06:40.
			timeLeft = dateLeft.Subtract(DateTime.Now.Add(elapsedSpan));

			// update time left
			string str;
			if (timeLeft.Days > 0)
				str = String.Format("Time until next check: {0:00} days {1:00}:{2:00}:{3:00}",
				          timeLeft.Days, timeLeft.Hours, timeLeft.Minutes, timeLeft.Seconds);
			else
				str = String.Format("Time until next check: {0:00}:{1:00}:{2:00}",
				          timeLeft.Hours, timeLeft.Minutes, timeLeft.Seconds);
			lblTimeLeft.Text = str;
			notifyIcon1.Text = appText + Environment.NewLine + str;

			// time interval minutes passed?
			if ((int)elapsedSpan.TotalMinutes >= numericUpDown1.Value)
			{
				CheckForFiles();
			}
		}


		/// <summary>
		/// update info with text
		/// </summary>
		public void SetInfoText(string text)
		{
			// When only errors are logged, plain info text is dropped, but checking text and error
			// text still appear.
			if (!config.GetLogOnlyErrors)
				rtbInfo.Invoke(new UpdateInfoDelegate(UpdateInfo), new object[] { DateTime.Now + " " + text + "\r\n", Color.Black });
		}

		/// <summary>
		/// update info with checking information
		/// </summary>
		public void SetCheckingText(string text)
		{
			rtbInfo.Invoke(new UpdateInfoDelegate(UpdateInfo), new object[] { DateTime.Now + " " + text + "\r\n", Color.Black });
		}

		/// <summary>
		/// update info with error text
		/// </summary>
		public void SetErrorText(string text)
		{
			rtbInfo.Invoke(new UpdateInfoDelegate(UpdateInfo), new object[] { DateTime.Now + " " + text + "\r\n", Color.Red });
			// The warning icon stays until the tray icon is double-clicked; Restore from the menu
			// does not reset it.
			notifyIcon1.Icon = Properties.Resources.gnome_monitor_warning;
		}

		/// <summary>
		/// update info with no space left information
		/// </summary>
		public void SetNoSpaceInfo(string text)
		{
			rtbInfo.Invoke(new UpdateInfoDelegate(UpdateInfo), new object[] { DateTime.Now + " " + text + "\r\n", Color.Red });
			notifyIcon1.Icon = Properties.Resources.gnome_monitor_warning;
		}

		/// <summary>
		/// Check for new files
		/// </summary>
		private void CheckForFiles()
		{
			// save last check
			lastCheck = DateTime.Now;

			if (lvJobs.CheckedItems.Count > 0)
			{
				if (config.GetLogChecking)
					SetCheckingText("Checking Now!");

				// check the checked items
				foreach (ListViewItem item in lvJobs.CheckedItems)
				{
					JobWizard job = (JobWizard)item.Tag;
					if (Verify.VerifyJobWizard(job))
					{
						// These are kept in fields because GetFiles and the unpack calls below use
						// the current job's folders.
						folderMonitor = job.FolderMonitor;
						folderUnpack = job.FolderUnpack;
						if (config.GetLogChecking)
							SetInfoText("Checking " + job.JobName);

						if (config.GetUnpackArchive)
						{
							// rar
							files = new ArrayList();
							// For each archive, it is unpacked and then only the files it yielded
							// are processed, before the next archive is handled.
							GetFiles(folderMonitor, "*.rar");
							foreach (string file in files)
							{
								rar.UnpackRarFile(file, folderUnpack);
								unpacking.UnpackFiles(folderUnpack, config, rar.GetUnRaredFiles);
								// A failure while deleting rar files is swallowed, so the scan
								// goes on; zip deletion below has no such guard.
								try
								{
									if (config.GetDeleteArchive)
										rar.DeleteRarFiles();
								}
								catch (Exception)
								{
								}
							}
							
							// zip
							files = new ArrayList();
							GetFiles(folderMonitor, "*.zip");
							foreach (string file in files)
							{
								zip.UnpackZipFile(file, folderUnpack);
								unpacking.UnpackFiles(folderUnpack, config, zip.GetUnZipedFiles);
								if (config.GetDeleteArchive)
									zip.DeleteZipFiles();
							}
						}

						// avi
						files = new ArrayList();
						// Both patterns add into one list, so avi and divx files are processed in
						// a single UnpackFiles call.
						GetFiles(folderMonitor, "*.avi");
						GetFiles(folderMonitor, "*.divx");

						// go unpack all files in the folder	
						unpacking.UnpackFiles(folderUnpack, config, files);

						// start timer
						StartTimer();

						// execute program
						job.RunTheProgram();
					}
					else
						SetErrorText("Check the job folders in \"" + job.JobName + "\"!");
				}
			}
			else
			{
				SetErrorText("No jobs selected!");
			}
		}

		/// <summary>
		/// Collect the files matching the search pattern
		/// </summary>
		private void GetFiles(string path, string searchPattern)
		{
			// The timer is stopped for the whole scan, and a scan can outlast a tick. Only
			// StartTimer restarts it, and only when timerWasRunning is set.
			timer1.Stop();
			string[] f;
			try
			{
				f = Directory.GetFiles(path, searchPattern);
			}
			catch (Exception e)
			{
				// A folder that can't be listed is reported and left out, so the check goes on to
				// StartTimer.
				SetErrorText("Error :" + e.Message);
				return;
			}
			foreach (string file in f)
			{
				// Only the rar pattern skips the ignore-word filter. It keeps names that end
				// exactly in lowercase ".rar", because the file-system match is case-insensitive.
				if (searchPattern.Equals("*.rar"))
				{
					if (file.EndsWith(".rar"))
						files.Add(file);
				}
				else
				{
					if (config.GetIgnoreSample)
					{ // check if a word should be ignored
						// The ignore word is used as a regular expression against the full path,
						// so folder names can match too. The regex is rebuilt for every file.
						Regex reWord = new Regex(config.GetIgnoreWord);
						if (!reWord.Match(file).Success)
							files.Add(file);
					}
					else
						files.Add(file);
				}
			}

			// Each recursive call appends to the same shared files list, so callers must reset it
			// before each pattern.
			if (config.GetRecursiveSearch)
			{
				f = Directory.GetDirectories(path);
				foreach (string dir in f)
					GetFiles(dir, searchPattern);
			}
		}

		/// <summary>
		/// start the timer again
		/// </summary>
		private void StartTimer()
		{
			if (timerWasRunning)
			{
				lastCheck = DateTime.Now;
				timer1.Start();
			}
		}
		#endregion

		#region Buttons

		private void buttCheckNow_Click(object sender, EventArgs e)
		{
			// The timer's state before the check is recorded so StartTimer restarts it only if it
			// was running. GetFiles stops it during the scan.
			if (timer1.Enabled)
				timerWasRunning = true;
			else
				timerWasRunning = false;

			CheckForFiles();
		}

		private void buttStartTimer_Click(object sender, EventArgs e)
		{
			lastCheck = DateTime.Now;
			timer1.Start();
			timerWasRunning = true;
		}

		private void buttStopTimer_Click(object sender, EventArgs e)
		{
			// timerWasRunning stays true here, but buttCheckNow_Click resets it from
			// timer1.Enabled before each manual check.
			timer1.Stop();
		}
		#endregion

		#region Context Menus, StatusBar & Main Panel

		/// <summary>
		/// Clean up everything on close
		/// </summary>
		private void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Stop timer
			if (timer1 != null)
				timer1.Stop();

			// The tray icon is hidden and disposed before exit so no stale icon remains in the
			// notification area.
			if (notifyIcon1 != null)
			{
				notifyIcon1.Visible = false;
				notifyIcon1.Dispose();
				notifyIcon1 = null;
			}

			// save config
			config.SaveConfig(numericUpDown1.Value);

			// save jobs
			JobWizard[] jobWizards = new JobWizard[lvJobs.Items.Count];
			for (int i = 0; i < lvJobs.Items.Count; i++)
				jobWizards[i] = (JobWizard)lvJobs.Items[i].Tag;
			// Jobs are saved in list order with their current JobChecked flags, which
			// lvJobs_ItemChecked keeps in sync.
			JobIO.SaveJobs(jobWizards);

			// close program
			Environment.Exit(0);
		}

		/// <summary>
		/// Minimize to tray
		/// </summary>
		private void Form1_Resize(object sender, EventArgs e)
		{
			if (WindowState == FormWindowState.Minimized)
			{
				Hide();
				notifyIcon1.Visible = true;
			}
		}

		private void notifyIcon1_DoubleClick(object sender, EventArgs e)
		{
			Show();
			WindowState = FormWindowState.Normal;
			notifyIcon1.Visible = false;
			notifyIcon1.Icon = Properties.Resources.gnome_monitor_small;
		}

		/// <summary>
		/// Restore from tray
		/// </summary>
		private void restoreToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Show();
			WindowState = FormWindowState.Normal;
			notifyIcon1.Visible = false;
		}

		/// <summary>
		/// Exit
		/// </summary>
		private void closeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Log popup
		/// </summary>
		private void clearLogToolStripMenuItem_Click(object sender, EventArgs e)
		{
			rtbInfo.Text = String.Empty;
		}

		/// <summary>
		/// Log popup
		/// </summary>
		private void copyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			rtbInfo.Copy();
		}
		#endregion

		#region Menu Buttons

		/// <summary>
		/// Start fourcc
		/// </summary>
		private void buttFourCC_Click(object sender, EventArgs e)
		{
			FourCC fourCodeChanger = new FourCC(appText);
			fourCodeChanger.ShowDialog();
			fourCodeChanger.Dispose();
		}

		/// <summary>
		/// Start configuration
		/// </summary>
		private void buttConfig_Click(object sender, EventArgs e)
		{
			config.OpenConfigForm(appText);
		}

		/// <summary>
		/// Start about
		/// </summary>
		private void buttAbout_Click(object sender, EventArgs e)
		{
			AboutBox about = new AboutBox(appText);
			about.ShowDialog();
			about.Dispose();
		}
		#endregion

		#region Job buttons, stuff

		/// <summary>
		/// Add job
		/// </summary>
		private void buttAddJob_Click(object sender, EventArgs e)
		{
			JobWizard jobWizard = new JobWizard();
			if (DialogResult.OK == jobWizard.ShowDialog())
			{ // success
				AddJob(jobWizard);
			}
		}

		/// <summary>
		/// Remove job
		/// </summary>
		private void buttRemoveJob_Click(object sender, EventArgs e)
		{
			if (lvJobs.SelectedItems.Count > 0)
			{
				int index = lvJobs.SelectedItems[0].Index;
				RemoveJob(index);
			}
		}

		/// <summary>
		/// Edit job
		/// </summary>
		private void buttEdit_Click(object sender, EventArgs e)
		{
			EditJob();
		}

		/// <summary>
		/// Remove job from the list
		/// </summary>
		private void RemoveJob(int index)
		{
			lvJobs.Items[index].Remove();
		}

		/// <summary>
		/// Add job to the list
		/// </summary>
		private void AddJob(JobWizard wizard)
		{
			string[] row = { null, wizard.JobDate, wizard.JobName };
			ListViewItem lvItem = new ListViewItem(row);
			lvItem.Tag = wizard;
			// Only the exact string "yes" restores the check, so any other stored value loads as
			// unchecked.
			if (wizard.JobChecked.Equals("yes"))
				lvItem.Checked = true;
			// Adding an item that is already checked raises ItemChecked, which writes "yes" back
			// to the job.
			lvJobs.Items.Add(lvItem);
		}

		/// <summary>
		/// Edit job
		/// </summary>
		private void EditJob()
		{
			if (lvJobs.SelectedItems.Count > 0)
			{
				int index = lvJobs.SelectedItems[0].Index;
				JobWizard wizardRow = (JobWizard)lvJobs.SelectedItems[0].Tag;
				if (DialogResult.OK == wizardRow.ShowDialog())
				{
					// The sub-item indexes follow the row layout in AddJob: 0 is the check box, 1
					// the date, 2 the name.
					lvJobs.Items[index].SubItems[1].Text = wizardRow.JobDate;
					lvJobs.Items[index].SubItems[2].Text = wizardRow.JobName;
				}
			}
		}

		/// <summary>
		/// Edit job on double clicked item
		/// </summary>
		private void lvJobs_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (lvJobs.SelectedItems.Count > 0)
				lvJobs.SelectedItems[0].Checked = !lvJobs.SelectedItems[0].Checked;
			EditJob();
		}

		/// <summary>
		/// Save selection
		/// </summary>
		private void lvJobs_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			JobWizard wizardRow = (JobWizard)e.Item.Tag;

			if (e.Item.Checked)
				wizardRow.JobChecked = "yes";
			else
				wizardRow.JobChecked = "no";
		}
		#endregion
	}
}
