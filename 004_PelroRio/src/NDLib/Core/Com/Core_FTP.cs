/*
 * Moves single files to and from a remote site by running an external transfer program with a
 * built command line. It waits for the program up to a time limit, then judges success from files
 * the program leaves on local disk. Both directions fill in a default program path and wait time
 * when those arguments are empty. Every path and site argument passes through QuoteArgument, so
 * spaces and quotes survive as one argument each.
 */
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;



namespace PelroRio.NDLib.Core.Com
{
    public class Core_FTP
    {
        #region "SFTP Coding"

        /// <summary>
        /// Upload success depends on the status log. An empty wait means 300000 ms, which is five
        /// minutes, and a wait that is not an integer makes Convert.ToInt32 throw.
        /// </summary>
        public static bool ExportFileViaSFTP(
            string FullyQualifiedPathOfFTPApplication,
            string FTPServerUrl,
            string FTPTargetFolder,
            string FullyQualifiedPathOfSourceFile,
            string FullyQualifiedPathOfFTPLogFile,
            string FullyQualifiedPathOfFTPStatusLogFile,
            string FTP_File_Upload_Wait_Time_InMilliSeconds
            )
        {
            try
            {
                var proc_start_info = new ProcessStartInfo();
                var proc = new Process();
                if (string.IsNullOrEmpty(FTP_File_Upload_Wait_Time_InMilliSeconds))
                {
                    FTP_File_Upload_Wait_Time_InMilliSeconds = "300000";
                }
                // CompareString treats null like an empty string, so a null program path also gets
                // the default.
                if (Operators.CompareString(FullyQualifiedPathOfFTPApplication, "", false) == 0)
                {
                    FullyQualifiedPathOfFTPApplication = @"C:\PROGRAM FILES\COREFTP\COREFTP.EXE";
                }
                proc_start_info.CreateNoWindow = false;

                proc_start_info.UseShellExecute = false;
                proc_start_info.FileName = FullyQualifiedPathOfFTPApplication;
                proc_start_info.WindowStyle = ProcessWindowStyle.Hidden;
                // The target folder is wrapped in slashes, so a folder named out is passed as
                // /out/.
                proc_start_info.Arguments = "-s -O -u " + QuoteArgument(FullyQualifiedPathOfSourceFile) + " -site " + QuoteArgument(FTPServerUrl) + " -p " + QuoteArgument("/" + FTPTargetFolder + "/") + " -O -output " + QuoteArgument(FullyQualifiedPathOfFTPStatusLogFile) + " -log " + QuoteArgument(FullyQualifiedPathOfFTPLogFile);
                // The started process is awaited for at most the configured wait, and a transfer
                // still running after the wait is reported as failed.
                using (Process StartedProcess = Process.Start(proc_start_info))
                {
                    if (!StartedProcess.WaitForExit(Convert.ToInt32(FTP_File_Upload_Wait_Time_InMilliSeconds)))
                    {
                        return false;
                    }
                }
                proc.Close();

                // The status log decides the result: if it is missing or zero-length, the call
                // returns false even though the program exited in time.
                if (File.Exists(FullyQualifiedPathOfFTPStatusLogFile))
                {
                    FileInfo Info_Of_Log = new FileInfo(FullyQualifiedPathOfFTPStatusLogFile);
                    return Info_Of_Log.Length > 0;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Download waits 3000 ms, three seconds, by default. It returns true when a file named
        /// like the last '/'-separated part of the remote path exists in the target folder
        /// afterwards.
        /// </summary>
        public static bool ImportFileViaSFTP(
            string FullyQualifiedPathOfFTPApplication,
            string FTPServerUrl,
            string FTPSourceFolderWithFileName,
            string FTPTargetFolder,
            string FullyQualifiedPathOfFTPStatusLogFile,
            string FTP_File_Download_Wait_Time_InMilliSeconds
            )
        {
            try
            {
                var proc_start_info = new ProcessStartInfo();
                var proc = new Process();
                if (string.IsNullOrEmpty(FTP_File_Download_Wait_Time_InMilliSeconds))
                {
                    FTP_File_Download_Wait_Time_InMilliSeconds = "3000";
                }
                if (Operators.CompareString(FullyQualifiedPathOfFTPApplication, "", false) == 0)
                {
                    FullyQualifiedPathOfFTPApplication = @"C:\PROGRAM FILES\COREFTP\COREFTP.EXE";
                }
                proc_start_info.CreateNoWindow = false;

                proc_start_info.UseShellExecute = false;

                proc_start_info.FileName = FullyQualifiedPathOfFTPApplication;
                proc_start_info.WindowStyle = ProcessWindowStyle.Hidden;
                // The verbatim string adds two backslash characters after the local folder.
                // QuoteArgument then doubles trailing backslashes before the closing quote, so
                // that quote is not read as escaped.
                string Arguments = "-s -O -site " + QuoteArgument(FTPServerUrl) + " -d  " + QuoteArgument("/" + FTPSourceFolderWithFileName) + " -p " + QuoteArgument(FTPTargetFolder + @"\\") + " -log " + QuoteArgument(FullyQualifiedPathOfFTPStatusLogFile);
                proc_start_info.Arguments = Arguments;
                using (Process StartedProcess = Process.Start(proc_start_info))
                {
                    if (!StartedProcess.WaitForExit(Convert.ToInt32(FTP_File_Download_Wait_Time_InMilliSeconds)))
                    {
                        return false;
                    }
                }
                proc.Close();
                string[] arrFTPSourceFolderWithFileName = FTPSourceFolderWithFileName.Split('/');
                // For remote path in/daily/a.csv and target C:\drop, the file checked is
                // C:\drop/a.csv.
                FTPTargetFolder = FTPTargetFolder + "/" + arrFTPSourceFolderWithFileName[arrFTPSourceFolderWithFileName.Length - 1];

                if (File.Exists(FTPTargetFolder))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Quotes an argument by the usual Windows command-line rules. Backslashes stay literal
        /// unless they come before a quote, n backslashes before a quote become 2n+1 backslashes
        /// plus the quote, and n trailing backslashes become 2n before the closing quote. An empty
        /// or null argument becomes a pair of quotes.
        /// </summary>
        private static string QuoteArgument(string Argument)
        {
            if (string.IsNullOrEmpty(Argument))
            {
                return "\"\"";
            }
            StringBuilder QuotedArgument = new StringBuilder("\"");
            int BackslashCount = 0;
            foreach (char ArgumentChar in Argument)
            {
                if (ArgumentChar == '\\')
                {
                    BackslashCount++;
                    continue;
                }
                if (ArgumentChar == '"')
                {
                    // For a\"b without the backslash, that is a"b, the quote has no backslashes
                    // before it and so gets exactly one escaping backslash.
                    QuotedArgument.Append('\\', BackslashCount * 2 + 1).Append('"');
                }
                else
                {
                    QuotedArgument.Append('\\', BackslashCount).Append(ArgumentChar);
                }
                BackslashCount = 0;
            }
            // An input of C:\dir\ ends with one pending backslash, which is written twice here,
            // giving "C:\dir\\".
            QuotedArgument.Append('\\', BackslashCount * 2).Append('"');
            return QuotedArgument.ToString();
        }

        #endregion

    }
}
