/*
 * Reads and saves a login's currency-pair picks for a customer segment, and looks up segment
 * settings, all in the common database. Each method rebuilds the shared SQL, oConn and parameters
 * fields, runs its query or stored procedure through an accessor taken from the factory, and sets
 * oConn and SQL to null in finally. As a result, an instance keeps no accessor between calls.
 * Because those fields are shared, one instance must not run two methods at once. Reading merges
 * the login's saved pairs with the segment defaults. Saving deletes the login's rows for a segment
 * and then inserts the new list as one batch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
	[Serializable()]
	internal partial class DB_SpotRates
	{
		private static DB_SpotRates _Instance = null;
		private static string strShowSubstactedBidAskOnSpotRate = string.Empty;
		private static string UseSpotTwoWayQuote = string.Empty;
		/// <summary>
		/// Per-call working state. Each method assigns it first, and finally nulls SQL and oConn.
		/// The parameters list is left as it was.
		/// </summary>
		private StringBuilder SQL;
		private IFINIQDBAccess oConn;
		private List<IDbDataParameter> parameters;

		/// <summary>A new instance each call, as the other data classes of this part give it.</summary>
		internal static DB_SpotRates GetInstance()
		{
			_Instance = new DB_SpotRates();
			return _Instance;
		}

		#region "Enquiry"

		/// <summary>
		/// With a non-blank login group, returns at most that group's CUD_Max_Pair_Count rows
		/// (CCy_pair, my_priority, display_priority, Null_priority). With a blank group, returns
		/// every default pair of the segment as CCy_pair. The group is trimmed, so an all-space
		/// value takes the blank branch, and a null argument throws on Trim.
		/// </summary>
		internal DataTable DB_GetCcyPairsMappedToSegment(string I_LoginGroup,string I_Segment,string I_LoginId)
		{
			try {

				/* ---- Purpose : Gets the Selected Currency Pair list in Segment wise ---- */

				SQL = new StringBuilder();
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				parameters = new List<IDbDataParameter>();
				if ((I_LoginGroup.Trim() !="")) {
					this.SQL.AppendLine(" Select CUD_Max_Pair_Count from " + PELRORIO_DBN.Instance().CommonDBName + "..Channel_User_Division CUD WITH(NOLOCK) INNER JOIN ");
					SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Channel_User_Division_map CUDM WITH(NOLOCK) ON CUD.CUD_ID=CUDM.CUD_ID ");
					SQL.AppendLine(" WHERE CUDM.U_ID=@I_LoginGroup ");
					// This parameter serves only the limit lookup. The list is cleared before the
					// main query adds its own parameters.
					parameters.Add(oConn.GetINParameter("@I_LoginGroup", I_LoginGroup.Trim(), System.Data.DbType.String));

					// The limit is the first column of the first row. With no mapping row, Rows[0]
					// throws. A NULL, or a value outside the Int16 range, makes Convert.ToInt16
					// throw.
					short intCount = Convert.ToInt16( oConn.GetDataTable(SQL.ToString(),parameters.ToArray()).Rows[0][0]);

					// Emptying the builder and the list keeps the limit query out of the main
					// batch.
					SQL.Remove(0, SQL.Length);
					parameters.Clear();
					// USE switches the batch to the common database, so the unqualified table
					// names below resolve there.
					SQL.AppendLine("USE " + PELRORIO_DBN.Instance().CommonDBName);

					SQL.AppendLine("DECLARE @Temp AS TABLE (CCy_pair NVARCHAR(10),my_priority INT,display_priority INT,Null_priority INT)");
					SQL.AppendLine("INSERT INTO @Temp");
					// TOP keeps the pairs that come first in the same ordering as the final
					// ORDER BY below, so a low limit drops segment pairs and blanks first.
					SQL.AppendLine("SELECT TOP (" + intCount.ToString() + ") Currency_code,MY_priority,Display_priority,Null_priority");
					SQL.AppendLine("FROM (");
					SQL.AppendLine("SELECT Currency_Code");
					SQL.AppendLine(",Display_priority");
					SQL.AppendLine(",'1' AS MY_priority");
					// Null_priority is 1 for the login's real pairs, 3 for its blank rows (NULL or
					// empty code) and 2 for segment defaults. Example: saved "EURUSD,,GBPUSD" plus
					// default USDJPY gives EURUSD, GBPUSD, USDJPY, then the blank row.
					SQL.AppendLine(",(CASE len(isnuLL(Currency_code, '')) WHEN 0 THEN 3 ELSE 1 END ) AS Null_priority");
					SQL.AppendLine("FROM User_Segment_Currency_pair_map WITH (NOLOCK)");
					SQL.AppendLine("WHERE Customer_Segemnt = @I_Segment ");					
					SQL.AppendLine("AND Created_By = @I_LoginId ");
					SQL.AppendLine("UNION ALL");
					SQL.AppendLine("SELECT Currency_Code");
					SQL.AppendLine(",Display_priority");
					SQL.AppendLine(",'2' AS MY_priority");
					SQL.AppendLine(",'2' AS Null_priority");
					SQL.AppendLine("FROM Segment_Currency_pair_map WITH (NOLOCK)");
					SQL.AppendLine("WHERE Customer_Segemnt = @I_Segment");

					// Drops defaults the login already picked, so a pair is not listed twice.
					SQL.AppendLine("AND Currency_code NOT IN (");
					SQL.AppendLine("SELECT Currency_Code");
					SQL.AppendLine("FROM User_Segment_Currency_pair_map WITH (NOLOCK)");
					SQL.AppendLine("WHERE Customer_Segemnt = @I_Segment");
					SQL.AppendLine("AND Created_By = @I_LoginId");
					SQL.AppendLine("AND (Currency_code IS NOT NULL OR Currency_code<>'')");
					SQL.AppendLine(")");
					SQL.AppendLine(") CCyPairs");
					SQL.AppendLine("ORDER BY Null_priority,MY_priority,Display_priority");

					// The ORDER BY is repeated because rows read from a table variable have no set
					// order.
					SQL.AppendLine("SELECT *");
					SQL.AppendLine("FROM @Temp");
					SQL.AppendLine("ORDER BY Null_priority");
					SQL.AppendLine(",my_priority");
					SQL.AppendLine(",display_priority");
				} else {
					SQL.AppendLine(" Select Currency_Code AS CCy_pair from "  + PELRORIO_DBN.Instance().CommonDBName + "..Segment_Currency_pair_map WITH(NOLOCK) "); 
					SQL.AppendLine(" WHERE Customer_Segemnt=@I_Segment ");
					SQL.AppendLine(" ORDER BY Display_Priority ");
				}
				// Both parameters are added in both branches, after the branch-specific SQL is
				// built.
				parameters.Add(oConn.GetINParameter("@I_Segment", I_Segment.Trim(), System.Data.DbType.String));
				parameters.Add(oConn.GetINParameter("@I_LoginId", I_LoginId.Trim(), System.Data.DbType.String));
				

				return oConn.GetDataTable(SQL.ToString(),parameters.ToArray());
			} catch (Exception ex) {
				throw ex;
			}finally {
				oConn = null;
				SQL = null;
			}
		}
		/// <summary>
		/// Replaces the login's pairs for a segment. The delete and the insert batch run as two
		/// separate ExecuteSQL calls. Returns false if either reports false, and exceptions are
		/// rethrown.
		/// </summary>
		internal bool DB_SaveCcyPairs(string CcyPairs, string LoginId, string CustomerSegment)
		{
			try {
				SQL = new StringBuilder();
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				parameters = new List<IDbDataParameter>();
				//'Delete the Selected Currency Pair corresponding to the Customer Segment
				SQL.AppendLine(" DELETE from " + PELRORIO_DBN.Instance().CommonDBName + "..User_Segment_Currency_Pair_Map WITH(ROWLOCK) ");
				SQL.AppendLine(" WHERE Created_By=@LoginId AND Customer_Segemnt=@CustomerSegment ");
				parameters.Add(oConn.GetINParameter("@LoginId", LoginId.Trim(), System.Data.DbType.String));
				parameters.Add(oConn.GetINParameter("@CustomerSegment", CustomerSegment.Trim(), System.Data.DbType.String));

				if (oConn.ExecuteSQL(SQL.ToString(),parameters.ToArray())) {
					parameters.Clear();
					SQL.Remove(0, SQL.Length);
					// Only one leading comma is removed, so ",EURUSD" gives a single entry. A
					// trailing comma or ",," still yields blank entries, which are inserted as
					// rows with NULL code and NULL priority.
					if (CcyPairs.StartsWith(",")) {
						CcyPairs = CcyPairs.Substring(1);
					}
					//'Insert the Selected Currency Pair corresponding to the Customer Segment
					string[] strEachCcy = CcyPairs.Split(new char[]{','});
					// Gives each non-blank entry its own parameter name. The index also advances
					// on blanks, so "EURUSD,,GBPUSD" uses @Ccy0 and @Ccy2.
					int intCcyIndex = 0;
					foreach (string strCcy in strEachCcy) {
						SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..User_Segment_Currency_pair_map WITH(ROWLOCK) ");
						SQL.AppendLine(" ( ");
						SQL.AppendLine(" Customer_Segemnt ");
						SQL.AppendLine(" ,Currency_Code ");
						SQL.AppendLine(" ,Created_At ");
						SQL.AppendLine(" ,Created_By ");
						SQL.AppendLine(" ,Display_priority ");
						SQL.AppendLine(" ) ");
						SQL.AppendLine(" VALUES( ");
						SQL.AppendLine(" @CustomerSegment ");
						if (strCcy.Trim() == "") {
							SQL.AppendLine(" ,NULL ");
						} else {
							SQL.AppendLine(" ,@Ccy" + intCcyIndex + " ");
							// The entry is not trimmed, unlike the other parameters, so
							// surrounding spaces are stored as sent.
							parameters.Add(oConn.GetINParameter("@Ccy" + intCcyIndex, strCcy, System.Data.DbType.String));
						}						
						SQL.AppendLine(" ,GETDATE() ");
						SQL.AppendLine(" ,@LoginId ");
						if (strCcy.Trim() == "") {
							SQL.AppendLine(" ,NULL ");
						} else {
							// Copies the segment default's Display_priority for the pair. A pair
							// absent from Segment_Currency_pair_map gets NULL from the scalar
							// subquery.
							SQL.AppendLine(" ,(Select Display_priority From " + PELRORIO_DBN.Instance().CommonDBName + "..Segment_Currency_pair_map WITH(NOLOCK) WHERE Customer_Segemnt=@CustomerSegment and Currency_code=@Ccy" + intCcyIndex + ") ");
						}						
						SQL.AppendLine(" ) ");
						intCcyIndex++;
					}
					// Added once after the loop, because every INSERT in the batch refers to the
					// same @LoginId and @CustomerSegment.
					parameters.Add(oConn.GetINParameter("@LoginId", LoginId.Trim(), System.Data.DbType.String));
					parameters.Add(oConn.GetINParameter("@CustomerSegment", CustomerSegment.Trim(), System.Data.DbType.String));

					if (oConn.ExecuteSQL(SQL.ToString(),parameters.ToArray())) {
						return true;
					} else {
						return false;
					}
				} else {
					return false;
				}
			} catch (Exception ex) {
				throw ex;
			}finally {
				oConn = null;
				SQL = null;
			}
		}

		/// <summary>
		/// Returns the Streaming_Time rows for the trimmed entity and segment. The table is empty
		/// when no setting matches.
		/// </summary>
		internal DataTable DB_GetSegmentsStreamingTime(string CustomerSegment, string I_EntityId)
		{
			try {
				SQL = new StringBuilder();
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				parameters = new List<IDbDataParameter>();
				SQL.AppendLine(" Select Streaming_Time from " + PELRORIO_DBN.Instance().CommonDBName + "..SegmentSettings_RFQ SSR WITH(NOLOCK) ");
				SQL.AppendLine(" WHERE SSR.Entity_ID=@I_EntityId ");
				SQL.AppendLine(" AND SSR.Segment=@CustomerSegment ");
				parameters.Add(oConn.GetINParameter("@I_EntityId", I_EntityId.Trim(), System.Data.DbType.String));
				parameters.Add(oConn.GetINParameter("@CustomerSegment", CustomerSegment.Trim(), System.Data.DbType.String));


				return oConn.GetDataTable(SQL.ToString(),parameters.ToArray());
			} catch (Exception ex) {
				throw ex;
			}finally {
				oConn = null;
				SQL = null;
			}
		}

		/// <summary>
		/// Passes the trimmed entity, segment and pair to the stored procedure and returns its
		/// result. The parameter names must match the procedure's.
		/// </summary>
		internal DataTable DB_GetBidAskSpreadForIndicativeSpreadGroup(string CustomerSegment, string I_EntityId, string CcyPair)
		{
			try {
				SQL = new StringBuilder();
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				parameters = new List<IDbDataParameter>();
								
				parameters.Add(oConn.GetINParameter("@EntityId", I_EntityId.Trim(), System.Data.DbType.String));
				parameters.Add(oConn.GetINParameter("@Segment", CustomerSegment.Trim(), System.Data.DbType.String));
				parameters.Add(oConn.GetINParameter("@CcyPair", CcyPair.Trim(), System.Data.DbType.String));

				return oConn.GetDataTableFromStProc("USP_GetIndicativeSpreadGroupBidAskSpread", parameters.ToArray());
			} catch (Exception ex) {
				throw ex;
			}finally {
				oConn = null;
				SQL = null;
			}
		}

		/// <summary>
		/// Same shape as the indicative lookup, but calls the trader spread-group procedure.
		/// </summary>
		internal DataTable DB_GetBidAskSpreadForTraderSpreadGroup(string CustomerSegment, string I_EntityId, string CcyPair)
		{
			try {
				SQL = new StringBuilder();
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				parameters = new List<IDbDataParameter>();

				parameters.Add(oConn.GetINParameter("@EntityId", I_EntityId.Trim(), System.Data.DbType.String));
				parameters.Add(oConn.GetINParameter("@Segment", CustomerSegment.Trim(), System.Data.DbType.String));
				parameters.Add(oConn.GetINParameter("@CcyPair", CcyPair.Trim(), System.Data.DbType.String));

				return oConn.GetDataTableFromStProc("USP_GetTraderSpreadGroupBidAskSpread", parameters.ToArray());
			} catch (Exception ex) {
				throw ex;
			}finally {
				oConn = null;
				SQL = null;
			}
		}
		#endregion
	}
}
