/*
 * Reads log folder locations from an XML settings file in the application's base directory, walks
 * each folder and its subfolders, and returns one DataTable row per file with its path, name, size
 * in kilobytes and timestamps. ServiceLogs takes its two folders from the first Log element and
 * SQLLogs from the first Debug element. Both hand each folder to the recursive DirSearch and merge
 * the two lists before filling the table. Each call reloads the settings file, so no state is kept
 * between calls.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using PelroRio.Services.LogBrowsing.DataContract;
using System.Xml;

namespace PelroRio.Services.LogBrowsing.DB_Provider
{
    /// <summary>
    /// Builds file listings from folders named in PelroRio_INI_XML.xml beside the application's
    /// base directory.
    /// </summary>
    internal class DB_LogBrowsing
    {
        /// <summary>
        /// Lists every file under the folders named by LogPath and ServiceLogPath; the column names
        /// match the property names of the ServiceLogs contract class.
        /// </summary>
        internal DataTable ServiceLogs()
        {
            DataTable dtServiceLogs = new DataTable();
            dtServiceLogs.Columns.Add("fileLocation", typeof(String));
            dtServiceLogs.Columns.Add("fileName", typeof(String));
            dtServiceLogs.Columns.Add("fileSize", typeof(Int64));
            dtServiceLogs.Columns.Add("fileCreationDate", typeof(DateTime));
            dtServiceLogs.Columns.Add("fileModificationDate", typeof(DateTime));
            /*0th Index = LogFolderPath
              1st Index = ServiceLogFolderLocation
             */
            string[] iniParameter = new string[4];
            List<String> filesInFolder1 = new List<string>();
            List<String> filesInFolder2 = new List<string>();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                string currentPath = AppDomain.CurrentDomain.BaseDirectory;
                string strXMLPath = currentPath + "\\PelroRio_INI_XML.xml";
                // The path is the base directory plus a backslash and the file name; a load
                // failure such as a missing or malformed file propagates to the caller.
                xmlDoc.Load(strXMLPath);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Log");
                // Only the first Log element is read, so at least one must exist; if a child name
                // appears twice, the later value overwrites the earlier one.
                for (int count = 0; count < nodeList[0].ChildNodes.Count; count++)
                {
                    if (nodeList[0].ChildNodes[count].Name == "LogPath")
                    {
                        // A value naming a file is cut back to its folder by keeping the text
                        // before the last backslash, so D:\Logs\svc.log becomes D:\Logs.
                        if (nodeList[0].ChildNodes[count].InnerText.Contains(".log"))
                            iniParameter[0] = nodeList[0].ChildNodes[count].InnerText.Substring(0, nodeList[0].ChildNodes[count].InnerText.LastIndexOf("\\", nodeList[0].ChildNodes[count].InnerText.Length));
                        else
                            iniParameter[0] = nodeList[0].ChildNodes[count].InnerText;
                    }
                    if (nodeList[0].ChildNodes[count].Name == "ServiceLogPath")
                    {
                        if (nodeList[0].ChildNodes[count].InnerText.Contains(".log"))
                            iniParameter[1] = nodeList[0].ChildNodes[count].InnerText.Substring(0, nodeList[0].ChildNodes[count].InnerText.LastIndexOf("\\", nodeList[0].ChildNodes[count].InnerText.Length));
                        else
                            iniParameter[1] = nodeList[0].ChildNodes[count].InnerText;
                    }
                }
                // A missing element leaves its entry null, and a null or nonexistent folder gives
                // an empty list because Directory.Exists returns false for it.
                filesInFolder1 = DirSearch(iniParameter[0]);
                filesInFolder2 = DirSearch(iniParameter[1]);
                // Rows list the first folder's files before the second's; if the two folders are
                // the same or nested, the same files appear twice.
                filesInFolder1.AddRange(filesInFolder2);
                foreach (string files in filesInFolder1)
                {
                    FileInfo fileInfo = new FileInfo(files);
                    // Size is in kilobytes rounded up: 1500 bytes gives 1500 / 1024 ≈ 1.46, so 2,
                    // while an empty file gives 0.
                    Int64 fileSize = (Int64)Math.Ceiling(fileInfo.Length / 1024d);
                    var fileName = fileInfo.Name;
                    var fileCreationDate = fileInfo.CreationTime;
                    var fileModifyDate = fileInfo.LastWriteTime;
                    // The timestamps are in local time, as FileInfo reports them.
                    dtServiceLogs.Rows.Add(files, fileName, fileSize, fileCreationDate, fileModifyDate);
                }
                return dtServiceLogs;
            }
            catch (Exception)
            {
                // The bare throw passes the exception on with its stack trace unchanged.
                throw;
            }
        }

        /// <summary>
        /// Same steps as ServiceLogs, but the folders come from the FileName and SQLErrorLogFolder
        /// children of the first Debug element.
        /// </summary>
        internal DataTable SQLLogs()
        {
            DataTable dtServiceLogs = new DataTable();
            dtServiceLogs.Columns.Add("fileLocation", typeof(String));
            dtServiceLogs.Columns.Add("fileName", typeof(String));
            dtServiceLogs.Columns.Add("fileSize", typeof(Int64));
            dtServiceLogs.Columns.Add("fileCreationDate", typeof(DateTime));
            dtServiceLogs.Columns.Add("fileModificationDate", typeof(DateTime));
            /*0th Index = LogFolderPath
              1st Index = SQLErrorLogFolder
             */
            string[] iniParameter = new string[4];
            List<String> filesInFolder1 = new List<string>();
            List<String> filesInFolder2 = new List<string>();
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                string currentPath = AppDomain.CurrentDomain.BaseDirectory;
                string strXMLPath = currentPath + "\\PelroRio_INI_XML.xml";
                xmlDoc.Load(strXMLPath);
                XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Debug");
                for (int count = 0; count < nodeList[0].ChildNodes.Count; count++)
                {
                    // When FileName holds a path containing .log, it is trimmed to its folder as
                    // in ServiceLogs before searching.
                    if (nodeList[0].ChildNodes[count].Name == "FileName")
                    {
                        if (nodeList[0].ChildNodes[count].InnerText.Contains(".log"))
                            iniParameter[0] = nodeList[0].ChildNodes[count].InnerText.Substring(0, nodeList[0].ChildNodes[count].InnerText.LastIndexOf("\\", nodeList[0].ChildNodes[count].InnerText.Length));
                        else
                            iniParameter[0] = nodeList[0].ChildNodes[count].InnerText;
                    }
                    if (nodeList[0].ChildNodes[count].Name == "SQLErrorLogFolder")
                    {
                        if (nodeList[0].ChildNodes[count].InnerText.Contains(".log"))
                            iniParameter[1] = nodeList[0].ChildNodes[count].InnerText.Substring(0, nodeList[0].ChildNodes[count].InnerText.LastIndexOf("\\", nodeList[0].ChildNodes[count].InnerText.Length));
                        else
                            iniParameter[1] = nodeList[0].ChildNodes[count].InnerText;
                    }
                }
                filesInFolder1 = DirSearch(iniParameter[0]);
                filesInFolder2 = DirSearch(iniParameter[1]);
                filesInFolder1.AddRange(filesInFolder2);
                foreach (string files in filesInFolder1)
                {
                    FileInfo fileInfo = new FileInfo(files);
                    Int64 fileSize = (Int64)Math.Ceiling(fileInfo.Length / 1024d);
                    var fileName = fileInfo.Name;
                    var fileCreationDate = fileInfo.CreationTime;
                    var fileModifyDate = fileInfo.LastWriteTime;
                    dtServiceLogs.Rows.Add(files, fileName, fileSize, fileCreationDate, fileModifyDate);
                }
                return dtServiceLogs;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns every file under sDir, recursing depth-first: a folder's own files come first,
        /// then each subfolder's files in turn.
        /// </summary>
        List<string> DirSearch(string sDir)
        {
            List<string> files = new List<string>();
            try
            {
                // A missing folder is skipped rather than treated as an error, so a bad setting
                // yields no rows instead of a failure.
                if (System.IO.Directory.Exists(sDir))
                {
                    foreach (string f in System.IO.Directory.GetFiles(sDir))
                    {
                        files.Add(f);
                    }
                    foreach (string d in System.IO.Directory.GetDirectories(sDir))
                    {
                        files.AddRange(DirSearch(d));
                    }
                }
            }
            catch (System.Exception )
            {
                throw;
            }
            return files;
        }
    }
}
