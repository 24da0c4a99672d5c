/*
 * Reads, inserts, updates and deletes holiday calendar rows in the definition database, copies
 * date look-up rows into an audit log with sequence numbers, and checks whether imported pair
 * holiday settings already exist in PairHolidayVolatility. Every method creates the shared oConn
 * accessor on first use if it is null, using either the common or the definition database name, so
 * whichever method runs first decides which accessor later calls reuse. Before each statement a
 * method rebuilds the shared sql and parameters members, so calls on one instance share
 * connection, transaction and query-building state. Most writes open a transaction on oConn and
 * commit it once the statement has run. Reads hand back DataTables. Most failures are rethrown
 * wrapped with the method name, while the audit insert, the definition read and the existence
 * check return false or null instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Text;
using System.ServiceModel;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

#pragma warning disable 1591

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
	internal partial class DB_PelroRioCalenderFunction
	{
		#region verify operation function

		#region  IsValueExistHoliday
		/// <summary>
		/// For audit activity
		/// </summary>
		private bool DB_Insert_Update_Date_Look_Up_AuditTrail(string dl_ID, string strPairType, string strPairCode, string strTransactionDate, string strTenorCode, string strValueDays, string I_strID, string I_strEntityId,
		string strActiveYN, string strNegateYN, string strReverseYN, string strReversePair, string strSpotDate, string strDepositeDate, string strFixingDate, string strMaturityDate,
		string I_strIUDType, string UserID, string Global_Server_Date, string CurrentHostIPAddress)
		{
			// Copies the current Date_LookUp row for dl_ID into Date_LookUp_Log with audit columns
			// added. Returns the insert's success flag, and any exception becomes a false return
			// rather than propagating.
			string strAuditID = "";
			string strAuditMisc2 = "";
			string strAudit_Old_New_Flag = "";
			string strAuditSequenceID = "";
			StringBuilder sql = null;
			bool bln_NewConnection = false;
			bool bln_Identity = false;
			string I_strIUDAction = "";
			try
			{
				// A null shared accessor is created against the common database and kept in oConn
				// for later calls.
				if (((oConn == null)))
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}

				strAuditMisc2 = "";
				// parameters is a shared member, so it is recreated here so that parameters from
				// an earlier statement are not sent with this query.
				parameters = new List<System.Data.IDbDataParameter>();

				// Reads the highest SequenceId already logged for this DL_ID, so that each audit
				// row for one look-up entry gets the next number in its own chain.
				strAuditMisc2 = strAuditMisc2 + " SELECT max(sequenceid) as 'Cnt' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Date_LookUp_log " + DB_Com_Methods.WNLC() + "\r\n";
				strAuditMisc2 += " WHERE \r\n";
				strAuditMisc2 += " DL_ID=@dl_ID";

				parameters.Add(oConn.GetINParameter("@dl_ID", dl_ID, DbType.String));

				DataTable dtAuditIdentity = new DataTable();
				dtAuditIdentity = oConn.GetDataTable(strAuditMisc2, parameters.ToArray());
				// MAX without GROUP BY yields one row, with Cnt as DBNull when the log holds
				// nothing for the ID. If no row came back at all, the sequence would stay an empty
				// string.
				if (Convert.ToBoolean(dtAuditIdentity.Rows.Count) != false)
				{
					if (!Information.IsDBNull(dtAuditIdentity.Rows[0]["Cnt"]))
					{
						// A stored maximum of 0 restarts the chain at 1. Otherwise the next number
						// is the maximum plus one: a maximum of 4 gives "5". Convert.ToInt16
						// throws for values above 32767, and the outer catch turns that into
						// false.
						if (Convert.ToInt16(DB_Com_Methods.Get_Record_Value(dtAuditIdentity.Rows[0], "cnt")) == 0)
						{
							strAuditSequenceID = "1";
						}
						else
						{
							strAuditSequenceID = Convert.ToString(Convert.ToInt64(Information.IsDBNull(dtAuditIdentity.Rows[0]["cnt"]) ? (object)0 : dtAuditIdentity.Rows[0]["cnt"]) + 1L);
						}
					}
					else
					{
						// A null maximum means the ID has no earlier log row, so its chain starts
						// at 1.
						strAuditSequenceID = "1";
					}
				}

				if (Strings.Trim(I_strIUDType) == "I")
				{
					I_strIUDAction = "I";
					strAudit_Old_New_Flag = "N"; // for INSERT set N 	 
				}
				else if (Strings.Trim(I_strIUDType) == "UO")
				{
					I_strIUDAction = "U";
					strAudit_Old_New_Flag = "O"; // for UPDATE set O
				}
				else if (Strings.Trim(I_strIUDType) == "UN")
				{
					I_strIUDAction = "U";
					strAudit_Old_New_Flag = "N"; // for UPDATE set N
					// UN takes one off the computed number, so it reuses the sequence of the
					// latest logged row. With a stored maximum of 5, the computed 6 drops back to
					// 5, matching a UO entry written just before it. An empty sequence makes
					// Convert.ToUInt16 throw, which ends in false.
					strAuditSequenceID = Convert.ToString(Convert.ToUInt16(strAuditSequenceID) - 1);
				}
				else if (Strings.Trim(I_strIUDType) == "D")
				{
					I_strIUDAction = "D";
					strAudit_Old_New_Flag = "O"; // for DELETE set O
				}

				// When Audit_ID is not an identity column, a value is fetched through GetNextValue
				// on a newly created accessor and written explicitly. When it is an identity
				// column, the column is left out so the database fills it.
				if (!(bool)oConn.IsIdentitySet("Date_LookUp_Log", "Audit_ID"))
				{
					strAuditID = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName), "Date_LookUp", "dl_id").ToString();
					bln_Identity = false;
				}
				else
				{
					bln_Identity = true;
				}

				sql = new StringBuilder();
				parameters = new List<System.Data.IDbDataParameter>();

				// Builds an INSERT ... SELECT. This column list and the select list below are
				// matched by position, so both must keep the same order. The Audit_ID column and
				// its value are added or left out together under bln_Identity.
				sql.Append(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Date_LookUp_Log " + DB_Com_Methods.WRLC() + "(");
				sql.AppendLine("DLL_Entity_ID");
				if (!bln_Identity)
				{
					sql.AppendLine(",Audit_ID");
				}

				sql.AppendLine(",DL_ID,Pair_Type,Pair_Code,Transaction_Date,Transaction_Day,Tenor_Code");
				sql.AppendLine(",Selection_Priority,Active_YN,Negate_YN,Reverse_YN,Reverse_Pair");
				sql.AppendLine(",Spot_Date,Deposit_Date,Fixing_Date,Maturity_Date");
				sql.AppendLine(",Action,Updated_By,Updated_At,Remark");
				sql.AppendLine(",Misc1,Misc2,Misc3,Misc4,Misc5");

				sql.AppendLine(",IUDType,AuditActionBy,AuditActionAt");
				sql.AppendLine(",AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5");
				sql.AppendLine(",Old_New_Flag,SequenceId,AuditIp)");


				// A missing entity ID writes the literal '0'. Otherwise the ID is passed as a
				// parameter.
				if (string.IsNullOrEmpty(I_strEntityId))
				{
					sql.AppendLine(" (SELECT '0' ");
				}
				else
				{
					sql.AppendLine(" (SELECT @EntityId");
					parameters.Add(oConn.GetINParameter("@EntityId", I_strEntityId, DbType.String));
				}
				if (!bln_Identity)
				{
					sql.AppendLine(",'" + strAuditID + "'");
				}

				// These business columns are copied from the live Date_LookUp row, so the log
				// holds the row as stored at the moment this statement runs.
				sql.AppendLine(",DL_ID,Pair_Type,Pair_Code,Transaction_Date,Transaction_Day,Tenor_Code");
				sql.AppendLine(",Selection_Priority,Active_YN,Negate_YN,Reverse_YN,Reverse_Pair");
				sql.AppendLine(",Spot_Date,Deposit_Date,Fixing_Date,Maturity_Date");
				sql.AppendLine(",Action,Updated_By,Updated_At,Remark");
				sql.AppendLine(",Misc1,Misc2,Misc3,Misc4,Misc5,");

				// Audit values in column order: action letter, user, server date (parsed by
				// Convert.ToDateTime and embedded as text), five empty AuditMisc values, the
				// old/new flag, the sequence and the caller's IP.
				sql.AppendLine(" '" + I_strIUDAction + "',");
				sql.AppendLine(" @UserID,");
				sql.AppendLine(" '" + Convert.ToDateTime(Global_Server_Date) + "',");
				sql.AppendLine(" '',");
				sql.AppendLine(" '',");
				sql.AppendLine(" '',");
				sql.AppendLine(" '',");
				sql.AppendLine(" '',");
				sql.AppendLine(" '" + strAudit_Old_New_Flag + "',");
				sql.AppendLine("'" + strAuditSequenceID + "', ");
				sql.AppendLine("@AuditIp");
				// The source row is read with nolock and filtered by DL_ID. If no row matches, the
				// SELECT yields nothing and no log row is written.
				sql.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Date_LookUp with(nolock) ");
				sql.AppendLine("  WHERE ");
				sql.AppendLine(" DL_ID= @dl_ID");
				parameters.Add(oConn.GetINParameter("@UserID", UserID, DbType.String));
				parameters.Add(oConn.GetINParameter("@AuditIp", CurrentHostIPAddress, DbType.String));
				parameters.Add(oConn.GetINParameter("@dl_ID", dl_ID, DbType.String));
				if (!(bool)oConn.ExecuteSQL(sql.ToString(), parameters.ToArray()))
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			catch (System.Exception)
			{

				return false;

			}
			finally
			{
				if (bln_NewConnection)
				{
					oConn = null;
				}
			}
		}

		/// <summary>
		/// Returns holidays of one currency and type whose date falls inclusively between the From
		/// and To dates, ordered by currency and date. An error gives null instead of an exception.
		/// </summary>
		public DataTable DB_ReadDefinitionData(string Holidaytype, string I_strFromDate, string I_strToDate, string I_strCcy)
		{
			try
			{
				DataTable dt = new DataTable("O_dt");

				if (oConn == null)
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				}

				sql = new StringBuilder();
				parameters = new List<System.Data.IDbDataParameter>();
				sql.Append(" SELECT ID, HolidayCcy, ");
				sql.Append(" HolidayDate as HolidayDate, HolidayName,HolidayType,Misc ");
				sql.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar " + DB_Com_Methods.WNLC());
				// Converting through style 106 text and back to smalldatetime strips the time. A
				// holiday stored at 15:30 therefore compares as midnight of its day, and a To
				// bound on that day still includes it.
				sql.Append(" WHERE(Convert(smalldatetime, Convert(nvarchar(11), HolidayDate, 106)))");
				sql.Append(" BETWEEN CONVERT(smalldatetime,CONVERT(nvarchar(11),CONVERT(datetime,@I_strFromDate),106))");
				sql.Append(" AND CONVERT(smalldatetime,CONVERT(nvarchar(11),CONVERT(datetime,@I_strToDate),106))");
				sql.Append(" AND HolidayCcy=@I_strCcy");
				sql.Append(" AND HolidayType=@Holidaytype");
				sql.Append(" ORDER BY HolidayCcy, ");

				sql.Append(" Convert(smalldatetime, HolidayDate)");

				parameters.Add(oConn.GetINParameter("@Holidaytype", Holidaytype, DbType.String));
				parameters.Add(oConn.GetINParameter("@I_strFromDate", I_strFromDate, DbType.String));
				parameters.Add(oConn.GetINParameter("@I_strToDate", I_strToDate, DbType.String));
				parameters.Add(oConn.GetINParameter("@I_strCcy", I_strCcy, DbType.String));

				dt = oConn.GetDataTable(sql.ToString(), parameters.ToArray());

				// Both branches return the same table, so an empty result comes back as an empty
				// table. Null only comes from the catch.
				if ((Convert.ToBoolean(dt.Rows.Count) != false))
				{
					return dt;
				}
				else
				{
					return dt;

				}

			}
			catch (System.Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Returns every HolidayCalendar row with ID aliased as Value. A failure is rethrown with
		/// the method name prefixed.
		/// </summary>
		public DataTable DB_Read_HolidayData()
		{
			try
			{
				DataTable dt = new DataTable("ds");
				sql = new System.Text.StringBuilder();
				if (oConn == null)
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				}
				sql.Append("Select ID as Value,HolidayCcy,HolidayDate,HolidayName,Misc,HolidayType from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar " + DB_Com_Methods.WNLC());

				dt = oConn.GetDataTable(sql.ToString());

				if ((Convert.ToBoolean(dt.Rows.Count) != false))
				{
					return dt;
				}
				else
				{
					return dt;
				}
			}
			catch (System.Exception ex)
			{
				throw new System.Exception("Error occurred at DB_Read_HolidayData :" + ex.Message, ex);
			}
		}

		/// <summary>
		/// Returns one page ordered by HolidayCcy. Every row carries RowCount, the total number of
		/// rows in the table, taken from COUNT(1) OVER() before paging.
		/// </summary>
		public DataTable DB_Read_HolidayDataPaging(int RowsPerPage, int PageNumber)
		{
			try
			{
				DataTable dt = new DataTable("ds");
				sql = new System.Text.StringBuilder();
				if (oConn == null)
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				}
				sql.Append("Select ID as Value,HolidayCcy,HolidayDate,HolidayName,Misc,HolidayType,COUNT(1) OVER() [RowCount]  from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar " + DB_Com_Methods.WNLC());
				// SQL evaluates the offset as (PageNumber − 1) × RowsPerPage. PageNumber 3 with 20
				// rows per page skips 40 rows and fetches rows 41–60. PageNumber 0 gives a
				// negative offset and RowsPerPage 0 a zero fetch, and SQL Server rejects both, so
				// they surface as the wrapped exception.
				sql.Append(" Order By HolidayCcy Asc  OFFSET((" + PageNumber.ToString() + "- 1) * " + RowsPerPage.ToString() + ") ROWS");
				sql.Append(" FETCH NEXT " + RowsPerPage.ToString() + " ROWS ONLY;");

				dt = oConn.GetDataTable(sql.ToString());

				if ((Convert.ToBoolean(dt.Rows.Count) != false))
				{
					return dt;
				}
				else
				{
					return dt;
				}
			}
			catch (System.Exception ex)
			{
				throw new System.Exception("Error occurred at DB_Read_HolidayData :" + ex.Message, ex);
			}
		}

		/// <summary>
		/// Sets name, type and Misc on the calendar rows matched by currency and date, inside a
		/// transaction.
		/// </summary>
		public bool DB_Update_HolidayCalender(string Holiday_Name, string Holiday_Type, string Misc, string Holiday_Ccy, string holiday_date)
		{
			try
			{
				if (((oConn == null)))
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				}
				oConn.BeginTransaction(OnErrorAction.RollBack);

				sql = new StringBuilder();
				parameters = new List<System.Data.IDbDataParameter>();
				sql.Append("Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WRLC()).Append(" Set HolidayName=@Holiday_Name,HolidayType=@Holiday_Type,Misc =@Misc").Append(" WHERE HolidayCcy =@Holiday_Ccy And HolidayDate =@holiday_date");
				parameters.Add(oConn.GetINParameter("@Holiday_Name", Holiday_Name, DbType.String));
				parameters.Add(oConn.GetINParameter("@Holiday_Type", Holiday_Type, DbType.String));
				parameters.Add(oConn.GetINParameter("@Misc", Misc, DbType.String));
				parameters.Add(oConn.GetINParameter("@Holiday_Ccy", Holiday_Ccy, DbType.String));
				parameters.Add(oConn.GetINParameter("@holiday_date", holiday_date, DbType.String));

				// The ExecuteSQL result does not decide the outcome. A call that does not throw is
				// committed and returns true, even when no row matched.
				oConn.ExecuteSQL(sql.ToString(), parameters.ToArray());
				oConn.CommitTransaction(OnErrorAction.RollBack, true);


				return true;
			}
			catch (System.Exception ex)
			{
				// Any exception rolls the transaction back and is rethrown with the method name.
				oConn.RollBackTransaction(true);
				throw new System.Exception("Error occurred at DB_Update_HolidayCalender :" + ex.Message, ex);

			}
		}

		/// <summary>
		/// Returns one row whose Value is the highest ID in HolidayCalendar, or DBNull when the
		/// table is empty. A transaction is begun on oConn before the read.
		/// </summary>
		public DataTable DB_SelectID_HolidayCalender()
		{
			try
			{
				if (((oConn == null)))
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				}
				oConn.BeginTransaction(OnErrorAction.RollBack);

				sql = new StringBuilder();
				sql.Append(" select max(ID) as Value From  ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar WITH(NOLOCK)");

				return oConn.GetDataTable(sql.ToString());


			}
			catch (System.Exception ex)
			{

				throw new System.Exception("Error occurred at DB_Update_HolidayCalender :" + ex.Message, ex);

			}
		}

		/// <summary>
		/// Returns all columns of the rows matching the currency and date exactly as passed. Unlike
		/// the range query, no time is stripped, so a stored time part must match as well. An empty
		/// table means no holiday exists for that pair.
		/// </summary>
		public DataTable DB_SelectID_HolidayCalender(string holidayCcy, string holidayDate)
		{
			try
			{
				if (((oConn == null)))
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				}

				sql = new StringBuilder();
				parameters = new List<System.Data.IDbDataParameter>();
				sql.Append("SELECT * FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC()).Append(" WHERE HolidayCcy =@holidayCcy And HolidayDate =@holidayDate");

				parameters.Add(oConn.GetINParameter("@holidayCcy", holidayCcy, DbType.String));
				parameters.Add(oConn.GetINParameter("@holidayDate", holidayDate, DbType.String));
				return oConn.GetDataTable(sql.ToString(), parameters.ToArray());

			}
			catch (System.Exception ex)
			{

				throw new System.Exception("Error occurred at DB_SelectID_HolidayCalender :" + ex.Message, ex);
			}
		}

		/// <summary>
		/// Inserts one holiday row inside a transaction. A false ExecuteSQL result rolls back and
		/// returns false, and an exception is rethrown wrapped.
		/// </summary>
		public bool DB_Insert_HolidayCalender(string holidayCcy, string holidaydate, string holidayName, string Misc, string holidayType, bool IsIdentitySet)
		{
			try
			{
				if (((oConn == null)))
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				}
				oConn.BeginTransaction(OnErrorAction.RollBack);


				sql = new StringBuilder();
				parameters = new List<System.Data.IDbDataParameter>();
				// The table's own identity flag is queried here. With identity, ID is omitted and
				// the database assigns it. Otherwise the next value is written into the statement
				// text ahead of the parameterised values.
				if (oConn.IsIdentitySet("HolidayCalendar", "ID"))
				{
					sql.Append("Insert into ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WRLC()).Append(" (HolidayCcy,HolidayDate,HolidayName,Misc,HolidayType) Values (");
				}
				else
				{
					sql.Append("Insert into ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WRLC()).Append(" (ID,HolidayCcy,HolidayDate,HolidayName,Misc,HolidayType) Values (");
					// GetNextValue is called on oConn, the same connection whose transaction is
					// now open.
					sql.Append(DB_Com_Methods.GetNextValue(oConn, "HolidayCalendar", "ID")).Append(",");
				}

				sql.Append("@holidayCcy, @holidaydate,");
				sql.Append("@holidayName,@Misc,@holidayType)");
				parameters.Add(oConn.GetINParameter("@holidayCcy", holidayCcy, DbType.String));
				parameters.Add(oConn.GetINParameter("@holidaydate", holidaydate, DbType.String));
				parameters.Add(oConn.GetINParameter("@holidayName", holidayName, DbType.String));
				parameters.Add(oConn.GetINParameter("@Misc", Misc, DbType.String));
				parameters.Add(oConn.GetINParameter("@holidayType", holidayType, DbType.String));

				if (oConn.ExecuteSQL(sql.ToString(), parameters.ToArray()))
				{
					oConn.CommitTransaction(OnErrorAction.RollBack, true);
					return true;
				}
				else
				{
					oConn.RollBackTransaction(true);
					return false;
				}
			}

			catch (System.Exception ex)
			{
				throw new System.Exception("Error occurred at DB_Insert_HolidayCalender :" + ex.Message, ex);

			}
		}

		/// <summary>
		/// Returns one pair per calendar row: ID as Value and holidayType as Code. A transaction is
		/// begun on oConn before the read.
		/// </summary>
		public DataTable DB_SelectID_HolidayCalende_ImportDataFromExcel()
		{
			try
			{
				if (((oConn == null)))
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				}
				oConn.BeginTransaction(OnErrorAction.RollBack);

				sql = new StringBuilder();
				sql.Append(" select ID as Value,holidayType as Code From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar WITH(NOLOCK)");
				return oConn.GetDataTable(sql.ToString());

			}
			catch (System.Exception ex)
			{

				throw new System.Exception("Error occurred at DB_SelectID_HolidayCalende_ImportDataFromExcelr :" + ex.Message, ex);

			}
		}

		/// <summary>
		/// Lists as Code the currencies that have a holiday on checkDate, comparing dates without
		/// time.
		/// </summary>
		public DataTable DB_GetCcyTableOnDate(string checkDate)
		{
			try
			{
				DataTable dt = new DataTable("ds");

				if (((oConn == null)))
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				}
				oConn.BeginTransaction(OnErrorAction.RollBack);

				sql = new StringBuilder();
				parameters = new List<System.Data.IDbDataParameter>();
				sql.Append(" select HolidayCcy as Code From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar WITH(NOLOCK)");
				sql.Append(" WHERE Convert(date,HolidayDate,103) = ");
				sql.Append(" CONVERT(date,CONVERT(nvarchar(11),CONVERT(Date,@checkDate),106))");
				parameters.Add(oConn.GetINParameter("@checkDate", checkDate, DbType.String));

				dt = (DataTable)oConn.GetDataTable(sql.ToString(), parameters.ToArray());

				// A non-empty result commits the transaction and an empty one rolls it back. Both
				// return the same table to the caller.
				if ((Convert.ToBoolean(dt.Rows.Count) != false))
				{
					oConn.CommitTransaction(OnErrorAction.RollBack, true);
					return dt;
				}
				else
				{
					oConn.RollBackTransaction(true);
					return dt;
				}
			}
			catch (System.Exception ex)
			{
				// An exception rolls back before being rethrown.
				oConn.RollBackTransaction(true);
				throw new System.Exception("Error occurred at DB function  :" + ex.Message, ex);
			}
		}

		#endregion

		/// <summary>
		/// Converts the setup array to a table and, for each row, queries PairHolidayVolatility for
		/// an exact match on all fourteen columns, with defaults filled in for absent fields.
		/// </summary>
		public bool IsValueExistPairHolidayDBName(MarketServices.DataContract.DCHolidaySetup[] dt)
		{
			string sql = "";
			DataTable dtPairHoliday = new DataTable("ds");

			DataTable dtDUMMY = new DataTable("Dummy");
			dt.ToDataTable().AcceptChanges();
			dtDUMMY = dt.ToDataTable();


			if (((oConn == null)))
			{
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
			}
			try
			{
				// dtPairHoliday is replaced on each pass, so the returned answer comes from the
				// final row's query. An empty array leaves the initial empty table, which returns
				// false.
				for (int i = 0; i < dtDUMMY.Rows.Count; i++)
				{
					// for blank type which is coming from excel
					string HolidayTypeValue;
					string HolidayValueDayValue;
					string HolidayDateValue;

					// A default applies only when the indexer returns null. A column holding
					// DBNull.Value converts to an empty string through ToString. A column missing
					// from the table throws, and the catch below turns that into false.
					if ((dtDUMMY.Rows[i]["HolidayType"]) == null)
					{
						HolidayTypeValue = "Other";
					}
					else
					{
						HolidayTypeValue = dtDUMMY.Rows[i]["HolidayType"].ToString();
					}

					if ((dtDUMMY.Rows[i]["HolidayDay"]) == null)
					{
						HolidayValueDayValue = "";
					}
					else
					{
						HolidayValueDayValue = dtDUMMY.Rows[i]["HolidayDay"].ToString();
					}

					// A date that CheckDate rejects is searched as an empty string.
					if (CheckDate(dtDUMMY.Rows[i]["HolidayDate"].ToString()))
					{
						HolidayDateValue = dtDUMMY.Rows[i]["HolidayDate"].ToString();
					}
					else
					{
						HolidayDateValue = "";
					}

					string SelectionPriorityValue;

					if ((dtDUMMY.Rows[i]["SelectionPriority"]) == null)
					{
						SelectionPriorityValue = "100";
					}
					else
					{
						SelectionPriorityValue = dtDUMMY.Rows[i]["SelectionPriority"].ToString();
					}

					string Definition_TypeValue;

					if ((dtDUMMY.Rows[i]["DefinitionType"]) == null)
					{
						Definition_TypeValue = "";
					}
					else
					{
						Definition_TypeValue = dtDUMMY.Rows[i]["DefinitionType"].ToString();
					}

					string NegateYNValue;

					if ((dtDUMMY.Rows[i]["NegateYN"]) == null)
					{
						NegateYNValue = "";
					}
					else
					{
						NegateYNValue = dtDUMMY.Rows[i]["NegateYN"].ToString();
					}

					string HolidayPairValue;
					if ((dtDUMMY.Rows[i]["HolidayPair"]) == null)
					{
						HolidayPairValue = "ANY - ANY";
					}
					else
					{
						HolidayPairValue = dtDUMMY.Rows[i]["HolidayPair"].ToString();
					}

					string ReverseYNValue;
					if ((dtDUMMY.Rows[i]["ReverseYN"]) == null)
					{
						ReverseYNValue = "Y";
					}
					else
					{
						ReverseYNValue = dtDUMMY.Rows[i]["ReverseYN"].ToString();
					}

					string Reverse_PairValue;
					if ((dtDUMMY.Rows[i]["ReversePair"]) == null)
					{
						Reverse_PairValue = "ANY - ANY";
					}
					else
					{
						Reverse_PairValue = dtDUMMY.Rows[i]["ReversePair"].ToString();
					}

					string Daily_VolatilityValue;
					if ((dtDUMMY.Rows[i]["DailyVolatility"]) == null)
					{
						Daily_VolatilityValue = "0";
					}
					else
					{
						Daily_VolatilityValue = dtDUMMY.Rows[i]["DailyVolatility"].ToString();
					}

					string ValueHolidayYNValue;
					if ((dtDUMMY.Rows[i]["ValueHolidayYN"]) == null)
					{
						ValueHolidayYNValue = "Y";
					}
					else
					{
						ValueHolidayYNValue = dtDUMMY.Rows[i]["ValueHolidayYN"].ToString();
						// For the four Y/N flags, empty text is also replaced by Y, unlike the
						// other fields, where empty text is searched as it is.
						if (Operators.CompareString(ValueHolidayYNValue, "", false) == 0)
						{
							ValueHolidayYNValue = "Y";
						}
					}

					string Fixing_Holiday_YNValue;
					if ((dtDUMMY.Rows[i]["FixingHolidayYN"]) == null)
					{
						Fixing_Holiday_YNValue = "Y";
					}
					else
					{
						Fixing_Holiday_YNValue = dtDUMMY.Rows[i]["FixingHolidayYN"].ToString();
						if (Operators.CompareString(Fixing_Holiday_YNValue, "", false) == 0)
						{
							Fixing_Holiday_YNValue = "Y";
						}
					}

					string Holiday_Volatility_YNValue;
					if ((dtDUMMY.Rows[i]["HolidayVolatilityYN"]) == null)
					{
						Holiday_Volatility_YNValue = "Y";
					}
					else
					{
						Holiday_Volatility_YNValue = dtDUMMY.Rows[i]["HolidayVolatilityYN"].ToString();
						if (Operators.CompareString(Holiday_Volatility_YNValue, "", false) == 0)
						{
							Holiday_Volatility_YNValue = "Y";
						}
					}

					string Active_YNValue;
					if ((dtDUMMY.Rows[i]["ActiveYN"]) == null)
					{
						Active_YNValue = "Y";
					}
					else
					{
						Active_YNValue = dtDUMMY.Rows[i]["ActiveYN"].ToString();
						if (Operators.CompareString(Active_YNValue, "", false) == 0)
						{
							Active_YNValue = "Y";
						}
					}

					string Misc1Value;
					if ((dtDUMMY.Rows[i]["Misc1"]) == null)
					{
						Misc1Value = "";
					}
					else
					{
						Misc1Value = dtDUMMY.Rows[i]["Misc1"].ToString();
					}


					string Misc2Value;
					if ((dtDUMMY.Rows[i]["Misc2"]) == null)
					{
						Misc2Value = "";
					}
					else
					{
						Misc2Value = dtDUMMY.Rows[i]["Misc2"].ToString();
					}

					string Misc3Value;
					if ((dtDUMMY.Rows[i]["Misc3"]) == null)
					{
						Misc3Value = "";
					}
					else
					{
						Misc3Value = dtDUMMY.Rows[i]["Misc3"].ToString();
					}

					sql = "";
					parameters = new List<System.Data.IDbDataParameter>();

					// Every value is sent as a string parameter. For any column that is not text,
					// the match depends on SQL Server converting the string to that column's type.
					sql = "SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility " + DB_Com_Methods.WNLC();
					sql += "WHERE";
					sql = sql + " Holiday_Type = @strHolidayType";
					sql = sql + " And Holiday_Day = @strHolidayDay";
					sql = sql + " And Holiday_Date= @strHolidayDate ";
					sql = sql + " And Selection_Priority= @strHolidaySelPriority";
					sql = sql + " And Definition_Type = @strHolidayDefType";
					sql = sql + " And Negate_YN = @strHolidayNegateYN";
					sql = sql + " And Holiday_Pair = @strHolidayHilidayPair";
					sql = sql + " And Reverse_YN = @strReverseYN";
					sql = sql + " And Reverse_Pair = @strReversePair";
					sql = sql + " And Holiday_Volatility_YN = @strHolidayVolatilityYN";
					sql = sql + " And Value_Holiday_YN = @strValueHolidayYN";
					sql = sql + " And Fixing_Holiday_YN = @strFixingHolidayYN";
					sql = sql + " And Daily_Volatility = @strDailyVolatility";
					sql = sql + " And Active_YN = @strActiveYN";

					parameters.Add(oConn.GetINParameter("@strHolidayType", HolidayTypeValue, DbType.String));
					parameters.Add(oConn.GetINParameter("@strHolidayDay", HolidayValueDayValue, DbType.String));
					parameters.Add(oConn.GetINParameter("@strHolidayDate", HolidayDateValue, DbType.String));
					parameters.Add(oConn.GetINParameter("@strHolidaySelPriority", SelectionPriorityValue, DbType.String));
					parameters.Add(oConn.GetINParameter("@strHolidayDefType", Definition_TypeValue, DbType.String));
					parameters.Add(oConn.GetINParameter("@strHolidayNegateYN", NegateYNValue, DbType.String));
					parameters.Add(oConn.GetINParameter("@strHolidayHilidayPair", HolidayPairValue, DbType.String));
					parameters.Add(oConn.GetINParameter("@strReverseYN", ReverseYNValue, DbType.String));
					parameters.Add(oConn.GetINParameter("@strReversePair", Reverse_PairValue, DbType.String));
					parameters.Add(oConn.GetINParameter("@strHolidayVolatilityYN", Holiday_Volatility_YNValue, DbType.String));
					parameters.Add(oConn.GetINParameter("@strValueHolidayYN", ValueHolidayYNValue, DbType.String));
					parameters.Add(oConn.GetINParameter("@strFixingHolidayYN", Fixing_Holiday_YNValue, DbType.String));
					parameters.Add(oConn.GetINParameter("@strDailyVolatility", Daily_VolatilityValue, DbType.String));
					parameters.Add(oConn.GetINParameter("@strActiveYN", Active_YNValue, DbType.String));
					dtPairHoliday = oConn.GetDataTable(sql, parameters.ToArray());
				}

				// True means the last queried row already has an identical PairHolidayVolatility
				// entry.
				if ((dtPairHoliday.Rows.Count > 0))
				{
					return true;
				}
				else
				{
					return false;
				}
			}

			catch (System.Exception)
			{
				// Any exception, including a missing column or a failed query, reports false
				// rather than rethrowing.
				return false;
			}
		}


		// delete specific row
		public bool DB_Delete_HolidayCalender_ImportDataFromExcel(string ID, string strHolidayType)
		{
			// Deletes rows by ID, by holiday type or by both, inside a transaction.
			try
			{
				if (((oConn == null)))
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				}
				oConn.BeginTransaction(OnErrorAction.RollBack);

				string strsql = "";
				parameters = new List<System.Data.IDbDataParameter>();

				strsql = "";
				strsql += " Delete";
				strsql += " FROM ";
				strsql = strsql + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar WITH(ROWLOCK)";
				strsql += " WHERE";

				// The WHERE clause is built from whichever of ID and strHolidayType are non-empty,
				// joined by And when both are present. ID 7 with a given type deletes row 7 only
				// when its HolidayType equals that type.
				if (ID != "")
				{
					strsql += " Id =@ID";

					parameters.Add(oConn.GetINParameter("@ID", ID, DbType.String));
				}

				if (strHolidayType != "")
				{
					if (ID != "")
					{
						strsql += " And";
					}
					strsql += " HolidayType =@strHolidayType";
				}
				parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));

				// A true ExecuteSQL result commits and returns true. A false result rolls back and
				// returns false. An exception also rolls back before it is rethrown.
				if (((bool)oConn.ExecuteSQL(strsql, parameters.ToArray())))
				{
					oConn.CommitTransaction(OnErrorAction.RollBack, true);
					return true;
				}
				else
				{
					oConn.RollBackTransaction(true);
					return false;
				}

			}
			catch (System.Exception ex)
			{
				oConn.RollBackTransaction(true);
				throw new System.Exception("Error occurred at DB_Insert_HolidayCalender :" + ex.Message, ex);
			}
		}

		/// <summary>
		/// Sends the whole table as a table-valued parameter to USP_Insert_Delete_HolidayCalendar
		/// and returns the procedure call's success flag. The table's columns must match the
		/// user-defined table type the procedure declares.
		/// </summary>
		public bool DB_Delete_HolidayCalender_ImportDataFromExcel_By_SP(DataTable dtUDT_HolidayCalendar)
		{
			try
			{
				// If oConn is still null, it is created against the common database. An accessor
				// already set by an earlier call is reused as it is.
				if (((oConn == null)))
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}

				IDbDataParameter[] Params = new IDbDataParameter[1];
				// The parameter name must match the procedure's own parameter name, or SQL Server
				// rejects the call. No transaction is opened here.
				Params[0] = oConn.GetUdtParameter("@UDT_HolidayCalendar", dtUDT_HolidayCalendar, ParameterDirection.Input);

				return oConn.ExecuteStoredProc("USP_Insert_Delete_HolidayCalendar", Params);
			}
			catch (Exception ex)
			{
				throw new System.Exception("Error occurred at DB_Delete_HolidayCalender_ImportDataFromExcel_By_SP :" + ex.Message, ex);
			}
		}
		#endregion

		#region update operation function
		/// <summary>
		/// Deletes every row of HolidayCalendar inside a transaction. The transaction is committed
		/// when ExecuteSQL reports true and rolled back otherwise, and exceptions are rethrown
		/// wrapped with the method name.
		/// </summary>
		public bool Delete_HolidayCalender()
		{
			try
			{
				if (((oConn == null)))
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				}
				oConn.BeginTransaction(OnErrorAction.RollBack);

				sql = new StringBuilder();
				sql.Append("Delete From  ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar WITH(ROWLOCK) ");
				if ((Convert.ToBoolean(oConn.ExecuteSQL(sql.ToString())) != false))
				{
					oConn.CommitTransaction(OnErrorAction.RollBack, true);
					return true;
				}
				else
				{
					oConn.RollBackTransaction(true);
					return false;

				}
			}
			catch (System.Exception ex)
			{

				throw new System.Exception("Error occurred at Delete_HolidayCalender :" + ex.Message, ex);
			}
		}
		#endregion
	}
}
