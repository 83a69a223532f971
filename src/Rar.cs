using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.IO;

namespace MPEG4Watcher
{
	/// <summary>
	/// Summary description for Rar.
	/// </summary>
	internal class Rar
	{
		/// <summary>
		/// All three lists are null until an unpack method runs, and each call replaces or reuses
		/// them, so read the getters only after the call.
		/// </summary>
		private readonly MainForm refGui;
		private Unrar unrarList;
		private Unrar unrarUnpack;
		private ArrayList rarFiles;
		private ArrayList rarsToDelete;
		private ArrayList unRaredFiles;

		/// <summary>
		/// Constructor
		/// </summary>
		public Rar(MainForm parent)
		{
			refGui = parent;
		}

		/// <summary>
		/// Returns list of newly unpacked files
		/// <returns>list of newly unpacked files (filenames with '\')</returns>
		/// </summary>
		public ArrayList GetRarFiles
		{
			get
			{
				return rarFiles;
			}
		}

		/// <summary>
		/// Returns list of *.rar files to delete
		/// <returns>list of *.rar files to delete (filenames with '\')</returns>
		/// </summary>
		public ArrayList GetRarsToDelete
		{
			get
			{
				return rarsToDelete;
			}
		}

		/// <summary>
		/// Returns list of newly unpacked files
		/// <returns>list of newly unpacked files (filenames with '\')</returns>
		/// </summary>
		public ArrayList GetUnRaredFiles
		{
			get
			{
				return unRaredFiles;
			}
		}

