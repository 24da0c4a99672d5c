/*
 * Runs a password change as a sequence of steps over a storage device and an optional inner
 * password manager. It backs up the stored password, saves the new cipher, then lets the inner
 * manager change the password. Subclasses supply the four device steps. The inner manager passed
 * to the constructor is called through the same interface, so managers can be stacked. On success
 * the backup is deleted. When a later step fails, the backup is restored and false is returned,
 * with details gathered in ProcessResponseMessage. An exception also restores the backup and is
 * then rethrown.
 */
using Microsoft.VisualBasic;
using System;
namespace DrariRa {
    public abstract class DBUSERPWD_Manager : IFinIQDBPasswordManager {
        /// <summary>
        /// Inner manager called after the local save; it may be null.
        /// </summary>
        private IFinIQDBPasswordManager ServerPasswordUpdater;
        private AppLogger oAppLogger;
        public DBUSERPWD_Manager(IFinIQDBPasswordManager Decorator) {

            oAppLogger = new AppLogger(My.MySettingsProperty.Settings.TRACEPATH);
            ServerPasswordUpdater = Decorator;
        }
        private AppLogger Logger() {
            return oAppLogger;
        }
        public bool ChangePassword(string DatabaseUserName, string OldPassword, string NewPassword, string Cipher, ref string ProcessResponseMessage) {
            Logger().WriteDebug("DBUSERPWD_Manager: ChangePassword() : Begin change password process.");
            bool FORCIN = false;
            string sBackedUpDevice = string.Empty;
            bool PersistenceBackupOk = false;
            try {
                // The new cipher is written only after this backup succeeds, so a failed backup
                // returns false with the stored password not yet replaced.
                PersistenceBackupOk = BackupOriginalPassword(ref sBackedUpDevice, ref ProcessResponseMessage);
                if (PersistenceBackupOk) {
                    Logger().WriteDebug("DBUSERPWD_Manager: BackupOriginalPassword(): Succeeded.");
                    PersistenceBackupOk = true;
                }
                else {
                    Logger().WriteError("DBUSERPWD_Manager: BackupOriginalPassword() :Failed to backup original password");
                    PersistenceBackupOk = false;
                    ProcessResponseMessage = "Failed to backup original password.\r\nReason:- " + ProcessResponseMessage;
                    return false;
                }

                if (SavePasswordInPersistingDevice(Cipher, ref ProcessResponseMessage)) {
                    Logger().WriteDebug("DBUSERPWD_Manager: SavePasswordInPersistingDevice(): Succeeded" + ProcessResponseMessage);
                    // With no inner manager, the newly saved cipher stays in place and the method
                    // falls through to return false.
                    if (Information.IsNothing((ServerPasswordUpdater)) == false) {
                        // The inner manager receives an empty cipher, so only the names and
                        // passwords pass down and the cipher is persisted at this level alone.
                        if (ServerPasswordUpdater.ChangePassword(DatabaseUserName, OldPassword, NewPassword, string.Empty, ref ProcessResponseMessage)) {
                            // An empty backup path means there is nothing to delete. A failed
                            // delete still returns true and only appends a warning to the message.
                            if (!string.IsNullOrEmpty(sBackedUpDevice)) {
                                string sResp = string.Empty;
                                if (PersistenceBackupOk && DeleteBackupFromDevice(sBackedUpDevice, ref sResp) == false) {
                                    ProcessResponseMessage += "\r\n" + "Failed to delete backup [" + sBackedUpDevice + "] containing original password!";
                                    Logger().WriteError("Failed to delete backup [" + sBackedUpDevice + "] containing original password!");
                                    ProcessResponseMessage += "\r\n\r\n" + sResp;
                                }
                            }
                            return true;
                        }
                        else if (PersistenceBackupOk && RestoreOriginalPassword(sBackedUpDevice, ref ProcessResponseMessage)) {
                            Logger().WriteDebug(" OriginalPassword and RestoreOriginalPassword");
                        }
                        else {
                            Logger().WriteDebug(" OriginalPassword and RestoreOriginalPassword Not Restored");
                        }


                    }
                }
                else if (PersistenceBackupOk && RestoreOriginalPassword(sBackedUpDevice, ref ProcessResponseMessage)) {
                    Logger().WriteDebug(" OriginalPassword and RestoreOriginalPassword");
                }
                else {
                    Logger().WriteDebug(" OriginalPassword and RestoreOriginalPassword Not Restored");
                }
            }
            catch (Exception ex) {
                Logger().WriteError(ex.ToString());
                // Puts the original password back before the exception is passed on.
                if (PersistenceBackupOk)
                    RestoreOriginalPassword(sBackedUpDevice, ref ProcessResponseMessage);
                throw ex;
            }
            // FORCIN is never set, so every path that reaches this line returns false.
            return FORCIN;
        }
        protected abstract bool BackupOriginalPassword(ref string O_BackedUpDevice, ref string ProcessResponseMessage);
        protected abstract bool SavePasswordInPersistingDevice(string Cipher, ref string ProcessResponseMessage);
        protected abstract bool RestoreOriginalPassword(string BackUpDevice, ref string ProcessResponseMessage);
        protected abstract bool DeleteBackupFromDevice(string BackupDevice, ref string ProcessResponseMessage);

    }
}
