/*
 * Archives a log file once it grows past a kilobyte limit. If the file exists and is larger than
 * the limit, it is renamed in its own folder to a timestamped archive name, and the caller gets
 * that name back through the ref argument. Both log adapters call it only after checking
 * LogGrowthShouldBeControlled, and start the fresh file with a "continued from" line when it
 * returns true.
 */
using System;
using PelroRio.NDLib.LFSC.Interfaces;
using System.IO;

namespace PelroRio.NDLib.LFSC.Concrete
{
    public class DefaultLogSizeController : ILogFileSizeController
    {
        public bool LogGrowthShouldBeControlled {set;get;}
        public int FileSizeGrowthLimitInKiloBytes {set;get;}

        /// <summary>
        /// Returns true only when the file was moved. A missing file, or one at or under the limit,
        /// returns false and leaves the ref value untouched.
        /// </summary>
        public bool ControlLogFileSize(string FullyQualifiedLogFileName, ref string FullyQualifiedArchivedFileName)
        {
            try
            {
                if (!File.Exists(FullyQualifiedLogFileName))
                {
                    return false;
                }

                FileInfo fi = new FileInfo(FullyQualifiedLogFileName);
                // Size is in kilobytes as a decimal, so fractions count: 1,049,600 bytes is 1025
                // KB and exceeds the default 1024.
                decimal LogFileSize = ((decimal)fi.Length / 1024);
                // A limit of zero or less is replaced by 1024 and stored back in the property, so
                // later calls see 1024 too.
                if (FileSizeGrowthLimitInKiloBytes <= 0)
                {
                    FileSizeGrowthLimitInKiloBytes = 1024;
                }
                
                if ( LogFileSize > FileSizeGrowthLimitInKiloBytes )
                {
                    string ArchiveFileName = @"SEA_"+DateTime.Now.ToString("ddMMyyyyHHmmssfff").PadLeft(17,'0') + @"_" + fi.Name;
                    string ArchiveFQFileName = Path.Combine(fi.DirectoryName, ArchiveFileName);
                    // If that name is taken, a two-digit counter is inserted after the prefix
                    // until a free name is found.
                    ArchiveFQFileName = GetSafeArchiveFileName(ArchiveFQFileName,fi.DirectoryName,fi.Name);
                    FullyQualifiedArchivedFileName = ArchiveFQFileName;
                    fi.MoveTo(ArchiveFQFileName);
                    // After MoveTo the FileInfo points at the archive, and assigning Attributes
                    // replaces all of its attributes with Archive alone.
                    fi.Attributes = FileAttributes.Archive;
                    return true;
                }
                return false;

            }
            catch (Exception e )
            {
                // Any failure, including the move, is rewrapped with both file names; the archive
                // name is filled in only if the failure happened after it was chosen.
                throw new Exception ("FullyQualifiedLogFileName = " + FullyQualifiedLogFileName + ", FullyQualifiedArchivedFileName = " + FullyQualifiedArchivedFileName, e);
            }
        }

        private string GetSafeArchiveFileName(string FQArchivedLogFileName, string LogPath, string OriginalFileName, int fileCounter = 1)
        {
            if (File.Exists(FQArchivedLogFileName))
            {
                // fileCounter is formatted before it is incremented, so the first retry uses 01
                // and passes 2 down, the next uses 02, and so on; each retry also takes a fresh
                // timestamp.
                string AdditionalFileNameCounter = @"SEA_" + fileCounter++.ToString("00") + @"_" + DateTime.Now.ToString("ddMMyyyyHHmmssfff").PadLeft(17,'0') + @"_" + OriginalFileName;
                AdditionalFileNameCounter = Path.Combine(LogPath, AdditionalFileNameCounter);
            
                FQArchivedLogFileName = GetSafeArchiveFileName(AdditionalFileNameCounter, LogPath, OriginalFileName, fileCounter);
            }

            return FQArchivedLogFileName;
        }


    }
}
