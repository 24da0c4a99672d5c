/*
 * Implements the four storage hooks declared by DBUSERPWD_Manager for a password store table named
 * by UtilMethods.GetPelroRioAppPasswordStoreName, reaching it each time through a login accessor
 * created with an empty password. Backup copies the PelroRioLoginPassword column into a table
 * named "Bkp_" plus the store name and hands that name back. Restore copies rows back from a named
 * table, save writes the cipher inside a transaction, and delete empties the backup table. Each
 * hook logs through the AppLogger made in the constructor from TRACEPATH and, on an exception,
 * returns false with the exception text as the message.
 */
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using DrariRa.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;

namespace DrariRa
{

	/// <summary>
	/// Updates the PelroRioApp password in the password store table. Also provides backup and 
	/// recovery methods during update.
	/// </summary>
	public class PelroRio_Password_Source_Update_PelroRioApp : DBUSERPWD_Manager
	{        
		//Create the backup of the original password before changing
		protected override bool BackupOriginalPassword(ref string O_BackedUpDevice, ref string ProcessResponseMessage)
		{
			string SQLStr;

            Logger().WriteDebug("PelroRio_Password_Source_Update_PelroRioApp: BackupOriginalPassword(): Begin bkp original pwd");

			try
			{
                IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().PelroRioLogin_Accessor("");
				// The name is assigned before the SQL runs, so the caller receives it even if
				// execution then throws; e.g. a store named S gives Bkp_S.
				O_BackedUpDevice = "Bkp_" + UtilMethods.GetPelroRioAppPasswordStoreName();
				// Delete then insert in one batch replaces any previous backup rows with the
				// current PelroRioLoginPassword values; appending vbNullString adds nothing.
				SQLStr = "Delete From " + O_BackedUpDevice + "; Insert Into " + O_BackedUpDevice + "(PelroRioLoginPassword) Select PelroRioLoginPassword From " + UtilMethods.GetPelroRioAppPasswordStoreName() + (Constants.vbNullString);

                bool IsBackupSuccess = oDBAccess.ExecuteSQL(SQLStr);

				ProcessResponseMessage = "Original password backup taken in " + O_BackedUpDevice + " table.";
                Logger().WriteDebug("Original password's backup taken in " + O_BackedUpDevice);
				return IsBackupSuccess;
			}
			catch(Exception ex)
			{
				Logger().WriteError(ex.ToString());
				ProcessResponseMessage = ex.ToString();
				return false;
			}
		}

		//Restore original password from a previously saved backup device
		protected override bool RestoreOriginalPassword(string BackUpDevice, ref string ProcessResponseMessage)
		{
			IFINIQDBAccess oDBAccess;
			string SQLStr;

            Logger().WriteDebug("PelroRio_Password_Source_Update_PelroRioApp: RestoreOriginalPassword():Begin restoring password");

			try
			{
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().PelroRioLogin_Accessor("");
				// Empties the live store and refills it from BackUpDevice, which must name a table
				// with a PelroRioLoginPassword column.
				SQLStr = "Delete From " + UtilMethods.GetPelroRioAppPasswordStoreName() + "; INSERT INTO " + UtilMethods.GetPelroRioAppPasswordStoreName() + " (PelroRioLoginPassword) Select PelroRioLoginPassword From " + BackUpDevice;

                return oDBAccess.ExecuteSQL(SQLStr) ;
			}
			catch(Exception ex)
			{
				Logger().WriteError(ex.ToString());
				ProcessResponseMessage = ex.ToString();
                return false;
			}
		}

		protected override bool SavePasswordInPersistingDevice(string Cipher, ref string ProcessResponseMessage)
		{
			string SQLStr = string.Empty;
			IDbDataParameter[] OrderedDataParams = new IDbDataParameter[1];
            IFINIQDBAccess oDBAccess = null;
            bool TransactionBegun = false;

            Logger().WriteDebug("PelroRio_Password_Source_Update_PelroRioApp: SavePasswordInPersistingDevice(): Begin saving password");

			try
			{
				// There is no WHERE clause, so every row in the store receives the cipher.
				SQLStr = "UPDATE " + UtilMethods.GetPelroRioAppPasswordStoreName() + " SET PelroRioLoginPassword = @PWD";
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().PelroRioLogin_Accessor("");
				OrderedDataParams[0] = oDBAccess.GetINParameter("@PWD", Cipher, DbType.String);
                // The flag is set right after BeginTransaction so the catch rolls back only a
                // transaction that was actually opened.
                oDBAccess.BeginTransaction();
                TransactionBegun = true;
				if(oDBAccess.ExecuteSQL(SQLStr, OrderedDataParams))
				{
					oDBAccess.CommitTransaction();
					ProcessResponseMessage = "New password updated in " + UtilMethods.GetPelroRioAppPasswordStoreName() + " successfully!";
					return true;
				}
				else
				{
					// A false ExecuteSQL result rolls back and returns false without setting a
					// message.
					oDBAccess.RollBackTransaction();
					return false;
				}
			}
			catch(Exception ex)
			{
				Logger().WriteError(ex.ToString());
				if(TransactionBegun)
				{
					// A rollback failure is only logged, so the message still reports the original
					// exception.
					try
					{
						oDBAccess.RollBackTransaction();
					}
					catch(Exception exRollBack)
					{
						Logger().WriteError(exRollBack.ToString());
					}
				}
				ProcessResponseMessage = ex.ToString();
				return false;
			}
		}

		protected override bool DeleteBackupFromDevice(string BackupDevice, ref string ProcessResponseMessage)
		{
			string SQLStr = string.Empty;

            Logger().WriteDebug("PelroRio_Password_Source_Update_PelroRioApp: DeleteBackupFromDevice(): Begin deleting backup pwd.");

			try
			{
				// A null or empty name means there is no backup to remove, which counts as
				// success.
				if(Operators.CompareString(BackupDevice, "", false) <= 0)
				{
					return true;
				}

                IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().PelroRioLogin_Accessor("");
				// Removes the rows but keeps the backup table itself.
				SQLStr = "Delete From " + BackupDevice;
                return oDBAccess.ExecuteSQL(SQLStr);
			}
			catch(Exception ex)
			{
				Logger().WriteError(ex.ToString());
				ProcessResponseMessage = ex.ToString();
				return false;
			}
		}

        public PelroRio_Password_Source_Update_PelroRioApp(IFinIQDBPasswordManager Decorator) : base(Decorator)
        {
            oAppLogger = new AppLogger(MySettingsProperty.Settings.TRACEPATH);
        }

		private AppLogger oAppLogger;

		private AppLogger Logger()
		{
			return oAppLogger;
		}
	}

}
