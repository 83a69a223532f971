/*
 * Turns MPEG-4 files with a packed bitstream into unpacked copies, using MediaInfoWrapper to
 * detect packing and frmMPEG4Modifier to load and save. UnpackFiles walks a batch into an output
 * folder and reports progress and errors through the MainForm passed to the constructor. It can
 * also delete originals or move files that are not packed. UnpackFileAndExit handles a single
 * file: it hides the main form, writes an unpacked_ copy beside the source, reports through
 * message boxes and then ends the process.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using MediaInfoWrapper;
using MPEG4ModDLL;

namespace MPEG4Watcher
{
    internal class Unpacking
    {
        private readonly MainForm refGui;
        /// <summary>
        /// One MediaInfoWrapper is reused for every file, and each AddMedia is paired with
        /// CloseMedia before the next file is opened.
        /// </summary>
        private readonly MediaInfoWrapper.MediaInfoWrapper miw = new MediaInfoWrapper.MediaInfoWrapper();

        public Unpacking(MainForm parent)
        {
            refGui = parent;
        }

        /// <summary>
        /// Unpack files in an ArrayList
        /// </summary>
        /// <param name="folderUnpack">Destination folder</param>
        /// <param name="config">Configutaion</param>
        /// <param name="files">ArrayList containing paths to files to unpack</param>
        public void UnpackFiles(string folderUnpack, Config config, ArrayList files)
        {
            foreach (string file in files)
            {
                // Files whose name already exists in the output folder are skipped without any
                // message, so rerunning a batch neither redoes finished files nor overwrites them.
                if (!File.Exists(folderUnpack + "\\" + new FileInfo(file).Name))
                {
                    miw.AddMedia(file);
                    // The Packed field is compared with "yes" ignoring case, and any other value,
                    // including an empty one, takes the not-packed branch.
                    bool hasPacked = miw.GetMediaInfo(Videoinfo.Packed).ToLower().Equals("yes");
                    miw.CloseMedia();

                    if (hasPacked)
                    {
                        long fileSizeBytes = new FileInfo(file).Length;
                        // The first two characters give the drive, so E:\Unpacked yields E:. The
                        // source size must be strictly below the free space there, so a 700 MB
                        // file needs more than 700 MB free.
                        long freeSpace = DriveSpace.GetFreeSpace(folderUnpack.Substring(0, 2));
                        if (freeSpace > fileSizeBytes)
                        {
                            var frm = new frmMPEG4Modifier();
                            frm.HideErrorDialog = true;
                            frm.HideSuccessDialog = true;
                            frm.StartCodeError = config.GetStartCodeError;
                            frm.VopError = config.GetVopError;
                            if (frm.LoadSource(file))
                            {
                                refGui.SetInfoText("Unpacking to: " + folderUnpack + "\\" + new FileInfo(file).Name);
                                // The form's own detection must also say Yes. If it disagrees with
                                // MediaInfo, nothing is saved and nothing is reported.
                                if (frm.lblIsPacked.Text == "Yes")
                                {
                                    // The checkbox is set before SaveDest so its state is in place
                                    // when the save runs.
                                    frm.chkChangePacking.Checked = true;
                                    string fileName = folderUnpack + "\\" + new FileInfo(file).Name;
                                    if (!frm.SaveDest(fileName))
                                    {
                                        refGui.SetErrorText("Failed to save: " + folderUnpack + "\\" + new FileInfo(file).Name);
                                        refGui.SetErrorText("Error: " + frm.GetError);
                                    }
                                    else
                                    {
                                        // The original is deleted only after SaveDest has
                                        // succeeded. A failed delete is reported and the loop goes
                                        // on with the next file.
                                        if (config.GetDeleteOrgFile)
                                        {
                                            try
                                            {
                                                refGui.SetInfoText("Deleting: " + Path.GetDirectoryName(file) + "\\" + new FileInfo(file).Name);
                                                File.Delete(file);
                                            }
                                            catch (Exception ex)
                                            {
                                                refGui.SetErrorText("Error: " + ex.Message);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                refGui.SetErrorText("Failed to load: " + new FileInfo(file).FullName);
                                refGui.SetErrorText("Error: " + frm.GetError);
                            }
                        }
                        else
                        {
                            refGui.SetNoSpaceInfo("Could not unpack " + new FileInfo(file).Name + ", not enough space on disk");
                        }

                    }
                    else
                    {
                        // When enabled, files that are not packed are moved, not copied, to the
                        // output folder; otherwise they stay where they are.
                        if (config.GetMoveNonPacked)
                        {
                            try
                            {
                                refGui.SetInfoText("Moving: " + folderUnpack + "\\" + new FileInfo(file).Name);
                                File.Move(file, folderUnpack + "\\" + new FileInfo(file).Name);
                            }
                            catch (Exception ex)
                            {
                                refGui.SetErrorText("Error: " + ex.Message);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unpack a given file and exit the program
        /// </summary>
        /// <param name="file">Path to file</param>
        /// <param name="config">Configuration</param>
        public void UnpackFileAndExit(string file, Config config)
        {
            // The main form is hidden for the whole run, and the process exits at the end without
            // showing it again.
            refGui.Hide();
            miw.AddMedia(file);
            bool hasPacked = miw.GetMediaInfo(Videoinfo.Packed).ToLower().Equals("yes");
            miw.CloseMedia();
            if (hasPacked)
            {
                long fileSizeBytes = new FileInfo(file).Length;
                // Free space is checked on the source file's drive because the unpacked copy is
                // written into the source folder.
                long freeSpace = DriveSpace.GetFreeSpace(file.Substring(0, 2));
                if (freeSpace > fileSizeBytes)
                {
                    miw.CloseMedia();
                    var frm = new frmMPEG4Modifier();
                    frm.HideErrorDialog = true;
                    frm.HideSuccessDialog = false;
                    frm.StartCodeError = config.GetStartCodeError;
                    frm.VopError = config.GetVopError;
                    if (frm.LoadSource(file))
                    {
                        // If the form reports the file as not packed after MediaInfo said it was,
                        // the method falls through with no message and exits.
                        if (frm.lblIsPacked.Text == "Yes")
                        {
                            frm.chkChangePacking.Checked = true;
                            string fileName = new FileInfo(ShortLongPath.ToLongPathName(file)).Name;
                            string saveFile = new FileInfo(file).Directory + "\\unpacked_" + fileName;
                            if (!frm.SaveDest(saveFile))
                            {
                                MessageBox.Show("Failed to save: " + new FileInfo(file).Name + "\r\nError: " + frm.GetError + "\r\n", "Failed to save");
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Failed to load: " + new FileInfo(file).Name + "\r\nError: " + frm.GetError, "Failed to load file");
                    }
                }
                else
                {
                    MessageBox.Show("Could not unpack " + new FileInfo(ShortLongPath.ToLongPathName(file)).Name + ", not enough space on disk", "Not enough disk space");
                }
            }
            else
                MessageBox.Show("The file does not contain a packed bitstream!", refGui.Text);
            // The process always exits with code 0, whichever branch ran, including failed loads
            // or saves.
            Environment.Exit(0);
        }
    }
}
