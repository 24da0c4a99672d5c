/*
 * Copies an export file into a configured hard-drive folder and reports whether a file of that
 * name is present there afterward. The export folder must already exist; otherwise the method logs
 * and returns false without touching the file. Type "N" copies the file as is. Type "Y" first
 * rewrites the file through a temporary "_01" file in Output_Directory_Path so that every line
 * ends in CRLF, then copies it and, when an archive folder exists, moves the rewritten file there.
 * Errors are logged through the injected Logger and become a false result rather than being
 * thrown.
 */
using PelroRio.Services.Interface.DataContracts;
using PelroRio.NDLib.Core.Com;
using System;
using System.IO;
using System.Text;

namespace PelroRio.Services.Interface.Service
{
    /// <summary>
    /// Class for Exporting Messages on Hard Drive.
    /// <returns>Bool</returns>
    /// </summary>
    internal class HardDriveExport
    {
        private Logger oLogger;
        public HardDriveExport(PelroRio.NDLib.Core.Com.Logger log)
        {
            this.oLogger = log;
        }



        /// <summary>
        /// Documnet_Generation_Type selects the branch. Values other than "N" and "Y" copy nothing,
        /// so the result then depends only on whether a file of that name is already in the export
        /// folder. Paths are joined with a backslash: export folder "D:\Out" and target
        /// "C:\tmp\deal.txt" give "D:\Out\deal.txt".
        /// </summary>
        internal bool ExportMessageToHardDrive(INTMAP_Settings oIntMap_Settings, string Documnet_Generation_Type, string
            TargetFileName)
        {
            try
            {
                //START EXPORT PROCESS

                if (Directory.Exists(oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path.ToString()))
                {
                    try
                    {
                        switch (Documnet_Generation_Type)
                        {
                            case "N":
                                // Overwrite is true, so an earlier export with the same file name
                                // is replaced.
                                File.Copy(TargetFileName,
                                                oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path + "\\" +
                                                Path.GetFileName(TargetFileName), true);
                                break;
                            case "Y":
                                // When the source file is missing, nothing is rewritten or copied,
                                // and the outcome rests on the final existence check.
                                if (File.Exists(TargetFileName))
                                {
                                    string strTempLocation = string.Empty;
                                    string strDate = string.Empty;
                                    // For target "C:\tmp\deal.txt" and output directory "C:\Work",
                                    // the temp path is "C:\Work\deal_01.txt".
                                    strTempLocation = oIntMap_Settings.Output_Directory_Path + "\\" + Path.GetFileNameWithoutExtension(TargetFileName) + "_01" + Path.GetExtension(TargetFileName);
                                    string strFileNAme = Path.GetFileName(TargetFileName);

                                    // A leftover temp file from an earlier run is removed; a
                                    // failed delete is only logged and processing continues.
                                    if (File.Exists(strTempLocation))
                                    {
                                        try
                                        {
                                            File.Delete(strTempLocation);

                                        }
                                        catch (Exception ex)
                                        {
                                            this.oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while deleting temp file. " + ex.ToString());
                                        }
                                    }

                                    // Creates or truncates the temp file and closes it, so the
                                    // appends below start from an empty file.
                                    FileStream fs = File.Create(strTempLocation);

                                    Byte[] strContent = new UTF8Encoding(true).GetBytes("");
                                    fs.Write(strContent, 0, strContent.Length);
                                    fs.Close();


                                    // ReadAllLines accepts CR, LF or CRLF endings, and each line
                                    // is appended with "\r\n", so "a\nb" becomes "a\r\nb\r\n".
                                    // Each append opens and closes the temp file.
                                    foreach (string tmpMessage in File.ReadAllLines(TargetFileName))
                                    {
                                        File.AppendAllText(strTempLocation, tmpMessage + "\r\n");
                                    }

                                    // The source must be gone before the move because File.Move
                                    // does not overwrite; if this delete fails, the move throws
                                    // and the inner catch returns false.
                                    if (File.Exists(TargetFileName))
                                    {
                                        try
                                        {
                                            File.Delete(TargetFileName);

                                        }
                                        catch (Exception ex)
                                        {
                                            this.oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while deleting source file. " + ex.ToString());
                                        }
                                    }

                                    File.Move(strTempLocation,
                                  TargetFileName);

                                    // The rewritten file is copied to the export folder,
                                    // overwriting any file of the same name.
                                    File.Copy(TargetFileName,
                                                oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path + "\\" +
                                                Path.GetFileName(TargetFileName), true);

                                    //Check archive directory exists or not
                                    if (Directory.Exists(oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Archive_Path))
                                    {
                                        // Moves the rewritten file from its original location into
                                        // the archive folder. If a file of that name is already in
                                        // the archive, File.Move throws and the method returns
                                        // false even though the export copy was made. When the
                                        // archive folder does not exist, this step is skipped and
                                        // the file stays in place.
                                        File.Move(TargetFileName,
                                                oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Archive_Path + "\\" +
                                                Path.GetFileName(TargetFileName));
                                    }

                                }
                                break;

                        }



                        //Check file exports or not
                        if (File.Exists(oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path + "\\" +
                                        Path.GetFileName(TargetFileName)))
                        {
                            // Success is judged only by the file name being present in the export
                            // folder, not by which branch ran.
                            this.oLogger.WriteLog(Core_Log.LogType.Info_Log, "File '" +
                                                    oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path + "\\" +
                                                    Path.GetFileName
                                                    (TargetFileName) + "' export successfully.");
                            return true;
                        }
                        else
                        {
                            this.oLogger.WriteLog(Core_Log.LogType.Error_log,
                                                    "File '" + oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path +
                                                    "\\" +
                                                    Path.GetFileName(TargetFileName) + "' export failed.");
                            return false;
                        }

                    }
                    catch (Exception exception)
                    {
                        // Covers failures in copying, rewriting, moving and archiving; the error
                        // is logged and the export counts as failed.
                        this.oLogger.WriteLog(Core_Log.LogType.Error_log,
                            "Error while export file to harddrive  : " + exception.ToString());
                        return false;
                    }

                }
                else
                {
                    this.oLogger.WriteLog(Core_Log.LogType.Error_log, "Export directory '" +
                                                                    oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Path.ToString() + "' does not exists.");
                    return false;
                }

                //END EXPORT PROCESS

            }
            catch (Exception ex)
            {
                // Reached for errors outside the inner block, such as a null export path setting
                // during the directory check.
                this.oLogger.LogErrorMessage("Error while export message on Hard drive " + ex.ToString());
                return false;
            }
        }
    }
}
