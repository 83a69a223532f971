/*
 * Holds the watcher's settings in memory, loads them from config.ini in the application's startup
 * folder and writes them back. ReadConfig parses key=value lines over the values already in the
 * fields, SaveConfig rewrites the whole file from the fields, and OpenConfigForm lets a ConfigForm
 * dialog edit every field except the time interval. The properties allow reading and writing of
 * each field despite their Get prefix. Changes made through the dialog or the properties stay in
 * memory until SaveConfig runs, so a caller that wants them kept must call it afterwards.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace MPEG4Watcher
{
    class Config
    {
        #region Instance variables
        /// <summary>
        /// Built from the executable's folder, so reading and saving use the same file whatever the
        /// current working directory is.
        /// </summary>
        readonly string configPath = Application.StartupPath + @"\config.ini";
        /// <summary>
        /// Minutes between checks. 30 is both the default and the value ReadConfig falls back to
        /// when the stored number is missing, unparsable or outside 1 to 10080.
        /// </summary>
        decimal timeInterval = 30;
        bool logChecking = false;
        bool logOnlyErrors = false;
        bool recursiveSearch = false;
        bool unpackArchive = false;
        bool deleteArchive = false;
        bool moveNonPacked = false;
        bool deleteOrgFile = false;
        bool ignoreSample = false;
        /// <summary>
        /// Unlike the other flags, startCodeError and vopError default to true, and ReadConfig also
        /// falls back to true for them when their line has no '='.
        /// </summary>
        bool startCodeError = true;
        bool vopError = true;
        /// <summary>
        /// Used with ignoreSample, which the saved file describes as ignoring files that end in
        /// this word.
        /// </summary>
        string ignoreWord = string.Empty;
        bool startTimerOnStartup = false;
        #endregion

        /// <summary>
        /// The setter accepts any value without the 1 to 10080 check that ReadConfig applies;
        /// SaveConfig overwrites this field with its own argument anyway.
        /// </summary>
        public decimal GetTimeInterval
        {
            get { return timeInterval; }
            set { timeInterval = value; }
        }
        public bool GetLogChecking
        {
            get { return logChecking; }
            set { logChecking = value; }
        }
        public bool GetLogOnlyErrors
        {
            get { return logOnlyErrors; }
            set { logOnlyErrors = value; }
        }
        public bool GetRecursiveSearch
        {
            get { return recursiveSearch; }
            set { recursiveSearch = value; }
        }
        public bool GetUnpackArchive
        {
            get { return unpackArchive; }
            set { unpackArchive = value; }
        }
        public bool GetDeleteArchive
        {
            get { return deleteArchive; }
            set { deleteArchive = value; }
        }
        public bool GetMoveNonPacked
        {
            get { return moveNonPacked; }
            set { moveNonPacked = value; }
        }
        public bool GetDeleteOrgFile
        {
            get { return deleteOrgFile; }
            set { deleteOrgFile = value; }
        }
        public bool GetIgnoreSample
        {
            get { return ignoreSample; }
            set { ignoreSample = value; }
        }
        public bool GetStartCodeError
        {
            get { return startCodeError; }
            set { startCodeError = value; }
        }
        public bool GetVopError
        {
            get { return vopError; }
            set { vopError = value; }
        }
        public string GetIgnoreWord
        {
            get { return ignoreWord; }
            set { ignoreWord = value; }
        }
        public bool GetStartTimerOnStartup
        {
            get { return startTimerOnStartup; }
            set { startTimerOnStartup = value; }
        }

        /// <summary>
        /// Copies the current flags and ignore word into the dialog and reads every one back only
        /// when it closes with OK, so Cancel leaves all fields untouched. The time interval is not
        /// part of the dialog, and nothing is written to disk here.
        /// </summary>
        public void OpenConfigForm(string appText)
        { 
            ConfigForm cf = new ConfigForm(appText, logChecking, logOnlyErrors, recursiveSearch, unpackArchive, deleteArchive, moveNonPacked, deleteOrgFile, ignoreSample, startCodeError, vopError, ignoreWord, startTimerOnStartup);
            if (DialogResult.OK == cf.ShowDialog())
            {
                logChecking = cf.GetLogChecking;
                logOnlyErrors = cf.GetLogOnlyErrors;
                recursiveSearch = cf.GetRecursiveSearch;
                unpackArchive = cf.GetUnpackArchive;
                deleteArchive = cf.GetDeleteArchive;
                moveNonPacked = cf.GetMoveNonPacked;
                deleteOrgFile = cf.GetDeleteOrgFile;
                ignoreSample = cf.GetIgnoreSample;
                startCodeError = cf.GetStartCodeError;
                vopError = cf.GetVopError;
                ignoreWord = cf.GetIgnoreWord;
                startTimerOnStartup = cf.GetStartTimerOnStartup;
            }
        }

        /// <summary>
        /// Does nothing when config.ini is absent, so every field keeps its current value. Each
        /// line is tested against every key with StartsWith, not just until the first match, and
        /// '#' comment lines match none. When a key appears twice, the later line wins; this also
        /// decides between the paired keys that feed the same field.
        /// </summary>
        public void ReadConfig()
        {
            if (File.Exists(configPath))
            {
                StreamReader reader = new StreamReader(configPath);
                string line = reader.ReadLine();
                while (line != null)
                {
                    // StartsWith matches a prefix, so a line such as 'TimeIntervalX=5' is read as
                    // this key too.
                    if (line.StartsWith("TimeInterval"))
                    {
                        try
                        {
                            decimal temp;
                            // Split('=')[1] is the text between the first '=' and any second one;
                            // a line without '=' throws IndexOutOfRangeException, which the catch
                            // turns into the default. A failed TryParse leaves temp at 0.
                            decimal.TryParse(line.Split('=')[1], out temp);
                            // Worked cases: 'TimeInterval=45' keeps 45, 'TimeInterval=abc' parses
                            // to 0 and becomes 30, and 'TimeInterval=20000' exceeds a week of
                            // minutes and becomes 30.
                            if (temp < 1 || temp > 10080) temp = 30;
                            timeInterval = temp;
                        }
                        catch
                        {
                            timeInterval = 30;
                        }
                    }
                    if (line.StartsWith("LogChecking"))
                    {
                        try
                        {
                            // Only the exact, case-sensitive text 'yes' turns the flag on; 'Yes',
                            // 'yes ' or 'true' all give false, while 'yes=1' still gives true
                            // because only the part before the second '=' is compared.
                            if (line.Split('=')[1].Equals("yes")) logChecking = true;
                            else logChecking = false;
                        }
                        catch
                        {
                            // Reached only when the line has no '=', for example a bare
                            // 'LogChecking'.
                            logChecking = false;
                        }
                    }
                    if (line.StartsWith("LogOnlyErrors"))
                    {
                        try
                        {
                            if (line.Split('=')[1].Equals("yes")) logOnlyErrors = true;
                            else logOnlyErrors = false;
                        }
                        catch
                        {
                            logOnlyErrors = false;
                        }
                    }
                    if (line.StartsWith("RecursiveSearch"))
                    {
                        try
                        {
                            if (line.Split('=')[1].Equals("yes")) recursiveSearch = true;
                            else recursiveSearch = false;
                        }
                        catch
                        {
                            recursiveSearch = false;
                        }
                    }
                    if (line.StartsWith("StartTimerOnStartup"))
                    {
                        try
                        {
                            if (line.Split('=')[1].Equals("yes")) startTimerOnStartup = true;
                            else startTimerOnStartup = false;
                        }
                        catch
                        {
                            startTimerOnStartup = false;
                        }
                    }
                    // SaveConfig never writes UnpackRar or DeleteRar, but they are still read and
                    // set the same fields as UnpackArchives and DeleteArchives, with whichever
                    // line comes later in the file winning.
                    if (line.StartsWith("UnpackRar"))
                    {
                        try
                        {
                            if (line.Split('=')[1].Equals("yes")) unpackArchive = true;
                            else unpackArchive = false;
                        }
                        catch
                        {
                            unpackArchive = false;
                        }
                    }
                    if (line.StartsWith("DeleteRar"))
                    {
                        try
                        {
                            if (line.Split('=')[1].Equals("yes")) deleteArchive = true;
                            else deleteArchive = false;
                        }
                        catch
                        {
                            deleteArchive = false;
                        }
                    }
                    if (line.StartsWith("UnpackArchives"))
                    {
                        try
                        {
                            if (line.Split('=')[1].Equals("yes")) unpackArchive = true;
                            else unpackArchive = false;
                        }
                        catch
                        {
                            unpackArchive = false;
                        }
                    }
                    if (line.StartsWith("DeleteArchives"))
                    {
                        try
                        {
                            if (line.Split('=')[1].Equals("yes")) deleteArchive = true;
                            else deleteArchive = false;
                        }
                        catch
                        {
                            deleteArchive = false;
                        }
                    }

                    if (line.StartsWith("MoveNonPacked"))
                    {
                        try
                        {
                            if (line.Split('=')[1].Equals("yes")) moveNonPacked = true;
                            else moveNonPacked = false;
                        }
                        catch
                        {
                            moveNonPacked = false;
                        }
                    }
                    if (line.StartsWith("DeleteOrgFile"))
                    {
                        try
                        {
                            if (line.Split('=')[1].Equals("yes")) deleteOrgFile = true;
                            else deleteOrgFile = false;
                        }
                        catch
                        {
                            deleteOrgFile = false;
                        }
                    }
                    // The key IgnoreFileWithWord maps to the ignoreSample field, not to
                    // ignoreWord.
                    if (line.StartsWith("IgnoreFileWithWord"))
                    {
                        try
                        {
                            if (line.Split('=')[1].Equals("yes")) ignoreSample = true;
                            else ignoreSample = false;
                        }
                        catch
                        {
                            ignoreSample = false;
                        }
                    }
                    if (line.StartsWith("IgnoreWord"))
                    {
                        try
                        {
                            // Stored untrimmed, so spaces after '=' become part of the word;
                            // 'IgnoreWord=' yields an empty string.
                            ignoreWord = line.Split('=')[1];
                        }
                        catch
                        {
                            ignoreWord = string.Empty;
                        }
                    }
                    if (line.StartsWith("StartCodeError"))
                    {
                        try
                        {
                            if (line.Split('=')[1].Equals("yes")) startCodeError = true;
                            else startCodeError = false;
                        }
                        catch
                        {
                            // A missing '=' turns this flag on, matching its field default and
                            // opposite to the false fallback used for most other keys.
                            startCodeError = true;
                        }
                    }
                    if (line.StartsWith("VopError"))
                    {
                        try
                        {
                            if (line.Split('=')[1].Equals("yes")) vopError = true;
                            else vopError = false;
                        }
                        catch
                        {
                            vopError = true;
                        }
                    }
                   
                    // Advancing only at the end lets every branch above test the same line; a null
                    // return at end of file ends the loop.
                    line = reader.ReadLine();
                }
                reader.Close();
            }
        }
        /// <summary>
        /// Stores the passed interval, then overwrites config.ini completely because append is
        /// false. Each setting is written under a '#' comment line and followed by a blank line,
        /// using the keys ReadConfig recognises, so saving and then reading reproduces the fields.
        /// </summary>
        public void SaveConfig(decimal time)
        { 
            timeInterval = time;
            StreamWriter writer = new StreamWriter(configPath, false);
            writer.WriteLine("# Time interval in minutes, max 10080, ones a week");
            // The cast truncates the fraction, so 45.9 is saved as 45. No range check happens
            // here: SaveConfig(0) writes 'TimeInterval=0', which the next ReadConfig resets to 30.
            writer.WriteLine("TimeInterval=" + (int)timeInterval);
            writer.WriteLine(string.Empty);
            writer.WriteLine("# Log the time when checking occurs (yes/no)");
            if (logChecking) writer.WriteLine("LogChecking=yes");
            else writer.WriteLine("LogChecking=no");
            writer.WriteLine(string.Empty);
            writer.WriteLine("# Only add a line in the log when an error occurs (yes/no)");
            if (logOnlyErrors) writer.WriteLine("LogOnlyErrors=yes");
            else writer.WriteLine("LogOnlyErrors=no");
            writer.WriteLine(string.Empty);
            writer.WriteLine("# Recursive search for files (yes/no)");
            if (recursiveSearch) writer.WriteLine("RecursiveSearch=yes");
            else writer.WriteLine("RecursiveSearch=no");
            writer.WriteLine(string.Empty);
            writer.WriteLine("# Start the timer when the application starts (yes/no)");
            if (startTimerOnStartup) writer.WriteLine("StartTimerOnStartup=yes");
            else writer.WriteLine("StartTimerOnStartup=no");
            writer.WriteLine(string.Empty);
            writer.WriteLine("# Unpack archives (yes/no)");
            if (unpackArchive) writer.WriteLine("UnpackArchives=yes");
            else writer.WriteLine("UnpackArchives=no");
            writer.WriteLine(string.Empty);
            writer.WriteLine("# Delete the archives after unpacking. (yes/no)");
            if (deleteArchive) writer.WriteLine("DeleteArchives=yes");
            else writer.WriteLine("DeleteArchives=no");
            writer.WriteLine(string.Empty);
            writer.WriteLine("# If no packed bitstream is found then move the file to destination folder. (yes/no)");
            if (moveNonPacked) writer.WriteLine("MoveNonPacked=yes");
            else writer.WriteLine("MoveNonPacked=no");
            writer.WriteLine(string.Empty);
            writer.WriteLine("# Delete original file after unpacking of the bitstream is done, not the Rar-files (yes/no)");
            if (deleteOrgFile) writer.WriteLine("DeleteOrgFile=yes");
            else writer.WriteLine("DeleteOrgFile=no");
            writer.WriteLine(string.Empty);
            writer.WriteLine("# Ignore files that ends in a certain word (yes/no)");
            if (ignoreSample) writer.WriteLine("IgnoreFileWithWord=yes");
            else writer.WriteLine("IgnoreFileWithWord=no");
            writer.WriteLine(string.Empty);
            writer.WriteLine("# The word to check for when ignoring files");
            // Written verbatim; ReadConfig keeps only the text up to a following '=', so a word
            // containing '=' does not read back whole.
            writer.WriteLine("IgnoreWord=" + ignoreWord);
            writer.WriteLine(string.Empty);
            writer.WriteLine("# Stop loading if no startcode in a frame is found (yes/no)");
            if (startCodeError) writer.WriteLine("StartCodeError=yes");
            else writer.WriteLine("StartCodeError=no");
            writer.WriteLine(string.Empty);
            writer.WriteLine("# Stop loading if there are too many VOPs in a frame (yes/no)");
            if (vopError) writer.WriteLine("VopError=yes");
            else writer.WriteLine("VopError=no");
            // Closing flushes whatever is still buffered to the file.
            writer.Close();
        }
    }
}
