/*
 * Loads one application's registration record from the common database into plain fields, starting
 * from defaults. The ID constructor chains to the parameterless one, so every field holds a
 * default before the lookup runs and keeps it when no row matches. DB_SetApplicationDetails reads
 * the first matching row, decrypts the expiry value, splits the stored path into folder and file
 * name, and converts the other columns. NeedsManualClosing then reads App_Help after loading.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.BO.LSSLIB
{
	class PELRORIO_Application_Info
	{
		internal string App_Id;
		internal string App_Name;
		internal string App_Path;
		internal string App_Help;
		internal DateTime Registeration_Date;
		internal string Created_By;
		internal string App_Version;
		/// <summary>
		/// Kept as the string returned by ExtractDate after decryption, not as a DateTime.
		/// </summary>
		internal string App_Expiry_Date;
		internal int App_Warning_Days;
		internal int App_Max_Copies;
		internal string App_Password;
		internal string App_Misc1;
		internal string App_Misc2;
		internal int App_No;
		internal string App_DNET_Version;
		internal bool Allow_App_Access;
		internal int App_Menu_Order;
		/// <summary>
		/// Defaults to true in the parameterless constructor; the database value replaces it only
		/// when it parses as a boolean.
		/// </summary>
		private bool _Allow_App_Menu_Access;
		internal string App_MenuHeader_Caption;

		/// <summary>
		/// If no row matches I_appID, App_Id stays empty rather than taking the passed ID.
		/// </summary>
		internal PELRORIO_Application_Info(string ApplicationID) : this()
		{
			DB_SetApplicationDetails(ApplicationID);
        }

        internal PELRORIO_Application_Info() {
                                            App_Id = "";
                                            App_Name = "";
                                            App_Path = "";
                                            App_Help = "";
                                            Created_By = "";
                                            App_Version = "";
                                            App_Expiry_Date = "";
                                            App_Warning_Days = 0;
                                            App_Max_Copies = 0;
                                            App_Password = "";
                                            App_Misc1 = "";
                                            App_Misc2 = "";
                                            App_No = 0;
                                            App_DNET_Version = "";
                                            App_MenuHeader_Caption = string.Empty;
                                            Allow_App_Menu_Access = true;
        }
        internal bool Allow_App_Menu_Access
        {
            get
            {
                return _Allow_App_Menu_Access;
            }

            set
            {
                _Allow_App_Menu_Access = value;
            }
        }

        internal bool NeedsManualClosing()
        {
            // Matches regardless of surrounding spaces or letter case, so " dnc_lss " also returns
            // true.
            return App_Help.Trim().ToUpper() == "DNC_LSS";
        }

        /// <summary>
        /// Reads only DT.Rows[0]; further rows with the same App_Id are ignored.
        /// </summary>
        private void DB_SetApplicationDetails(string I_appID)
        {
            string V_DecryptDate;
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess m_oDBTrans = null;
            DataTable DT = null;
            PelroRio.SVCLib.Core.Cryptography.PELRORIO_ENCRYPT_DECRYPT m_oCrypt = null;
            List<IDbDataParameter> parameters = null;

            try
            {
                m_oDBTrans = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                parameters = new List<IDbDataParameter>();
                parameters.Add(m_oDBTrans.GetINParameter("@App_Id", I_appID, DbType.String));
                // The ID is bound as a parameter rather than joined into the SQL text; the NOLOCK
                // hint makes SQL Server read without taking shared locks.
                DT = m_oDBTrans.GetDataTable("SELECT * FROM Registeration WITH(NOLOCK) where App_Id = @App_Id", parameters.ToArray());

                m_oCrypt = new PelroRio.SVCLib.Core.Cryptography.PELRORIO_ENCRYPT_DECRYPT();
                if (!(DT == null) && DT.Rows.Count > 0)
                {
                    // The stored expiry column is decrypted first; ExtractDate then takes that
                    // plain text and the requested ID to produce App_Expiry_Date.
                    V_DecryptDate = m_oCrypt.Decrypt(Conversions.ToString(DT.Rows[0]["App_Expiry_Date"]));
                    // The trimmed ID is stored, not the untrimmed argument used in the query.
                    App_Id = Strings.Trim(I_appID);
                    App_Expiry_Date = m_oCrypt.ExtractDate(V_DecryptDate, I_appID);
                    App_Warning_Days = Conversions.ToInteger(PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(DT.Rows[0], "App_Warning_Days"));
                    App_Password = PelroRio.NDLib.Core.Com.Core_String.RemoveEscapeCharacter(Conversions.ToString(DT.Rows[0]["App_Password"]));
                    // Reversing the path makes InStr give the last backslash's distance from the
                    // end; for "C:\Apps\Tool.exe" (length 16) it is 9, so the folder is the first
                    // 16 - 9 = 7 characters, "C:\Apps". With no backslash InStr gives 0 and the
                    // whole value becomes the folder.
                    App_Path = Strings.Mid(Conversions.ToString(DT.Rows[0]["App_Path"]), 1, Strings.Len(RuntimeHelpers.GetObjectValue(DT.Rows[0]["App_Path"])) - Strings.InStr(1, Strings.StrReverse(Conversions.ToString(DT.Rows[0]["App_Path"])), @"\"));
                    // Starts two characters past the folder length, skipping the backslash: 16 - 9
                    // + 2 = 9 gives "Tool.exe". Without a backslash the start passes the end and
                    // Mid returns an empty name.
                    App_Name = Strings.Mid(Conversions.ToString(DT.Rows[0]["App_Path"]), Strings.Len(RuntimeHelpers.GetObjectValue(DT.Rows[0]["App_Path"])) - Strings.InStr(1, Strings.StrReverse(Conversions.ToString(DT.Rows[0]["App_Path"])), @"\") + 2, Strings.Len(RuntimeHelpers.GetObjectValue(DT.Rows[0]["App_Path"])));
                    App_Misc1 = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(DT.Rows[0], "App_Misc1");
                    App_DNET_Version = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(DT.Rows[0], "App_DnetVersion");
                    App_Version = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(DT.Rows[0], "App_Version");
                    App_Help = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(DT.Rows[0], "App_Help");
                    Registeration_Date = Conversions.ToDate(PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(DT.Rows[0], "Registeration_Date"));
                    Created_By = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(DT.Rows[0], "Created_By");
                    App_Max_Copies = Conversions.ToInteger(PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(DT.Rows[0], "App_Max_Copies"));
                    App_Misc2 = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(DT.Rows[0], "App_Misc2");
                    App_No = Conversions.ToInteger(PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(DT.Rows[0], "App_No"));
                    // Conversions throw when a column value cannot be converted; the catch below
                    // rethrows, so the constructor fails.
                    Allow_App_Access = Conversions.ToBoolean(PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(DT.Rows[0], "Allow_App_Access"));
                    App_Menu_Order = Conversions.ToInteger(PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(DT.Rows[0], "App_Menu_Order"));
                    App_MenuHeader_Caption = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(DT.Rows[0], "App_MenuHeader_Caption");
					string relevantValue = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(DT.Rows[0], "Allow_App_Menu_Access");
					bool allowMenuAccess = this.Allow_App_Menu_Access;
					// The out variable is only copied back when parsing succeeds, so values other
					// than "True" or "False" keep the current setting.
					if (bool.TryParse(relevantValue, out allowMenuAccess))
						this.Allow_App_Menu_Access = allowMenuAccess;
				}
            }
            catch (Exception exception1)
            {
                // Records the error for the Visual Basic runtime, then the bare throw rethrows it
                // with its original stack trace.
                ProjectData.SetProjectError(exception1);
                Exception exception = exception1;
                throw;
            }
            finally
            {
                parameters = null;
                m_oCrypt = null;
                DT = null;
            }
        }
    }
}
