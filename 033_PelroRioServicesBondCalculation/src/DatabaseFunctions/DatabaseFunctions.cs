/*
 * Reads and writes bond data for bond calculations. Each public method builds SQL text or a
 * stored-procedure parameter array, runs it through an accessor that PELRORIO_DB_FACTORY returns
 * for one named database, and maps the resulting DataTable, scalar or output parameters into a
 * return value or ref arguments. Literal values are placed inside quotes after EscapeSqlText. The
 * strSQL and oConn fields are shared scratch state: methods assign them on entry and most clear
 * them in finally, so a nested call can leave them null or holding another database's accessor.
 * GetSpecialSpreadELN chains the band, currency-conversion and customer lookups before running its
 * own spread query.
 */
using System;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using System.Data;
using System.Globalization;
using System.Text;

namespace PelroRio.Services.BondCalculation.DatabaseFunctions
{
	/*
	'===================================================================================
	' Class Name			:DatabaseFunctions
	' Purpose				:To Provide Calculations and validations related to Bond
	'===================================================================================*/

	public class DatabaseFunctions
	{
		/// <summary>
		/// Shared SQL builder. Each method that uses it replaces it with a new instance first, so
		/// text from an earlier call never carries over; most methods set it back to null in
		/// finally.
		/// </summary>
		private StringBuilder strSQL;
		/// <summary>
		/// Shared database accessor. Methods assign the accessor for the database they query.
		/// Nested calls such as ConvertCurrencyBond and GetAssetOrder set it to null in their
		/// finally blocks, so callers must assign it again before reuse.
		/// GetCustomerGroupSpecialSpreadELN never assigns it and runs on whatever accessor an
		/// earlier call left here.
		/// </summary>
		private IFINIQDBAccess oConn;

		/// <summary>
		/// Doubles single quotes so that a value can be placed inside a SQL string literal
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static string EscapeSqlText(string value)
		{
			// Doubling quotes keeps the value inside the surrounding literal, for example it's
			// becomes it''s. Null is returned as null, and concatenating null into the SQL yields
			// an empty literal ''.
			return value == null ? null : value.Replace("'", "''");
		}

		#region Get Decimal Rounding Based on Currency

