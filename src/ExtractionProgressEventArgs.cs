/*
 * Holds one file's extraction progress, with ContinueOperation starting true so handlers can
 * change it.
 */
using System;

namespace MPEG4Watcher
{
	public class ExtractionProgressEventArgs
	{
		public String FileName;
		public Int64 FileSize;
		public Int64 BytesExtracted;
		public double PercentComplete;
		public bool ContinueOperation=true;
	}
}
