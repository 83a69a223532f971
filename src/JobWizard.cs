/*
 * A modal dialog that collects a watch job: a name, the folder to watch, the folder to unpack
 * into, and an optional program to run afterwards with command arguments. Callers fill it through
 * the properties, show it, and read the properties back once it closes with OK. The folder setters
 * and both browse buttons rerun Verify.VerifyDirectories and show its status text. The OK button
 * stamps the date and closes the dialog only when the folders pass Verify and a job name is
 * present. RunTheProgram is called separately to launch the chosen program, with %W and %D
 * replaced by the two folders.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace MPEG4Watcher
{
    public partial class JobWizard : Form
    {
        #region Instance variables & assets
        /// <summary>
        /// The paths are kept in fields rather than read from the read-only text boxes, so the
        /// setters, browse handlers and RunTheProgram share one value.
        /// </summary>
        string folderMonitor = string.Empty;
        string folderUnpack = string.Empty;
        string jobDate = string.Empty;
        /// <summary>
        /// jobChecked and runProgram hold 'yes'/'no' strings; jobChecked is only stored and
        /// returned here.
        /// </summary>
        string jobChecked = "yes";
        string runProgram = "no";
        string errorMessage = string.Empty;
        #endregion

        public JobWizard()
        {
            InitializeComponent();
        }
        #region Properties
        public string FolderMonitor
        {
            get
            {
                return folderMonitor;
            }
            set
            {
                folderMonitor = value;
                txtFolder.Text = folderMonitor;
                // Rechecks using the new value; a null folder throws inside Verify, which calls
                // TrimEnd on it.
                Verify.VerifyDirectories(folderMonitor, folderUnpack);
                lblStatus.Text = Verify.StatusMessage;
            }
        }
        public string FolderUnpack
        {
            get
            {
                return folderUnpack;
            }
            set
            {
                folderUnpack = value;
                txtUnpackTo.Text = folderUnpack;
                Verify.VerifyDirectories(folderMonitor, folderUnpack);
                lblStatus.Text = Verify.StatusMessage;
            }
        }
        public string JobName
        {
            get
            {
                return txtJobName.Text;
            }
            set
            {
                txtJobName.Text = value;
            }
        }
        public string JobDate
        {
            get
            {
                return jobDate;
            }
            set
            {
                jobDate = value; 
            }
        }
        public string JobChecked
        {
            get
            {
                return jobChecked;
            }
            set
            {
                jobChecked = value;
            }
        }
        public string RunProgram
        {
            get
            {
                return runProgram;
            }
            set
            {
                runProgram = value;
                // Setting Checked raises CheckedChanged only when the state changes, and that
                // handler rewrites runProgram to 'yes' or 'no' and enables or disables the panel.
                if (runProgram.Equals("yes")) cbRunProgram.Checked = true;
                else cbRunProgram.Checked = false;
            }
        }
        public string ProgramToRun
        {
            get
            {
                return txtRunProgram.Text;
            }
            set
            {
                txtRunProgram.Text = value;
            }
        }
        public string Commands
        {
            get
            {
                return txtCommands.Text;
            }
            set
            {
                txtCommands.Text = value;
            }
        }
        #endregion

        #region Methods

        private void buttBrowseFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog browse = new FolderBrowserDialog();
            if (DialogResult.OK == browse.ShowDialog())
            {
                folderMonitor = browse.SelectedPath;
                txtFolder.Text = folderMonitor;
            }
            // This check runs even when the browser is cancelled, so the status text is refreshed
            // for the unchanged paths.
            Verify.VerifyDirectories(folderMonitor, folderUnpack);
            lblStatus.Text = Verify.StatusMessage;
        }

        private void buttBrowseUnpack_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog browse = new FolderBrowserDialog();
            if (DialogResult.OK == browse.ShowDialog())
            {
                folderUnpack = browse.SelectedPath;
                txtUnpackTo.Text = folderUnpack;
            }
            Verify.VerifyDirectories(folderMonitor, folderUnpack);
            lblStatus.Text = Verify.StatusMessage;
        }

        private void buttOk_Click(object sender, EventArgs e)
        {
            // The date is stamped before validation, so a rejected attempt still updates it.
            jobDate = DateTime.Now.ToShortDateString();
            if (!VerifyForm()) MessageBox.Show(errorMessage, "Can not proceed");
            else
            {
                // Setting DialogResult on a modal form closes it and returns OK from ShowDialog.
                DialogResult = DialogResult.OK;
            }
        }
        private bool VerifyForm()
        {
            // Folders are checked first, so an empty job name is reported only once both folders
            // are valid.
            if (!Verify.VerifyDirectories(folderMonitor, FolderUnpack))
            {
                errorMessage = Verify.StatusMessage;
                return false;
            }
            else if (txtJobName.Text.Equals(string.Empty))
            {
                // Only an exactly empty name is rejected; a name made only of spaces passes.
                errorMessage = "Please enter a jobname.";  
                return false;
            }
            else return true;
        }

        private void buttRunProgram_Click(object sender, EventArgs e)
        {
            OpenFileDialog browse = new OpenFileDialog();
            if (DialogResult.OK == browse.ShowDialog())
            {            
                txtRunProgram.Text = browse.FileName;
            }
        }
        /// <summary>
        /// Acts only while the run-program box is ticked, reading the program path and the command
        /// template directly from the text boxes.
        /// </summary>
        public void RunTheProgram()
        {
            if (cbRunProgram.Checked)
            {
                // Example: with the watch folder C:\In and the unpack folder C:\Out, the commands
                // '%W -o %D' become '"C:\In" -o "C:\Out"'. The quotes keep paths that contain
                // spaces as single arguments.
                string cmd = txtCommands.Text.Replace("%W", "\"" + folderMonitor + "\"");
                cmd = cmd.Replace("%D", "\"" + folderUnpack + "\"");
                Process.Start(txtRunProgram.Text, cmd);
            }
        }

        private void cbRunProgram_CheckedChanged(object sender, EventArgs e)
        {
            if (cbRunProgram.Checked)
            {
                runProgram = "yes";
                pnlRunProgram.Enabled = true;
            }
            else
            {
                runProgram = "no";
                pnlRunProgram.Enabled = false;
            }
        }
        #endregion
    }
}
