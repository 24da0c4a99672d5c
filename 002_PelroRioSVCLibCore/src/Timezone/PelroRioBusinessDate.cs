/*
 * Reads and rolls over an entity's business date kept in PelroRio_Trade_Date, choosing per entity
 * through PelroRioTimezoneSettings between plain server time, stored procedures or inline SQL.
 * Every GetBusinessDate overload ends in the four-argument version. That version returns the
 * server date when the timezone feature is off and calls USP_GetEntityBusinessDate when the
 * stored-procedure flag is set. Otherwise it reads the stored date and shifts server time by the
 * entity's offset. SetBusinessDate follows the same three-way choice, ending in
 * USP_Rollover_BusinessDate or in inline insert/update SQL with an audit-log row and an optional
 * copy to Fx_Trade_Date. A method that opens its own accessor owns the transaction; with a
 * caller's accessor, commit and rollback are left to the caller.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.SVCLib.Core.Timezone
{
	public class PelroRioBusinessDate
	{
		/// <summary>
		/// Shared instance that lets the static methods call the private instance helpers; the
		/// class has no fields, so it carries no state between calls.
		/// </summary>
		private static PelroRio.SVCLib.Core.Timezone.PelroRioBusinessDate _instance = new PelroRioBusinessDate();

		public PelroRioBusinessDate()
		{
		}


		/// <summary>
		/// Builds an INSERT ... SELECT that copies the entity's current PelroRio_Trade_Date row
		/// into PelroRio_Trade_Date_Log, with five audit columns in front. The row is read when the
		/// statement runs, not when it is built, so it must execute after the insert or update to
		/// log the new values. The flag is written as given ("I" or "U" from the callers here), and
		/// the user name is escaped with gFixSQLString.
		/// </summary>
		private string get_AuditTrail_SQL(string I_strIUDFlag, string I_strApUser, string I_strEntityId)
		{
			string get_AuditTrail_SQL = default;

		
			string strSQL = "";
			strSQL = strSQL + " INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date_Log " + DB_Com_Methods.WRLC();
			strSQL += "( ";
			strSQL += " FTD_AuditId,";
			strSQL += " FTD_SequenceID,";
			strSQL += " FTD_ActionDoneAt,";
			strSQL += " FTD_ActionDoneBy,";
			strSQL += " FTD_IUDType,";

			strSQL += " FTD_ID,";
			strSQL += " FTD_Product_ID,";
			strSQL += " FTD_Entity_ID,";
			strSQL += " FTD_Sub_Entity_ID,";
			strSQL += " FTD_UnverifiedTransaction_Date,";
			strSQL += " FTD_Transaction_Date,";
			strSQL += " FTD_Previous_Date,";
			strSQL += " FTD_Remark,";
			strSQL += " FTD_Verified_Remark,";

			strSQL += " FTD_ActiveYN,";
			strSQL += " FTD_VerifiedYN,";
			strSQL += " FTD_Created_By,";
			strSQL += " FTD_Created_At,";
			strSQL += " FTD_Updated_By,";
			strSQL += " FTD_Updated_At,";
			strSQL += " FTD_Verified_By,";
			strSQL += " FTD_Verified_At";

			strSQL += ") ";

			// The audit id is computed inside the same statement as the highest existing id plus
			// one, or 1 for an empty log; for example, a highest id of 41 gives 42.
			strSQL += " SELECT (SELECT CASE WHEN MAX(FTD_AuditID) IS NULL THEN 1 ELSE MAX(FTD_AuditID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date_Log " + DB_Com_Methods.WNLC() + ") Audit_ID,";
			strSQL = strSQL + " '' as FTD_Sequence_ID,getdate(),'" + Core_String.gFixSQLString(I_strApUser) + "','" + I_strIUDFlag + "',";

			// The five audit columns are followed by "*" from the trade-date row. This only lines
			// up while the column order of PelroRio_Trade_Date matches the FTD_ID..FTD_Verified_At
			// list above.
			strSQL = strSQL + " * FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date WITH(NOLOCK)";
			strSQL = strSQL + "  WHERE FTD_Entity_ID='" + I_strEntityId + "'";

			get_AuditTrail_SQL = strSQL;
			
			return get_AuditTrail_SQL;
		}


		/// <summary>
		/// Returns the stored transaction date and the entity's local time, which is database
		/// server time shifted by the active offset in Entity_TimeZone_Master. With no trade-date
		/// row the business date becomes "". With no active offset row O_strLocalDateTime is left
		/// as the caller passed it. The method returns Db_Successful whenever no exception occurs.
		/// Any failure is rethrown with the method name as a prefix.
		/// </summary>
		private Database_Transaction_Response DB_Get_BusinessDate_UseOffSet(long I_lngEntityId, ref string O_strBusinessDate, ref string O_strLocalDateTime, IFINIQDBAccess I_ObjDBCon = null)
		{
			Database_Transaction_Response DB_Get_BusinessDate_UseOffSet = default;

			
			string strSQL = "";
			DataTable objDataTable = default;
			string strSplit = default;
			int intHrs = default, intMinutes = default;
			long lngMinutes = default;
			int intQuotient = default;
			string strrDateTime = "";
			try
			{
				if ((I_ObjDBCon == null))
				{
					I_ObjDBCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}

				// The table name here is not prefixed with a database, so it resolves in whatever
				// database the accessor points to; a new accessor is opened on the common
				// database.
				strSQL = "SELECT FTD_Transaction_Date FROM PelroRio_Trade_Date " + DB_Com_Methods.WNLC();
				strSQL = strSQL + " WHERE FTD_Entity_ID ='" + Conversions.ToString(I_lngEntityId) + "'";
				objDataTable = I_ObjDBCon.GetDataTable(strSQL);

				O_strBusinessDate = "";

				if (((objDataTable != null) && objDataTable.Rows.Count > 0))
				{
					O_strBusinessDate = DB_Com_Methods.Get_Record_Value(objDataTable.Rows[0], "FTD_Transaction_Date");
				}

				// Server time is taken from the database rather than the application host, so
				// every caller shifts the same clock.
				strSQL = "SELECT getDate() AS ServerDate";

				objDataTable = I_ObjDBCon.GetDataTable(strSQL);

				if (((objDataTable != null) && objDataTable.Rows.Count > 0))
				{
					strrDateTime = Core_Date.PelroRioDateTime(Conversions.ToDate(DB_Com_Methods.Get_Record_Value(objDataTable.Rows[0], "ServerDate")));
				}

				strSQL = "";

				strSQL = "Select ETM_Offset_TimeHr from Entity_TimeZone_Master " + DB_Com_Methods.WNLC();
				strSQL = strSQL + " WHERE ETM_EntityID = " + Conversions.ToString(I_lngEntityId);
				strSQL += " and ETM_Active_YN = 'Y'";

				objDataTable = I_ObjDBCon.GetDataTable(strSQL);

				if (((objDataTable != null) && objDataTable.Rows.Count > 0))
				{

					strSplit = DB_Com_Methods.Get_Record_Value(objDataTable.Rows[0], "ETM_Offset_TimeHr");

					// The offset text is expected to carry hours in its leading characters (three
					// with a minus sign, two without) and minutes in its last two. For example,
					// "05:30" gives 5 hours and 30 minutes, and "-05:30" gives -5 hours and 30
					// minutes.
					if (Conversion.Val(strSplit) < 0d)
					{
						intHrs = checked((int) Math.Round(Conversion.Val(Strings.Left(strSplit, 3))));
					}
					else
					{
						intHrs = checked((int) Math.Round(Conversion.Val(Strings.Left(strSplit, 2))));
					}


					// The sign comes from the hours alone and is applied to the whole total, so
					// minutes always move in the same direction as the hours.
					if (intHrs < 0)
					{
						intQuotient = -1;
					}
					else
					{
						intQuotient = 1;
					}

					intMinutes = checked((int) Math.Round(Conversion.Val(Strings.Right(strSplit, 2))));

					// Worked example: "05:30" gives (5*60+30)*1 = 330 minutes, and "-05:30" gives
					// (5*60+30)*-1 = -330. Checked arithmetic throws on overflow, and the catch
					// below wraps it.
					lngMinutes = checked((Math.Abs(intHrs) * 60 + intMinutes) * intQuotient);

					strSQL = "";

					// The shift is done by the database's DateAdd in minutes ("n"), applied to the
					// formatted server time read above.
					strSQL = "SELECT DateAdd(n," + Conversions.ToString(lngMinutes) + ",'" + strrDateTime + "') as OffSetTime";

					objDataTable = I_ObjDBCon.GetDataTable(strSQL);


					if (((objDataTable != null) && objDataTable.Rows.Count > 0))
					{
						O_strLocalDateTime = Core_Date.PelroRioDateTime(Conversions.ToDate(DB_Com_Methods.Get_Record_Value(objDataTable.Rows[0], "OffSetTime")));
					}
					else
					{
						O_strLocalDateTime = "";
					}
				}

				DB_Get_BusinessDate_UseOffSet = Database_Transaction_Response.Db_Successful;
				I_ObjDBCon = null;

			}
			catch (Exception excep)
			{
				ProjectData.SetProjectError(excep);
				Exception ex = excep;
				throw new Exception("DB_Get_BusinessDate_UseOffSet():" + ex.Message, ex);

			}


			return DB_Get_BusinessDate_UseOffSet;
		}



		/// <summary>
		/// Writes the trade-date row for the entity in i_udtPelroRio_Trade_Date.FTD_Entity_ID by
		/// mode, updating when a row exists and inserting otherwise. The main statement runs first,
		/// then the optional Fx_Trade_Date copy, then the audit insert. The result is Db_Successful
		/// only when every executed statement returns true. A mode that produces no SQL throws
		/// "Blank SQL string"; BZDTVY without an existing row throws "No record to verify". The
		/// transaction is begun, committed and rolled back here only when this method opened the
		/// accessor.
		/// </summary>
		private Database_Transaction_Response DB_InsertUpdate_PelroRio_Trade_Date(string I_strMode, PelroRio_Trade_Date i_udtPelroRio_Trade_Date, long HomeEntityID, IFINIQDBAccess I_objDB = null)
		{
			Database_Transaction_Response DB_InsertUpdate_PelroRio_Trade_Date = default;
			DataTable objDataTable = default;
			string strSQL = "";
			string strSQL_DCD = "";
			string strSQLAudit = "";
			bool DBCreated = default;
			PelroRioTimezoneSettings objPelroRioTimezone = default;
			try
			{
				strSQLAudit = "";

				if ((I_objDB != null))
				{
					DBCreated = false;
				}
				else
				{
					I_objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
					DBCreated = true;
				}


				//Decide whether to perform an insert or Update
				objDataTable = I_objDB.GetDataTable("SELECT FTD_Transaction_Date FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date WITH(NOLOCK) WHERE FTD_Entity_ID='" + Conversions.ToString(i_udtPelroRio_Trade_Date.FTD_Entity_ID) + "'");
				// Timezone settings are loaded for the record's entity;
				// AutoVerifyBusinessDateRollover is compared to "Y" with a binary, case-sensitive
				// comparison throughout.
				objPelroRioTimezone = new PelroRioTimezoneSettings(i_udtPelroRio_Trade_Date.FTD_Entity_ID);

				if (((objDataTable != null) && objDataTable.Rows.Count > 0))
				{
					objDataTable = null;
					//record exists..Go for an update
					switch (I_strMode ?? "")
					{
						case @"BZDTMT":
						case @"BZDTMS":
							{
								// BZDTMS steps the date by one day from the stored value, ignoring
								// the date on the record. The old transaction date moves to
								// FTD_Previous_date. Both the transaction and unverified dates get
								// the next day formatted by style 106, with spaces turned into
								// hyphens (day, month abbreviation and year).
								if ((I_strMode ?? "") == ("BZDTMS" ?? ""))
								{
									strSQL = "";

									strSQL = strSQL + " UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date WITH(ROWLOCK)";
									strSQL += " SET FTD_Previous_date= FTD_Transaction_date,";
									strSQL += " FTD_Transaction_date=replace(convert(varchar(11), DATEADD(day,1,FTD_transaction_Date), 106), ' ', '-')";
									strSQL += " ,FTD_UnverifiedTransaction_Date=replace(convert(varchar(11), DATEADD(day,1,FTD_transaction_Date), 106), ' ', '-')\r\n";
									strSQL += " ,FTD_Remark=" + "'NON GUI'";
									strSQL += " ,FTD_ActiveYN='Y'";
									strSQL = strSQL + " ,FTD_Updated_By='" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Updated_By) + "'";
									strSQL += " ,FTD_Updated_At=getdate()";

								}
								else if ((I_strMode ?? "") == ("BZDTMT" ?? ""))
								{
									strSQL = "";
								
									strSQL = strSQL + " UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date WITH(ROWLOCK)";
									
									// For BZDTMT with auto-verify, the given date becomes the
									// transaction date at once. Without auto-verify it is parked
									// in FTD_UnverifiedTransaction_Date until a BZDTVY call
									// promotes it.
									if (Operators.CompareString(objPelroRioTimezone.AutoVerifyBusinessDateRollover, "Y", false) == 0)
									{
										strSQL += " SET FTD_Previous_date= FTD_Transaction_date,";
										strSQL = strSQL + " FTD_Transaction_date='" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Transaction_Date) + "',";
									}
									else
									{
										strSQL = strSQL + " SET FTD_UnverifiedTransaction_Date='" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Transaction_Date) + "',";
									}

									strSQL = strSQL + " FTD_Remark='" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Remark) + "',";
									strSQL += " FTD_ActiveYN='Y',";
									strSQL = strSQL + " FTD_Updated_By='" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Updated_By) + "',";
									strSQL += " FTD_Updated_At=getdate()";

								}

								// Shared tail for both BZDTMT and BZDTMS. Auto-verify stamps the
								// row as verified by the updating user; otherwise the verified
								// flag is reset to 'N' and the verifier fields are cleared, so a
								// fresh verification is needed.
								if (Operators.CompareString(objPelroRioTimezone.AutoVerifyBusinessDateRollover, "Y", false) == 0)
								{
									strSQL += " ,FTD_VerifiedYN= 'Y'";
									strSQL += ",FTD_Verified_Remark='Autoverified',";
									strSQL = strSQL + " FTD_Verified_By='" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Updated_By) + "',";
									strSQL += " FTD_Verified_At=getdate()";
								}
								else
								{
									strSQL += " ,FTD_VerifiedYN= 'N',";
									strSQL += " FTD_Verified_Remark='',";
									strSQL += " FTD_Verified_By='',";
									strSQL += " FTD_Verified_At=NULL";
								}

								strSQL = strSQL + " WHERE FTD_Entity_ID='" + Conversions.ToString(i_udtPelroRio_Trade_Date.FTD_Entity_ID) + "'";
							}

							break;
						// Verification promotes the parked unverified date to the transaction date
						// and keeps the old one as the previous date. The verified flag is written
						// from the record, so the caller's FTD_VerifiedYN decides the stored
						// value.
						case @"BZDTVY":
							{
								strSQL = "";
							
								strSQL = strSQL + " UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date WITH(ROWLOCK)";
								strSQL = strSQL + " SET FTD_VerifiedYN = '" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_VerifiedYN) + "',";
								strSQL += " FTD_Previous_date = FTD_Transaction_date,";
								strSQL += " FTD_Transaction_date = FTD_UnverifiedTransaction_Date,";
								strSQL = strSQL + " FTD_Verified_Remark='" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Verifed_Remark) + "',";
								strSQL = strSQL + " FTD_Verified_By='" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Updated_By) + "',";
								strSQL += " FTD_Verified_At=getdate()";
								strSQL = strSQL + " WHERE FTD_Entity_ID='" + Conversions.ToString(i_udtPelroRio_Trade_Date.FTD_Entity_ID) + "'";
							}

							break;
						default:

							break;

					}


					// The secondary copy is needed only when a verified transaction date actually
					// changed. That is an auto-verified BZDTMT or BZDTMS, or a BZDTVY.
					if ((Operators.CompareString(objPelroRioTimezone.AutoVerifyBusinessDateRollover, "Y", false) == 0 & (Operators.CompareString(I_strMode, "BZDTMT", false) == 0 || Operators.CompareString(I_strMode, "BZDTMS", false) == 0)) || Operators.CompareString(I_strMode, "BZDTVY", false) == 0)
					{
						// The copy is built only when the Fx_Trade_Date table exists in the DCD
						// database and the entity is the home entity. It runs on the same accessor
						// as the main update and reads PelroRio_Trade_Date afterwards, so it picks
						// up the dates just written.
						if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).IsTableExists("Fx_Trade_Date"))
						{
							if (HomeEntityID == i_udtPelroRio_Trade_Date.FTD_Entity_ID)
							{

								strSQL_DCD += "UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..Fx_Trade_Date " + DB_Com_Methods.WRLC();
								strSQL_DCD += " SET Transaction_Date = FTD.FTD_Transaction_Date, ";
								strSQL_DCD += " Previous_Date = FTD.FTD_Previous_Date, ";
								strSQL_DCD += " Updated_At = GetDate(), ";
								strSQL_DCD = strSQL_DCD + " Updated_By = '" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Updated_By) + "'";
								strSQL_DCD = strSQL_DCD + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date As FTD " + DB_Com_Methods.WNLC();
								strSQL_DCD = strSQL_DCD + " WHERE FTD.FTD_Entity_ID = " + Conversions.ToString(i_udtPelroRio_Trade_Date.FTD_Entity_ID);
							}
						}
						else
						{
							strSQL_DCD = "";
						}
					}
					else
					{
						strSQL_DCD = "";
					}
					// The update path always builds an audit statement, so in this path an empty
					// strSQL alone decides the blank-SQL exception.
					strSQLAudit = get_AuditTrail_SQL("U", i_udtPelroRio_Trade_Date.FTD_Updated_By, Conversions.ToString(i_udtPelroRio_Trade_Date.FTD_Entity_ID));
				}
				else
				{
					switch (I_strMode ?? "")
					{
						case @"BZDTMT":
							strSQL = "";

							// On insert, auto-verify fills both date columns with the given date
							// and marks the row verified. Otherwise FTD_Transaction_date is NULL,
							// and the given date sits only in the unverified column with the
							// verified flag 'N'.
							if (Operators.CompareString(objPelroRioTimezone.AutoVerifyBusinessDateRollover, "Y", false) == 0)
							{
								strSQL = strSQL + " INSERT INTO  " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date " + DB_Com_Methods.WRLC();
								strSQL += " (FTD_Transaction_date,FTD_UnverifiedTransaction_Date,FTD_Remark,FTD_ActiveYN,FTD_Created_By,FTD_Created_At,FTD_Updated_By, FTD_Updated_At,FTD_Entity_ID ";
								strSQL += " ,FTD_VerifiedYN";
								strSQL += " ,FTD_Verified_Remark";
								strSQL += " ,FTD_Verified_By";
								strSQL += " ,FTD_Verified_At";
								strSQL += " )";
								strSQL += " VALUES ";
								strSQL += " (";
								strSQL = strSQL + " '" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Transaction_Date) + "',";
								strSQL = strSQL + " '" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Transaction_Date) + "',";
								strSQL = strSQL + " '" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Remark) + "',";
								strSQL += " 'Y',";
								strSQL = strSQL + " '" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Updated_By) + "',";
								strSQL += " getdate(),";
								strSQL = strSQL + " '" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Updated_By) + "',";
								strSQL += " getdate()";
								strSQL = strSQL + ",'" + Conversions.ToString(i_udtPelroRio_Trade_Date.FTD_Entity_ID) + "'";
								strSQL += ",'Y'";
								strSQL += ",'Autoverified'";
								strSQL = strSQL + ",'" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Updated_By) + "'";
								strSQL += ",getdate()";
								strSQL += " )";
							}
							else
							{
								strSQL = strSQL + " INSERT INTO  " + PELRORIO_DBN.Instance().CommonDBName + "..PelroRio_Trade_Date " + DB_Com_Methods.WRLC();
								strSQL += " (FTD_Transaction_date,FTD_UnverifiedTransaction_Date,FTD_Remark,FTD_ActiveYN,FTD_Created_By,FTD_Created_At,FTD_Updated_By, FTD_Updated_At,FTD_Entity_ID ";
								strSQL += " ,FTD_VerifiedYN";
								strSQL += " ,FTD_Verified_Remark";
								strSQL += " ,FTD_Verified_By";
								strSQL += " ,FTD_Verified_At";
								strSQL += " )";
								strSQL += " VALUES ";
								strSQL += " (";
								strSQL += " NULL,";
								strSQL = strSQL + " '" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Transaction_Date) + "',";
								strSQL = strSQL + " '" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Remark) + "',";
								strSQL += " 'Y',";
								strSQL = strSQL + " '" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Updated_By) + "',";
								strSQL += " getdate(),";
								strSQL = strSQL + " '" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Updated_By) + "',";
								strSQL += " getdate()";
								strSQL = strSQL + ",'" + Conversions.ToString(i_udtPelroRio_Trade_Date.FTD_Entity_ID) + "'";
								strSQL += " ,'N'";
								strSQL += " ,''";
								strSQL += " ,''";
								strSQL += " ,NULL";
								strSQL += " )";
							}
							// Only the BZDTMT insert sets an audit statement, and strSQL_DCD stays
							// empty on every insert, so no Fx_Trade_Date copy follows a new row.
							strSQLAudit = get_AuditTrail_SQL("I", i_udtPelroRio_Trade_Date.FTD_Updated_By, Conversions.ToString(i_udtPelroRio_Trade_Date.FTD_Entity_ID));
							break;
						case @"BZDTVY":
							throw new Exception("No record to verify");
						default:

							break;

					}

				}

				// Both strings must be non-empty; an unknown mode, or BZDTMS with no existing row,
				// reaches the exception below.
				if (((Operators.CompareString(strSQL, "", false) != 0) & (Operators.CompareString(strSQLAudit, "", false) != 0)))
				{
					if (DBCreated == true)
					{
						I_objDB.BeginTransaction(OnErrorAction.DoNothing);
					}


					if (I_objDB.ExecuteSQL(strSQL) == true)
					{

						
						//Added for DCD Date Update
						if ((Operators.CompareString(strSQL_DCD, "", false) != 0))
						{
							// Because && short-circuits, the audit insert runs only after the
							// Fx_Trade_Date copy returned true; success is assigned only when both
							// do.
							if ((I_objDB.ExecuteSQL(strSQL_DCD) == true && (I_objDB.ExecuteSQL(strSQLAudit) == true)))
							{
								if (DBCreated == true)
								{
									I_objDB.CommitTransaction(OnErrorAction.DoNothing, true);
								}

								DB_InsertUpdate_PelroRio_Trade_Date = Database_Transaction_Response.Db_Successful;
							}
						}
						else
						{
							if ((I_objDB.ExecuteSQL(strSQLAudit) == true))
							{
								if (DBCreated == true)
								{
									I_objDB.CommitTransaction(OnErrorAction.DoNothing, true);
								}

								DB_InsertUpdate_PelroRio_Trade_Date = Database_Transaction_Response.Db_Successful;
							}
						}

					}
					else
					{
						if (DBCreated == true)
						{
							I_objDB.RollBackTransaction(true);
						}

						// A false result from the main statement is reported as DB_Unsuccessful,
						// after a rollback when this method owns the transaction.
						DB_InsertUpdate_PelroRio_Trade_Date = Database_Transaction_Response.DB_Unsuccessful;
					}
				}
				else
				{
					throw new Exception("Unable to insert/update. Blank SQL string");
				}
			}
			catch (Exception excep)
			{
				ProjectData.SetProjectError(excep);
				Exception ex = excep;
				throw new Exception("DB_InsertUpdate_PelroRio_Trade_Date()" + ex.Message, ex);
			}
			finally
			{
				objPelroRioTimezone = null;
			}

			return DB_InsertUpdate_PelroRio_Trade_Date;
		}



		/// <summary>
		/// Opens an accessor on the common database and delegates, so callers need not supply a
		/// connection.
		/// </summary>
		public static Database_Transaction_Response GetBusinessDate(long I_lngEntityId, ref string O_BusinessDate)
		{
			Database_Transaction_Response GetBusinessDate = default;

			
			IFINIQDBAccess objDB = null;
			try
			{
				objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				GetBusinessDate = PelroRioBusinessDate.GetBusinessDate(I_lngEntityId, ref O_BusinessDate, objDB);
			}
			catch (Exception excep)
			{
				ProjectData.SetProjectError(excep);
				Exception ex = excep;
				throw ex;
			}
			finally
			{
				objDB = null;
			}

			return GetBusinessDate;
		}


		/// <summary>
		/// Delegates to the four-argument overload and discards the local date-time it returns.
		/// </summary>
		public static Database_Transaction_Response GetBusinessDate(long I_lngEntityId, ref string O_BusinessDate, IFINIQDBAccess I_objDB)
		{

		
			Database_Transaction_Response GetBusinessDate = default;
			try
			{
				string strBusinessTime = "";
				GetBusinessDate = PelroRioBusinessDate.GetBusinessDate(I_lngEntityId, ref O_BusinessDate, ref strBusinessTime, I_objDB);
			}
			catch (Exception excep)
			{
				ProjectData.SetProjectError(excep);
				Exception ex = excep;
				throw new Exception("GetBusinessDate1():" + ex.Message, ex);

			}
			return GetBusinessDate;
		}


		/// <summary>
		/// Timezone off: the business date and local time are both taken from the database server's
		/// clock. Stored-procedure mode: the first row's first column is the business date and its
		/// second column the local time; no rows gives Db_No_Data with both outputs unchanged.
		/// Otherwise the offset helper is used. That helper as shown returns Db_Successful or
		/// throws, so the Db_Successful case is the one reached.
		/// </summary>
		public static Database_Transaction_Response GetBusinessDate(long I_lngEntityId, ref string O_BusinessDate, ref string O_strLocalDateTime, IFINIQDBAccess I_objDB)
		{
			Database_Transaction_Response GetBusinessDate = default;


			bool DBCreated = default;
			IDbDataParameter[] objPelroRioDbParameters = new IDbDataParameter[1];
			DataTable objDS = null;

			PelroRioTimezoneSettings objFinTimeZone = default;
			try
			{
				objDS = new DataTable();

				if ((I_objDB != null))
				{
					DBCreated = false;
				}
				else
				{
					I_objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
					DBCreated = true;
				}
				objFinTimeZone = new PelroRioTimezoneSettings(I_lngEntityId);

				if (objFinTimeZone.EnableTimeZone == false)
				{
					var dtDateTime = I_objDB.GetServerDateTime();
					O_BusinessDate = Core_Date.PelroRioDate(dtDateTime);
					O_strLocalDateTime = Core_Date.PelroRioDateTime(dtDateTime);
					GetBusinessDate = Database_Transaction_Response.Db_Successful;
					return GetBusinessDate;

				}
				if (objFinTimeZone.UseStoredProcedureForTimezone == true)
				{
					// The entity id is passed to the stored procedure as a string parameter.
					objPelroRioDbParameters[0] = I_objDB.GetINParameter("@EntityId", Conversions.ToString(I_lngEntityId), DbType.String);

					I_objDB.FillDataTableFromStProc(ref objDS, "USP_GetEntityBusinessDate", objPelroRioDbParameters);

					if (((objDS != null) && objDS.Rows.Count > 0))
					{
						O_BusinessDate = DB_Com_Methods.Get_Record_Value(objDS.Rows[0], 0);
						O_strLocalDateTime = DB_Com_Methods.Get_Record_Value(objDS.Rows[0], 1);
						GetBusinessDate = Database_Transaction_Response.Db_Successful;
						return GetBusinessDate;
					}

					GetBusinessDate = Database_Transaction_Response.Db_No_Data;

					return GetBusinessDate;
				}


				// The default branch only clears the local reference and leaves the result
				// unassigned.
				switch (_instance.DB_Get_BusinessDate_UseOffSet(I_lngEntityId, ref O_BusinessDate, ref O_strLocalDateTime, I_objDB))
				{
					case Database_Transaction_Response.Db_Successful:
						GetBusinessDate = Database_Transaction_Response.Db_Successful;
						break;

					case Database_Transaction_Response.Db_No_Data:
						GetBusinessDate = Database_Transaction_Response.Db_No_Data;
						break;
					default:

						I_objDB = null;
						break;
				}
			}
			catch (Exception excep)
			{
				ProjectData.SetProjectError(excep);
				Exception ex = excep;
				throw new Exception("GetBusinessDate():" + ex.Message, ex);

			}
			finally
			{
				objFinTimeZone = null;
				objPelroRioDbParameters = null;
				objDS = null;
				if (DBCreated)
				{
					I_objDB = null;
				}
			}

			return GetBusinessDate;
		}

		public static Database_Transaction_Response GetBusinessDate(long I_lngEntityId, ref string O_BusinessDate, ref string O_strLocalDateTime)
		{
			Database_Transaction_Response GetBusinessDate = default;
			IFINIQDBAccess objDB = null;
			try
			{
				objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				GetBusinessDate = PelroRioBusinessDate.GetBusinessDate(I_lngEntityId, ref O_BusinessDate, ref O_strLocalDateTime, objDB);
			}
			catch (Exception excep)
			{
				ProjectData.SetProjectError(excep);
				Exception ex = excep;
				throw ex;

			}
			finally
			{
				objDB = null;
			}

			return GetBusinessDate;
		}

		/// <summary>
		/// Applies a business-date action for an entity. With the timezone feature off it returns
		/// Db_Successful without writing, before any transaction begins. I_lngEntityId selects the
		/// settings and the stored-procedure argument. The inline path instead writes to the entity
		/// named in the record's FTD_Entity_ID and passes HomeEntityID on to decide the
		/// Fx_Trade_Date copy. A transaction is begun, committed and rolled back here only when
		/// this method opened the accessor.
		/// </summary>
		public static Database_Transaction_Response SetBusinessDate(long I_lngEntityId, long HomeEntityID, string I_strActionMode, PelroRio_Trade_Date i_udtPelroRio_Trade_Date, IFINIQDBAccess I_objDB = null)
		{
			Database_Transaction_Response SetBusinessDate = default;

			bool DBCreated = default;
			bool TranStarted = default;
			string strSQL = "";
			PelroRioTimezoneSettings objFinTimeZone = default;
			try
			{
				if ((I_objDB != null))
				{
					DBCreated = false;
				}
				else
				{
					I_objDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
					DBCreated = true;
				}

				objFinTimeZone = new PelroRioTimezoneSettings(I_lngEntityId);

				if (objFinTimeZone.EnableTimeZone == false)
				{
					SetBusinessDate = Database_Transaction_Response.Db_Successful;

					return SetBusinessDate;
				}

				if (DBCreated == true)
				{
					I_objDB.BeginTransaction(OnErrorAction.DoNothing);
					TranStarted = true;
				}

				if (objFinTimeZone.UseStoredProcedureForTimezone == true)
				{
					// Argument order for the procedure: entity id, date, user, remark, auto-verify
					// flag, verified flag, action mode. For example:
					// '12','<date>','<user>','<remark>','Y','N','BZDTMT'.
					strSQL = "EXEC USP_Rollover_BusinessDate '" + Conversions.ToString(I_lngEntityId) + "'," + "'" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Transaction_Date) + "'" + ",";

					// For BZDTVY the user and remark slots carry FTD_Verified_By and
					// FTD_Verifed_Remark; for other modes they carry FTD_Updated_By and
					// FTD_Remark.
					if (Operators.CompareString(I_strActionMode, "BZDTVY", false) == 0)
					{
						strSQL = strSQL + "'" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Verified_By) + "'" + "," + "'" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Verifed_Remark) + "'" + "," + "'" + Core_String.gFixSQLString(objFinTimeZone.AutoVerifyBusinessDateRollover) + "'" + ",";
					}
					else
					{
						strSQL = strSQL + "'" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Updated_By) + "'" + "," + "'" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_Remark) + "'" + "," + "'" + Core_String.gFixSQLString(objFinTimeZone.AutoVerifyBusinessDateRollover) + "'" + ",";
					}

					strSQL = strSQL + "'" + Core_String.gFixSQLString(i_udtPelroRio_Trade_Date.FTD_VerifiedYN) + "'" + "," + "'" + Core_String.gFixSQLString(I_strActionMode) + "'";
					// When the EXEC returns false, the result is DB_Unsuccessful and the
					// transaction opened above is rolled back here.
					if (I_objDB.ExecuteSQL(strSQL))
					{
						SetBusinessDate = Database_Transaction_Response.Db_Successful;
						if (DBCreated == true)
						{
							I_objDB.CommitTransaction(OnErrorAction.Commit, true);
						}

					}
					else
					{
						if (DBCreated == true)
						{
							I_objDB.RollBackTransaction(true);
						}

						SetBusinessDate = Database_Transaction_Response.DB_Unsuccessful;
					}

				}

				else
				{
					// The accessor passed here is never null, so the helper neither begins nor
					// ends a transaction; it joins the one opened above.
					Database_Transaction_Response L_udtBusinessDate = _instance.DB_InsertUpdate_PelroRio_Trade_Date(I_strActionMode, i_udtPelroRio_Trade_Date, HomeEntityID, I_objDB);

					if (L_udtBusinessDate == Database_Transaction_Response.Db_Successful)
					{
						if (DBCreated == true)
						{
							I_objDB.CommitTransaction(OnErrorAction.Commit, true);
						}

						SetBusinessDate = Database_Transaction_Response.Db_Successful;
					}
					else if (DBCreated == true)
					{
						I_objDB.RollBackTransaction(true);
					}
				}
				I_objDB = null;

			}
			catch (Exception excep)
			{
				ProjectData.SetProjectError(excep);
				Exception ex = excep;
				// TranStarted is set only when this method began the transaction, so a caller's
				// transaction is never rolled back here.
				if (TranStarted == true)
				{
					I_objDB.RollBackTransaction(true);
				}
				throw new Exception("SetBusinessDate():" + ex.Message, ex);
			}
			finally
			{
				objFinTimeZone = null;
			}

			return SetBusinessDate;
		}
	}
}
