using System;
using System.Collections;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace MPEG4Watcher
{
	/// <summary>
	/// Summary description for Zip.
	/// </summary>
	internal class Zip
	{
		/// <summary>
		/// These lists are null until an unpack method runs. The getters return whatever the last
		/// call left.
		/// </summary>
		private readonly MainForm refGui;
		private ArrayList zipFiles;
		private ArrayList zipsToDelete;
		private ArrayList unZipedFiles;

		/// <summary>
		/// Returns list of newly unpacked files
		/// <returns>list of newly unpacked files (filenames with '\')</returns>
		/// </summary>
		public ArrayList GetZipFiles
		{
			get
			{
				return zipFiles;
			}
		}

		/// <summary>
		/// Returns list of *.zip files to delete
		/// <returns>list of *.zip files to delete (filenames with '\')</returns>
		/// </summary>
		public ArrayList GetZipsToDelete
		{
			get
			{
				return zipsToDelete;
			}
		}

		/// <summary>
		/// Returns list of newly unpacked files
		/// <returns>list of newly unpacked files (filenames with '\')</returns>
		/// </summary>
		public ArrayList GetUnZipedFiles
		{
			get
			{
				return unZipedFiles;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public Zip(MainForm parent)
		{
			refGui = parent;
		}

		/// <summary>
		/// Checks that an entry name resolves to a location inside the given folder
		/// </summary>
		private static bool IsInsideFolder(string folder, string entryName)
		{
			// The trailing separator stops "C:\v" from matching "C:\video\x.avi". GetFullPath
			// resolves ".." segments first, so an entry such as "..\x.avi" is rejected.
			string root = Path.GetFullPath(folder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
			string target = Path.GetFullPath(Path.Combine(root, entryName));
			// The comparison ignores case because Windows paths do.
			return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Unpacks the file
		/// <param name="file">File to unpack</param>
		/// <param name="folderUnpack">Folder also checked for already existing unpacked files</param>
		/// </summary>
		public void UnpackZipFile(string file, string folderUnpack)
		{
			zipFiles = new ArrayList();
			zipsToDelete = new ArrayList();
			unZipedFiles = new ArrayList();

			string zipFileDirectory = new FileInfo(file).Directory.FullName;

			// Unzip
			try
			{
				using (ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(file)))
				{
					ZipEntry zipEntry;

					// while there are entries I process them
					while ((zipEntry = zipInputStream.GetNextEntry()) != null)
					{
						// check if I have a valid file
						if (zipEntry.IsFile)
						{
							// Only extract compatible files and check that they don't already exist
							string zippedFile = zipEntry.Name;
							if (zippedFile.ToLower().EndsWith(".avi") || zippedFile.ToLower().EndsWith(".divx"))
							{
								// When the local header carries no size, Size is negative and the
								// space check passes.
								long fileSize = zipEntry.Size;
								long freeSpace = DriveSpace.GetFreeSpace(zipFileDirectory.Substring(0, 2));

								// if there is not enough space on disk
								if (freeSpace < fileSize)
								{
									refGui.SetNoSpaceInfo("Could not Zip-unpack " + new FileInfo(file).Name + ", not enough space on disk");
									// Returning leaves the using block, so the archive stream is
									// closed.
									return;
								}

								// Check for file to exist
								bool exist = File.Exists(zipFileDirectory + "\\" + zippedFile);
								bool existInSubFolder = File.Exists(folderUnpack + "\\" + zippedFile);

								// Unlike Rar, a skipped existing file does not queue the archive
								// for deletion.
								if (!exist && !existInSubFolder && IsInsideFolder(zipFileDirectory, zipEntry.Name))
								{
									refGui.SetInfoText("Zip-unpacking :" + new FileInfo(file).Name);
									// This is recorded before the data is written, so a failed
									// write still leaves the path listed.
									unZipedFiles.Add(Path.Combine(Path.GetDirectoryName(file), zippedFile));

									// create an output file
									using (FileStream fileStream = File.Create(zipFileDirectory + "\\" + zipEntry.Name))
									{
										byte[] buffy = new byte[2048];

										// save the content to the file
										while (true)
										{
											// Read returns zero at the end of the current entry,
											// not at the end of the archive.
											int size = zipInputStream.Read(buffy, 0, buffy.Length);
											if (size > 0)
											{
												fileStream.Write(buffy, 0, size);
											}
											else
											{
												break;
											}
										}

										// The archive is added once per extracted entry, so it can
										// appear several times.
										zipsToDelete.Add(file);
									}
								}
							}
						}
					}
				}
			}
			catch(Exception e)
			{
				refGui.SetErrorText("File :" + file);
				refGui.SetErrorText("Error :" + e.Message);
			}
		}

		/// <summary>
		/// Unpacks listed files
		/// <param name="files">Files to unpack</param>
		/// <param name="folderUnpack">Check existing all this folders</param>
		/// </summary>
		public void UnpackZipFiles(ArrayList files, string folderUnpack)
		{
			// The lists collect results across every archive. A failure in one archive is logged
			// and the next one is still tried.
			zipFiles = new ArrayList();
			zipsToDelete = new ArrayList();
			unZipedFiles = new ArrayList();

			foreach (string file in files)
			{
				string zipFileDirectory = new FileInfo(file).Directory.FullName;
				try
				{
					using (ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(file)))
					{
						ZipEntry zipEntry;

						// while there are entries I process them
						while ((zipEntry = zipInputStream.GetNextEntry()) != null)
						{
							// check if I have a valid file
							if (zipEntry.IsFile)
							{
								// Only extract compatible files and check that they don't already exist
								string zippedFile = zipEntry.Name;
								if (zippedFile.ToLower().EndsWith(".avi") || zippedFile.ToLower().EndsWith(".divx"))
								{
									long fileSize = zipEntry.Size;
									long freeSpace = DriveSpace.GetFreeSpace(zipFileDirectory.Substring(0, 2));

									// if there is not enough space on disk
									if (freeSpace < fileSize)
									{
										refGui.SetNoSpaceInfo("Could not Zip-unpack " + new FileInfo(file).Name + ", not enough space on disk");
										// Returning stops all remaining archives.
										return;
									}

									// Check for file to exist
									bool exist = File.Exists(zipFileDirectory + "\\" + zippedFile);
									bool existInSubFolder = File.Exists(folderUnpack + "\\" + zippedFile);

									if (!exist && !existInSubFolder && IsInsideFolder(zipFileDirectory, zipEntry.Name))
									{
                    refGui.SetInfoText("Zip-unpacking :" + new FileInfo(file).Name);
										unZipedFiles.Add(Path.Combine(Path.GetDirectoryName(file), zippedFile));

										// create an output file
										using (FileStream fileStream = File.Create(zipFileDirectory + "\\" + zipEntry.Name))
										{
											byte[] buffy = new byte[2048];

											// save the content to the file
											while (true)
											{
												int size = zipInputStream.Read(buffy, 0, buffy.Length);
												if (size > 0)
												{
													fileStream.Write(buffy, 0, size);
												}
												else
												{
													break;
												}
											}

											zipsToDelete.Add(file);
										}
									}
								}
							}
						}
					}
				}
				catch(Exception e)
				{
					refGui.SetErrorText("File :" + file);
					refGui.SetErrorText("Error :" + e.Message);
				}
			}
		}

		/// <summary>
		/// Deletes the *.zip file(s)
		/// </summary>
		public void DeleteZipFiles()
		{
			// Delete *.zip files
			if (zipsToDelete != null)
			{
				foreach (string s in zipsToDelete)
				{
					try
					{
						// File.Delete does not throw for a file that is already gone, so duplicate
						// entries are harmless.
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
