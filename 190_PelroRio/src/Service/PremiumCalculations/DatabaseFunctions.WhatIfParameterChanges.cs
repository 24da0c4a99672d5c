/*
 * Reads and writes What-If scenario data in the common database for premium calculations. Each
 * method fetches a fresh accessor from the database factory into the shared oConn field, builds
 * either stored-procedure parameters or an SQL string, runs one command, and clears the shared
 * fields in its finally block. The two update methods pass a DataTable as a table-valued parameter
 * and report failure by logging and returning false. The readers instead rethrow or wrap the
 * exception, so callers must handle both styles.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;


namespace PelroRio.Service.PremiumCalculations
{
	public partial class DatabaseFunctions
	{
		#region What_If_Parameter_Changes
		public bool UpdateConcentration_by_underlying_WhatIf(DataTable savingData, string userName)
		{
			oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
			IDbDataParameter[] parms = null;

			try
			{
				parms = new IDbDataParameter[2];
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				parms[0] = new SqlParameter("@udt_Data", savingData);
				parms[1] = oConn.GetINParameter("@userID", userName, DbType.String);

				return oConn.ExecuteStoredProc("Update_KOCalculation_By_Underlying_WhatIf", parms);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage(ex.StackTrace);
				return false;
			}
			finally
			{
				strSQL = null;
				oConn = null;
			}
		}

		/// <summary>
		/// Returns an empty table whose columns match a SQL user-defined table type, and stores the
		/// same instance in o_dt.
		/// </summary>
		public DataTable DB_GetUDTSchema(string I_sUDTName, ref DataTable o_dt)
		{
			try
			{
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				strSQL = new StringBuilder();

				// A type name cannot be passed as a parameter, so it is concatenated after
				// removing every character other than letters, digits, underscore, dot and square
				// brackets. For example "dbo.[udt_X] x" becomes "dbo.[udt_X]x", and null becomes
				// an empty name.
				string udtName = Regex.Replace(I_sUDTName ?? string.Empty, @"[^\w\.\[\]]", "");
				// Declaring a table variable of that type and selecting from it yields zero rows
				// but the type's full column schema.
				strSQL.AppendLine("DECLARE @udt AS " + udtName);
				strSQL.AppendLine(" SELECT * FROM  @udt");

				o_dt = oConn.GetDataTable(strSQL.ToString());
				return o_dt;
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error occurred in function 'DB_GetUDTSchema' : " + ex.ToString());
				throw ex;
			}
			finally
			{
				strSQL = null;
				oConn = null;
			}
		}

		public string DB_GetWhatIfCSV(string sTemplateID)
		{
			try
			{
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				strSQL = new StringBuilder();

				strSQL.Append("select What_If_Prefix from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..template_master with(nolock) ");
				// Doubling single quotes keeps the ID inside the string literal. A null ID appends
				// nothing, so the query matches Template_Id = ''.
				strSQL.Append("where Template_Id='").Append(sTemplateID?.Replace("'", "''")).AppendLine("'");
				return oConn.ExecuteStringScalar(strSQL.ToString(), "");
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error occurred in function 'DB_GetWhatIfCSV' : " + ex.ToString());
				throw ex;
			}
			finally
			{
				strSQL = null;
				oConn = null;
			}
		}

		public string DB_GetTemplateCode(string sTemplateID)
		{
			try
			{
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				strSQL = new StringBuilder();

				strSQL.Append("select Template_Code from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..template_master WITH(NOLOCK)");
				strSQL.Append("where template_id = '").Append(sTemplateID?.Replace("'", "''")).AppendLine("'");
				return oConn.ExecuteStringScalar(strSQL.ToString(), "");
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error occurred in function 'DB_GetWhatIfCSV' : " + ex.ToString());
				throw ex;
			}
			finally
			{
				strSQL = null;
				oConn = null;
			}
		}
		/// <summary>
		/// Writes scenario outcome rows for one note as a table-valued parameter. Like the
		/// concentration update, it logs and returns false instead of throwing.
		/// </summary>
		public bool UpdateWhatIfAutomaticScenario(string noteMasterID, DataTable dtWhatIfAutomaticScenario)
		{
			oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
			IDbDataParameter[] parms = null;

			try
			{
				parms = new IDbDataParameter[2];
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				parms[0] = new SqlParameter("@udt_Data", dtWhatIfAutomaticScenario);
				parms[1] = oConn.GetINParameter("@noteMasterID", noteMasterID, DbType.String);

				return oConn.ExecuteStoredProc("Update_WhatIfAutomaticScenarioOutcomes", parms);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage(ex.StackTrace);
				return false;
			}
			finally
			{
				strSQL = null;
				oConn = null;
			}
		}

		public DataTable DB_WhatIfAutomaticScenario(string NoteMasterID)
		{
			oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
			IDbDataParameter[] parms = null;

			try
			{
				parms = new IDbDataParameter[1];
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				parms[0] = oConn.GetINParameter("@noteMasterID", NoteMasterID, DbType.String);
				return oConn.GetDataTableFromStProc("Get_WhatIfAutomaticScenarioOutcomes", parms);
			}
			catch (Exception ex)
			{
				// Unlike the update methods, failures reach the caller wrapped in
				// PelroRioServiceException.
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				strSQL = null;
				oConn = null;
			}
		}

		public DataTable DB_GetRecords(string noteMaster, string sScenarioNo, string UserID)
		{
			try
			{
				strSQL = new StringBuilder();

				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				IDbDataParameter[] parms = new IDbDataParameter[3];
				parms[0] = oConn.GetINParameter("@NoteMasterID", noteMaster, DbType.String);
				parms[1] = oConn.GetINParameter("@ScenarioNumber", sScenarioNo, DbType.String);
				parms[2] = oConn.GetINParameter("@UserID", UserID, DbType.String);
				return oConn.GetDataTableFromStProc("USP_GetRecords_Whatif", parms);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				strSQL = null;
				oConn = null;
			}
		}

		public DataTable GetFXDDates_WhatifBackTest(string NoteMasterID, string ActualtradeDate, string ScHistoryEndDate,
			 int historyDays, string ScHistoryStartDate,
			 string strAssetName, int testcases)
		{
			try
			{
				strSQL = new StringBuilder();
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				IDbDataParameter[] parms = new IDbDataParameter[6];

				// The procedure receives the asset name with a FIX_ prefix, so "EURUSD" is sent as
				// "FIX_EURUSD".
				strAssetName = "FIX_" + strAssetName;
				// Both history dates are parsed with Convert.ToDateTime and reformatted by
				// Core_Date.PelroRioDate. An unparseable string throws FormatException, which is
				// wrapped below, while a null string parses as DateTime.MinValue.
				ScHistoryEndDate = Core_Date.PelroRioDate(Convert.ToDateTime(ScHistoryEndDate));
				ScHistoryStartDate = Core_Date.PelroRioDate(Convert.ToDateTime(ScHistoryStartDate));

				parms[0] = oConn.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String);
				parms[1] = oConn.GetINParameter("@ScHistoryEndDate", ScHistoryEndDate, DbType.String);
				// The integer counts are converted to strings but typed as Int32 parameters.
				parms[2] = oConn.GetINParameter("@TotalDays", Convert.ToString(historyDays), DbType.Int32);
				parms[3] = oConn.GetINParameter("@TestCases", Convert.ToString(testcases), DbType.Int32);
				parms[4] = oConn.GetINParameter("@ScHistoryStartDate", ScHistoryStartDate, DbType.String);
				parms[5] = oConn.GetINParameter("@AssetName", strAssetName, DbType.String);

				return oConn.GetDataTableFromStProc("USP_GetFXDDates_WhatifBackTest", parms);
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oConn = null;
				strSQL = null;
				ParamList = null;
			}
		}
		#endregion
	}
}
