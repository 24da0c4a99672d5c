/*
 * Reads currency-pair, asset and configuration lookups, and writes holiday audit rows and
 * date-lookup deletes, all through the shared oConn field. Each method creates oConn only if it is
 * still null and otherwise reuses whatever accessor an earlier call left there. Every table name
 * is qualified with the definition or common database name from PELRORIO_DBN, so each query names
 * its database whichever accessor oConn holds. Write methods open a transaction on oConn, run
 * parameterised statements and then commit or roll back. Methods that use the shared sql and
 * parameters fields replace them before building each statement.
 */
using System;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using System.Collections.Generic;
using PelroRio.Services.MarketServices.SpreadEngine.DataContract;
using PelroRio.Services.MarketServices.DataContract;
using Microsoft.VisualBasic;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
	partial class DB_PelroRioCalenderFunction
	{
		/// <summary>
		/// Returns ID and CODE of CrossDef rows whose TypeAsset is FX, F or C, sorted by Code. Any
		/// exception is swallowed and null is returned, including a failure while creating the
		/// accessor, because that step sits inside the try. Callers must therefore treat null as
		/// failure.
		/// </summary>
		public System.Data.DataTable FillCurrencyPairControl()
		{
			try
			{
				if (oConn == null)
					oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

				string strSQL = "";
				strSQL = "SELECT ID ,CODE FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WNLC();
				strSQL = strSQL + " WHERE TypeAsset in('FX','F','C') ORDER BY Code ASC";
				return oConn.GetDataTable(strSQL);
			}
			catch (System.Exception oExp)
			{
				return null;
			}
		}


		/// <summary>
		/// Reads the same CrossDef source as FillCurrencyPairControl but with no TypeAsset filter,
		/// and adds Activationflag and TypeAsset to the columns. As there, any exception yields
		/// null instead of being thrown.
		/// </summary>
		public System.Data.DataTable GetCurrencyPairs()
		{
			try
			{
				if (oConn == null)
					oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

				string strSQL = "";
				strSQL = "SELECT ID ,CODE ,Activationflag,TypeAsset FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WNLC();
				strSQL = strSQL + " ORDER BY Code ASC";
				return oConn.GetDataTable(strSQL);
			}
			catch (System.Exception oExp)
			{
				return null;
			}
		}

		/// <summary>
		/// Looks up the CheckSystemDefineCurrency setting and returns the whole table only when a
		/// row exists and its second column is not null. Otherwise it returns null. Unlike the
		/// currency-pair readers, a query failure is rethrown with the method name prefixed to the
		/// message.
		/// </summary>
		public DataTable Get_ChecksystemdefineCcy()
		{
			DataTable dt = null;
			sql = new StringBuilder();
			// Accessor creation sits outside the try, so a failure here propagates without the
			// method-name prefix. If oConn was already made for the definition database, it is
			// reused.
			if (oConn == null)
				oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
			try
			{
				sql.Append(" SELECT SETTING_NAME, SOLVEDVALUE, ENTITY_ID, DEFAULT_VALUE FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..VU_PELRORIO_CONFIGS WITH (NOLOCK)");
				// Upper is applied to the literal, so the setting name is compared in upper case.
				sql.Append(" WHERE Setting_NAME = Upper('CheckSystemDefineCurrency')");
				dt = oConn.GetDataTable(sql.ToString());
				if (dt.Rows.Count > 0)
				{
					// Index 1 is SOLVEDVALUE, the second column in the SELECT list.
					if (dt.Rows[0][1] != null)
						return dt;
					else
						return null;
				}
				else
					return null;
			}
			catch (Exception ex)
			{
				throw new Exception("Error occurred at Get_ChecksystemdefineCcy :" + ex.Message, ex);
			}
		}

		/// <summary>
		/// Returns the codes of AssetDef rows with ActivationFlag = 1, ordered by code, and returns
		/// null when there are none. The read runs inside a transaction on oConn.
		/// </summary>
		public DataTable DB_AssetCcy(int I_RMY_Entity_ID)
		{
			try
			{
				DataTable dt = new DataTable();
				dt.TableName = "RecData";
				if (oConn == null)
					oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				oConn.BeginTransaction(OnErrorAction.RollBack);
				sql = new StringBuilder();
				sql.Append("");
				sql.Append("SELECT Code as Code FROM ").Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef with(Nolock) Where ActivationFlag=1 ");
				sql.Append(" ORDER BY code");
				dt = oConn.GetDataTable(sql.ToString());
				if (dt.Rows.Count > 0)
				{
					// The commit sits only on the path where rows were found.
					oConn.CommitTransaction(OnErrorAction.RollBack, true);
					return dt;
				}
				else
					return null;
			}
			catch (System.Exception oExp)
			{
				// The transaction is rolled back, and a new exception built from the inner
				// exception's text is thrown.
				oConn.RollBackTransaction(true);
				throw new System.Exception(oExp.InnerException.ToString());
			}
		}

		/// <summary>
		/// Writes one HolidayCalendar_Log row for the holiday with this ID, inside one transaction.
		/// The row copies the holiday's currency, date, name, misc and type from holidaycalendar.
		/// It adds the change type, user, server time, host address, old/new flag and a per-holiday
		/// sequence number. Returns true after a commit and false after a rollback when the insert
		/// fails; other failures roll back and throw.
		/// </summary>
		public bool DB_Holiday_Import_AuditTrail(string CurrentHostIPAddress, string UserID, string strServerDate, string ID, string StrIUDType, string Old_New_Flag)
		{
			//Common Fields
			string strSeqID, str_AuditID;
			string strHolidayDate = "";
			System.Data.DataTable dtSeq;
			try
			{
				if (oConn == null)
					oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

				strSeqID = "";

				oConn.BeginTransaction(OnErrorAction.RollBack);

				if (StrIUDType == "D")
				{
					strHolidayDate = "O";
				}
				else if (StrIUDType == "I")
				{
					strHolidayDate = "N";
				}
				else if (StrIUDType == "U")
				{
					strHolidayDate = Old_New_Flag;
				}

				sql = new StringBuilder();
				parameters = new List<IDbDataParameter>();

				sql.Append("");
				// The next sequence number is one more than the largest sequenceID already logged
				// for this holiday. A maximum of 4 gives "5". A NULL maximum (nothing logged yet)
				// or a maximum of 0 gives "1".
				sql.Append(" SELECT MAX(sequenceID) as 'cnt' ");
				sql.Append(" from ").Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar_Log ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
				sql.Append(" where HolidayCal_ID = ").Append("@ID").Append(" ");
				parameters.Add(oConn.GetINParameter("@ID", ID, DbType.String));

				dtSeq = oConn.GetDataTable(sql.ToString(), parameters.ToArray());
				// If the query returns no rows, strSeqID stays empty and is written as ''.
				if (dtSeq.Rows.Count != 0)
				{
					if (dtSeq.Rows[0]["cnt"].ToString() != "")
					{
						if (Convert.ToInt64(dtSeq.Rows[0]["cnt"]) == 0)
							strSeqID = "1";
						else
							strSeqID = Convert.ToString(Convert.ToInt64(dtSeq.Rows[0]["cnt"]) + 1);
					}
					else
					{
						strSeqID = "1";
					}

				}
				//Getting Auditid
				str_AuditID = DB_Com_Methods.GetNextValue(oConn, "HolidayCalendar_Log", "AuditID").ToString();

				sql = new StringBuilder();
				parameters = new List<IDbDataParameter>();

				sql.Append("");
				sql.Append(" INSERT INTO ").Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar_Log ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC()).Append(" (AuditID,HolidayCal_ID, ");
				sql.Append(" HolidayCcy, HolidayDate, HolidayName, Misc, ");
				sql.Append(" HolidayType,IUDType , ");
				sql.Append(" AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,");
				sql.Append(" AuditIp, Old_New_Flag, SequenceId");
				sql.Append(" )  ");
				sql.Append(" Select  ");
				// AuditID and SequenceId are computed here and placed in the SQL as quoted
				// literals. The caller's values go in through parameters.
				sql.Append(" '").Append(str_AuditID).Append("', @ID, ");
				sql.Append(" HolidayCCy,Holidaydate, HolidayName , Misc,");
				sql.Append(" HolidayType,  @IUDType, ");
				sql.Append(" @AuditActionBy, @AuditActionAt ,'','','','','', ");
				sql.Append(" @AuditIp, @Old_New_Flag,'").Append(strSeqID).Append("'");
				// INSERT … SELECT takes the holiday's column values as they stand when this runs,
				// so the log records the row at that moment. If no holidaycalendar row has this
				// Id, the SELECT produces no row to insert.
				sql.Append(" FROM  ").Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName).Append(" ..holidaycalendar ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC()).Append("  WHERE Id =@ID").Append(""); ;
				parameters.Add(oConn.GetINParameter("@ID", ID ?? "", DbType.String));
				parameters.Add(oConn.GetINParameter("@IUDType", StrIUDType ?? "", DbType.String));
				parameters.Add(oConn.GetINParameter("@AuditActionBy", UserID ?? "", DbType.String));
				parameters.Add(oConn.GetINParameter("@AuditActionAt", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(Strings.Format(strServerDate, "dd-MMM-yyyy hh:mm:ss")), DbType.String));
				parameters.Add(oConn.GetINParameter("@AuditIp", CurrentHostIPAddress ?? "", DbType.String));
				parameters.Add(oConn.GetINParameter("@Old_New_Flag", strHolidayDate ?? "", DbType.String));

				// ExecuteSQL's result decides between commit and rollback. This is the only path
				// that returns false.
				if (oConn.ExecuteSQL(sql.ToString(), parameters.ToArray()))
				{
					oConn.CommitTransaction(OnErrorAction.RollBack, true);
				}
				else
				{
					oConn.RollBackTransaction(true);
					return false;
				}

				return true;
			}
			catch (System.Exception oExp)
			{
				oConn.RollBackTransaction(true);
				throw new System.Exception(oExp.InnerException.ToString());
			}
		}

		/// <summary>
		/// This Function is used to delete the  the data in Date_LookUp
		/// </summary>
		/// <param name="structDB"></param>
		/// <param name="CurrentHostIPAddress"></param>
		/// <returns>boolean</returns>
		/// <remarks></remarks>
		public bool DB_Delete_DateLookUp(string CurrentHostIPAddress, DC_InsetUpdateDateLookup[] structDB)
		{
			//'Creating flags
			bool unDone = false;
			string str_List = null;
			bool blnNoRecExist = false; //flags to check the existence of any records
			// Common Fields	
			string strDLID = null;
			string strEntityID = null;
			string strPairType = null;
			string strPairCode = null;
			string strTransactionDate = null;
			string strTransactionDay = null;
			string strTenorCode = null;
			string strAtivationYn = null;
			string strNegateYn = null;
			string strReverseYn = null;
			string strSpotDate = null;
			string strDepositeDate = null;
			string strFixingDate = null;
			string strMaturityDate = null;
			string strMisc1 = "";
			string strMisc2 = null;
			string strReversePair = "";

			//Audit TRail
			string strUPDBy = "";
			string strUPDAt = "";
			int iLoop = 0;

			try
			{
				if (oConn == null)
					oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				iLoop = 0;
				// Each element is prepared, audited and deleted in its own transaction, so an
				// earlier element's committed delete stays even if a later element fails. The
				// result is set true when a delete runs and its audit succeeded, and false when a
				// delete fails. It therefore reflects the latest such element, and an empty array
				// returns false.
				for (; iLoop <= structDB.Length - 1; iLoop++)
				{
					// DL_ID and Entity_ID fall back to "0" when they hold DBNull. Most other
					// fields become "" when their text is empty.
					if (!Information.IsDBNull((structDB[iLoop].DL_ID)))
					{
						strDLID = structDB[iLoop].DL_ID.ToString();
					}
					else
					{
						strDLID = Convert.ToString(0);
					}
					if (!Information.IsDBNull((structDB[iLoop].Entity_ID)))
					{
						strEntityID = structDB[iLoop].Entity_ID.ToString();
					}
					else
					{
						strEntityID = Convert.ToString(0);
					}

					if (string.IsNullOrEmpty(structDB[iLoop].Pair_Type.ToString()))
					{
						strPairType = Convert.ToString("");
					}
					else
					{
						strPairType = structDB[iLoop].Pair_Type.ToString();
					}
					if (string.IsNullOrEmpty(structDB[iLoop].Pair_Code.ToString()))
					{

						strPairCode = Convert.ToString("");
					}
					else
					{
						strPairCode = structDB[iLoop].Pair_Code.ToString();
					}
					if (string.IsNullOrEmpty(structDB[iLoop].Transaction_Date.ToString()))
					{
						strTransactionDate = Convert.ToString("");
					}
					else
					{
						strTransactionDate = structDB[iLoop].Transaction_Date.ToString();
					}

					if (!string.IsNullOrEmpty(structDB[iLoop].Transaction_Day.ToString()))
					{
						structDB[iLoop].Transaction_Day.ToString();
					}

					if (string.IsNullOrEmpty(structDB[iLoop].Tenor_Code.ToString()))
					{
						strTenorCode = Convert.ToString("");
					}
					else
					{
						strTenorCode = structDB[iLoop].Tenor_Code.ToString();
					}
					if (string.IsNullOrEmpty(structDB[iLoop].Value_Days.ToString()))
					{
						strMisc1 = Convert.ToString("");
					}
					else
					{
						strMisc1 = structDB[iLoop].Value_Days.ToString();
					}
					if (string.IsNullOrEmpty(structDB[iLoop].Active_YN.ToString()))
					{
						strAtivationYn = Convert.ToString("");
					}
					else
					{
						strAtivationYn = structDB[iLoop].Active_YN.ToString();
					}
					if (string.IsNullOrEmpty(structDB[iLoop].Negate_YN.ToString()))
					{
						strNegateYn = Convert.ToString("");
					}
					else
					{
						strNegateYn = structDB[iLoop].Negate_YN.ToString();
					}
					if (string.IsNullOrEmpty(structDB[iLoop].Reverse_YN.ToString()))
					{
						strReverseYn = Convert.ToString("");
					}
					else
					{
						strReverseYn = structDB[iLoop].Reverse_YN.ToString();
					}
					if (string.IsNullOrEmpty(structDB[iLoop].Reverse_YN.ToString()))
					{
						strReverseYn = Convert.ToString("");
					}
					else
					{
						strReverseYn = structDB[iLoop].Reverse_YN.ToString();
					}
					// When Reverse_YN is Y and no reverse pair is supplied, the pair code is
					// trimmed and its first and last three characters are swapped. For example,
					// "EUR - USD" gives "USD - EUR". strMisc2 briefly holds the first three
					// characters and is overwritten from Misc2 further down.
					if (strReverseYn.ToUpper() == "Y")
					{
						if (string.IsNullOrEmpty(structDB[iLoop].Reverse_Pair.ToString()))
						{
							if (Strings.Len(strPairCode) > 0)
							{
								strMisc2 = Strings.Left(Strings.Trim(strPairCode), 3);
								strReversePair = Strings.Right(Strings.Trim(strPairCode), 3) + " - " + strMisc2;
							}

						}
						else
						{
							strReversePair = structDB[iLoop].Reverse_Pair.ToString();
						}
					}
					else
					{
						strReversePair = structDB[iLoop].Reverse_Pair.ToString();
					}
					if (string.IsNullOrEmpty(structDB[iLoop].Spot_Date.ToString()))
					{
						strSpotDate = Convert.ToString("");
					}
					else
					{
						strSpotDate = structDB[iLoop].Spot_Date.ToString();
					}
					if (string.IsNullOrEmpty(structDB[iLoop].Deposit_Date.ToString()))
					{
						strDepositeDate = Convert.ToString("");
					}
					else
					{
						strDepositeDate = structDB[iLoop].Deposit_Date.ToString();
					}
					if (string.IsNullOrEmpty(structDB[iLoop].Fixing_Date.ToString()))
					{
						strFixingDate = Convert.ToString("");
					}
					else
					{
						strFixingDate = structDB[iLoop].Fixing_Date.ToString();
					}

					if (string.IsNullOrEmpty(structDB[iLoop].Maturity_Date.ToString()))
					{
						strMaturityDate = Convert.ToString("");
					}
					else
					{
						strMaturityDate = structDB[iLoop].Maturity_Date.ToString();
					}

					if (string.IsNullOrEmpty(structDB[iLoop].Misc2.ToString()))
					{
						strMisc2 = Convert.ToString("");
					}
					else
					{
						strMisc2 = structDB[iLoop].Misc2.ToString();
					}

					if (string.IsNullOrEmpty(structDB[iLoop].Updated_By.ToString()))
					{
						strUPDBy = Convert.ToString("");
					}
					else
					{
						strUPDBy = structDB[iLoop].Updated_By.ToString();
					}
					if (string.IsNullOrEmpty(structDB[iLoop].Updated_At.ToString()))
					{
						strUPDAt = Convert.ToString("");
					}
					else
					{
						strUPDAt = structDB[iLoop].Updated_At.ToString();
					}
					// The transaction opens only after all values are prepared, so the audit
					// insert and the delete below share it.
					oConn.BeginTransaction(OnErrorAction.RollBack);

					str_List = "";

					parameters = new List<IDbDataParameter>();

					//Template for deleting the data in Date_lookup table
					str_List = " Delete from " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Date_LookUp " + DB_Com_Methods.WRLC();
					str_List += " WHERE ";
					str_List += "  Pair_Type =@strPairType  and Pair_Code =@strPairCode";
					str_List += "  AND";
					str_List += "  Transaction_Date = convert(date,@strTransactionDate)";
					str_List += "  AND ";
					str_List += "  Tenor_Code =@strTenorCode";
					str_List += "  AND ";
					str_List += "  Misc1 =@strMisc1";
					str_List += "  and ";
					// Trimming the literal "@strEntityID" leaves the name unchanged, so
					// DL_Entity_ID is compared with the bound parameter like the other columns.
					str_List += "  DL_Entity_ID = " + Strings.Trim("@strEntityID");
					str_List += "  AND";
					str_List += "  Active_YN =@strActiveYN";
					str_List += "  AND ";
					str_List += "  Negate_YN = @strNegateYN";
					str_List += "  AND ";
					str_List += "  Reverse_YN = @strReverseYN";
					str_List += "  and ";
					str_List += "  Reverse_Pair =@strReversePair";
					str_List += "  AND";
					str_List += "  Spot_Date = convert(date,@strSpotDate)";
					str_List += "  AND";
					str_List += "  Deposit_Date = convert(date,@strDepositeDate)";
					str_List += "  AND";
					str_List += "  Fixing_Date = convert(date,@strFixingDate)";
					str_List += "  AND";
					str_List += "  Maturity_Date = convert(date,@strMaturityDate)";

					parameters.Add(oConn.GetINParameter("@strPairType", strPairType, DbType.String));
					parameters.Add(oConn.GetINParameter("@strPairCode", strPairCode, DbType.String));
					parameters.Add(oConn.GetINParameter("@strTransactionDate", strTransactionDate, DbType.String));
					parameters.Add(oConn.GetINParameter("@strTenorCode", strTenorCode, DbType.String));
					parameters.Add(oConn.GetINParameter("@strMisc1", strMisc1, DbType.String));
					parameters.Add(oConn.GetINParameter("@strEntityID", strEntityID, DbType.String));
					parameters.Add(oConn.GetINParameter("@strActiveYN", strAtivationYn, DbType.String));
					parameters.Add(oConn.GetINParameter("@strNegateYN", strNegateYn, DbType.String));
					parameters.Add(oConn.GetINParameter("@strReverseYN", strReverseYn, DbType.String));
					parameters.Add(oConn.GetINParameter("@strReversePair", strReversePair, DbType.String));
					parameters.Add(oConn.GetINParameter("@strSpotDate", strSpotDate, DbType.String));
					parameters.Add(oConn.GetINParameter("@strDepositeDate", strDepositeDate, DbType.String));
					parameters.Add(oConn.GetINParameter("@strFixingDate", strFixingDate, DbType.String));
					parameters.Add(oConn.GetINParameter("@strMaturityDate", strMaturityDate, DbType.String));

					// The audit row is written inside the same transaction before the delete. A
					// commit needs both the audit write and the delete to succeed. The audit sets
					// parameters to its own, so the delete's are kept aside.
					IDbDataParameter[] deleteParameters = parameters.ToArray();
					// The audit receives type "D" and the same prepared values. Its boolean result
					// becomes blnNoRecExist, which gates the commit below.
					if (DB_Insert_Update_Date_Look_Up_AuditTrail(strDLID, strPairType, strPairCode, strTransactionDate, strTenorCode, strMisc1, strMisc2, strEntityID, strAtivationYn, strNegateYn, strReverseYn, strReversePair, strSpotDate, strDepositeDate, strFixingDate, strMaturityDate, "D", strUPDBy, strUPDAt, CurrentHostIPAddress))
					{
						blnNoRecExist = true;
					}
					else
					{
						blnNoRecExist = false;
					}

					//Executing query
					if (oConn.ExecuteSQL(str_List, deleteParameters))
					{
						//if record exist do a commit
						if (blnNoRecExist)
						{
							oConn.CommitTransaction(OnErrorAction.RollBack, true); //commit the changes done in DB
							unDone = true;
						}
					}
					else
					{
						// A failed delete also rolls back this element's audit row and sets the
						// result to false. The loop then moves on to the next element.
						oConn.RollBackTransaction(true);
						unDone = false;
					}
				}
				return unDone;
			}
			catch (System.Exception oExp)
			{
				//'Assign falg as false
				unDone = false;

				//'Rollback the transaction
				oConn.RollBackTransaction(true);

				//'Release resources
				oConn = null;

				// oConn was cleared just above, so the next call on this object creates a new
				// accessor. The thrown exception carries the inner exception's text.
				throw new System.Exception(oExp.InnerException.ToString());
			}
		}
	}
}