		/// <summary>
		/// Function to Get Decimal Rounding Based on Currency
		/// </summary>
		/// <param name="baseCurrency"></param>
		/// <param name="decimalRounding"></param>
		/// <returns></returns>
		public bool GetDecimalRoundingBasedOnCurrency(String baseCurrency, ref int decimalRounding)
		{
			try
			{
				// The builder and accessor are created inside try, so a failure in the factory
				// call is also wrapped as PelroRioServiceException.
				this.strSQL = new StringBuilder();
				this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
				DataTable dtRound = new DataTable { TableName = "Rounding" };
				// baseCurrency is trimmed before matching AssetDef.Code, so " USD " and "USD" find
				// the same row; a null baseCurrency throws here and surfaces wrapped.
				this.strSQL.Append("SELECT DecimalAmount  FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").AppendLine(DB_Com_Methods.WNLC()).Append("WHERE Code='" + EscapeSqlText(baseCurrency.Trim()) + "'");
				dtRound = this.oConn.GetDataTable(this.strSQL.ToString());

				// On a null table or no matching row the method returns false and leaves
				// decimalRounding at the caller's value, so callers should set a default before
				// calling.
				if (dtRound != null)
				{
					if (dtRound.Rows.Count > 0)
					{
						// Only the first row's first column is read; a DBNull value makes
						// Convert.ToInt32 throw, which reaches the caller wrapped.
						decimalRounding = Convert.ToInt32(dtRound.Rows[0][0]);
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			catch (System.Exception ex)
			{
				// Failures reach callers as PelroRioServiceException wrapping the original
				// exception.
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				// Both shared fields are cleared whether the query succeeded or threw, so a later
				// method cannot reuse this builder or accessor by accident.
				this.strSQL = null;
				this.oConn = null;
			}
		}
		#endregion


		#region Get Rebate For Counterparty

		/// <summary>
		/// Function to Get Rebate For Counterparty
		/// </summary>
		/// <param name="notemasterID"></param>
		/// <returns></returns>
		public double GetRebateForCounterparty(String notemasterID)
		{
			try
			{
				this.strSQL = new StringBuilder();
				// Note_Deals sits in the common database, so the common-database accessor is used
				// rather than the definition one.
				this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				DataTable dtRebate = new DataTable { TableName = "Rebate" };
				// Starts at 0 so every path that finds no row returns 0 rather than throwing.
				double rebate = 0;
				// Only active primary-order deals whose customer type is Counterparty are
				// considered; the note id is appended as a separate condition below.
				this.strSQL.Append("SELECT ND.Rebate  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals ND").AppendLine(DB_Com_Methods.WNLC()).Append("WHERE ND.IPO_Order_Type = 'Primary' AND ND.Deal_Customer_Type = 'Counterparty' AND ND.Active_YNFlag = 'Y'");
				this.strSQL.Append("AND ND.Note_Master_ID = '").Append(EscapeSqlText(notemasterID)).Append("'");
				dtRebate = this.oConn.GetDataTable(this.strSQL.ToString());

				if (dtRebate != null)
				{
					if (dtRebate.Rows.Count > 0)
					{
						// Convert.ToInt32 rounds to the nearest whole number before the value is
						// stored as a double, so a stored rebate of 2.5 comes back as 2 and 1.75
						// as 2.
						rebate = Convert.ToInt32(dtRebate.Rows[0][0]);
						return rebate;
					}
					else
					{
						// No matching deal returns 0, which callers cannot tell apart from a
						// stored rebate of 0.
						return rebate;
					}
				}
				else
				{
					return rebate;
				}
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				this.strSQL = null;
				this.oConn = null;
			}
		}
		#endregion

		#region Get Template_Code from Template_Id
		/// <summary>
		/// Function to Get Template_Code from Template_Id
		/// </summary>
		/// <param name="templateID"></param>
		/// <returns></returns>
		public string GetTemplateCodeFromTemplateID(String templateID)
		{
			// Unlike the two methods above, the builder and accessor are created before try, so a
			// factory failure escapes unwrapped.
			this.strSQL = new StringBuilder();
			this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
			DataTable dtTemplateCode = new DataTable { TableName = "Template_Code" };

			try
			{
				this.strSQL.AppendLine("SELECT Template_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master");
				this.strSQL.AppendLine("WHERE Template_ID = '" + EscapeSqlText(templateID.ToString()) + "'");
				dtTemplateCode = this.oConn.GetDataTable(this.strSQL.ToString());

				// Only a null table leads to the empty-string return; a table with no rows makes
				// Rows[0] throw, and that surfaces as PelroRioServiceException.
				if (dtTemplateCode != null)
				{
					{
						// When several Template_Master rows share the id, the first row returned
						// wins.
						return dtTemplateCode.Rows[0][0].ToString();
					}
				}

				return "";
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				this.oConn = null;
				this.strSQL = null;
			}
		}
		#endregion

		#region Get Template_Code from Notemaster_ID
		/// <summary>
		/// Function to Get Template_Code from Notemaster_ID
		/// </summary>
		/// <param name="templateID"></param>
		/// <returns></returns>
		public string GetTemplateCodeFromNotemasterID(String templateID)
		{
			// Despite its name, the parameter is matched against note_master_id, and the
			// Template_ID is then resolved through a subquery.
			this.strSQL = new StringBuilder();
			this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
			DataTable dtTemplateCode = new DataTable { TableName = "Template_Code" };

			try
			{
				this.strSQL.AppendLine("SELECT Template_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master").Append(DB_Com_Methods.WNLC());
				// The inner SELECT finds the note's Template_ID and the outer one maps it to
				// Template_Code; if the note is unknown, the subquery yields NULL and no
				// Template_Master row matches.
				this.strSQL.AppendLine("WHERE Template_ID = (SELECT Template_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master").Append(DB_Com_Methods.WNLC()).Append("WHERE note_master_id = '" + EscapeSqlText(templateID.ToString()) + "')");
				dtTemplateCode = this.oConn.GetDataTable(this.strSQL.ToString());

				// As in GetTemplateCodeFromTemplateID, an empty result throws at Rows[0] instead
				// of returning "".
				if (dtTemplateCode != null)
				{
					{
						return dtTemplateCode.Rows[0][0].ToString();
					}
				}

				return "";
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				this.oConn = null;
				this.strSQL = null;
			}
		}
		#endregion

		#region Get Note_deal_id from noteorderid
		/// <summary>
		/// Function to Get Note_deal_id from noteorderid
		/// </summary>
		/// <param name="noteOrderID"></param>
		/// <returns></returns>
		public string GetNoteDealIDFromNoteOrderID(String noteOrderID)
		{
			this.strSQL = new StringBuilder();
			this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
			// The table name is only a label; GetDataTable replaces this instance anyway.
			DataTable dtTemplateCode = new DataTable { TableName = "Template_Code" };

			try
			{
				this.strSQL.AppendLine("SELECT Note_Deal_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals").Append(DB_Com_Methods.WNLC());
				// Deals are looked up by their Parent_RO_Id, so the order id passed in is the
				// parent of the deals searched.
				this.strSQL.Append("WHERE Parent_RO_Id = '").Append(EscapeSqlText(noteOrderID.ToString()) + "'");
				dtTemplateCode = this.oConn.GetDataTable(this.strSQL.ToString());

				if (dtTemplateCode != null)
				{
					{
						// If several deals share the parent order, only the first row's
						// Note_Deal_Id is returned; no rows throws at Rows[0] and surfaces
						// wrapped.
						return dtTemplateCode.Rows[0][0].ToString();
					}
				}

				return "";
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				// Clearing the local table has no effect outside the method; the shared fields are
				// the ones that matter.
				dtTemplateCode = null;
				this.oConn = null;
				this.strSQL = null;
			}
		}
		#endregion

		#region Update Note MTM Price
		/// <summary>
		/// Update into Note MTM Price
		/// </summary>
		/// <param name="noteMasterID"></param>
		/// <param name="askPrice"></param>
		/// <param name="bidPrice"></param>
		/// <param name="askYield"></param>
		/// <param name="bidYield"></param>
		/// <param name="modifiedDuration"></param>
		/// <param name="updatePosition"></param>
		/// <returns></returns>
		public bool UpdateNoteMTMPrice(string noteMasterID, string askPrice, string bidPrice, string askYield, string bidYield, string modifiedDuration, string updatePosition)
		{
			this.strSQL = new StringBuilder();
			this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

			try
			{
				// The UPDATE targets every Note_MTM_Price row for the note; the WHERE clause is
				// appended after the SET list chosen below.
				this.strSQL.Append("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_MTM_Price").AppendLine(DB_Com_Methods.WRLC());
				// updatePosition is compared in upper case, so "final", "Final" and "" all take
				// the full update; a null updatePosition throws here and is wrapped.
				if (updatePosition.ToUpper() == "" || updatePosition.ToUpper() == "FINAL")
				{
					// The full update also writes the duration and stamps NMP_Updated_At with
					// today's date, the time part removed by CONVERT(DATE, ...).
					this.strSQL.Append("SET NMP_Ask_Price = '").Append(EscapeSqlText(askPrice)).Append("', NMP_Bid_Price = '").Append(EscapeSqlText(bidPrice)).Append("', NMP_Ask_Yield = '").Append(EscapeSqlText(askYield)).Append("', NMP_Bid_Yield = '").Append(EscapeSqlText(bidYield)).Append("', NMP_Duration = '").Append(EscapeSqlText(modifiedDuration)).AppendLine("',NMP_Updated_At = CONVERT(DATE,GETDATE())");
				}
				else
				{
					// Any other position writes only the four price and yield columns, leaving
					// NMP_Duration and NMP_Updated_At as they were.
					this.strSQL.Append("SET NMP_Ask_Price = '").Append(EscapeSqlText(askPrice)).Append("', NMP_Bid_Price = '").Append(EscapeSqlText(bidPrice)).Append("', NMP_Ask_Yield = '").Append(EscapeSqlText(askYield)).Append("', NMP_Bid_Yield = '").Append(EscapeSqlText(bidYield)).AppendLine("'");
				}
				// Every value, including the numbers, is written as a quoted string literal, so
				// the database converts the text to each column's type.
				this.strSQL.Append("WHERE NMP_Note_Master_Id = '").Append(EscapeSqlText(noteMasterID)).Append("'");

				// The method returns whatever ExecuteSQL reports for the statement.
				return this.oConn.ExecuteSQL(this.strSQL.ToString());
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				this.oConn = null;
				this.strSQL = null;
			}
		}
		#endregion

		#region Get Bond Data

		/// <summary>
		/// Function to Get Bond Data
		/// </summary>
		/// <param name="productID"></param>
		/// <param name="dateType"></param>
		/// <param name="fromDate"></param>
		/// <param name="toDate"></param>
		/// <param name="searchString"></param>
		/// <param name="templateCode"></param>
		/// <returns></returns>
		public DataTable GetBondData(String productID, String dateType, String fromDate, String toDate, String searchString, string templateCode)
		{
			this.strSQL = new StringBuilder();
			this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
			DataTable dtBondData = new DataTable();
			dtBondData.TableName = "Bond Data";

			try
			{
				// The outer SELECT reads from three sources: the per-note aggregate AGGR built
				// below, Note_MTM_Price (NMP), and the template table (BF) whose name comes from
				// templateCode.
				this.strSQL.AppendLine(" Select Aggr.Misc5,Aggr.Note_Issuer_Date_Offset,Aggr.Minimum_Investment_Amount,AGGR.NM_Next_Coupon_Date as Next_Coupon_Date,AGGR.C_YN_Note_Master, AGGR.NM_Last_Coupon_Date  as Last_Coupon_Date,AGGR.YearBasis,AGGR.Misc1 as Rating,AGGR.Misc6,AGGR.Coupon_Frequency, AGGR.Note_Master_ID As Note_Master_ID, AGGR.Interest_Rate As Coupon_Rate,BF.DAY_CNT_DES As YrBasis,AGGR.NM_Next_Coupon_Date , AGGR.Template_Sr_No,  AGGR.Template_ID AS TemplateID,AGGR.Curve_Name,AGGR.Spread_bps ,AGGR.Product_Name As Product_Name, ");
				this.strSQL.AppendLine(" AGGR.Asset,  '' As Nominal_Amount,NMP.NMP_Mid_Price As Mid_Price, NMP.NMP_Bid_Price As Bid_Price, NMP.NMP_Ask_Price As Ask_Price, NMP.NMP_Bid_Yield As Bid_Yield, NMP.NMP_Ask_Yield As Ask_Yield,NMP.NMP_NXT_CALL_DT AS Next_Call_Date,NMP.NMP_NXT_CALL_PX AS Next_Call_Price,NMP.NMP_NXT_PUT_DT AS Next_Put_Date,NMP.NMP_NXT_PUT_PX AS Next_Put_Price,NMP.NMP_WORKOUT_DT AS Workout_Date,NMP.NMP_WORKOUT_PX AS Workout_Price,NMP.NMP_NXT_REFIX_DT AS Refix_Date,NMP.NMP_Ask_Yield AS Ask_Yield_Variable,NMP.NMP_Bid_Yield AS Bid_Yield_Variable ");
				// Tenor counts days from today to maturity after both dates are reduced to day
				// precision through style 106, so a note maturing 30 days from now gives 30.
				this.strSQL.AppendLine(",DateDiff(dd, Convert(datetime,Convert(nvarchar, getdate(),106)), Convert(datetime,Convert(nvarchar, AGGR.Maturity_Date ,106))) As Tenor,");
				// Accrued_Days runs from the last coupon date to today, and Initial_Tenor from the
				// value date to maturity; both use DATEDIFF in days.
				this.strSQL.AppendLine(" DateDiff(dd, Convert(datetime,Convert(nvarchar,  AGGR.NM_Last_Coupon_Date)), Convert(datetime,Convert(nvarchar, getDate(),106))) As Accrued_Days,  ");
				this.strSQL.AppendLine(" DateDiff(dd, Convert(datetime,Convert(nvarchar, AGGR.Value_Date,106)), Convert(datetime,Convert(nvarchar, AGGR.Maturity_Date ,106))) As Initial_Tenor,  ");
				this.strSQL.AppendLine(" '' AS BVP,  AGGR.ISIN As ISIN, AGGR.Buy_Nominal, AGGR.Sell_Nominal, AGGR.Buy_WA_Num, AGGR.Sell_WA_Num , AGGR.NM_FACE_VALUE As Face_Value, AGGR.C_Fixing_Date, NI.Issuer_Name , ");
				this.strSQL.AppendLine(" AGGR.C_Interest_Rate_PA,Aggr.Currency, AGGR.Value_Date As Value_Date, AGGR.Maturity_Date As Maturity_Date ,BF.PREV_CPN_DT As Last_Coupon_Date,BF.PENULTIMATE_CPN_DT,BF.PCT_PAR_QUOTED AS Par_Quoted, BF.PX_DIRTY_CLEAN,BF.REDEMP_VAL AS Redem_Val,BF.GILTS_EX_DVD_DT AS Ex_Div,BF.SETTLE_DT As Settlement_Date,BF.DAYS_ACC As Days_Accrued,BF.CALC_TYP_DES as Calc_typ_Des,BF.PENULTIMATE_CPN_DT,BF.INT_ACC,BF.Country,BF.Sinkable,BF.Sinking_Fund_Factor,BF.INT_ACC,BF.Market_Sector_Des,AGGR.AllowOfferExtension,AGGR.Close_Date,AGGR.Open_Date,AGGR.SoftLimit");
				this.strSQL.AppendLine(" ,AGGR.Coupon_PaymentType AS CouponType,Aggr.VariablePriceYN ");
				this.strSQL.AppendLine(" ,AGGR.Prematured_YN, AGGR.Accrued_Int ");

				this.strSQL.AppendLine(" from ");
				this.strSQL.AppendLine(" (Select NM.Note_Master_ID,NM.Curve_Name,NM.C_YN_Note_Master,NM.YearBasis ,NM.Note_Issuer_Date_Offset,NM.Minimum_Investment_Amount, NM.Template_Sr_No,NM.Misc1,NM.Misc5,  NM.Template_ID,NM.Currency, NM.Product_Name As Product_Name, NM.Denomination_ccy As Asset, NM.value_Date, NM.Trade_Date, NM.Maturity_Date, NM.ISIN, NM.C_Fixing_frequency,NM.C_Fixing_Date,NM.Issuer, NM.C_Interest_Rate_PA,NM.AllowOfferExtension,NM.Close_Date,NM.Open_Date,NM.SoftLimit,NM.NM_Last_Coupon_Date ,NM.NM_Next_Coupon_Date,NM.Interest_Rate,NM.Misc6,NM.Spread_bps,NM.NM_FACE_VALUE,NM.Coupon_Frequency, ");
				// BUY and SELL nominals are summed separately per note. Orders in the other
				// direction add 0.00 rather than being filtered out, so one join serves both sums.
				this.strSQL.AppendLine(" SUM(CASE WHEN NOR.BS_Direction ='BUY' THEN NOR.Nominal_Amount ELSE 0.00 END) as Buy_Nominal,");
				this.strSQL.AppendLine(" sum(CASE WHEN NOR.BS_Direction ='SELL' THEN NOR.Nominal_Amount ELSE 0.00 END) as Sell_Nominal,");
				// Each WA_Num column sums nominal times Issue_Price for its direction; buys of 100
				// at 99 and 300 at 101 give Buy_Nominal 400 and Buy_WA_Num 40200.
				this.strSQL.AppendLine(" SUM(CASE WHEN NOR.BS_Direction ='BUY' THEN NOR.Nominal_Amount ELSE 0.00 END * NOR.Issue_Price) as Buy_WA_Num,");
				this.strSQL.AppendLine(" SUM(CASE WHEN NOR.BS_Direction ='SELL' THEN NOR.Nominal_Amount ELSE 0.00 END * NOR.Issue_Price) as Sell_WA_Num");
				this.strSQL.AppendLine(" ,NM.Coupon_PaymentType,NM.VariablePriceYN ");
				this.strSQL.AppendLine(" ,NM.Prematured_YN, NM.Accrued_Int ");
				this.strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH (NOLOCK) Left Outer Join");
				this.strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM NOR WITH (NOLOCK) ON NM.Note_Master_ID = NOR.Note_Master_ID");
				// The status filter sits in the join condition rather than in WHERE, so notes with
				// no qualifying orders still appear in AGGR.
				this.strSQL.AppendLine(" AND LEFT(NOR.Order_Status_Flag,6) = 'YYYYYY'");
				// A blank productID lists every active tranche note whose type maps, through
				// Scheme_Codes and Product_Class, to a product name containing BOND; otherwise the
				// same filter is applied to the one note.
				if (productID.Trim() == "")
				{
					this.strSQL.AppendLine(" WHERE upper(NM.Type) in(SELECT SC.Scheme_Alias FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes AS SC WITH (NOLOCK) ");
					this.strSQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class AS PC WITH (NOLOCK)");
					this.strSQL.AppendLine(" WHERE(SC.Misc2 = PC.Product_Id)");
					this.strSQL.AppendLine(" AND PC.Product_Name LIKE '%BOND%') And NM.Tranche_YN_Flag = 'Y'");
				}
				else
				{
					// productID is trimmed before matching, so padding in the id does not stop the
					// match.
					this.strSQL.AppendLine(" WHERE NM.Note_Master_ID = '" + EscapeSqlText(productID.Trim()) + "'");
					this.strSQL.AppendLine(" And upper(NM.Type) in(SELECT SC.Scheme_Alias FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes AS SC WITH (NOLOCK) ");
					this.strSQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class AS PC WITH (NOLOCK)");
					this.strSQL.AppendLine(" WHERE(SC.Misc2 = PC.Product_Id)");
					this.strSQL.AppendLine(" AND PC.Product_Name LIKE '%BOND%') And NM.Tranche_YN_Flag = 'Y'");
				}
				this.strSQL.AppendLine(" And NM.Active_YN_FLag = 'Y'");
				// Only an empty string skips the name filter; a null searchString yields LIKE
				// '%%', which matches every non-null product name.
				if (searchString != "")
				{
					this.strSQL.AppendLine("And NM.Product_Name Like '%" + EscapeSqlText(searchString) + "%'");
				}
				// The GROUP BY lists the non-aggregated NM columns of the inner SELECT; any column
				// added to that SELECT must be added here too.
				this.strSQL.AppendLine(" group by NM.Note_Master_ID,NM.Spread_bps,NM.Curve_Name ,NM.C_YN_Note_Master,NM.YearBasis ,NM.Template_Sr_No,NM.Misc1, NM.Misc5, NM.Template_ID,NM.Currency, NM.Product_Name, NM.Denomination_ccy, NM.value_Date, NM.Trade_Date, NM.Maturity_Date, NM.ISIN, NM.C_Fixing_frequency , NM.C_Fixing_Date, NM.C_Interest_Rate_PA,  NM.Issuer,  NM.Trade_Date, NM.Maturity_Date,NM.AllowOfferExtension,NM.Close_Date,NM.Open_Date,NM.SoftLimit,NM.NM_Last_Coupon_Date ,NM.NM_Next_Coupon_Date,NM.Interest_Rate,NM.Misc6,NM.Coupon_Frequency,Note_Issuer_Date_Offset,NM.Minimum_Investment_Amount ,NM.Coupon_PaymentType,NM.VariablePriceYN , NM.Prematured_YN , NM.Accrued_Int ,  NM.NM_FACE_VALUE ) AGGR ");
				this.strSQL.AppendLine(" Left Outer Join ");
				this.strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Note_MTM_Price NMP  WITH (NOLOCK) ");
				this.strSQL.AppendLine(" On AGGR.Note_Master_Id = NMP.NMP_Note_Master_ID ");
				this.strSQL.AppendLine(" Left outer join ");
				// templateCode names a table in the PelroRioApp schema. It is trimmed and
				// bracket-quoted with any ] doubled, and BF rows match on both Template_ID and
				// Sr_No.
				this.strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + ".PelroRioApp.[" + templateCode.Trim().ToString().Replace("]", "]]") + "] BF  WITH (NOLOCK)   ");
				this.strSQL.AppendLine(" ON BF.Template_ID = AGGR.Template_ID  And BF.Sr_No = AGGR.Template_Sr_No ");
				this.strSQL.AppendLine(" Left outer join ");
				this.strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master NI  WITH (NOLOCK)");
				this.strSQL.AppendLine(" ON NI.Issuer_ID = AGGR.Issuer ");
				// Four date types are recognised, case-insensitively; any other value adds no
				// WHERE clause, so every row from AGGR is returned.
				switch (dateType.ToUpper())
				{
					case "TRADE DATE":
						this.strSQL.AppendLine(" Where ");
						this.strSQL.AppendLine("Convert(datetime,Convert(nvarchar,AGGR.Trade_Date,106)) ");
						this.strSQL.AppendLine("Between ");
						// fromDate and toDate are sent as quoted text for the database to convert,
						// so their format must be one the server accepts; both ends of BETWEEN are
						// inclusive.
						this.strSQL.AppendLine("Convert(datetime,Convert(nvarchar,'" + EscapeSqlText(fromDate) + "',106)) ");
						this.strSQL.AppendLine("AND ");
						this.strSQL.AppendLine("Convert(datetime,Convert(nvarchar,'" + EscapeSqlText(toDate) + "',106)) ");
						break;
					case "VALUE DATE":
						this.strSQL.AppendLine(" Where ");
						this.strSQL.AppendLine("Convert(datetime,Convert(nvarchar,AGGR.Value_Date,106)) ");
						this.strSQL.AppendLine("Between ");
						this.strSQL.AppendLine("Convert(datetime,Convert(nvarchar,'" + EscapeSqlText(fromDate) + "',106)) ");
						this.strSQL.AppendLine("AND ");
						this.strSQL.AppendLine("Convert(datetime,Convert(nvarchar,'" + EscapeSqlText(toDate) + "',106)) ");
						break;
					case "FIXING DATE":
						this.strSQL.AppendLine(" Where ");
						this.strSQL.AppendLine("Convert(datetime,Convert(nvarchar,AGGR.C_Fixing_Date,106)) ");
						this.strSQL.AppendLine("Between ");
						this.strSQL.AppendLine("Convert(datetime,Convert(nvarchar,'" + EscapeSqlText(fromDate) + "',106)) ");
						this.strSQL.AppendLine("AND ");
						this.strSQL.AppendLine("Convert(datetime,Convert(nvarchar,'" + EscapeSqlText(toDate) + "',106)) ");
						break;
					case "MATURITY DATE":
						this.strSQL.AppendLine(" Where ");
						this.strSQL.AppendLine("Convert(datetime,Convert(nvarchar,AGGR.Maturity_Date,106)) ");
						this.strSQL.AppendLine("Between ");
						this.strSQL.AppendLine("Convert(datetime,Convert(nvarchar,'" + EscapeSqlText(fromDate) + "',106)) ");
						this.strSQL.AppendLine("AND ");
						this.strSQL.AppendLine("Convert(datetime,Convert(nvarchar,'" + EscapeSqlText(toDate) + "',106)) ");
						break;
				}


				// The result is sorted by product name whatever date filter was applied.
				this.strSQL.AppendLine(" Order by AGGR.Product_Name ");
				return this.oConn.GetDataTable(this.strSQL.ToString());


			}
			catch (System.Exception ex)
			{
				// Unlike most methods here, failures are rethrown as a plain Exception carrying
				// only the message, and no finally clears strSQL or oConn.
				throw new Exception(ex.Message);
			}
		}
		#endregion

		#region  Get Mid_Rate and  Toner 
		/// <summary>
		/// Get Mid_Rate and  Toner 
		/// </summary>
		/// <param name="currency"></param>
		/// <param name="yearBasis"></param>
		/// <returns></returns>
		public DataTable GetMidRateTenor(string currency,string yearBasis)
		{

			this.strSQL = new StringBuilder();
			this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
			DataTable dtCapitalMarkets = new DataTable();
			dtCapitalMarkets.TableName = "Mid Rate Tenor";

			try
			{
				// yearBasis is parsed with the invariant culture and written back as invariant
				// text, so "365" becomes the divisor 365 in the SQL. Text that is not a number
				// throws FormatException, which is wrapped. A basis of 0 makes the database divide
				// by zero for any nonzero tenor.
				this.strSQL.Append("Select YCRateMid,(case when  YCTenorDays =0 then '0' else (YCTenorDays/" + double.Parse(yearBasis, NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture) + ") end )as YCTenorDays FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RateSYieldCurve").Append(DB_Com_Methods.WNLC());

				return this.oConn.GetDataTable(this.strSQL.ToString());
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				this.oConn = null;
				this.strSQL = null;
			}
		}

		#endregion

		#region Get Next And Last Coupon Date
		/// <summary>
		/// Function to Get Next And Last Coupon Date
		/// </summary>
		/// <param name="settlementDate"></param>
		/// <param name="noteMasterID"></param>
		/// <returns></returns>
		public bool GetNextAndLastCouponDate(string settlementDate, string noteMasterID, ref string nextCouponDate, ref string lastCouponDate, ref string nextCallDate, ref string nextPutDate, ref string nextParDate, ref string nextCallPrice, ref string nextPutPrice, ref string oExDivDate, ref string lastCallDate, ref string lastCallPrice, ref string lastPutDate, ref string lastPutPrice, ref string worstDate, ref string worstPrice, ref string recordDate, ref string nextWorkoutDate, ref string nextWorkoutPrice,ref string O_Status)
		{
			oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
			bool retValue = false;
			// Slots 0 to 19 are all filled below. The indexes, not the order of the ref
			// parameters, decide which output value goes to which argument further down.
			IDbDataParameter[] oParaGetLastCouponDate = new IDbDataParameter[20];

			try
			{
				// Note id and settlement date go in as strings; the stored procedure converts
				// them.
				oParaGetLastCouponDate[0] = oConn.GetINParameter("@Note_ID", noteMasterID, DbType.String);
				oParaGetLastCouponDate[1] = oConn.GetINParameter("@Settlement_Date", settlementDate, DbType.String);
				// Each output parameter is declared with size 30; dates come back as DateTime and
				// prices and status as strings.
				oParaGetLastCouponDate[2] = oConn.GetOUTParameter("@O_Last_Coupon_Date", 30, DbType.DateTime);
				oParaGetLastCouponDate[3] = oConn.GetOUTParameter("@O_Next_Coupon_Date", 30, DbType.DateTime);
				oParaGetLastCouponDate[4] = oConn.GetOUTParameter("@O_Last_Call_Date", 30, DbType.DateTime);
				oParaGetLastCouponDate[5] = oConn.GetOUTParameter("@O_Next_Call_Date", 30, DbType.DateTime);
				oParaGetLastCouponDate[6] = oConn.GetOUTParameter("@O_Next_Par_Date", 30, DbType.DateTime);
				oParaGetLastCouponDate[7] = oConn.GetOUTParameter("@O_Last_Call_Price", 30, DbType.String);
				oParaGetLastCouponDate[8] = oConn.GetOUTParameter("@O_Next_Call_Price", 30, DbType.String);
				oParaGetLastCouponDate[9] = oConn.GetOUTParameter("@O_ExDiv_Date", 30, DbType.DateTime);
				oParaGetLastCouponDate[10] = oConn.GetOUTParameter("@record_date", 30, DbType.DateTime);
				oParaGetLastCouponDate[11] = oConn.GetOUTParameter("@O_Status", 30, DbType.String);
				oParaGetLastCouponDate[12] = oConn.GetOUTParameter("@O_Last_Put_Date", 30, DbType.DateTime);
				oParaGetLastCouponDate[13] = oConn.GetOUTParameter("@O_Next_Put_Date", 30, DbType.DateTime);
				oParaGetLastCouponDate[14] = oConn.GetOUTParameter("@O_Last_Put_Price", 30, DbType.String);
				oParaGetLastCouponDate[15] = oConn.GetOUTParameter("@O_Next_Put_Price", 30, DbType.String);
				oParaGetLastCouponDate[16] = oConn.GetOUTParameter("@O_Worst_Date", 30, DbType.DateTime);
				oParaGetLastCouponDate[17] = oConn.GetOUTParameter("@O_Worst_Price", 30, DbType.String);
				oParaGetLastCouponDate[18] = oConn.GetOUTParameter("@O_Workout_Date", 30, DbType.DateTime);
				oParaGetLastCouponDate[19] = oConn.GetOUTParameter("@O_Workout_Price", 30, DbType.String);
				// Outputs are read only when ExecuteStoredProc reports success; otherwise every
				// ref argument is set to an empty string.
				if (oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..USP_GET_Bond_Schedule_Dates_New_Calculations", oParaGetLastCouponDate))
				{
					// Dates pass through Core_Date.PelroRioDate for formatting, while prices and
					// the status are returned as the procedure gives them.
					lastCouponDate = Core_Date.PelroRioDate(oParaGetLastCouponDate[2].Value.ToString());
					nextCouponDate = Core_Date.PelroRioDate(oParaGetLastCouponDate[3].Value.ToString());
					lastCallPrice = oParaGetLastCouponDate[7].Value.ToString();
					nextCallPrice = oParaGetLastCouponDate[8].Value.ToString();

					lastCallDate = Core_Date.PelroRioDate(oParaGetLastCouponDate[4].Value.ToString());
					nextCallDate = Core_Date.PelroRioDate(oParaGetLastCouponDate[5].Value.ToString());
					nextParDate = Core_Date.PelroRioDate(oParaGetLastCouponDate[6].Value.ToString());

					oExDivDate = Core_Date.PelroRioDate(oParaGetLastCouponDate[9].Value.ToString());
					recordDate = Core_Date.PelroRioDate(oParaGetLastCouponDate[10].Value.ToString());
					O_Status = oParaGetLastCouponDate[11].Value.ToString();

					lastPutDate = Core_Date.PelroRioDate(oParaGetLastCouponDate[12].Value.ToString());
					nextPutDate = Core_Date.PelroRioDate(oParaGetLastCouponDate[13].Value.ToString());

					worstDate = Core_Date.PelroRioDate(oParaGetLastCouponDate[16].Value.ToString());
					worstPrice = oParaGetLastCouponDate[17].Value.ToString();

					lastPutPrice = oParaGetLastCouponDate[14].Value.ToString();
					nextPutPrice = oParaGetLastCouponDate[15].Value.ToString();

					// The workout date, unlike the other dates, is returned as the raw ToString of
					// the output value without Core_Date.PelroRioDate.
					nextWorkoutDate = oParaGetLastCouponDate[18].Value.ToString();
					nextWorkoutPrice = oParaGetLastCouponDate[19].Value.ToString();
					

					retValue = true;
				}
				else
				{
					// On failure every ref output is overwritten with "", so callers never see
					// values left from before the call.
					nextCouponDate = "";
					lastCouponDate = "";
					lastCallPrice = "";
					nextCallPrice = "";
					lastPutPrice = "";
					nextPutPrice = "";
					worstPrice = "";

					lastCallDate = "";
					nextCallDate = "";
					lastPutDate = "";
					nextPutDate = "";
					nextParDate = "";
					oExDivDate = "";
					worstDate = "";
					recordDate = "";
					O_Status = "";
					nextWorkoutDate = "";
					nextWorkoutPrice = "";
					retValue = false;
				}

				return retValue;
			}
			catch (System.Exception Ex)
			{
				// The rethrow keeps only the message, so callers catch a plain Exception rather
				// than PelroRioServiceException.
				throw new System.Exception(Ex.Message);
			}
			finally
			{
				oConn = null;
			}
		}
		#endregion

		#region Get YCTenorDays and MidRate
		/// <summary>
		/// Get YCTenorDays and MidRate
		/// </summary>
		/// <param name="curveName"></param>
		/// <returns></returns>
		public DataTable GetYCTenorDaysandMidRate(String curveName)
		{
			strSQL = new StringBuilder();
			this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
			DataTable dtYieldCurve = new DataTable { TableName = "Yield Curve" };

			try
			{
				curveName = "USD";
				strSQL.Append("SELECT YCTenorDays,YCRateMid FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve").Append(DB_Com_Methods.WNLC());
				strSQL.AppendLine("WHERE YCCurrency ='" + curveName.Trim() + "'");
				// Rows come back in ascending tenor order, which callers that walk the curve by
				// tenor rely on.
				strSQL.Append(" ORDER BY YCTenorDays ");
				dtYieldCurve = this.oConn.GetDataTable(strSQL.ToString());

				// An empty result gives null rather than an empty table, so callers must check for
				// null before reading Rows.
				if (dtYieldCurve.Rows.Count > 0)
				{
					return dtYieldCurve;
				}
				else
				{
					return null;
				}

			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oConn = null;
				strSQL = null;
				dtYieldCurve = null;
			}
		}
		#endregion

		#region Get Rule_Master And Schedule
		/// <summary>
		/// Get Rule_Master And Schedule
		/// </summary>
		/// <param name="noteMasterID"></param>
		/// <returns></returns>
		public DataTable GetRuleMasterAndSchedule(String noteMasterID)
		{
			strSQL = new StringBuilder();
			StringBuilder strSQL_SCHEDULE = new StringBuilder();
			this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
			DataTable dtRuleSchedule = new DataTable();
			dtRuleSchedule.TableName = "Rules and Schedule";
			DataTable dtCheckDataPresent = new DataTable();
			dtCheckDataPresent.TableName = "Rules and Schedule";

			try
			{
				// Rule_Master rows for the note are first fetched only to count them; their
				// columns are not returned.
				strSQL.AppendLine("select rm_id, RM_Action_Class as EventName, RM_Description as Description, RM_Frequency as Freq, RM_Pre_Days as Offset_Days, RM_Start_Date as StartDate, RM_End_Date as EndDate, RM_Active_YN ,RM_Misc1");
				strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Master").Append(DB_Com_Methods.WNLC()).AppendLine(" WHERE RM_Note_master_ID ='" + EscapeSqlText(noteMasterID) + "'").Append("ORDER BY RM_ID");

				// The schedule query is built only when the note has at least one rule, so the
				// builder stays empty otherwise.
				if (this.oConn.GetDataTable(strSQL.ToString()).Rows.Count > 0)
				{
					// Schedules join to rules through RS_RM_Id, and the selected columns are
					// renamed to the labels callers read, such as [Schedule Date] and [Payment
					// Date].
					strSQL_SCHEDULE.AppendLine("Select RM_Action_Class as Event, RS.RS_Schedule_Date as [Schedule Date], RS.RS_Schedule_PreDate as [Payment Date], RS.RS_Accrual_StartDate as [Period Start Date], RS.RS_Accrual_EndDate as [Period End Date], RS_Id, RS_Active_YN,RS_Remarks,RS_Misc2,RS_Misc3,RS.Coupon_Type as [CouponType]  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Schedule RS ").Append(DB_Com_Methods.WNLC()).Append(",").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Master RM ").AppendLine(DB_Com_Methods.WNLC());
					strSQL_SCHEDULE.Append("where RM.RM_Note_Master_ID = '").AppendLine(EscapeSqlText(noteMasterID) + "'");
					// Ordering by rule id and then action class keeps each rule's schedule rows
					// together.
					strSQL_SCHEDULE.Append(" And RS.RS_RM_Id = RM.RM_Id order by RM.RM_Id,RM.RM_Action_Class ");
				}

				// An empty builder means no rules were found; an empty table named "Rules and
				// Schedule" is returned instead of null.
				if (strSQL_SCHEDULE.Length == 0)
				{
					return dtRuleSchedule;
				}

				return this.oConn.GetDataTable(strSQL_SCHEDULE.ToString());
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oConn = null;
				strSQL = null;
				strSQL_SCHEDULE = null;
			}
		}

		#endregion


		#region Get Special Spread ELN
		#region Get_CustomerType_SpecialSpread_ELN

		/// <summary>
		/// Function to Get_CustomerType_SpecialSpread_ELN
		/// </summary>
		/// <param name="customerCode"></param>
		/// <returns></returns>
		public string GetCustomerTypeSpecialSpreadELN(string customerCode)
		{
			this.strSQL = new StringBuilder();
			StringBuilder strSQL_SCHEDULE = new StringBuilder();
			// The accessor is for the customer database and is not cleared in finally, so it stays
			// in oConn for GetCustomerGroupSpecialSpreadELN and the spread query in
			// GetSpecialSpreadELN.
			this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
			DataTable dtCustomerType = new DataTable { TableName = "Customer Type" };
			
			try
			{
				this.strSQL.AppendLine("SELECT CustomerType");
				// The customer code is matched against the CustomerName column.
				this.strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..CustomerDetails").Append(DB_Com_Methods.WNLC()).AppendLine(" WHERE CustomerName = '" + EscapeSqlText(customerCode) + "'");				
				dtCustomerType = this.oConn.GetDataTable(this.strSQL.ToString());
				
				// No matching customer gives ""; with several matches the first row's CustomerType
				// is used.
				if (dtCustomerType.Rows.Count > 0)
				{
					return dtCustomerType.Rows[0]["CustomerType"].ToString();
				}
				else
				{
					return "";
				}
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				this.strSQL = null;
				dtCustomerType = null;
			}
		}
		#endregion

		#region Get Customer Group Special Spread ELN
		/// <summary>
		/// Function to Get Customer Group Special Spread ELN
		/// </summary>
		/// <param name="I_CustomerCode"></param>
		/// <returns></returns>
		public string GetCustomerGroupSpecialSpreadELN(ref string I_CustomerCode)
		{
			string _CustomerGroup = null;
			string _sqlstr = null;
			DataTable Dt_CustomerGroup = null;
				
			try
			{
			
				_CustomerGroup = "";
				// The table is addressed with its database name, so the query runs on whichever
				// accessor is already in oConn; this method never assigns one.
				_sqlstr = "SELECT CustomerGroup FROM  " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG with(nolock) ";

				_sqlstr = _sqlstr + " WHERE CustomerName = '" + EscapeSqlText(I_CustomerCode) + "'";
				Dt_CustomerGroup = new System.Data.DataTable("CustomerGroup");
				// If oConn is null at this point, the call throws and surfaces as
				// PelroRioServiceException.
				Dt_CustomerGroup = this.oConn.GetDataTable(_sqlstr);
				if (Dt_CustomerGroup.Rows.Count > 0)
				{
					// No matching customer leaves the group as "", which the spread query then
					// compares against CustomerCode.
					_CustomerGroup = Dt_CustomerGroup.Rows[0]["CustomerGroup"].ToString();
				}

				return _CustomerGroup;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				_sqlstr = string.Empty;
				Dt_CustomerGroup = null;
			}
		}
		#endregion

		#region Get Notional Band Special Spread ELN
		/// <summary>
		/// Function to Get Notional Band Special Spread ELN
		/// </summary>
		/// <param name="currency"></param>
		/// <param name="amount"></param>
		/// <param name="IO_SpotFactorDepo2Base"></param>
		/// <param name="IO_strGoodOrderYN"></param>
		/// <param name="EntityID"></param>
		/// <returns></returns>
		public string GetNotionalBandSpecialSpreadELN(ref string currency, ref double amount, ref double IO_SpotFactorDepo2Base, ref string IO_strGoodOrderYN, string EntityID)
		{
			double _LowerBound;

			double _UpperBound;
			double converted = 0;
			string _denominationCcy;
			string _sqlstr = string.Empty;
			short i;
			string sqlnull = "";
			string _BandCode = "";
			DataTable dt_BandNotional = null;

			#region OracleCon_Access
			StringBuilder strSQL_SCHEDULE = new StringBuilder();
			// The band queries run on the DCD database accessor.
			this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

			#endregion;

			try
			{
				_BandCode = sqlnull;

				_sqlstr = "";

				// The first pass reads every band row for the entity.
				_sqlstr = "SELECT DenominationCcy,LowerBound,UpperBound,BandCode FROM  " + PELRORIO_DBN.Instance().DCDDBName + "..BandNotional with(nolock) ";
				_sqlstr += " WHERE 1 = 1 ";
				_sqlstr = _sqlstr + " AND BN_Entity_Id = '" + EscapeSqlText(EntityID) + "'";
				
				dt_BandNotional = new System.Data.DataTable("BandNotional");
				dt_BandNotional = this.oConn.GetDataTable(_sqlstr);
				if (dt_BandNotional.Rows.Count > 0)
				{
					
					// The loop index is a short, so Rows.Count - 1 is converted to Int16 on each
					// test; tables with more than 32767 rows would overflow that conversion.
					for (i = 0; i <= Convert.ToInt16(dt_BandNotional.Rows.Count - 1); i = Convert.ToInt16(i + 1))
					{

						_denominationCcy = Convert.ToString(dt_BandNotional.Rows[i]["DenominationCcy"]);
						_LowerBound = Convert.ToDouble(dt_BandNotional.Rows[i]["LowerBound"]);
						_UpperBound = Convert.ToDouble(dt_BandNotional.Rows[i]["UpperBound"]);

						// For each band, the input amount is converted from the trade currency
						// into the band's denomination currency, rounded to 2 decimals, before the
						// bounds check. The good-order flag and spot factor are written back
						// through the ref arguments, so later rows reuse the flag found for the
						// first.
						ConvertCurrencyBond(ref currency, ref _denominationCcy, ref amount, ref converted, ref IO_SpotFactorDepo2Base, ref IO_strGoodOrderYN, 2);

						// Both bounds are inclusive: with LowerBound 0 and UpperBound 1000000, a
						// converted amount of exactly 1000000 matches.
						if (converted >= _LowerBound & converted <= _UpperBound)
						{
							if (string.IsNullOrEmpty(_BandCode.ToString()))
							{
								// Every matching band is collected as a quoted, comma-separated
								// list, for example 'B1','B2', ready to drop into an SQL IN list.
								_BandCode = "'" + EscapeSqlText(dt_BandNotional.Rows[i]["BandCode"].ToString()) + "'";
							}
							else
							{
								_BandCode = _BandCode + ",'" + EscapeSqlText(dt_BandNotional.Rows[i]["BandCode"].ToString()) + "'";
							}
						}
					}
				}
				else
				{
					_BandCode = sqlnull;
				}

				// Only when no band matched in the first pass are the DEFAULT product-currency
				// bands tried.
				if (_BandCode == sqlnull)
				{
					_sqlstr = "";
					// The fallback reads only rows whose ProductCcy is DEFAULT for the same
					// entity.
					_sqlstr = "SELECT DenominationCcy,LowerBound,UpperBound,BandCode FROM  " + PELRORIO_DBN.Instance().DCDDBName + "..BandNotional ";
					_sqlstr += " WHERE ProductCcy = 'DEFAULT'";
					_sqlstr = _sqlstr + " AND BN_Entity_Id = '" + EscapeSqlText(EntityID) + "'";

					dt_BandNotional = null;
					dt_BandNotional = new System.Data.DataTable("BandNotional");
					// ConvertCurrencyBond clears oConn in its finally, so the DCD accessor has to
					// be fetched again before the second query.
					this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
					dt_BandNotional = this.oConn.GetDataTable(_sqlstr);
					if (dt_BandNotional.Rows.Count > 0)
					{
						// Unlike the first pass, the fallback stops at the first band that
						// matches, so at most one code is returned.
						for (i = 0; i <= Convert.ToInt16(dt_BandNotional.Rows.Count - 1); i++)
						{
							_denominationCcy = Convert.ToString(dt_BandNotional.Rows[i]["DenominationCcy"]);
							_LowerBound = Convert.ToDouble(dt_BandNotional.Rows[i]["LowerBound"]);
							_UpperBound = Convert.ToDouble(dt_BandNotional.Rows[i]["UpperBound"]);

							ConvertCurrencyBond(ref currency, ref _denominationCcy, ref amount, ref converted, ref IO_SpotFactorDepo2Base, ref IO_strGoodOrderYN, 2);

							if (converted >= _LowerBound & converted <= _UpperBound)
							{
								_BandCode = "'" + EscapeSqlText(dt_BandNotional.Rows[i]["BandCode"].ToString()) + "'";
								break;
							}

						}
					}
					else
					{
						_BandCode = sqlnull;
					}
				}
				// The result is either "" or one or more quoted band codes joined by commas.
				return _BandCode;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				dt_BandNotional = null;
			}
		}

		#endregion

		#region Get Special Spread ELN
		/// <summary>
		/// Function to Get Special Spread ELN
		/// </summary>
		/// <param name="enableAdvancedSpread"></param>
		/// <param name="userGroupSpreadSetup"></param>
		/// <param name="specialSpreadType"></param>
		/// <param name="depoCurrency"></param>
		/// <param name="alternateCurrency"></param>
		/// <param name="notional"></param>
		/// <param name="inputAmountCurrency"></param>
		/// <param name="depoDays"></param>
		/// <param name="customerName"></param>
		/// <param name="counterPartyCode"></param>
		/// <param name="dealerName"></param>
		/// <param name="bookName"></param>
		/// <param name="productCode"></param>
		/// <param name="EntityID"></param>
		/// <param name="direction"></param>
		/// <param name="useDefaultAsBankBaseCcy"></param>
		/// <param name="spotFactorDepoToBase"></param>
		/// <param name="goodOrderYNDepoToBase"></param>
		/// <param name="maxNotional"></param>
		/// <param name="maxSpread"></param>
		/// <param name="minSpread"></param>
		/// <param name="groupid"></param>
		/// <param name="Bond_Spread_Type"></param>
		/// <returns></returns>
		public double GetSpecialSpreadELN(string enableAdvancedSpread, string userGroupSpreadSetup,  string specialSpreadType, string depoCurrency,
			string alternateCurrency, string notional, string inputAmountCurrency, double depoDays, string customerName, string counterPartyCode,
			string dealerName, string bookName, string productCode, int EntityID, string direction, string useDefaultAsBankBaseCcy, ref double spotFactorDepoToBase,
			ref string goodOrderYNDepoToBase,ref double maxNotional, ref double maxSpread, ref double minSpread, string groupid, ref string Bond_Spread_Type)
		{
			#region Variables Declaration
			double _threadSpread = 0;
			string _currency = null;
			double _notional = 0;
			string _customerCode = null;
			string _dealerCode = null;
			string _bookCode = null;
			string _customerGroup = null;
			string _customerType = null;
			string _BandCode = null;
			string _sql = string.Empty;
			DataTable dtCapitalMarkets = new DataTable { TableName = "SpecialSpread"};
			DataTable dtCapitalMarketsDefault = new DataTable { TableName = "dtGetSpread" };
			#endregion


			try
			{
				// The spread stays 0 unless a matching SpecialSpread row sets it.
				_threadSpread = 0;

				//1] decide which curency if capital markets
				if (inputAmountCurrency == "CCY1")
				{
					// CCY1 uses the deposit currency and CCY2 the alternate; any other value
					// leaves _currency null, which later selects the Default deposit-currency
					// filter.
					_currency = depoCurrency;
				}
				else if (inputAmountCurrency == "CCY2")
				{
					_currency = alternateCurrency;
				}

				//3] get amount attribute
				_notional = Convert.ToDouble(notional);

				//5] get customer attribute
				_customerCode = customerName;

				//6] get Notional Code
				_BandCode = GetNotionalBandSpecialSpreadELN(ref _currency, ref _notional, ref spotFactorDepoToBase, ref goodOrderYNDepoToBase, EntityID.ToString());

				// An empty band list is replaced with '' so that NotionalBand in ('') is still
				// valid SQL.
				if (string.IsNullOrEmpty(_BandCode.Trim()))
				{
					_BandCode = "''";
				}

				//7] get customer type 
				_customerType = GetCustomerTypeSpecialSpreadELN(_customerCode);
				//8] get customer group
				_customerGroup = GetCustomerGroupSpecialSpreadELN(ref _customerCode);

				//10] get dealer attribute
				_dealerCode = dealerName;

				//11] get book attribute
				_bookCode = bookName;

				// Each dimension (notional band, delta band, customer, dealer, book) matches
				// either a Default or Ignore row or the caller's specific value, so generic and
				// specific rows come back together and priority ordering picks between them.
				_sql = "";
				_sql = _sql + "select SalesSpread, ManualPriority, SystemPriority ";
				// The three advanced-spread columns are selected only when advanced spread is on;
				// the reads further down are guarded by the same test.
				if (enableAdvancedSpread.Trim().ToUpper() == "YES" | enableAdvancedSpread.Trim().ToUpper() == "Y")
				{
					_sql = _sql + ",Max_Spread_Percentage, Min_Spread_Percentage, Max_Deal_Notional";
				}

				_sql = _sql + ",Spread_Type,Bid_Spread,Ask_Spread,DepositCurrency  FROM  " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread  WITH (NOLOCK) ";
				// _BandCode is inserted without further quoting because
				// GetNotionalBandSpecialSpreadELN already returns quoted, escaped codes.
				_sql = _sql + " where (NotionalBand in ('Default', 'Ignore') OR NotionalBand in (" + _BandCode + "))";
				_sql = _sql + " and  (DeltaBand in ('Default', 'Ignore') )";
				_sql = _sql + " and  ((CustomerKey in ('Default', 'Ignore')";
				// The customer can match by group, by type or by name, each taken from the lookups
				// above.
				_sql = _sql + " OR   (CustomerKey ='Group'    and CustomerCode ='" + EscapeSqlText(_customerGroup) + "')";
				_sql = _sql + " OR   (CustomerKey ='Type'     and CustomerCode ='" + EscapeSqlText(_customerType) + "')";
				_sql = _sql + " OR   (CustomerKey ='Customer' and CustomerCode ='" + EscapeSqlText(_customerCode) + "')))";
				_sql = _sql + " and  ((DealerKey in ('Default', 'Ignore')";
				_sql = _sql + " OR   (DealerKey ='Dealer' and DealerCode ='" + EscapeSqlText(_dealerCode) + "')))";
				_sql = _sql + " and  ((BookKey in ('Default', 'Ignore')";
				_sql = _sql + " OR   (BookKey ='Book' and BookCode ='" + EscapeSqlText(_bookCode) + "')))";
				// Only rows for the given product code are considered.
				_sql = _sql + " AND (Product in ('" + EscapeSqlText(productCode) + "'))";

				// When default-as-base is on, only Default deposit-currency rows are read;
				// otherwise a null, empty or Default currency also maps to Default, and any other
				// currency must match exactly.
				if (useDefaultAsBankBaseCcy.Trim().ToUpper() == "YES" | useDefaultAsBankBaseCcy.Trim().ToUpper() == "Y")
				{
					_sql = _sql + " AND (DepositCurrency in ('Default'))";
				}
				else if (string.IsNullOrEmpty(_currency) | _currency == "Default")
				{
					_sql = _sql + " AND (DepositCurrency in ('Default'))";
				}
				else
				{
					_sql = _sql + " AND (DepositCurrency in ('" + EscapeSqlText(_currency) + "'))";
				}
				
				// Only the first character of userGroupSpreadSetup is checked, so "Y" and "Yes"
				// both enable the user-group filter; an empty string throws here and surfaces as a
				// plain Exception.
				if (userGroupSpreadSetup.Substring(0, 1).ToUpper() == "Y")
				{
					// With the filter on, rows for Default, an empty group, the caller's group or
					// a null group all qualify.
					_sql = _sql + " AND (UserGroup in ('Default','','" + EscapeSqlText(groupid) + "') or UserGroup is null) ";
				}

				// EntityID is an int, so it is appended without quotes.
				_sql = _sql + " AND Spread_Entity_Id = " + EntityID.ToString();
				// The highest manual priority, and then system priority, comes first, so Rows[0]
				// below is the winning rule.
				_sql = _sql + " order by ManualPriority desc,SystemPriority desc";

				// This query runs on the accessor GetCustomerTypeSpecialSpreadELN left in oConn;
				// the SpecialSpread table is named with the DCD database, so it does not depend on
				// which database that accessor belongs to.
				dtCapitalMarkets = this.oConn.GetDataTable(_sql);
				// With no matching rule the method returns 0 and leaves every ref output
				// unchanged.
				if (dtCapitalMarkets.Rows.Count > 0)
				{
					if (enableAdvancedSpread.Trim().ToUpper() == "YES" | enableAdvancedSpread.Trim().ToUpper() == "Y")
					{
						// Empty limit columns come back as 0, so callers treat 0 as no limit value
						// found.
						if (string.IsNullOrEmpty(Convert.ToString(dtCapitalMarkets.Rows[0]["Min_Spread_Percentage"])))
						{
							minSpread = 0;
						}
						else
						{
							minSpread = Convert.ToDouble(dtCapitalMarkets.Rows[0]["Min_Spread_Percentage"] == null ? 0 : dtCapitalMarkets.Rows[0]["Min_Spread_Percentage"]);
						}
						if (string.IsNullOrEmpty(Convert.ToString(dtCapitalMarkets.Rows[0]["Max_Spread_Percentage"])))
						{
							maxSpread = 0;
						}
						else
						{
							maxSpread = Convert.ToDouble(dtCapitalMarkets.Rows[0]["Max_Spread_Percentage"] == null ? 0 : dtCapitalMarkets.Rows[0]["Max_Spread_Percentage"]);
						}
						if (string.IsNullOrEmpty(Convert.ToString(dtCapitalMarkets.Rows[0]["Max_Deal_Notional"])))
						{
							maxNotional = 0;
						}
						else
						{
							maxNotional = Convert.ToDouble(dtCapitalMarkets.Rows[0]["Max_Deal_Notional"] == null ? 0 : dtCapitalMarkets.Rows[0]["Max_Deal_Notional"]);
						}
					}
					
					// In special-spread mode the top row's Spread_Type decides how SalesSpread is
					// used; otherwise the direction picks the bid or ask spread further down.
					if (specialSpreadType.ToUpper() == "YES" | specialSpreadType.ToUpper() == "Y")
					{


						switch (dtCapitalMarkets.Rows[0]["Spread_Type"].ToString().ToUpper())
						{
							// For AMOUNT the spread stays 0 and only Bond_Spread_Type is reported.
							case "AMOUNT":
								Bond_Spread_Type = Convert.ToString(dtCapitalMarkets.Rows[0]["Spread_Type"] == null ? "" : dtCapitalMarkets.Rows[0]["Spread_Type"]);
								break;

							case "CENT":

								// CENT spreads are divided by 100 and then by depoDays; for
								// example SalesSpread 50 with depoDays 365 gives 50 / 100 / 365,
								// about 0.00137. Bond_Spread_Type is not set in this case, and
								// depoDays of 0 would give infinity.
								_threadSpread = Convert.ToDouble(dtCapitalMarkets.Rows[0]["SalesSpread"]) / 100 / depoDays;
								break;
							default:

								// Any other spread type uses SalesSpread as stored.
								_threadSpread = Convert.ToDouble(dtCapitalMarkets.Rows[0]["SalesSpread"]);
								Bond_Spread_Type = Convert.ToString(dtCapitalMarkets.Rows[0]["Spread_Type"] == null ? "" : dtCapitalMarkets.Rows[0]["Spread_Type"]);
								break;
						}
					}
					else
					{
						DataRow[] getrows;
												
						// BUY reads Ask_Spread and any other direction reads Bid_Spread; "buy"
						// with surrounding spaces still counts as BUY after Trim and ToUpper.
						if (direction.Trim().ToUpper() == "BUY")
						{
							if (dtCapitalMarkets.Rows.Count > 0)
							{
								// Rows for the exact deposit currency are preferred. They are
								// copied into a table with the same columns so their first row can
								// be read apart from the Default rows.
								if (dtCapitalMarkets.Select(" DepositCurrency in ('" + _currency + "')").Length > 0)
								{
									getrows = dtCapitalMarkets.Select(" DepositCurrency in ('" + _currency + "')");
									dtCapitalMarketsDefault = dtCapitalMarkets.Clone();
									foreach (DataRow insercol in getrows)
									{
										dtCapitalMarketsDefault.Rows.Add(insercol.ItemArray);
									}
									dtCapitalMarketsDefault.AcceptChanges();
									if (dtCapitalMarketsDefault.Rows.Count > 0)
									{
										if (dtCapitalMarketsDefault.Rows[0]["Ask_Spread"] != null && dtCapitalMarkets.Rows[0]["Ask_Spread"].ToString() != "")
										{
											_threadSpread = Convert.ToDouble(dtCapitalMarketsDefault.Rows[0]["Ask_Spread"]);
										}
										else
										{
											_threadSpread = 0;
										}
									}
									else
									{
										_threadSpread = 0;
									}
								}
								else if (dtCapitalMarkets.Select(" DepositCurrency in ('Default')").Length > 0)
								{
									// When no row has the exact currency, the Default rows are
									// used and the spread is read from the top row of the full
									// result.
									getrows = dtCapitalMarkets.Select("DepositCurrency in ('Default')");
									foreach (DataRow insercol in getrows)
									{
										dtCapitalMarketsDefault = dtCapitalMarkets.Clone();
										dtCapitalMarketsDefault.Rows.Add(insercol.ItemArray);
									}
									dtCapitalMarkets.AcceptChanges();
									if (dtCapitalMarkets.Rows.Count > 0)
									{
										if (dtCapitalMarkets.Rows[0]["Ask_Spread"] != null && dtCapitalMarkets.Rows[0]["Ask_Spread"].ToString() != "")
										{
											_threadSpread = Convert.ToDouble(dtCapitalMarkets.Rows[0]["Ask_Spread"]);
										}
										else
										{
											_threadSpread = 0;
										}
									}
									else
									{
										_threadSpread = 0;
									}
								}
								else
								{
									_threadSpread = 0;
								}
							}
						}
						else
						{
							// The sell side mirrors the buy side exactly, reading Bid_Spread
							// instead of Ask_Spread.
							if (dtCapitalMarkets.Rows.Count > 0)
							{
								if (dtCapitalMarkets.Select(" DepositCurrency in ('" + _currency + "')").Length > 0)
								{
									getrows = dtCapitalMarkets.Select(" DepositCurrency in ('" + _currency + "')");
									dtCapitalMarketsDefault = dtCapitalMarkets.Clone();
									foreach (DataRow insercol in getrows)
									{
										dtCapitalMarketsDefault.Rows.Add(insercol.ItemArray);
									}
									dtCapitalMarketsDefault.AcceptChanges();
									if (dtCapitalMarketsDefault.Rows.Count > 0)
									{
										if (dtCapitalMarketsDefault.Rows[0]["Bid_Spread"] != null && dtCapitalMarkets.Rows[0]["Bid_Spread"].ToString() != "")
										{
											_threadSpread = Convert.ToDouble(dtCapitalMarketsDefault.Rows[0]["Bid_Spread"]);
										}
										else
										{
											_threadSpread = 0;
										}
									}
									else
									{
										_threadSpread = 0;
									}
								}
								else if (dtCapitalMarkets.Select(" DepositCurrency in ('Default')").Length > 0)
								{
									getrows = dtCapitalMarkets.Select("DepositCurrency in ('Default')");
									foreach (DataRow insercol in getrows)
									{
										dtCapitalMarketsDefault = dtCapitalMarkets.Clone();
										dtCapitalMarketsDefault.Rows.Add(insercol.ItemArray);
									}
									dtCapitalMarkets.AcceptChanges();
									if (dtCapitalMarkets.Rows.Count > 0)
									{
										if (dtCapitalMarkets.Rows[0]["Bid_Spread"] != null && dtCapitalMarkets.Rows[0]["Bid_Spread"].ToString() != "")
										{
											_threadSpread = Convert.ToDouble(dtCapitalMarkets.Rows[0]["Bid_Spread"]);
										}
										else
										{
											_threadSpread = 0;
										}
									}
									else
									{
										_threadSpread = 0;
									}
								}
								else
								{
									_threadSpread = 0;
								}
							}
						}
						// Outside special-spread mode, Bond_Spread_Type always comes from the
						// top-priority row, whichever side was priced.
						Bond_Spread_Type = Convert.ToString(dtCapitalMarkets.Rows[0]["Spread_Type"] == null ? "" : dtCapitalMarkets.Rows[0]["Spread_Type"]);
					}
				}

				return _threadSpread;
			}
			catch (Exception ex)
			{
				// Failures surface as a plain Exception carrying only the message, unlike the
				// wrapped exceptions from the helpers called above.
				throw new Exception(ex.Message);
			}
			finally
			{
				// oConn is cleared here, ending the chain of accessors passed along from the
				// customer lookups.
				_sql = string.Empty;
				dtCapitalMarkets = null;
				oConn = null;
			}
		}
		#endregion
		#endregion

		#region Convert Currency Bond
		/// <summary>
		/// Function to Convert Currency Bond
		/// </summary>
		/// <param name="asset1"></param>
		/// <param name="asset2"></param>
		/// <param name="inputAmount"></param>
		/// <param name="outputAmount"></param>
		/// <param name="spotFactor"></param>
		/// <param name="isGoodOrder"></param>
		/// <param name="amountRounding"></param>
		/// <returns></returns>
		public int ConvertCurrencyBond(ref String asset1, ref String asset2, ref double inputAmount, ref double outputAmount, ref double spotFactor, ref String isGoodOrder, int amountRounding)
		{
			#region Variable Decalartion

			int retValue = 0;
			double dblFxRate = 0;
			Boolean IsGoodOrder = false;
			// This local string shadows the strSQL field; the CrossDef query below uses the local,
			// and the field is only reset.
			String strSQL = null;

			DataTable dtCrossDefLookUp = null;
			double FP_DecimalRate = 0;
			double FP_SpotFactor = 0;

			#endregion

			#region OracleCon_Access
			this.strSQL = new StringBuilder();
			this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

			#endregion
			String _CodeEntry = null;
			String __dblPreFxRatebid = null;
			String __dblPreFxRateask = null;
			String __dblFpSpotFactor = null;
			String __dblDecimalRate = null;


			try
			{
				// The same currency on both sides needs no rate: the output equals the input, the
				// spot factor is 1, and 1 is returned without a rate lookup. isGoodOrder is left
				// as passed.
				if (asset1 == asset2)
				{
					_CodeEntry = asset1 + " - " + asset2;
					outputAmount = inputAmount;
					__dblFpSpotFactor = Convert.ToString(1);
					__dblPreFxRatebid = Convert.ToString(1);
					__dblPreFxRateask = Convert.ToString(1);
					__dblDecimalRate = Convert.ToString(1);
					dblFxRate = 1;
					spotFactor = 1;
					retValue = 1;
					return retValue;
				}

				// From here 1 is returned on success; dblFxRate and dblFxRatebid start at 0, which
				// decides the fallback further down.
				retValue = 0;
				double dblFxRatebid = 0;
				string pair = null;
				int IsGoodOrderinDB;

				// An explicit Y or N, in either case, is used as given; any other value, null
				// included, triggers a CrossDef lookup.
				switch (isGoodOrder)
				{
					case "Y":
					case "y":
						IsGoodOrder = true;
						break;
					case "N":
					case "n":
						IsGoodOrder = false;
						break;
					default:
						// The lookup code uses the "asset1 - asset2" form, for example "EUR -
						// USD"; an AssetOrder of Standard, in any case, means good order.
						if (GetAssetOrder(asset1 + " - " + asset2).ToUpper() == "STANDARD")
						{
							IsGoodOrderinDB = 1;
						}
						else
						{
							IsGoodOrderinDB = 0;
						}

						IsGoodOrder = Convert.ToBoolean(IsGoodOrderinDB == 0 ? false : true);

						// The looked-up order is written back through the ref argument, so a
						// caller that keeps passing the same variable skips the lookup next time.
						if (IsGoodOrder)
						{
							isGoodOrder = "Y";
						}
						else
						{
							isGoodOrder = "N";
						}
						break;
				}

				if (_CodeEntry == asset1 + " - " + asset2)
				{
					dblFxRate = Convert.ToDouble(__dblPreFxRateask);
					dblFxRatebid = Convert.ToDouble(__dblPreFxRatebid);
					FP_SpotFactor = Convert.ToDouble(__dblFpSpotFactor);
					FP_DecimalRate = Convert.ToDouble(__dblDecimalRate);
					codeJumpFunction(asset2, IsGoodOrder, inputAmount, dblFxRate, dblFxRatebid, FP_SpotFactor, ref outputAmount, amountRounding);
				}


				// A good order asks for the rate of "asset1 - asset2" and otherwise of the
				// reversed pair; with EUR and USD that is "EUR - USD" or "USD - EUR".
				if (IsGoodOrder)
				{
					pair = asset1 + " - " + asset2;
				}
				else
				{
					pair = asset2 + " - " + asset1;
				}

				try
				{
					// The actual "asset1 - asset2" pair is passed separately so Get_SpotRate can
					// read its Spot_Factor. If the procedure reports failure, both rates stay 0
					// and the amount later passes through unconverted.
					int val = Convert.ToInt32(Get_SpotRate(pair, ref dblFxRatebid, ref dblFxRate, asset1 + " - " + asset2));

					__dblPreFxRateask = Convert.ToString(dblFxRate);
					__dblPreFxRatebid = Convert.ToString(dblFxRatebid);

					_CodeEntry = asset1 + " - " + asset2;

				}
				catch (Exception)
				{
					// Any exception in the rate lookup is replaced by this fixed message, and the
					// original exception is not kept.
					throw new Exception("System setup error encountered during \"Spot rate calculation\"");
				}

				#region Getting Decimal_Rate and SpotFactor using SQL
				// Both orientations of the pair are queried, each restricted to Standard rows, so
				// the row is found whichever currency is listed first; only the first row is used.
				strSQL = "select decimalrate,pointshift,Spot_Factor from " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef WITH(NOLOCK) where Asset1 = '" + EscapeSqlText(asset1) + "' and Asset2 ='" + EscapeSqlText(asset2) + "' and AssetOrder = 'Standard'";
				strSQL += " union";
				strSQL = strSQL + " select decimalrate,pointshift,Spot_Factor from " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef WITH(NOLOCK) where Asset1 = '" + EscapeSqlText(asset2) + "' and Asset2 = '" + EscapeSqlText(asset1) + "' and AssetOrder = 'Standard'";

				dtCrossDefLookUp = null;
				dtCrossDefLookUp = new System.Data.DataTable("PairDetails");
				dtCrossDefLookUp = this.oConn.GetDataTable(strSQL);
				// With no Standard row, DecimalRate stays 0, the spot factor defaults to 1, and
				// the rates are not rounded below.
				if (dtCrossDefLookUp.Rows.Count > 0)
				{
					FP_DecimalRate = Convert.ToDouble(dtCrossDefLookUp.Rows[0]["DecimalRate"]);

					// A null or empty Spot_Factor counts as 1, so dividing by it later leaves the
					// amount unchanged.
					if (dtCrossDefLookUp.Rows[0]["Spot_Factor"] == DBNull.Value)
					{
						FP_SpotFactor = 1;
					}
					else if (dtCrossDefLookUp.Rows[0]["Spot_Factor"].ToString() == "")
					{
						FP_SpotFactor = 1;
					}
					else
					{
						FP_SpotFactor = Convert.ToDouble(dtCrossDefLookUp.Rows[0]["Spot_Factor"]);
					}
				}
				else
				{
					FP_SpotFactor = 1;
				}

				__dblFpSpotFactor = Convert.ToString(FP_SpotFactor);
				__dblDecimalRate = Convert.ToString(FP_DecimalRate);
				#endregion

				// A zero ask rate skips conversion: the output is the input, 1 is returned, and
				// the spotFactor argument is left as passed.
				if (dblFxRate != 0)
				{
					if (inputAmount != 0)
					{
						// When a Standard CrossDef row was found, both rates are rounded to the
						// pair's DecimalRate digits before use. For
						// example, 1.234567 with 4 digits becomes 1.2346.
						if (dtCrossDefLookUp.Rows.Count > 0)
						{
							dblFxRate = Convert.ToDouble(System.Math.Round(dblFxRate, Convert.ToInt32(FP_DecimalRate)));
							dblFxRatebid = Convert.ToDouble(System.Math.Round(dblFxRatebid, Convert.ToInt32(FP_DecimalRate)));
						}
						// The conversion and its rounding happen in codeJumpFunction, whose return
						// value of 1 becomes this method's result.
						retValue = Convert.ToInt32(codeJumpFunction(asset2, IsGoodOrder, inputAmount, dblFxRate, dblFxRatebid, FP_SpotFactor, ref outputAmount, amountRounding));
					}
					else
					{
						// A zero input amount is returned as 0 without calling codeJumpFunction.
						outputAmount = inputAmount;
						retValue = 1;
					}


					#region Code Jump
					// The CrossDef spot factor is handed back to the caller only when a nonzero
					// rate was found.
					spotFactor = FP_SpotFactor;
					#endregion
				}
				else
				{
					outputAmount = inputAmount;
					retValue = 1;
				}

				return retValue;

			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oConn = null;
				this.strSQL = null;
			}
		}

		#region Code Jump Funcation
		/// <summary>
		/// Code Jump Funcation
		/// </summary>
		/// <param name="asset2"></param>
		/// <param name="blnIsGoodOrder"></param>
		/// <param name="inputAmount"></param>
		/// <param name="dblFxRate"></param>
		/// <param name="dblFxRatebid"></param>
		/// <param name="spot_factor_in"></param>
		/// <param name="outputAmount"></param>
		/// <param name="amountRounding"></param>
		/// <returns></returns>
		private double codeJumpFunction(string asset2, Boolean blnIsGoodOrder, double inputAmount, double dblFxRate, double dblFxRatebid, double spot_factor_in, ref double outputAmount, int amountRounding)
		{
			try
			{
				// A good order multiplies by the ask rate; the other order divides by the bid rate
				// of the reversed pair. Both then divide by the spot factor, which Get_SpotRate
				// has already multiplied into the rates, so equal factors cancel.
				if (blnIsGoodOrder)
				{
					// For example, 1000 at an ask rate of 1.25 with spot factor 1 gives 1250.
					outputAmount = inputAmount * dblFxRate / spot_factor_in;
				}
				else
				{
					// For example, 1000 at a bid rate of 0.8 with spot factor 1 gives 1250.
					outputAmount = inputAmount / dblFxRatebid / spot_factor_in;
				}

				// -1 hands rounding to Round_Amount_For_Currency; any other value is the number of
				// decimals, and 2 turns 1250.4567 into 1250.46. Math.Round rounds midpoints to
				// even, so 0.125 becomes 0.12.
				if (amountRounding == -1)
				{
					Round_Amount_For_Currency(asset2, ref outputAmount);
				}
				else
				{
					outputAmount = System.Math.Round(outputAmount, amountRounding);
				}

				return 1;

			}
			catch (System.Exception ex)
			{
				throw ex;
			}

		}
		#endregion

		#region Get Asset Order
		/// <summary>
		/// Function to Get Asset Order
		/// </summary>
		/// <param name="Code"></param>
		/// <returns></returns>
		public string GetAssetOrder(string Code)
		{
			this.strSQL = new StringBuilder();
			this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
			try
			{
				this.strSQL.Append("SELECT AssetOrder from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Crossdef ").AppendLine(DB_Com_Methods.WNLC());
				this.strSQL.Append(" WHERE Code = '" + EscapeSqlText(Code.Trim()) + "'");

				// Only the first column of the first row is read. The result is used by
				// ConvertCurrencyBond, which treats any value other than Standard as a non-good
				// order.
				return this.oConn.ExecuteScalar(this.strSQL.ToString(), "").ToString();
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oConn = null;
				strSQL = null;
			}
		}
		#endregion

		#region Get SpotRate
		/// <summary>
		/// Function to Get SpotRate
		/// </summary>
		/// <param name="I_pair"></param>
		/// <param name="dblBidRate"></param>
		/// <param name="dblAskRate"></param>
		/// <param name="I_Pair_Actual"></param>
		/// <returns></returns>
		public bool Get_SpotRate(string I_pair, ref Double dblBidRate, ref Double dblAskRate, string I_Pair_Actual)
		{

			IDbDataParameter[] oCommRate = new IDbDataParameter[9];
			String strSQL_Rates = null;

			DataTable DT_CrossDef_Rates = null;

			#region OracleCon_Access
			oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
			#endregion;

			double _Spot_Factor = 1;

			try
			{
				// The pair goes in as text such as "USD - EUR", together with the database names
				// the procedure needs.
				oCommRate[0] = oConn.GetINParameter("@Ccy_Pair", I_pair, DbType.String);
				oCommRate[1] = oConn.GetINParameter("@DBDefinition", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String);
				oCommRate[2] = oConn.GetINParameter("@DBRates", PELRORIO_DBN.Instance().RatesDBName, DbType.String);
				// Bid and ask come back as strings of up to 30 characters and are converted to
				// double after the call.
				oCommRate[3] = oConn.GetOUTParameter("@Bid_Rate", 30, DbType.String);
				oCommRate[4] = oConn.GetOUTParameter("@Ask_Rate", 30, DbType.String);

				// Only on success is the spot factor looked up and the rates set; on failure the
				// ref rates keep the caller's values.
				if (this.oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().RatesDBName + "..Get_Bid_Ask_Rate", oCommRate))
				{

					DT_CrossDef_Rates = null;
					strSQL_Rates = "";
					// The spot factor is read for the actual pair, which may be the reverse of the
					// pair whose rates were fetched.
					strSQL_Rates = strSQL_Rates + "SELECT Spot_Factor FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with (nolock)  WHERE code ='" + EscapeSqlText(I_Pair_Actual) + "'";
					DT_CrossDef_Rates = this.oConn.GetDataTable(strSQL_Rates.ToString());
					if (DT_CrossDef_Rates.Rows.Count > 0)
					{
						// A null or blank Spot_Factor counts as 1.
						_Spot_Factor = Convert.ToDouble(DT_CrossDef_Rates.Rows[0]["Spot_Factor"] == DBNull.Value || string.IsNullOrEmpty(DT_CrossDef_Rates.Rows[0]["Spot_Factor"].ToString().Trim()) ? 1 : DT_CrossDef_Rates.Rows[0]["Spot_Factor"]);
					}
					else
					{
						_Spot_Factor = 1;
					}

					// Both rates are scaled by the spot factor, so a bid of 1.1 with factor 100
					// becomes 110.
					dblBidRate = _Spot_Factor * Convert.ToDouble(oCommRate[3].Value);
					dblAskRate = _Spot_Factor * Convert.ToDouble(oCommRate[4].Value);

					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception)
			{
				// Exceptions propagate unchanged; ConvertCurrencyBond replaces them with its own
				// message.
				throw;
			}
			finally
			{
				strSQL_Rates = "";
				DT_CrossDef_Rates = null;
			}
		}
		#endregion

		#region Round Amount For Currency
		/// <summary>
		/// Function to Round Amount For Currency
		/// </summary>
		/// <param name="currency"></param>
		/// <param name="returnAmount"></param>
		/// <returns></returns>
		public int Round_Amount_For_Currency(string currency, ref double returnAmount)
		{

			int intReturnValue = 0;
			int _AmountRoundingRequired = 0;
			double _AmountRounding = 0;

			try
			{
				intReturnValue = 0;
				{
					if (_AmountRoundingRequired == 1)
					{
						returnAmount = Math.Round(returnAmount, Convert.ToInt32(_AmountRounding));
						intReturnValue = 1;
					}

					if (_AmountRoundingRequired == 0)
					{
						intReturnValue = 1;
					}
				}

			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}

			return intReturnValue;
		}
		#endregion

		#region Get Currency Decimal
		/// <summary>
		/// Function to Get Currency Decimal
		/// </summary>
		/// <param name="currency"></param>
		/// <param name="decimalval"></param>
		public void getCurrencyDecimal(string currency, ref string decimalval)
		{
			string sql;
			DataTable dtCurrency;
			
			oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
			try
			{
				dtCurrency = new DataTable("Currency");
				// Same lookup as GetDecimalRoundingBasedOnCurrency, but the answer is returned as
				// a string and an unknown currency gets a default.
				sql = " SELECT DecimalAmount  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef where Code='" + EscapeSqlText(currency.Trim()) + "'";
				dtCurrency = oConn.GetDataTable(sql);

				if (dtCurrency.Rows.Count > 0)
				{
					decimalval = Convert.ToString(dtCurrency.Rows[0]["DecimalAmount"]);
				}
				else
				{
					// With no AssetDef row the caller gets "2", meaning two decimal places.
					decimalval = "2";
				}
			}
			catch (Exception Ex)
			{
				throw new PelroRioServiceException(Ex);
			}
			finally
			{
				oConn = null;
				sql = null;
				dtCurrency = null;
			}
		}
		#endregion

		#endregion

		#region Generate Schedule CSV
		/// <summary>
		/// Generates Schedule CSV
		/// </summary>
		/// <param name="IssueDate"></param>
		/// <param name="MaturityDate_Adjusted"></param>
		/// <param name="MaturityDate_Unadjusted"></param>
		/// <param name="First_Period_End_Date"></param>
		/// <param name="Last_Period_Start_Date"></param>
		/// <param name="settlementFrequency"></param>
		/// <param name="settlementFrequencyUserDefined"></param>
		/// <param name="Coupon_Frequency"></param>
		/// <param name="Coupon_Frequency_UserDefined"></param>
		/// <param name="Settlement_HolidayCcy"></param>
		/// <param name="Fixing_HolidayCcy"></param>
		/// <param name="Intermediate_HolidayCcy"></param>
		/// <param name="Payment_Lag"></param>
		/// <param name="Reset_Lag"></param>
		/// <param name="Schedule_From_End"></param>
		/// <param name="Maturity_Adjusted"></param>
		/// <param name="Concatenate_Stub"></param>
		/// <param name="Check_End_of_month"></param>
		/// <param name="Payment_At_End"></param>
		/// <param name="inArrears"></param>
		/// <param name="Business_Day_Convention"></param>
		/// <param name="Day_Count_Convention"></param>
		/// <returns>CSV Schedule</returns>
		public String GenerateScheduleCSV(string IssueDate, string MaturityDate_Adjusted, string MaturityDate_Unadjusted, string First_Period_End_Date, string Last_Period_Start_Date, string settlementFrequency, string settlementFrequencyUserDefined, string Coupon_Frequency, string Coupon_Frequency_UserDefined, string Settlement_HolidayCcy, string Fixing_HolidayCcy, string Intermediate_HolidayCcy, string Payment_Lag, string Reset_Lag, string Schedule_From_End, string Maturity_Adjusted, string Concatenate_Stub, string Check_End_of_month, string Payment_At_End, string inArrears, string Business_Day_Convention, string Day_Count_Convention)
		{
			#region Declaration of Variables
			strSQL = new StringBuilder();
			string returnValue= string.Empty;
			#endregion

			#region Access
			oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
			#endregion
			try
			{
				// The schedule is built by a scalar SQL function; the values are passed
				// positionally as quoted strings, so the order of the appends must match the
				// function's parameter order.
				strSQL.Append("SELECT " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Return_Schedule_CSV ('" + EscapeSqlText(IssueDate) + "'");
				strSQL.Append(",'" + EscapeSqlText(MaturityDate_Adjusted) + "'");
				strSQL.Append(",'" + EscapeSqlText(MaturityDate_Unadjusted) + "'");
				strSQL.Append(",'" + EscapeSqlText(First_Period_End_Date) + "'");
				strSQL.Append(",'" + EscapeSqlText(Last_Period_Start_Date) + "'");
				strSQL.Append(",'" + EscapeSqlText(settlementFrequency) + "'");
				strSQL.Append(",'" + EscapeSqlText(settlementFrequencyUserDefined) + "'");
				strSQL.Append(",'" + EscapeSqlText(Coupon_Frequency) + "'");
				strSQL.Append(",'" + EscapeSqlText(Coupon_Frequency_UserDefined) + "'");
				strSQL.Append(",'" + EscapeSqlText(Settlement_HolidayCcy) + "'");
				strSQL.Append(",'" + EscapeSqlText(Fixing_HolidayCcy) + "'");
				strSQL.Append(",'" + EscapeSqlText(Intermediate_HolidayCcy) + "'");
				// Reset_Lag is passed before Payment_Lag, the reverse of the method's own
				// parameter order, and 21 values are sent in all.
				strSQL.Append(",'" + EscapeSqlText(Reset_Lag) + "'");
				strSQL.Append(",'" + EscapeSqlText(Payment_Lag) + "'");
				strSQL.Append(",'" + EscapeSqlText(Schedule_From_End) + "'");
				strSQL.Append(",'" + EscapeSqlText(Concatenate_Stub) + "'");
				strSQL.Append(",'" + EscapeSqlText(Check_End_of_month) + "'");
				strSQL.Append(",'" + EscapeSqlText(Payment_At_End) + "'");
				strSQL.Append(",'" + EscapeSqlText(inArrears) + "'");
				strSQL.Append(",'" + EscapeSqlText(Business_Day_Convention) + "'");
				strSQL.Append(",'" + EscapeSqlText(Day_Count_Convention) + "'");
				strSQL.Append(")");

				// The function's single scalar result is returned as the CSV text.
				returnValue = oConn.ExecuteStringScalar(strSQL.ToString(), "");

				return returnValue;
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				strSQL = null;
				oConn = null;
			}
		}
		#endregion

		public DataTable GetDataForTesting()
		{
			try
			{
				#region Declaration of Variables
				strSQL = new StringBuilder();
				#endregion
				#region Access
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
				#endregion
				DataTable dt = new DataTable();
				
				// Active notes are joined to the staging table on both ISIN and template id; the
				// coupon dates use style 106 with spaces replaced by hyphens, so day, month
				// abbreviation and year come out hyphen-separated.
				strSQL.AppendLine("select AP.PAR_AMT,AP.PCT_PAR_QUOTED,AP.PENULTIMATE_CPN_DT,NM.Maturity_Date,AP.NXT_CALL_DT,NM.Interest_Rate,AP.CNTRY_OF_DOMICILE,REPLACE(CONVERT(VARCHAR(11),NM.NM_Last_Coupon_Date,106), ' ', '-') as NM_Last_Coupon_Date, REPLACE(CONVERT(VARCHAR(11),NM.NM_Next_Coupon_Date,106), ' ', '-') as NM_Next_Coupon_Date, NM.Coupon_Frequency,NM.MISC6 as DAY_CNT,AP.SETTLE_DT,NM.Note_Master_Id,ISIN,nm.Coupon_PaymentType,NM.Template_ID,nm.Currency,AP.CALC_TYP_DES,AP.YLD_YTP_ASK,AP.YLD_YTM_ASK,AP.YLD_CNV_ASK,AP.YLD_YTC_ASK,AP.INT_ACC,ap.DAYS_ACC,ap.PX_ASK from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM, " + PELRORIO_DBN.Instance().CommonDBName + ".PelroRioApp.Bond_TLAC_Staging AP with(nolock)");
				strSQL.AppendLine("where 1=1");
				strSQL.AppendLine("and nm.ISIN = ap.ISINCode");
				strSQL.AppendLine("and nm.Template_ID = ap.Template_ID");
				// Notes without an ISIN, with a DEFAULTED coupon type or already matured are left
				// out.
				strSQL.AppendLine("and nm.Active_YN_Flag = 'Y' and NM.ISIN <> '' ");
				strSQL.AppendLine("and nm.Coupon_PaymentType <> 'DEFAULTED'");
				strSQL.AppendLine("and nm.Maturity_Date > GETDATE()");
				// Staging rows need both a settlement date and an ask price to be returned.
				strSQL.AppendLine("and ap.settle_dt is not null");
				strSQL.AppendLine("and ap.px_ask is not null");
				// Sorting by ISIN gives a stable row order.
				strSQL.AppendLine("order by nm.ISIN");
				return oConn.GetDataTable(strSQL.ToString());
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				strSQL = null;
				oConn = null;
			}
		}
	}
}
