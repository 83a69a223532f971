using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SharpCompress.Archives;
using SharpCompress.Archives.Rar;
using SharpCompress.Common;

namespace MPEG4Watcher
{
	/// <summary>
	/// Reads a RAR archive entry by entry, the way Rar.cs walks it: ReadHeader moves to the next
	/// entry, then Extract writes it under DestinationPath or Skip passes it.
	/// </summary>
	public class Unrar : IDisposable
	{
		public enum OpenMode
		{
			List,
			Extract
		}

		private string destinationPath = string.Empty;
		private RarArchive archive;
		private IEnumerator<RarArchiveEntry> entries;
		private RARFileInfo currentFile;

		public string DestinationPath
		{
			get { return destinationPath; }
			set { destinationPath = value; }
		}

		public RARFileInfo CurrentFile
		{
			get { return currentFile; }
		}

		/// <summary>
		/// The first volume of a set finds the volumes after it. A later volume is read alone, so an
		/// entry that begins in an earlier volume stays incomplete and is not extracted from it.
		/// </summary>
		public void Open(string file, OpenMode mode)
		{
			archive = RarArchive.Open(new[] { new FileInfo(file) });
			if (archive.Volumes.First().IsFirstVolume)
			{
				archive.Dispose();
				archive = RarArchive.Open(new FileInfo(file));
			}
			entries = archive.Entries.GetEnumerator();
		}

		public bool ReadHeader()
		{
			if (!entries.MoveNext())
			{
				currentFile = null;
				return false;
			}
			RarArchiveEntry entry = entries.Current;
			currentFile = new RARFileInfo();
			currentFile.FileName = entry.Key;
			currentFile.IsDirectory = entry.IsDirectory;
			// The size of an incomplete entry is not known from this volume.
			currentFile.UnpackedSize = entry.IsComplete ? entry.Size : 0;
			return true;
		}

		public void Extract()
		{
			if (!entries.Current.IsComplete)
				throw new IOException("File " + currentFile.FileName + " begins in a previous volume");
			ExtractionOptions options = new ExtractionOptions();
			options.ExtractFullPath = true;
			options.Overwrite = true;
			entries.Current.WriteToDirectory(destinationPath, options);
		}

		public void Skip()
		{
		}

		public void Close()
		{
			if (archive != null)
				archive.Dispose();
			archive = null;
		}

		public void Dispose()
		{
			Close();
		}
	}

	public class RARFileInfo
	{
		public string FileName;
		public bool IsDirectory;
		public long UnpackedSize;
	}
}
