/*
 * Keeps the database password cipher in a single disk file and implements the backup, save,
 * restore and delete steps that the base class runs during a password change. The backup is a copy
 * beside the file, with "_Backup" inserted before the extension. Save overwrites the file with the
 * encoded cipher in the configured text encoding. Restore copies the backup back and deletes it,
 * and delete removes the backup after a successful change. Every step catches its own exceptions
 * and reports failure through its return value and ProcessResponseMessage.
 */
using Microsoft.VisualBasic;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.NDLib.Core.SysUtil;
using System;
using System.IO;
using FileSystem = Microsoft.VisualBasic.FileIO.FileSystem;
namespace DrariRa {
    public class DiskFilePasswordPersistor : DBUSERPWD_Manager {
        /// <summary>
        /// Full path of the password file. Every step reads it, so it must hold a value before
        /// ChangePassword runs.
        /// </summary>
        protected string DestinationToPersist;
        private AppLogger oAppLogger;
        public DiskFilePasswordPersistor(IFinIQDBPasswordManager Decorator) : base(Decorator) {
            oAppLogger = new AppLogger(My.MySettingsProperty.Settings.TRACEPATH);
        }
        private AppLogger Logger() {
            return oAppLogger;
        }
        protected override bool BackupOriginalPassword(ref string O_BackedUpDevice, ref string ProcessResponseMessage) {
            Logger().WriteDebug("DiskFilePasswordPersistor: BackupOriginalPassword(): begin bkp password");
            try {
                string sDNFileName = DestinationToPersist;
                string DirectoryName = PelroRio_FileInfo.GetDirectoryPath(sDNFileName);
                string strFileName = PelroRio_FileInfo.GetFileName(sDNFileName);
                // A missing directory fails the backup, which stops ChangePassword before anything
                // is written.
                if (!Directory.Exists(DirectoryName)) {
                    ProcessResponseMessage = DirectoryName + " directory donot exists!. Please check directory path.";
                    Logger().WriteError(" directory donot exists!. Please check directory path.");
                    return false;
                }
                // Example: "C:\cfg\pwd.txt" gives directory "C:\cfg", name "pwd.txt" and extension
                // ".txt", so the backup path is "C:\cfg\pwd_Backup.txt". The replace covers every
                // occurrence of the extension text in the name.
                O_BackedUpDevice = DirectoryName + @"\" + Strings.Replace(strFileName, FileSystem.GetFileInfo(strFileName).Extension, "_Backup" + FileSystem.GetFileInfo(strFileName).Extension, 1, -1, CompareMethod.Binary);
                // If the password file does not exist yet, no copy is made but the step still
                // succeeds. A later restore then finds no backup and returns false.
                if (FileSystem.FileExists(sDNFileName))
                    FileSystem.CopyFile(sDNFileName, O_BackedUpDevice, true);
                return true;
            }
            catch (Exception ex) {
                Logger().WriteError(ex.ToString());
                ProcessResponseMessage = ex.ToString();
                return false;
            }
        }
        protected override bool SavePasswordInPersistingDevice(string Cipher, ref string ProcessResponseMessage) {
            Logger().WriteDebug("DiskFilePasswordPersistor: SavePasswordInPersistingDevice():Begin saving password");
            string sDestFileName = string.Empty;
            try {
                sDestFileName = DestinationToPersist;
                if (!Directory.Exists(PelroRio_FileInfo.GetDirectoryPath(sDestFileName))) {
                    ProcessResponseMessage = DestinationToPersist + " directory donot exists!. Please check directory path.";
                    Logger().WriteError(" directory donot exists!. Please check directory path.");
                    return false;
                }
                // An empty cipher returns false without setting a message, so the base class goes
                // on to restore the backup.
                if (string.IsNullOrEmpty(Cipher))
                    return false; //retain original password cipher if cipher supplied is empty string.

                // The whole file is replaced. The text goes through EncodeStringIf, which
                // StripPelroRioChars undoes with DecodeStringIf when reading.
                File.WriteAllText(DestinationToPersist, CryptLibMethods.EncodeStringIf(Cipher), UtilMethods.TextEncoding());
                ProcessResponseMessage = "New password saved in file sucessfully.";
                Logger().WriteDebug("DiskFilePasswordPersistor:SavePasswordInPersistingDevice(): New password saved in file sucessfully." + DestinationToPersist);
                return true;
            }
            catch (Exception ex) {
                Logger().WriteError(ex.ToString());
                ProcessResponseMessage = ex.ToString();
                return false;
            }
        }
        protected override bool RestoreOriginalPassword(string BackupDevice, ref string ProcessResponseMessage) {
            Logger().WriteDebug("DiskFilePasswordPersistor:  RestoreOriginalPassword():Begin restoring password");
            try {
                if (File.Exists(BackupDevice)) {
                    // Overwrites the password file with the backup, then removes the backup, so a
                    // second restore finds nothing and returns false.
                    FileSystem.CopyFile(BackupDevice, DestinationToPersist, true);
                    FileSystem.DeleteFile(BackupDevice);
                    ProcessResponseMessage = "Error while saving password to file. Original password retained successfully.";
                    Logger().WriteError("Error while saving password to file. Original password retained successfully");
                    return true;
                }
                ProcessResponseMessage = "Error while saving password to file.";
                Logger().WriteError("Error while saving password to file.");
                return false;
            }
            catch (Exception ex) {
                Logger().WriteError(ex.ToString());
                ProcessResponseMessage = "Error occurred while attempting restoring original password!\r\n" + ex.GetBaseException().Message;
                return false;
            }
        }
        protected override bool DeleteBackupFromDevice(string BackupDevice, ref string ProcessResponseMessage) {
            try {
                Logger().WriteDebug("DiskFilePasswordPersistor:DeleteBackupFromDevice():Begin deleting password");
                // An empty path or a missing file counts as success.
                if (!string.IsNullOrEmpty(BackupDevice)) {
                    if (File.Exists(BackupDevice))
                        FileSystem.DeleteFile(BackupDevice);

                }
                return true;

            }
            catch (Exception ex) {
                Logger().WriteError(ex.ToString());
                ProcessResponseMessage = ex.ToString();
                return false;
            }
        }
    }
}