		/// <summary>
		/// Unpacks the file
		/// <param name="file">File to unpack</param>
		/// <param name="folderUnpack">Folder also checked for already existing unpacked files</param>
		/// </summary>
		public void UnpackRarFile(string file, string folderUnpack)
		{
			// Check for existing file
			if (File.Exists(file))
			{
				rarFiles = new ArrayList();
				rarsToDelete = new ArrayList();
				unRaredFiles = new ArrayList();

				string rarFileDirectory = new FileInfo(file).Directory.FullName;

				try
				{
					// Get Filelist
					unrarList = new Unrar();
					unrarList.Open(file, Unrar.OpenMode.List);

					while (unrarList.ReadHeader())
					{
						if (!unrarList.CurrentFile.IsDirectory)
						{
							// Only extract compatible files and check that they don't already exist
							string packedFile = unrarList.CurrentFile.FileName;
							if (packedFile.ToLower().EndsWith(".avi") || packedFile.ToLower().EndsWith(".divx"))
							{
								long fileSize = unrarList.CurrentFile.UnpackedSize;
								// Takes the first two characters as the drive, e.g. "C:" from
								// "C:\Downloads".
								long freeSpace = DriveSpace.GetFreeSpace(rarFileDirectory.Substring(0, 2));

								// if there is not enough space on disk
								if (freeSpace < fileSize)
								{
									refGui.SetNoSpaceInfo("Could not Rar-unpack " + new FileInfo(file).Name + ", not enough space on disk");
									return;
								}

								// Check for file to exist
								bool exist = File.Exists(rarFileDirectory + "\\" + packedFile);
								// An entry already present next to the archive or in folderUnpack
								// is not extracted, yet the archive is still queued for deletion
								// below.
								bool existInSubFolder = File.Exists(folderUnpack + "\\" + packedFile);

								if (!exist && !existInSubFolder)
								{
									try
									{
										// UnPack
										unrarUnpack = new Unrar();
										// Extraction always goes into the archive's own directory,
										// given in its short-path form.
										unrarUnpack.DestinationPath = ShortLongPath.ToShortPathName(rarFileDirectory);
										unrarUnpack.Open(file, Unrar.OpenMode.Extract);

										// The archive is reopened for every wanted entry and
										// scanned to the matching header, compared
										// case-insensitively. Every other header is skipped.
										while (unrarUnpack.ReadHeader())
										{
											if (packedFile.ToLower().Equals(unrarUnpack.CurrentFile.FileName.ToLower()))
											{
												refGui.SetInfoText("Rar-unpacking :" + new FileInfo(file).Name);
												// This is recorded before Extract. If Extract
												// throws, the path stays in unRaredFiles but the
												// archive is not added to rarsToDelete or rarFiles.
												unRaredFiles.Add(Path.Combine(Path.GetDirectoryName(file), packedFile));
												unrarUnpack.Extract();
												rarsToDelete.Add(file);
												rarFiles.Add(rarFileDirectory + "\\" + packedFile);
											}
											else
											{
												unrarUnpack.Skip();
											}
										}
									}
									catch (Exception e)
									{
										refGui.SetErrorText("Error :" + e.Message);
									}
									finally
									{
										if (unrarUnpack != null)
										{
											unrarUnpack.Close();
										}
									}
								}
								else
								{
									rarsToDelete.Add(file);
								}
							}
						}

						// Advances past the current header in list mode. Without it ReadHeader
						// would not move on.
						unrarList.Skip();
					}
				}
				catch (Exception e)
				{
					refGui.SetErrorText("Error :" + e.Message);
				}
				finally
				{
					try
					{
						// Errors while disposing are ignored so that they cannot replace an error
						// already reported.
						if (unrarUnpack != null) unrarUnpack.Dispose();
						if (unrarList != null) unrarList.Dispose();
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Unpacks listed files
		/// <param name="files">Files to unpack with full path</param>
		/// <param name="folderUnpack">Check existing all this folders</param>
		/// </summary>
		public void UnpackRarFiles(ArrayList files, string folderUnpack)
		{
			// unRaredFiles is not reset or filled here. rarFiles and rarsToDelete accumulate
			// across every archive in files.
			rarFiles = new ArrayList();
			rarsToDelete = new ArrayList();

			foreach (string file in files)
			{
				string rarFileDirectory = new FileInfo(file).Directory.FullName;

				try
				{
					// Get Filelist
					unrarList = new Unrar();
					unrarList.Open(file, Unrar.OpenMode.List);

					while (unrarList.ReadHeader())
					{
						if (!unrarList.CurrentFile.IsDirectory)
						{
							// Only extract compatible files and check that they don't already exist
							string packedFile = unrarList.CurrentFile.FileName;
							if (packedFile.ToLower().EndsWith(".avi") || packedFile.ToLower().EndsWith(".divx"))
							{
								long fileSize = unrarList.CurrentFile.UnpackedSize;
								long freeSpace = DriveSpace.GetFreeSpace(rarFileDirectory.Substring(0, 2));

								// if there is not enough space on disk
								if (freeSpace < fileSize)
								{
									refGui.SetNoSpaceInfo("Could not Rar-unpack " + new FileInfo(file).Name + ", not enough space on disk");
									// Returning stops all remaining archives, not only this one.
									return;
								}

								// Check for file to exist
								bool exist = File.Exists(rarFileDirectory + "\\" + packedFile);
								bool existInSubFolder = File.Exists(folderUnpack + "\\" + packedFile);

								if (!exist && !existInSubFolder)
								{
									try
									{
										// UnPack
										unrarUnpack = new Unrar();
										unrarUnpack.DestinationPath = ShortLongPath.ToShortPathName(rarFileDirectory);
										unrarUnpack.Open(file, Unrar.OpenMode.Extract);

										while (unrarUnpack.ReadHeader())
										{
											if (packedFile.ToLower().Equals(unrarUnpack.CurrentFile.FileName.ToLower()))
											{
												refGui.SetInfoText("Rar-unpacking :" + new FileInfo(file).Name);
												unrarUnpack.Extract();
												rarsToDelete.Add(file);
												rarFiles.Add(rarFileDirectory + "\\" + packedFile);
											}
											else
											{
												unrarUnpack.Skip();
											}
										}
									}
									catch (Exception e)
									{
										refGui.SetErrorText("Error :" + e.Message);
									}
									finally
									{
										if (unrarUnpack != null)
										{
											unrarUnpack.Close();
										}
									}
								}
								else
								{
									rarsToDelete.Add(file);
								}
							}
						}

						unrarList.Skip();
					}
				}
				catch (Exception e)
				{
					refGui.SetErrorText("Error :" + e.Message);
				}
				finally
				{
					if (unrarList != null)
					{
						unrarList.Close();
					}
				}
			}
		}

		/// <summary>
		/// Deletes the *.rar file(s)/volume(s)
		/// </summary>
		public void DeleteRarFiles()
		{
			// Delete *.rar files
			if (rarsToDelete != null)
			{
				ArrayList filesToDelete = new ArrayList();

				foreach (string s in rarsToDelete)
				{
					// search for volumes
					Regex regVol = new Regex(@"\.part([0-9]+)\.rar");
					Match m = regVol.Match(s);
					// Group 1 is empty when the name has no ".partN.rar".
					Group g = m.Groups[1];

					// create padding string
					string stringPad = string.Empty;

					if (g.Value.Length > 0)
					{
						// For "movie.part01.rar" the group is "01", so the padding is "0" and the
						// format is "00". Only a first volume such as ".part01" matches below.
						for (int i = 0; i < g.Value.Length - 1; i++)
						{
							stringPad += "0";
						}
					}

					// create format string from length of volume number
					string stringFormat = string.Empty;

					if (g.Value.Length > 0)
					{
						for (int i = 0; i < g.Value.Length; i++)
						{
							stringFormat += "0";
						}
					}

					// delete volumes
					string withoutExtension = s.Substring(0, s.LastIndexOf("."));
					// check for .partX.rar
					if (withoutExtension.ToLower().EndsWith(".part" + stringPad + "1"))
					{
						string fileName = withoutExtension.Substring(0, withoutExtension.LastIndexOf("."));
						int c = 1;
						// This walks movie.part01.rar, movie.part02.rar and so on, stopping at the
						// first missing number.
						string tmpFile = String.Format("{0}.part{1:" + stringFormat + "}.rar", fileName, c);

						while (File.Exists(tmpFile))
						{
							filesToDelete.Add(tmpFile);
							c++;
							tmpFile = String.Format("{0}.part{1:" + stringFormat + "}.rar", fileName, c);
						}
					}
						// check for .rXX, .sXX files
					else if (File.Exists(withoutExtension + ".r" + "00"))
					{
						if (File.Exists(withoutExtension + ".rar")) filesToDelete.Add(withoutExtension + ".rar");
						string[] strings = { "r", "s" };

						foreach (string s1 in strings)
						{
							for (int i = 0; i < 101; i++)
							{
								string tmpFile = String.Format("{0}.{1}{2:00}", withoutExtension, s1, i);

								// The inner while consumes a run of existing volumes. The outer
								// for then skips one number and keeps probing, so volumes after a
								// gap are still found.
								while (File.Exists(tmpFile))
								{
									filesToDelete.Add(tmpFile);
									i++;
									tmpFile = String.Format("{0}.{1}{2:00}", withoutExtension, s1, i);
								}
							}
						}
					}
						// a lone .rar
					else if (!m.Success)
						filesToDelete.Add(s);
				}

				// delete files
				foreach (string s in filesToDelete)
				{
					// The same archive may be queued more than once. File.Delete does not throw
					// for a missing file, so the repeats do no harm.
					try
					{
						File.Delete(s);
					}
					catch (Exception e)
					{
						refGui.SetErrorText(DateTime.Now + " Unable to delete: " + s);
						refGui.SetErrorText(DateTime.Now + " Error: " + e.Message);
					}
				}
			}
		}
	}
}
