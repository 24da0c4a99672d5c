/*
 * Reads and writes money-market yield, spread and loan-rate rows for each currency and tenor,
 * along with the lookups they depend on: rate sets, quoted tenors from Common_Data, and FX assets
 * from AssetDef. Each method builds its SQL text in the shared SQL builder, binds values through
 * oConn.GetINParameter, runs the query on an accessor from PELRORIO_DB_FACTORY, and turns any
 * exception into a FaultException carrying the base exception's message. Set the public
 * blnSoft_Maturity_MODE field before calling, because it decides whether tenors are matched,
 * stored and sorted by Soft_Maturity or by MoneyMaturity. Save paths look up an existing MoneyID
 * per row and then update that row or insert a new one. The audit helper appends a log INSERT to a
 * builder that the caller then executes.
 */
#region Using
using System;
using System.Data;
using System.ServiceModel;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;

using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.MarketData.DataContract;
using PelroRio.NDLib.Core.Com;
#endregion

namespace PelroRio.Services.MarketServices.DB
{
	/// <summary> Name       : DB_MoneyYieldSpread            	
	/// Operations : * Money yield entered //IWDONEWKTRACK 1103 - Money Yield and Spreads are different number of currencies**//  	 	  	    
	///*//IWDONEWKTRACK 1175 - Audit entry missing for deleting the particular currency and tenor: Log table indicator flag I, U and D are added in update and delete**//  */                              
	///  </summary>
    
    /// <summary>
    /// DB_MoneyYieldSpread Class Used to for DataBase Operations
    /// </summary>
	internal class DB_MoneyYieldSpread
	{
		// Variable Declarations
		private StringBuilder SQL = null;
		/// <summary>
		/// Most methods assign oConn at entry and set it to null in finally, and the SQL builder is
		/// likewise replaced at the start of each method and cleared on exit. Both are instance
		/// fields, so two calls running at once on one instance would overwrite each other's query
		/// text and accessor.
		/// </summary>
		private IFINIQDBAccess oConn;
		/// <summary>
		/// Holds only the object returned by the most recent GetInstance call.
		/// </summary>
		private static DB_MoneyYieldSpread _Instance = null;
		/// <summary>
		/// Read by the tenor matching, sorting, insert and audit code. Callers set it on the
		/// instance before calling those methods; it stays false unless they do.
		/// </summary>
		public bool blnSoft_Maturity_MODE = false;
		/// <summary>
		/// Used only by DB_Get_MissingCurrencyFrom_AssetDef, which replaces it with a new list on
		/// each call.
		/// </summary>
		private List<IDbDataParameter> parameters;
		/// <summary>
		/// When empty, DB_GetQuotedDays filters soft maturities by a fixed Data_Type; otherwise it
		/// binds this value as the Data_Type.
		/// </summary>
		private string strYieldcurvetenorcodereference = "";



	   #region Constructor

		public DB_MoneyYieldSpread() { }

	   #endregion

		/// <summary>
		/// GetInstance
		/// </summary>
		internal static DB_MoneyYieldSpread GetInstance()
		{
			// Every call constructs a new object and overwrites _Instance, so two calls never
			// return the same instance. The catch rethrows whatever the constructor throws.
			try // IWDONEWKTRACK 1175   
			{
				_Instance = new DB_MoneyYieldSpread();//IW10-IW15SigmavariabilityDBClasses
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return _Instance;//IW10-IW15SigmavariabilityDBClasses;
		}



		/// <summary>
        /// To Get the RateSet Based on Entity
		/// </summary>
		/// <param name="strEntityID"></param>
		/// <param name="strLoginId"></param>
		/// <returns>DataTable</returns>
		internal DataTable DB_Get_Entity_Rate_Details(string strEntityID, string strLoginId)
		{
			 DataTable dt = new DataTable();
			 IDbDataParameter[] parameteres = new IDbDataParameter[1]; 
			 oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); 
			 try
			 {
				SQL = new StringBuilder();
				// Returns each active rate set (ActiveYN = 'Y') whose name matches the rate set
				// named on the given entity. DISTINCT removes duplicates when several entity rows
				// share one rate set. With a single @EntityId parameter, IN acts as equality, so
				// one entity ID is matched per call.
				SQL.AppendLine("select distinct RTM.* from " + PELRORIO_DBN.Instance().CommonDBName + "..rateset_master RTM ," 
				+ PELRORIO_DBN.Instance().CommonDBName + " ..entity_master EM");
				SQL.AppendLine("where RTM.rateset_name=EM.rateset_name AND RTM.ActiveYN= 'Y' AND ");
				SQL.AppendLine("EM.Entity_ID in (@EntityId)");					
				// strEntityID.ToString() throws on null, and the catch below turns that into a
				// FaultException like any query error.
				parameteres[0] = oConn.GetINParameter("@EntityId", strEntityID.ToString(), DbType.String);
				dt = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SQL.ToString(), parameteres);
				 
			}
			 catch (Exception ex)
			 {
				 // GetBaseException unwraps nested exceptions, so the fault message is the
				 // innermost error's message.
				 throw new FaultException(ex.GetBaseException().Message);
			 }
			 finally
			 {
				 SQL.Clear();
			 	 oConn = null;
			 }
		 return dt;
		}


		/// <summary>
        /// To Get the RateSet Based on RateSetName
		/// </summary>
		/// <param name="strRateSetName"></param>
		/// <param name="strLoginId"></param>
		/// <returns>DataTable</returns>
		internal DataTable DB_Get_FXFP_RateSet_Details(string strRateSetName, string strLoginId)
		{
			 DataTable dt = new DataTable();
			 IDbDataParameter[] parameteres = new IDbDataParameter[1]; 
			 oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); 
			 try
			 {
				SQL = new StringBuilder();
				// Returns the RateSet_Id of the rate set with exactly this name, under the column
				// name Value. An unknown name gives an empty table.
				SQL.AppendLine("select RateSet_Id as Value from " + PELRORIO_DBN.Instance().CommonDBName + "..rateset_master RTM with(nolock) ");
				SQL.AppendLine("where RTM.rateset_name=@RateSetName ");
				// A null name throws here, before any query runs, and surfaces as a
				// FaultException.
				parameteres[0] = oConn.GetINParameter("@RateSetName", strRateSetName.ToString(), DbType.String);
				dt = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SQL.ToString(), parameteres);				 
			}
			 catch (Exception ex)
			 {
				 throw new FaultException(ex.GetBaseException().Message);
			 }
			 finally
			 {
				 SQL.Clear();
			 	 oConn = null;
			 }
		 return dt;
		}
		
		
		/// <summary>
		/// To Get the Quoted Days
		/// </summary>
		/// <param name="Soft_Maturity_MODE"></param>
		/// <returns>DataTable</returns>
		/// USAGE: select Data_Value from Common_Data where Data_Type = 'Quoted_days'
		internal DataTable DB_GetQuotedDays(bool blnSoft_Maturity_MODE)
		{
			 DataTable dt = new DataTable();
			 IDbDataParameter[] parameteres = null;
			 oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); 
			 try
			 {
				SQL = new StringBuilder();
				SQL.AppendLine("SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(Nolock)");
				
				// Three cases choose the filter. Non-soft mode reads Data_Type 'Quoted_Days'. Soft
				// mode with an empty strYieldcurvetenorcodereference reads 'Quoted_Soft_Maturity'.
				// Otherwise soft mode binds that field as @DataType; this is the only case that
				// sends a parameter array.
				if (blnSoft_Maturity_MODE == true)
				{
					if(strYieldcurvetenorcodereference == "")
					{
						SQL.AppendLine("WHERE Data_Type = 'Quoted_Soft_Maturity' ");
					}
					else
					{
						SQL.AppendLine("WHERE Data_Type = @DataType ");
						parameteres = new IDbDataParameter[1];
						parameteres[0] = oConn.GetINParameter("@DataType", strYieldcurvetenorcodereference, DbType.String);
					}
				}
				else
				{
					SQL.AppendLine(" WHERE Data_Type = 'Quoted_Days' ");
				}
				
			    if (blnSoft_Maturity_MODE == true)
			    {
				   // The first sort key ranks by last character. Values ending in 'N' are ranked
				   // by first letter (O=1, T=2, S=3, else 4), then D=5, W=6, M=7, Y=8, anything
				   // else 9. The second key is the leading number, with weeks times 7 and years
				   // times 12. So "2W" sorts as (6, 14), "3M" as (7, 3) and "1Y" as (8, 12): days
				   // first, then weeks, months and years, each in numeric order.
				   SQL.AppendLine(" ORDER BY ");
                   SQL.AppendLine(" Case Right(DATA_VALUE, 1) ");
                   SQL.AppendLine(" WHEN 'N' THEN (CASE WHEN LEFT(DATA_VALUE,1)='O' THEN 1 WHEN LEFT(DATA_VALUE,1)='T' THEN 2 WHEN LEFT(DATA_VALUE,1)='S' THEN 3 ELSE 4 END)");
				   SQL.AppendLine(" WHEN 'D' THEN 5 ");
				   SQL.AppendLine(" WHEN 'W' THEN 6 ");
				   SQL.AppendLine(" WHEN 'M' THEN 7 ");
				   SQL.AppendLine(" WHEN 'Y' THEN 8 ");
				   SQL.AppendLine(" ELSE 9 END,");
				   SQL.AppendLine(" Case Right(DATA_VALUE, 1)");
				   SQL.AppendLine(" WHEN 'D' THEN LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1) ");
				   SQL.AppendLine(" WHEN 'W' THEN 7*LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
				   SQL.AppendLine(" WHEN 'M' THEN LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1) ");
				   SQL.AppendLine(" WHEN 'Y' THEN 12*LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
				   SQL.AppendLine(" End ");
			    }
			    else
			    { 
				    // Casting to integer puts "7" before "30", whereas string order would put "30"
				    // first. A non-numeric Data_Value makes the cast fail, and that error surfaces
				    // as a FaultException.
				    SQL.AppendLine(" ORDER BY convert(integer,Data_Value )"); 
			    }
				 
				// The overload without parameters runs when no @DataType was bound, which happens
				// in every case except soft mode with a non-empty reference field.
				if (parameteres == null)
				{
					dt = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SQL.ToString());
				}
				else
				{
					dt = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SQL.ToString(), parameteres);
				}
				 
			}
			 catch (Exception ex)
			 {
				 throw new FaultException(ex.GetBaseException().Message);
			 }
			 finally
			 {
				 SQL.Clear();
			 	 oConn = null;
			 }
		 return dt;
		}

		/// <summary>
		/// To Get the Money Rate, Spread Details
		/// </summary>
		/// <param name="blnSoft_Maturity_MODE"></param>
		/// <param name="g_EnableMultiEntity"></param>
		/// <param name="I_vntROS_Entity_ID"></param>
		/// <param name="strCmdLoanRate_IS_Clicked"></param>
		/// <returns>DataTable</returns>
		internal DataTable DB_GETCcyPair_Spreads(bool blnSoft_Maturity_MODE, string g_EnableMultiEntity, string I_vntROS_Entity_ID, string strCmdLoanRate_IS_Clicked)//new code
		{
			 DataTable dt = new DataTable();
			 IDbDataParameter[] parameteres = new IDbDataParameter[1]; 
			 oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName); 
			 try
		     {
				 // IWDONEWKTRACK 1103  - Start
				SQL = new StringBuilder();
				// Lists every active FX asset that is not a metal, joined to its money rate rows
				// by currency code. The column list grows with the switches: Soft_Maturity in soft
				// mode, entity name and ID in multi-entity mode, and LoanRate only when
				// strCmdLoanRate_IS_Clicked is exactly "YES" (case-sensitive).
				SQL.AppendLine(" select");
				SQL.AppendLine(" AD.Code  AS Currency,");
				SQL.AppendLine(" RM.MoneyId,");
				SQL.AppendLine(" RM.CurrencyId,");
				SQL.AppendLine(" RM.MoneyMaturity AS TenorDays,");
				if (blnSoft_Maturity_MODE == true)
				{
					SQL.AppendLine(" RM.Soft_Maturity,");
				}
                
				SQL.AppendLine("  RM.MoneyYield,");
				SQL.AppendLine("  RM.MoneySpread,");	   
				SQL.AppendLine("  RM.MoneyDate,");
				SQL.AppendLine(" RM.MoneyTime,");
				SQL.AppendLine(" RM.CurrencyMnemonic");
				SQL.AppendLine(" ,RM.UpdatedBy As UpdatedBy");                 //IWDONEWKTRACK 891
				SQL.AppendLine(" ,RM.UpdatedAt As UpdatedAt");
				// Multi-entity mode is on when g_EnableMultiEntity, upper-cased and trimmed,
				// equals "YES" or "Y"; a null flag throws and ends as a FaultException. The same
				// test recurs for the columns, the joined table and the entity filter, so all
				// three change together.
				if (g_EnableMultiEntity.ToUpper().Trim() == "YES" || g_EnableMultiEntity.ToUpper().Trim() == "Y")
				{
				    SQL.AppendLine(",RM.RMY_Entity_Name ,RM.RMY_Entity_ID");
				}
				if (strCmdLoanRate_IS_Clicked == "YES")
				{
                    SQL.AppendLine(",RM.LoanRate"); //IWDONEWKTRACK 822
				}
                
				SQL.AppendLine("from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD");
				SQL.AppendLine("  LEFT OUTER JOIN");
				// Multi-entity mode joins Rateset_RatesMoney, which carries RMY_Entity_ID;
				// otherwise RatesMoney is joined.
				if (g_EnableMultiEntity.ToUpper().Trim() == "YES" || g_EnableMultiEntity.ToUpper().Trim() == "Y")//IWDONEWKTRACK 811 - Multi-entity-Money yield entered and selected entity is getting overrided with default entity
				{
				    SQL.AppendLine(" " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_RatesMoney RM");
				}
				else
				{
				    SQL.AppendLine(" " + PELRORIO_DBN.Instance().RatesDBName + "..RatesMoney RM");
				}
				// Because of the left join, a currency with no rate rows still appears once, with
				// NULL rate columns.
				SQL.AppendLine(" ON AD.Code = RM.CurrencyMnemonic");
				SQL.AppendLine(" Where AD.ActivationFlag = 1");
				SQL.AppendLine(" AND AD.TypeMarket = 'FX'");
				SQL.AppendLine(" AND AD.TypeAsset = 'FX'");
				SQL.AppendLine(" AND AD.Misc1 <> 'Metal' ");
				if (g_EnableMultiEntity.ToUpper().Trim() == "YES" || g_EnableMultiEntity.ToUpper().Trim() == "Y")//IWDONEWKTRACK 811 - Multi-entity-Money yield entered and selected entity is getting overrided with default entity
				{
				 // This filter tests a column of the joined table. In multi-entity mode,
				 // currencies whose RM columns are NULL therefore drop out as well.
				 SQL.AppendLine("  AND RM.RMY_Entity_ID = @I_vntROS_Entity_ID");
				}
				if (blnSoft_Maturity_MODE == true)
				{
                    // Soft mode sorts by UpdatedAt descending first, so the tenor keys only order
                    // rows with equal timestamps. Among those, D and W share group 1 and M and Y
                    // share group 2, compared as days or weeks times 7 and months or years times
                    // 12. So "10D" (1, 10) precedes "2W" (1, 14), and "6M" (2, 6) precedes "1Y"
                    // (2, 12).
                    SQL.AppendLine(" ORDER BY RM.UpdatedAt DESC, AD.Code,Case Right(Soft_Maturity, 1) WHEN 'D' THEN 1 WHEN 'W' THEN 1 WHEN 'M' THEN 2 WHEN 'Y' THEN 2 ELSE 3 END, Case Right(Soft_Maturity, 1) WHEN 'D' THEN LEFT(RTRIM(Soft_Maturity), LEN(RTRIM(Soft_Maturity)) -1) WHEN 'W' THEN 7*LEFT(RTRIM(Soft_Maturity), LEN(RTRIM(Soft_Maturity)) -1) WHEN 'M' THEN LEFT(RTRIM(Soft_Maturity), LEN(RTRIM(Soft_Maturity)) -1) WHEN 'Y' THEN 12*LEFT(RTRIM(Soft_Maturity), LEN(RTRIM(Soft_Maturity)) -1) End");//IWDONEWKTRACK 891
                    SQL.AppendLine(" ,RM.UpdatedAt DESC");//IWDONEWKTRACK 891 + Fro last date current date record should be fecthed
				}
				else
				{
                    // Non-soft mode orders by currency code, then newest update, then maturity
                    // converted to int so "7" sorts before "30".
                    SQL.AppendLine(" ORDER BY AD.Code, RM.UpdatedAt DESC, convert(int,RM.MoneyMaturity)");//IWDONEWKTRACK 891 + float value converted to Interger type
				}
				// IWDONEWKTRACK 1103 - End 
				parameteres[0] = oConn.GetINParameter("@I_vntROS_Entity_ID", I_vntROS_Entity_ID.ToString(), DbType.String);
				 dt = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName).GetDataTable(SQL.ToString(), parameteres);
				  
			}
			 catch (Exception ex)
			 {
				 throw new FaultException(ex.GetBaseException().Message);
			 }
			 finally
			 {
				 SQL.Clear();
				 oConn = null;
			 }
		 return dt;
		}
		/// <summary>
		/// To Get the Money Rate, Spread Details
		/// </summary>
		/// <param name="blnSoft_Maturity_MODE"></param>
		/// <param name="g_EnableMultiEntity"></param>
		/// <param name="I_vntROS_Entity_ID"></param>
		/// <param name="strCmdLoanRate_IS_Clicked"></param>
		/// <returns>DataTable</returns>
		internal DataTable DB_GETCcyPair_Spreads_Commodity(bool blnSoft_Maturity_MODE, string g_EnableMultiEntity, long I_vntROS_Entity_ID, string strCmdLoanRate_IS_Clicked)
		{
			 DataTable dt = new DataTable();
			 IDbDataParameter[] parameteres = new IDbDataParameter[1]; 
			 oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName); 
			 try
		     {
				// Builds the same columns, joins and ordering as DB_GETCcyPair_Spreads. The only
				// differences are the Misc1 test and the entity ID, which arrives as a long and is
				// bound as a string.
				SQL = new StringBuilder();
				SQL.AppendLine(" select");
				SQL.AppendLine(" AD.Code  AS Currency,");
				SQL.AppendLine(" RM.MoneyId,");
				SQL.AppendLine(" RM.CurrencyId,");
				SQL.AppendLine(" RM.MoneyMaturity AS TenorDays,");
				if (blnSoft_Maturity_MODE == true)
				{
					SQL.AppendLine(" RM.Soft_Maturity,");
				}
                
				SQL.AppendLine("  RM.MoneyYield,");
				SQL.AppendLine("  RM.MoneySpread,");	   
				SQL.AppendLine("  RM.MoneyDate,");
				SQL.AppendLine(" RM.MoneyTime,");
				SQL.AppendLine(" RM.CurrencyMnemonic");
				SQL.AppendLine(" ,RM.UpdatedBy As UpdatedBy");                 //IWDONEWKTRACK 891
				SQL.AppendLine(" ,RM.UpdatedAt As UpdatedAt");
				if (g_EnableMultiEntity.ToUpper().Trim() == "YES" || g_EnableMultiEntity.ToUpper().Trim() == "Y")
				{
				    SQL.AppendLine(",RM.RMY_Entity_Name ,RM.RMY_Entity_ID");
				}
				if (strCmdLoanRate_IS_Clicked == "YES")
				{
                    SQL.AppendLine(",RM.LoanRate"); //IWDONEWKTRACK 822
				}
                
              
				SQL.AppendLine("from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD");
				SQL.AppendLine("  LEFT OUTER JOIN");
				if (g_EnableMultiEntity.ToUpper().Trim() == "YES" || g_EnableMultiEntity.ToUpper().Trim() == "Y")//IWDONEWKTRACK 811 - Multi-entity-Money yield entered and selected entity is getting overrided with default entity
				{
				    SQL.AppendLine(" " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_RatesMoney RM");
				}
				else
				{
				    SQL.AppendLine(" " + PELRORIO_DBN.Instance().RatesDBName + "..RatesMoney RM");
				}
				SQL.AppendLine(" ON AD.Code = RM.CurrencyMnemonic");
				SQL.AppendLine(" Where AD.ActivationFlag = 1");
				SQL.AppendLine(" AND AD.TypeMarket = 'FX'");
				SQL.AppendLine(" AND AD.TypeAsset = 'FX'");
				// Keeps metal assets only, the complement of the Misc1 <> 'Metal' test in
				// DB_GETCcyPair_Spreads. A row with a NULL Misc1 passes neither test, so it
				// appears in neither list.
				SQL.AppendLine(" AND AD.Misc1 = 'Metal' ");
				if (g_EnableMultiEntity.ToUpper().Trim() == "YES" || g_EnableMultiEntity.ToUpper().Trim() == "Y")//IWDONEWKTRACK 811 - Multi-entity-Money yield entered and selected entity is getting overrided with default entity
				{
				    SQL.AppendLine("  AND RM.RMY_Entity_ID = @I_vntROS_Entity_ID");
				}
				if (blnSoft_Maturity_MODE == true)
				{
				    SQL.AppendLine(" ORDER BY RM.UpdatedAt DESC, AD.Code,Case Right(Soft_Maturity, 1) WHEN 'D' THEN 1 WHEN 'W' THEN 1 WHEN 'M' THEN 2 WHEN 'Y' THEN 2 ELSE 3 END, Case Right(Soft_Maturity, 1) WHEN 'D' THEN LEFT(RTRIM(Soft_Maturity), LEN(RTRIM(Soft_Maturity)) -1) WHEN 'W' THEN 7*LEFT(RTRIM(Soft_Maturity), LEN(RTRIM(Soft_Maturity)) -1) WHEN 'M' THEN LEFT(RTRIM(Soft_Maturity), LEN(RTRIM(Soft_Maturity)) -1) WHEN 'Y' THEN 12*LEFT(RTRIM(Soft_Maturity), LEN(RTRIM(Soft_Maturity)) -1) End");
                    SQL.AppendLine(" ,RM.UpdatedAt DESC");//IWDONEWKTRACK 891 + Fro last date current date record should be fecthed
				}
				else
				{
                    SQL.AppendLine(" ORDER BY AD.Code, RM.UpdatedAt DESC, convert(int,RM.MoneyMaturity)");//IWDONEWKTRACK 891 + float value converted to Interger type
				}
				// IWDONEWKTRACK 1103 - End 
				parameteres[0] = oConn.GetINParameter("@I_vntROS_Entity_ID", I_vntROS_Entity_ID.ToString(), DbType.String);
				 dt = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName).GetDataTable(SQL.ToString(), parameteres);
				  
			}
			 catch (Exception ex)
			 {
				 throw new FaultException(ex.GetBaseException().Message);
			 }
			 finally
			 {
				 SQL.Clear();
				 oConn = null;
			 }
		 return dt;
		}

		/// <summary>
		/// To Get the Count of Currency
		/// </summary>
		/// <returns>Count of Currency</returns>
		internal int DB_GetCCyCount()
		{
		 oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); 
		 DataTable dt = new DataTable();
		 try
		 {
				SQL = new StringBuilder();
				// Counts the codes of active assets matching the market and asset type tests. The
				// result is read from the column alias Code.
				SQL.AppendLine(" select distinct count(Code) as Code from AssetDef AD with(nolock)");
				SQL.AppendLine(" WHERE AD.ActivationFlag = 1");
				SQL.AppendLine(" AND (TypeMarket ='FX' AND TypeAsset ='FX')");
                SQL.AppendLine(" OR (TypeMarket ='EQ' OR TypeAsset ='EQ')"); //IWDOSG 863 - Currencies set up under an Equity market are counted as well
                dt = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SQL.ToString());
                // Returns 1 rather than 0 when no row comes back.
                if (dt.Rows.Count > 0) // IWDONEWKTRACK 1103  
				{
					return Convert.ToInt32(dt.Rows[0]["Code"]);
				}
				else
				{
					return 1 ;
				}
				
		 }
		 catch (Exception ex)
		 {
		  throw new FaultException(ex.GetBaseException().Message);
		 }
		 finally
		 {
		  SQL.Clear();
		  oConn = null;                                 
		 }
		}

		/// <summary>
		/// To Get the Money Rate, Spread Details during Excel - import
		/// </summary>
		/// <param name="strCurrency"></param>
		/// <returns>DataTable</returns>
		internal DataTable DB_GETCcyPair_Spreads_DuringImport(string strCurrency)//new code
		{
			 DataTable dt = new DataTable();
			 IDbDataParameter[] parameteres = new IDbDataParameter[1]; 
			 oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName); 
			 try
		     {
				// Echoes the code back when the given currency is an active FX asset; an empty
				// table means it is not one. With a single parameter, IN acts as equality, so one
				// code is checked per call.
				SQL = new StringBuilder();
				SQL.AppendLine(" SELECT");
				SQL.AppendLine(" AD.Code  AS Currency");
				SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD");
				SQL.AppendLine(" WHERE AD.ActivationFlag = 1");
				SQL.AppendLine(" AND AD.TypeMarket = 'FX'");
				SQL.AppendLine(" AND AD.TypeAsset = 'FX'");
				SQL.AppendLine(" AND AD.Code IN (@strCurrency)");
				parameteres[0] = oConn.GetINParameter("@strCurrency", strCurrency.ToString(), DbType.String);
				dt = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName).GetDataTable(SQL.ToString(), parameteres);
				  
			}
			 catch (Exception ex)
			 {
				 throw new FaultException(ex.GetBaseException().Message);
			 }
			 finally
			 {
				 SQL.Clear();
				 oConn = null;
			 }
		 return dt;
		}

		/// <summary>
		/// To Get the MoneyID for the Particular Currency and Tenor and Entity Name
		/// </summary>
		/// <param name="strccy"></param>
		/// <param name="strSoft_Maturity"></param>
		/// <param name="strEntity"></param>
		/// <returns>MoneyID, or 0 if no data exists</returns>
		internal int DB_checkIsDataExits(string strccy, string strSoft_Maturity, string strEntity)
		{
			// An accessor already set (with its transaction) is kept.
			if (oConn == null)
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
			DataTable dt = new DataTable();
			IDbDataParameter[] parameteres = new IDbDataParameter[3];
			try
			{
				SQL = new StringBuilder();
				// Returns the MoneyID of the first row for this currency, tenor and entity name,
				// or 0 when none matches. CurrencyMnemonic is upper-cased on the SQL side only, so
				// callers must pass upper-case codes: "usd" never matches a stored "USD". The
				// tenor column is Soft_Maturity in soft mode and MoneyMaturity otherwise.
				SQL.AppendLine("SELECT  MoneyID FROM " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_RatesMoney "+ DB_Com_Methods.WNLC());
				SQL.AppendLine("WHERE upper(CurrencyMnemonic) = @strccy And ");
				if (blnSoft_Maturity_MODE == true)
				{
					SQL.AppendLine("Soft_Maturity = @strSoft_Maturity");
				}
				else
				{
					SQL.AppendLine("MoneyMaturity = @strSoft_Maturity");
				}
				SQL.AppendLine("AND RMY_Entity_Name =@strEntity");
				parameteres[0] = oConn.GetINParameter("@strccy", strccy.ToString(), DbType.String);
				parameteres[1] = oConn.GetINParameter("@strSoft_Maturity", strSoft_Maturity.ToString(), DbType.String);
				parameteres[2] = oConn.GetINParameter("@strEntity", strEntity.ToString(), DbType.String);
				// Runs on oConn itself, so when called from DB_SaveYieldSpred_MaturityBR the
				// lookup uses the accessor that holds that transaction.
				dt = oConn.GetDataTable(SQL.ToString(), parameteres);
				if (dt.Rows.Count > 0)
				{
					return Convert.ToInt32(dt.Rows[0]["MoneyID"]);
				}
				else
				{
					return 0;
				}
		 }
		 catch (Exception ex)
		 {
			 throw new FaultException(ex.GetBaseException().Message);
		 }
		 finally
		 {
			 // Unlike most methods, this one leaves oConn set, because the caller keeps using that
			 // accessor.
			 SQL.Clear();
		 }
		}

		/// <summary>
		/// To Check whether data is exits For the Particular Currency and Tenor and Entity
		/// </summary>
		/// <param name="strccy"></param>
		/// <param name="strSoft_Maturity"></param>
		/// <param name="intEntityID"></param>
		/// <returns>Data Exits or not</returns>
		internal int DB_checkIsDataExits_MMSpread(string strccy, string strSoft_Maturity, int intEntityID)
		{
			// Performs the same lookup as DB_checkIsDataExits but keys on entity ID. It always
			// replaces oConn with a new accessor and leaves it set, so after the call oConn is
			// this new accessor, not the caller's.
			oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
			DataTable dt = new DataTable();
			IDbDataParameter[] parameteres = new IDbDataParameter[3];
			try
			{
				SQL = new StringBuilder();
				SQL.AppendLine("SELECT  MoneyID FROM " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_RatesMoney " + DB_Com_Methods.WNLC());
				SQL.AppendLine("WHERE upper(CurrencyMnemonic) = @strccy And ");
				if (blnSoft_Maturity_MODE == true)
				{
					SQL.AppendLine("Soft_Maturity = @strSoft_Maturity");
				}
				else
				{
					SQL.AppendLine("MoneyMaturity = @strSoft_Maturity");
				}
				SQL.AppendLine("AND RMY_Entity_Id =@strEntity");
				parameteres[0] = oConn.GetINParameter("@strccy", strccy.ToString(), DbType.String);
				parameteres[1] = oConn.GetINParameter("@strSoft_Maturity", strSoft_Maturity.ToString(), DbType.String);
				parameteres[2] = oConn.GetINParameter("@strEntity", intEntityID.ToString(), DbType.String);
				// The query runs on yet another accessor from the factory; oConn is used here only
				// to build the parameters.
				dt = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName).GetDataTable(SQL.ToString(), parameteres);
				if (dt.Rows.Count > 0)
				{
					return Convert.ToInt32(dt.Rows[0]["MoneyID"]);
				}
				else
				{
					return 0;
				}
		 }
		 catch (Exception ex)
		 {
			 throw new FaultException(ex.GetBaseException().Message);
		 }
		 finally
		 {
			 SQL.Clear();
		 }
		}

		/// <summary>
		/// To Update / Insert the Data's in RateSet_RatesMoney , during Import of Excel
		/// </summary>
		/// <param name="ratesDTO"></param>
		/// <param name="strEntity"></param>
		/// <param name="intEntityID"></param>
		/// <param name="UserID"></param>
		/// <param name="sMsg"></param>
		/// <returns>Sucess or failed</returns>
		internal bool DB_Update_Rateset_RatesMoney_Spread_Details(getrateSetRateMoneyDTO[] ratesDTO, string strEntity, int intEntityID, string UserID,string sMsg)
		{
		 oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
		 IDbDataParameter[] cmdParam;
		 IDbDataParameter[] cmdParam1;
		 DataTable dtCcy = new DataTable();
		 bool blnStatus = false;
		 int intCount;
		 string strCcyID = "";
		 try
		 {
		  // Each DTO is handled independently, with no transaction. A row whose currency and tenor
		  // already have a MoneyID for this entity ID is updated; any other row gets a new MoneyID
		  // and is inserted. The check call replaces oConn (see DB_checkIsDataExits_MMSpread), so
		  // the statements that follow run on that accessor.
		  for (int intCounter = 0; intCounter < ratesDTO.Length; intCounter++)
		  {
		   intCount = DB_checkIsDataExits_MMSpread(ratesDTO[intCounter].CurrencyMnemonic, ratesDTO[intCounter].Soft_Maturity, intEntityID);
		   if (intCount > 0)
		   {
		    SQL = new StringBuilder();
			SQL.AppendLine(" Update  " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_RatesMoney WITH(ROWLOCK) ");
			// A Spread of "SPREAD" (any case, trimmed) updates MoneySpread; every other value
			// updates MoneyYield. A null Spread throws and ends as a FaultException.
			if (ratesDTO[intCounter].Spread.ToUpper().Trim() == "SPREAD")
			{
			   SQL.AppendLine("Set MoneySpread = @strMoneySpread,");
			}
			else//IWDONEWKTRACK 1103
			{
			   SQL.AppendLine("Set MoneyYield = @strMoneyYield,");
			}
			SQL.AppendLine("UpdatedBy = @UserID,");  //IWDONEWKTRACK 891
			SQL.AppendLine(" UpdatedAt = GETDATE() ,"); 
			// MoneyDate and MoneyTime are written as literals. The date comes from the server
			// clock through Core_Date.PelroRioDateTime; the time comes from
			// Core_Date.PelroRioCurrentTime.
			SQL.AppendLine(" MoneyDate = '"+Core_Date.PelroRioDateTime(oConn.GetServerDateTime())+"',");               //DATE
			SQL.AppendLine(" MoneyTime = '" + Core_Date.PelroRioCurrentTime() + "'");  //Time //IWDONEWKTRACK 891
			SQL.AppendLine(" WHERE UPPER(CurrencyMnemonic) = @strCcy");
			if (blnSoft_Maturity_MODE == true)
			{
			 SQL.AppendLine(" AND Soft_Maturity = @strSoft_Maturity");
			}
			else
			{
			 SQL.AppendLine(" AND MoneyMaturity = @strSoft_Maturity");
			}
			SQL.AppendLine("AND MoneyId = @moneyID ");
			// Five slots: the spread or yield value, the user, the currency, the tenor, and the
			// MoneyID found by the check.
			cmdParam = new IDbDataParameter[5];
			if (ratesDTO[intCounter].Spread.ToUpper().Trim() == "SPREAD")
			{
			 cmdParam[0] = oConn.GetINParameter("@strMoneySpread", ratesDTO[intCounter].MoneySpread.ToString(), DbType.String);
			}
			else//IWDONEWKTRACK 1103*
			{
			 cmdParam[0] = oConn.GetINParameter("@strMoneyYield", ratesDTO[intCounter].MoneyYield.ToString(), DbType.String);
			}
			cmdParam[1] = oConn.GetINParameter("@UserID", UserID.ToString(), DbType.String);//IWDONEWKTRACK 891
			cmdParam[2] = oConn.GetINParameter("@strccy", ratesDTO[intCounter].CurrencyMnemonic.ToString(), DbType.String);
			cmdParam[3] = oConn.GetINParameter("@strSoft_Maturity", ratesDTO[intCounter].Soft_Maturity.ToString(), DbType.String);
			cmdParam[4] = oConn.GetINParameter("@moneyID", intCount.ToString(), DbType.String);
		   }
		   else
		   {
		       // The next free MoneyId is taken from DB_Com_Methods.GetNextValue before the INSERT
		       // is built.
		       intCount = DB_Com_Methods.GetNextValue(oConn, "Rateset_RatesMoney", "MoneyId", PELRORIO_DBN.Instance().RatesDBName);
			  
			   SQL = new StringBuilder();
			   // CurrencyID is looked up in AssetDef by code. An empty or unknown code leaves it
			   // as "", which is then bound as the CurrencyID.
			   if (ratesDTO[intCounter].CurrencyMnemonic.ToString() != "")
			   {
			    SQL = new StringBuilder();
			    cmdParam1 = new IDbDataParameter[1];
			    SQL.AppendLine(" SELECT ID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WHERE code = @strccy");
			    cmdParam1[0] = oConn.GetINParameter("@strccy", ratesDTO[intCounter].CurrencyMnemonic.ToString(), DbType.String);
			    dtCcy = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName).GetDataTable(SQL.ToString(), cmdParam1);
			    if (dtCcy.Rows.Count > 0)
			    {
				 strCcyID = dtCcy.Rows[0]["ID"].ToString();
			    }
			    else
			    {
				 strCcyID = "";
			    }
			   }
			   else
			   {
			    strCcyID = "";
			   }

			   SQL = new StringBuilder();
			   SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_RatesMoney (");
			   SQL.AppendLine("RMY_Entity_ID, ");
			   SQL.AppendLine("MoneyID, ");
			   SQL.AppendLine("RMY_Entity_Name, ");
			   SQL.AppendLine("CurrencyID,");
			   // MoneyMaturity always receives the DTO's Soft_Maturity value; in soft mode the
			   // same value also goes into Soft_Maturity.
			   SQL.AppendLine("MoneyMaturity, ");
			   if (blnSoft_Maturity_MODE == true)
			   {
				SQL.AppendLine("Soft_Maturity,");
			   }
			   // On insert, "SPREAD" stores the spread, "DEPO RATE" stores the yield, and any
			   // other value stores neither. This differs from the update path, where every
			   // non-"SPREAD" value goes to MoneyYield.
			   if (ratesDTO[intCounter].Spread.ToUpper().Trim() == "SPREAD")
			   {
				SQL.AppendLine("MoneySpread,");
			   }
               else if (ratesDTO[intCounter].Spread.ToUpper().Trim() == "DEPO RATE")
			   {
			    SQL.AppendLine("MoneyYield,");
			   }
			   SQL.AppendLine("MoneyDate,");
			   SQL.AppendLine("MoneyTime,");
			   SQL.AppendLine("CurrencyMnemonic)");
			   SQL.AppendLine("Values(");
			   SQL.AppendLine("@EntityID");
			   SQL.AppendLine(",@MoneyID");
			   SQL.AppendLine(",@EntityName");
			   SQL.AppendLine(",@strCcyID");
			   SQL.AppendLine(",@strSoft_Maturity");
			   if (blnSoft_Maturity_MODE == true)
			   {
				SQL.AppendLine(",@strSoft_Maturity");
			   }
			   if (ratesDTO[intCounter].Spread.ToUpper().Trim() == "SPREAD")
			   {
				SQL.AppendLine(",@MoneySpread");
			   }
			   else if (ratesDTO[intCounter].Spread.ToUpper().Trim() == "DEPO RATE")
			   {
			    SQL.AppendLine(",@MoneyYield");
			   }
			   SQL.AppendLine(",'"+Core_Date.PelroRioDateTime(oConn.GetServerDateTime())+"'");  //IWDONEWKTRACK 891
			   SQL.AppendLine(",'" + Core_Date.PelroRioCurrentTime() + "'");
			   SQL.AppendLine(",@strccy )");
			   // All eight parameters are bound every time. @MoneySpread or @MoneyYield goes
			   // unreferenced when its column is left out.
			   cmdParam = new IDbDataParameter[8];
			   cmdParam[0] = oConn.GetINParameter("@EntityID", intEntityID.ToString(), DbType.String);
			   cmdParam[1] = oConn.GetINParameter("@MoneyID", intCount.ToString(), DbType.String);
			   cmdParam[2] = oConn.GetINParameter("@EntityName", strEntity.ToString(), DbType.String);
			   cmdParam[3] = oConn.GetINParameter("@strCcyID", strCcyID.ToString(), DbType.String);
			   cmdParam[4] = oConn.GetINParameter("@strSoft_Maturity", ratesDTO[intCounter].Soft_Maturity.ToString(), DbType.String);
			   cmdParam[5] = oConn.GetINParameter("@MoneySpread", ratesDTO[intCounter].MoneySpread.ToString(), DbType.String);
			   cmdParam[6] = oConn.GetINParameter("@MoneyYield", ratesDTO[intCounter].MoneyYield.ToString(), DbType.String);
			   cmdParam[7] = oConn.GetINParameter("@strccy", ratesDTO[intCounter].CurrencyMnemonic.ToString(), DbType.String);
		   }
		   // blnStatus is overwritten for each row, so the result reflects only the last row. If
		   // row A fails and row B succeeds, the method returns true. An empty array runs nothing
		   // and returns false.
		   if (oConn.ExecuteSQL(SQL.ToString(), cmdParam))
		   {
		    blnStatus = true;
		   }
		   else
		   {
		    blnStatus = false;
		   }

		  }
		  if (blnStatus)
		  {
		   sMsg = "Record inserted !";
		   return true;
		  }
		  else
		  {
		   sMsg = "Record not inserted !";
		   return false;
		  }
		 }
		 catch (Exception ex)
		 {
		  throw new FaultException(ex.GetBaseException().Message);
		 }
		 finally
		 {
			 SQL.Clear();
			 oConn = null;
		 }
		}

		/// <summary>
		/// To Get the Currency which are missing in the RatesMoney table
		/// </summary>
		/// <param name="I_RMY_Entity_ID"></param>
		///  <returns>DataTable</returns>
		internal DataTable DB_AssetDefCcy(Int32 I_RMY_Entity_ID) //RR Changes
		{
			oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
		 DataTable dt = new DataTable();
		 IDbDataParameter[] parameteres = new IDbDataParameter[1]; 
		 try
		 {
				SQL = new StringBuilder();
				// Returns every active FX asset row whose code has no rate row at all for the
				// given entity, ordered by code. A currency with even one stored tenor is
				// excluded.
				SQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef "+ DB_Com_Methods.WNLC() +" WHERE code not in (");
				SQL.AppendLine("SELECT CurrencyMnemonic FROM " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_RatesMoney " + DB_Com_Methods.WNLC());
				SQL.AppendLine("WHERE RMY_Entity_ID= @I_RMY_Entity_ID) AND activationflag=1 AND typeasset='FX'");
				SQL.AppendLine(" ORDER BY code");
				parameteres[0] = oConn.GetINParameter("@I_RMY_Entity_ID", I_RMY_Entity_ID.ToString(), DbType.String);
				dt = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName).GetDataTable(SQL.ToString(), parameteres); // IWDONEWKTRACK 1103 
				  
			}
			 catch (Exception ex) // IWDONEWKTRACK 1175 
			 {
				 // The catch rolls back through oConn before rethrowing as a FaultException.
				 oConn.RollBackTransaction(true);
				 throw new FaultException(ex.GetBaseException().Message);
			 }
			 finally
			 {
				 SQL.Clear();
				 oConn = null;
			 }
		 return dt;
		}

		/// <summary>
		/// To Get the Quoted_Days which are not in the  RatesMoney Table, which is befor import operation to find missings
		/// </summary>
		/// <param name="I_RMY_Entity_ID"></param>
		/// <returns>DataTable</returns>
		internal DataTable DB_GetQuotedDaysN(Int32 I_RMY_Entity_ID)
		{
			oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
		 DataTable dt = new DataTable();
		 IDbDataParameter[] parameteres = new IDbDataParameter[1]; 
		 try
		 {
				SQL = new StringBuilder();
				// Returns the quoted tenors that no rate row of this entity uses yet:
				// Soft_Maturity values in soft mode, MoneyMaturity values otherwise. A tenor used
				// by any currency of the entity counts as used.
				SQL.AppendLine("SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data "+DB_Com_Methods.WNLC() );
				if (blnSoft_Maturity_MODE)
				{
				    SQL.AppendLine(" WHERE Data_Type = 'Quoted_Soft_Maturity'");
				    SQL.AppendLine(" AND Data_Value not in (SELECT Soft_Maturity FROM " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_RatesMoney "+ DB_Com_Methods.WNLC()+"  WHERE RMY_Entity_ID= @I_RMY_Entity_ID) ");
				    // Groups D and W first, then M and Y, then everything else, with the same
				    // scaling as the soft ordering elsewhere. For example: "1W" (1, 7), "14D" (1,
				    // 14), "1M" (2, 1), "1Y" (2, 12).
				    SQL.AppendLine(" ORDER BY");
				    SQL.AppendLine(" Case Right(DATA_VALUE, 1)");
				    SQL.AppendLine(" WHEN 'D' THEN 1");
				    SQL.AppendLine(" WHEN 'W' THEN 1");
				    SQL.AppendLine(" WHEN 'M' THEN 2");
				    SQL.AppendLine(" WHEN 'Y' THEN 2");
				    SQL.AppendLine(" ELSE 3 END,");
				    SQL.AppendLine(" Case Right(DATA_VALUE, 1)");
				    SQL.AppendLine(" WHEN 'D' THEN LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
				    SQL.AppendLine(" WHEN 'W' THEN 7*LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
				    SQL.AppendLine(" WHEN 'M' THEN LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
				    SQL.AppendLine(" WHEN 'Y' THEN 12*LEFT(RTRIM(DATA_VALUE), LEN(RTRIM(DATA_VALUE)) -1)");
				    SQL.AppendLine(" End");
				}
				else
				{
				    SQL.AppendLine(" WHERE Data_Type = 'Quoted_Days'");
				    SQL.AppendLine(" AND Data_Value not in (SELECT MoneyMaturity FROM " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_RatesMoney  " + DB_Com_Methods.WNLC() + "  WHERE RMY_Entity_ID= @I_RMY_Entity_ID)");
				    SQL.AppendLine(" ORDER BY convert(integer,Data_Value )");
				}
				parameteres[0] = oConn.GetINParameter("@I_RMY_Entity_ID", I_RMY_Entity_ID.ToString(), DbType.String);
				dt = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SQL.ToString(), parameteres);
			 
		 }
			 catch (Exception ex) // IWDONEWKTRACK 1175 
		 {
				 oConn.RollBackTransaction(true);
				 throw new FaultException(ex.GetBaseException().Message);
		 }
		 finally
		 {
			 SQL.Clear();
			 oConn = null;
		 }
		 return dt;
		}

		/// <summary>
		/// To Insert the Missing Currency and Tenor in the Rateset_RatesMoney Table
		/// </summary>
		/// <param name="I_strCcy"></param>
		/// <param name="I_strEntityName"></param>
		/// <param name="I_intRMY_Entity_ID"></param>
		/// <param name="I_Data_Value"></param>
		/// <param name="I_intCcyID"></param>
		/// <param name="UserID"></param>
		/// <param name="strBoardRateAuditTrail"></param>
		/// <returns>Sucess or failed</returns>
		internal bool DB_InsertMissingCcy_In_Rateset_RatesMoney(string I_strCcy, string I_strEntityName, int I_intRMY_Entity_ID, string I_Data_Value, int I_intCcyID, string UserID,string strBoardRateAuditTrail)
		{
			oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
		 DataTable dtmoneyID = new DataTable();
		 IDbDataParameter[] parameteres = new IDbDataParameter[1]; 
		 try
		 {
				// Adds one row for a currency and tenor with empty yield and spread, inside a
				// transaction on oConn. The next MoneyID is fetched before the transaction begins.
				int MoneyID = DB_Com_Methods.GetNextValue(oConn, "Rateset_RatesMoney", "MoneyID", PELRORIO_DBN.Instance().RatesDBName);
				oConn.BeginTransaction(OnErrorAction.RollBack);
				SQL = new StringBuilder();
                SQL.AppendLine(" SELECT * FROM"); 
				SQL.AppendLine(" " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_RatesMoney"+ DB_Com_Methods.WNLC() );
				SQL.AppendLine(" WHERE");
				SQL.AppendLine(" upper(CurrencyMnemonic) = @I_strCcy");
                // The existence check matches currency, entity ID and the new MoneyID together. It
                // runs on a separate accessor, outside the transaction.
                SQL.AppendLine(" And RMY_Entity_ID =@I_intRMY_Entity_ID And MoneyID =@MoneyID");
				// The array grows to ten slots so the INSERT can fill slots 3 to 9; the check
				// itself binds only slots 0 to 2.
				Array.Resize<IDbDataParameter>(ref parameteres, 10);
				parameteres[0] = oConn.GetINParameter("@I_strCcy", I_strCcy.ToString(), DbType.String);
				parameteres[1] = oConn.GetINParameter("@I_intRMY_Entity_ID", I_intRMY_Entity_ID.ToString(), DbType.String);
				parameteres[2] = oConn.GetINParameter("@MoneyID", MoneyID.ToString(), DbType.String);
				dtmoneyID = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName).GetDataTable(SQL.ToString(), parameteres);
				if (dtmoneyID.Rows.Count <= 0)
				{
				 // The INSERT is appended to the same builder after the SELECT text, so the
				 // executed batch contains both statements.
				 SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_RatesMoney " + DB_Com_Methods.WRLC() + "(");
				 SQL.AppendLine(" RMY_Entity_ID,");
				 SQL.AppendLine(" MoneyId,");
				 SQL.AppendLine(" RMY_Entity_Name,");
				 SQL.AppendLine(" CurrencyID,");
				 // Soft mode stores I_Data_Value in Soft_Maturity and omits MoneyMaturity;
				 // otherwise the value goes to MoneyMaturity.
				 if (blnSoft_Maturity_MODE)
				 {
				     SQL.AppendLine(" Soft_Maturity,");
				 }
				 else
				 {
				     SQL.AppendLine(" MoneyMaturity,");
				 }
				 SQL.AppendLine("MoneyYield,");
				 SQL.AppendLine("MoneySpread,");
				 SQL.AppendLine("MoneyDate,");
				 SQL.AppendLine("MoneyTime,");
				 SQL.AppendLine("CurrencyMnemonic)");
				 SQL.AppendLine("Values (");
				 SQL.AppendLine("@I_intRMY_Entity_ID,@MoneyID,@I_strEntityName,@I_intCcyID,@I_Data_Value,@MoneyYield,@MoneySpread,@MoneyDate,@MoneyTime,@I_strCcy)");
				 parameteres[3] = oConn.GetINParameter("@I_strEntityName", I_strEntityName.ToString(), DbType.String);
				 parameteres[4] = oConn.GetINParameter("@I_intCcyID", I_intCcyID.ToString(), DbType.String);
				 parameteres[5] = oConn.GetINParameter("@I_Data_Value", I_Data_Value.ToString(), DbType.String);
				 parameteres[6] = oConn.GetINParameter("@MoneyYield", "", DbType.String);
				 parameteres[7] = oConn.GetINParameter("@MoneySpread", "", DbType.String);
				 parameteres[8] = oConn.GetINParameter("@MoneyDate", Core_Date.PelroRioDateTime(oConn.GetServerDateTime()), DbType.String);
				 parameteres[9] = oConn.GetINParameter("@MoneyTime", Core_Date.PelroRioCurrentTime(), DbType.String);
				 MoneyID++;
				 // Commits on success and rolls back on a false result; both branches return
				 // immediately. The audit branch is therefore reached only when the check found a
				 // matching row.
				 if (oConn.ExecuteSQL(SQL.ToString(), parameteres))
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
				else
				{
				    // When a row matched and the audit flag is "YES" or "Y" after upper-casing and
				    // trimming, a log row is written, but only if RateSet_RatesMoney_Log exists. A
				    // missing table or a disabled flag still returns true.
				    if (strBoardRateAuditTrail.ToUpper().Trim() == "YES" || strBoardRateAuditTrail.ToUpper().Trim() == "Y")  
					{
                            // oConn is replaced here by a new accessor, so the audit statement
                            // runs outside the transaction begun above.
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
						    if (oConn.IsTableExists("RateSet_RatesMoney_Log") == false)
						    {
								return true;
						    }

						    // Audit_Trail_SQL appends to SQL, which still holds the SELECT text.
						    // It is passed MoneyID - 1 as the ID and an empty tenor.
						    if (Audit_Trail_SQL("I", (MoneyID - 1).ToString(), SQL, I_strCcy, "", UserID))
						    {
							    if (oConn.ExecuteSQL(SQL.ToString()))
							    {
							      return true;
							    }
							    else
							    {
							     return false;
							    }
						    }
					}
				}
				return true;
		 }
			 catch (Exception ex) // IWDONEWKTRACK 1175 
		 {
				 oConn.RollBackTransaction(true);
				 throw new FaultException(ex.GetBaseException().Message);
		 }
		 finally
		 {
			 SQL.Clear();
			 oConn = null;
		 }
		}

		/// <summary>
		/// To Audit the Money Rate and spread data
		/// </summary>
		internal bool Audit_Trail_SQL(string i_strOperation, string I_strMoney_ID, StringBuilder SQL, string I_strCurrencyMnemonic, string I_strTenure, string UserID)
		{
		 string Audit_Action_By;
		 string Old_New_Flag;
		 IDbDataParameter[] parameters = new IDbDataParameter[1]; 
		 try
		 {
				Audit_Action_By = "";
				Old_New_Flag = "";
				// Maps each operation code to the logged action and old/new flag: "I" gives (I,
				// N), "UO" (U, O), "D" (D, O), "UN" (U, N). Codes are trimmed but compared
				// case-sensitively, and any other code leaves both flags empty.
				switch (i_strOperation.Trim())
				{
				    case "I":
					    Audit_Action_By = "I";
					    Old_New_Flag = "N";
					    break;
				    case "UO":
					    Audit_Action_By = "U";
					    Old_New_Flag = "O";
					    break;
				    case "D":
					    Audit_Action_By = "D";
					    Old_New_Flag = "O";
					    break;
				    case "UN":
					    Audit_Action_By = "U";
					    Old_New_Flag = "N";
					    break;
				}
			  
				SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_RatesMoney_Log  " + DB_Com_Methods.WRLC());//IWDONEWKTRACK-AUDIT-SPLIT-20190911
				SQL.AppendLine(" (Audit_ID,RMY_Entity_ID , RMY_Entity_Name, MoneyID, CurrencyID, MoneyMaturity,MoneyYield ,MoneySpread ,MoneyDate ,MoneyTime ,CurrencyMnemonic");
				// Soft mode logs Soft_Maturity in this column slot; otherwise LoanRate takes it,
				// so one log row never carries both.
				if (blnSoft_Maturity_MODE)
				{
				    SQL.AppendLine(",Soft_Maturity ,");
				}
				else
				{
				    SQL.AppendLine(", LoanRate ,");
				}
				SQL.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip)");
				SQL.AppendLine(" SELECT");
				// Audit_ID is the current maximum plus one, or 1 when the log is empty.
				SQL.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM  " + PELRORIO_DBN.Instance().RatesDBName +"..Rateset_RatesMoney_Log " + DB_Com_Methods.WNLC() + ") Audit_ID,");
				SQL.AppendLine(" RMY_Entity_ID , RMY_Entity_Name, MoneyID, CurrencyID, MoneyMaturity");
				SQL.AppendLine(" ,MoneyYield ,MoneySpread ,MoneyDate ,MoneyTime ,CurrencyMnemonic");
				if (blnSoft_Maturity_MODE)
				{
				    SQL.AppendLine(",Soft_Maturity ,");
				}
				else
				{
				    SQL.AppendLine(", LoanRate ,");
				}
				SQL.AppendLine("@strIUDFlag,@strOldNewFlag,@UserID,GetDate(),");
				// Sequence_Id: "I" starts at 1, "UN" copies the latest sequence for this currency
				// and tenor, and every other code uses the latest plus one. With a latest sequence
				// of 3, "UO" writes 4 and a following "UN" reads that 4 back. The old and new rows
				// of one update thus share a sequence.
				if (i_strOperation.ToUpper().Trim() == "UN")
				{
				    SQL.AppendLine("(SELECT  TOP 1 sequence_id FROM " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_RatesMoney_log"+ DB_Com_Methods.WNLC());
				    SQL.AppendLine(" WHERE CurrencyMnemonic = @I_strCurrencyMnemonic");
				    if (blnSoft_Maturity_MODE)
				    {
					 SQL.AppendLine(" AND Soft_Maturity = @I_strTenure");
				    }
				    else
				    {
					 SQL.AppendLine("AND MoneyMaturity = @I_strTenure");
				    }
					SQL.AppendLine("ORDER BY Audit_ID Desc),");
				}
				else if (i_strOperation.ToUpper().Trim() == "I")
				{
					 SQL.AppendLine("(1) ,");
				}
				else
				{
					 SQL.AppendLine("(SELECT  TOP 1 sequence_id + 1 FROM " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_RatesMoney_log " + DB_Com_Methods.WNLC());
					 SQL.AppendLine(" WHERE CurrencyMnemonic = @I_strCurrencyMnemonic");
					 if (blnSoft_Maturity_MODE)
					 {
					  SQL.AppendLine(" AND Soft_Maturity = @I_strTenure");
					 }
					 else
					 {
					  SQL.AppendLine("AND MoneyMaturity = @I_strTenure");
					 }
					SQL.AppendLine("ORDER BY Audit_ID Desc ) ,");
				}
					// The address from GetIPAddress is embedded in the statement as a string
					// literal.
					SQL.AppendLine("'" + GetIPAddress() + "'");
					// The SELECT copies the live row with this MoneyID. One log row is produced
					// per matching rate row, and none if the row no longer exists.
					SQL.AppendLine(" From " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_RatesMoney " + DB_Com_Methods.WNLC()+ " Where MoneyID= @MoneyID ");
					Array.Resize<IDbDataParameter>(ref parameters, 6);
					parameters[0] = oConn.GetINParameter("@strIUDFlag", Audit_Action_By.ToString(), DbType.String);
					parameters[1] = oConn.GetINParameter("@strOldNewFlag", Old_New_Flag.ToString(), DbType.String);
					parameters[2] = oConn.GetINParameter("@UserID", UserID.ToString(), DbType.String);
					parameters[3] = oConn.GetINParameter("@I_strCurrencyMnemonic", I_strCurrencyMnemonic.ToString(), DbType.String);
					parameters[4] = oConn.GetINParameter("@I_strTenure", I_strTenure.ToString(), DbType.String);
					parameters[5] = oConn.GetINParameter("@MoneyID", I_strMoney_ID.ToString(), DbType.String);
					// Returns true once the text is appended; executing SQL is the caller's job.
					return true;
		  }
			 catch (Exception ex) // IWDONEWKTRACK 1175 
		  {
		   throw new FaultException(ex.GetBaseException().Message);
		  }

		}

		/// <summary>
		/// To Get the Machine Ip Address
		/// </summary>
		/// <returns>Machine IpAddress</returns>
		internal string GetIPAddress()
		{
			string cRetVal;
		   	try
		   	{
		    // Resolves the local host name and returns the first address in the list, which may be
		    // IPv4 or IPv6. This is the service machine's own address, not the caller's. An empty
		    // list throws and ends as a FaultException.
		    cRetVal = Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString();
		    return cRetVal;
		   	}
			 catch (Exception ex) // IWDONEWKTRACK 1175 
		   	{
		   	 throw new FaultException(ex.GetBaseException().Message);
		   	}
		}
         /// <summary>
        /// To Save the Maturity BR
         /// </summary>
         /// <param name="ratesDTO"></param>
         /// <param name="strEntity"></param>
         /// <param name="intEntityId"></param>
         /// <returns>Sucess or failed</returns>
		internal bool DB_SaveYieldSpred_MaturityBR(getrateSetRateMoneyDTO[] ratesDTO, string strEntity, int intEntityId)
		{
		   oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
		   IDbDataParameter[] parameteres = new IDbDataParameter[1];
		   DataTable dt = new DataTable();
		   int count;
		   string strCCYId = string.Empty;
		   try
		   {
			// Opens one transaction on oConn. Because oConn is now set, DB_checkIsDataExits reuses
			// it for each MoneyID lookup.
			oConn.BeginTransaction(OnErrorAction.RollBack);
			for (int i = 0; i < ratesDTO.Length; i++)
			{
			    // count is the MoneyID found by entity name, with the tenor column chosen by soft
			    // mode. It becomes the key of the UPDATE below.
			    count = DB_checkIsDataExits(ratesDTO[i].CurrencyMnemonic, ratesDTO[i].Soft_Maturity, strEntity);
				SQL = new StringBuilder();
				SQL.AppendLine(" SELECT ");
				SQL.AppendLine("*");
				SQL.AppendLine("FROM");
				SQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..Rateset_RatesMoney " + DB_Com_Methods.WNLC());
				SQL.AppendLine(" WHERE");
				SQL.AppendLine(" upper(CurrencyMnemonic) = @strCcy");
				SQL.AppendLine(" AND");
				// This check compares the DTO's Soft_Maturity against MoneyMaturity whatever the
				// mode, and it runs on a separate accessor.
				SQL.AppendLine(" MoneyMaturity = @strSoft_Maturity");
				SQL.AppendLine(" AND RMY_Entity_Name =@strEntity");
				Array.Resize<IDbDataParameter>(ref parameteres, 3);
				parameteres[0] = oConn.GetINParameter("@strCcy", ratesDTO[i].CurrencyMnemonic.ToString(), DbType.String);
				parameteres[1] = oConn.GetINParameter("@strSoft_Maturity", ratesDTO[i].Soft_Maturity.ToString(), DbType.String);
				parameteres[2] = oConn.GetINParameter("@strEntity", strEntity.ToString(), DbType.String);
				dt = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName).GetDataTable(SQL.ToString(), parameteres);
				// A match updates LoanRate with the DTO's MoneyMaturity value and refreshes
				// MoneyDate and MoneyTime; otherwise a new row is inserted.
				if (dt.Rows.Count > 0)
				{
					SQL = new StringBuilder();
					// Resized to four slots so slot 3 can hold the MoneyID.
					Array.Resize<IDbDataParameter>(ref parameteres, 4);
					SQL.AppendLine(" Update  " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_RatesMoney WITH(ROWLOCK) ");
					SQL.AppendLine("Set LoanRate = @strMoneyMaturity,");
					SQL.AppendLine(" MoneyDate = '" + Core_Date.PelroRioDateTime(oConn.GetServerDateTime()) + "',");               //DATE
					SQL.AppendLine(" MoneyTime = '" + Core_Date.PelroRioCurrentTime() + "'");
					SQL.AppendLine(" WHERE UPPER(CurrencyMnemonic) = @strCcy");
					SQL.AppendLine(" AND MoneyMaturity = @strSoft_Maturity");
					SQL.AppendLine("AND MoneyId = @moneyID");
					parameteres[0] = oConn.GetINParameter("@strCcy", ratesDTO[i].CurrencyMnemonic.ToString(), DbType.String);
					parameteres[1] = oConn.GetINParameter("@strSoft_Maturity", ratesDTO[i].Soft_Maturity.ToString(), DbType.String);
					parameteres[2] = oConn.GetINParameter("@strMoneyMaturity", ratesDTO[i].MoneyMaturity.ToString(), DbType.String);
					parameteres[3] = oConn.GetINParameter("@moneyID", count.ToString(), DbType.String);
				}
				else
				{
					// The next free MoneyId comes from DB_Com_Methods.GetNextValue on the
					// transaction's accessor.
					count = DB_Com_Methods.GetNextValue(oConn, "Rateset_RatesMoney", "MoneyId");
					SQL = new StringBuilder();
					// CurrencyID is looked up in AssetDef by code, on a separate accessor. It is
					// "" when the code is empty or unknown.
					if (ratesDTO[i].CurrencyMnemonic.ToString() != "")
					{
						SQL.AppendLine(" SELECT ID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WHERE code = @strccy");
						parameteres[0] = oConn.GetINParameter("@strccy", ratesDTO[i].CurrencyMnemonic.ToString(), DbType.String);
						dt = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName).GetDataTable(SQL.ToString(), parameteres);
						if (dt.Rows.Count > 0)
						{
							strCCYId = dt.Rows[0]["ID"].ToString();
						}
						else
						{
							strCCYId = "";
						}
					}
					else
					{
						strCCYId = "";
					}
					SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_RatesMoney (");
					SQL.AppendLine("RMY_Entity_ID, ");
					SQL.AppendLine("MoneyID, ");
					SQL.AppendLine("RMY_Entity_Name, ");
					SQL.AppendLine("CurrencyID,");
					SQL.AppendLine("MoneyMaturity, ");
					SQL.AppendLine("Soft_Maturity,");
					SQL.AppendLine("MoneyDate,");
					SQL.AppendLine("MoneyTime,");
					SQL.AppendLine("CurrencyMnemonic)");
					SQL.AppendLine("Values(");
					SQL.AppendLine("@EntityID");
					SQL.AppendLine(",@MoneyID");
					SQL.AppendLine(",@EntityName");
					SQL.AppendLine(",@strCcyID");
					SQL.AppendLine(",@strMoneyMaturity");
					SQL.AppendLine(",@strSoft_Maturity");
					SQL.AppendLine(",'" + Core_Date.PelroRioDateTime(oConn.GetServerDateTime()) + "'");
					SQL.AppendLine(",'" + Core_Date.PelroRioCurrentTime() + "'");
					SQL.AppendLine(",@strccy )");
					// Seven slots for the INSERT; earlier values in the array are overwritten slot
					// by slot.
					Array.Resize<IDbDataParameter>(ref parameteres, 7);
					parameteres[0] = oConn.GetINParameter("@EntityID", intEntityId.ToString(), DbType.String);
					parameteres[1] = oConn.GetINParameter("@MoneyID", count.ToString(), DbType.String);
					parameteres[2] = oConn.GetINParameter("@EntityName", strEntity.ToString(), DbType.String);
					parameteres[3] = oConn.GetINParameter("@strCcyID", strCCYId.ToString(), DbType.String);
					parameteres[4] = oConn.GetINParameter("@strMoneyMaturity", ratesDTO[i].MoneyMaturity.ToString(), DbType.String);
					parameteres[5] = oConn.GetINParameter("@strSoft_Maturity", ratesDTO[i].Soft_Maturity.ToString(), DbType.String);
					parameteres[6] = oConn.GetINParameter("@strccy", ratesDTO[i].CurrencyMnemonic.ToString(), DbType.String);
				}
				// A false result rolls back everything written so far in this call and returns
				// false. Exceptions also roll back and become FaultExceptions.
				if (oConn.ExecuteSQL(SQL.ToString(), parameteres))
				{
					// Every element is written in turn; the transaction is committed once, after
					// the loop.
				}
				else
				{
					oConn.RollBackTransaction(true);
					return false;
				}
			}
			// Commits once, after all rows. An empty array commits an empty transaction and
			// returns true.
			oConn.CommitTransaction(OnErrorAction.RollBack, true);
		   }
			 catch (Exception ex) // IWDONEWKTRACK 1175 
		   {
				 oConn.RollBackTransaction(true);
				 throw new FaultException(ex.GetBaseException().Message);
		   }
		   finally
		   {
			 SQL.Clear();
			 oConn = null;
		   }
			return true;
		}
       
         #region TestCase For Web

        /// <summary>
        /// Get the Quotes-Days for WEB 
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable DB_Get_QuotedDays()
        {
           oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
           try
           {
               SQL = new StringBuilder();
               // Returns Quoted_days values unordered and ignores soft mode.
               SQL.AppendLine(" Select Data_Value from " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with (nolock) ");
               SQL.AppendLine(" where Data_Type = 'Quoted_days' ");
               return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SQL.ToString()); 
           }
           catch (Exception ex) // IWDONEWKTRACK 1175 
           {
               throw new FaultException(ex.GetBaseException().Message);
           }
           finally
           {
               SQL.Clear();
               oConn = null;
           }
        }

        /// <summary>
        /// To Get the Currency which are not having in the RateSet_RatesMoney -based on Entity
        /// </summary>
        /// <param name="RMY_Entity_ID"></param>
        /// <returns>DataTable</returns>
       public DataTable DB_Get_MissingCurrencyFrom_AssetDef(string RMY_Entity_ID)
       {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName); 
            try
            {
                SQL = new StringBuilder();
                parameters = new List<IDbDataParameter>();
                // Returns the ID and code of assets whose ID is not among the CurrencyIDs already
                // stored for this entity. Unlike most methods here, it runs on oConn directly.
                SQL.AppendLine(" Select ID , Code From " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD with (nolock) ");
                SQL.AppendLine(" Where ID not in (select distinct CurrencyID  from " + PELRORIO_DBN.Instance().RatesDBName + " ..RateSet_RatesMoney with (NOLOCK) where RMY_Entity_ID =@RMY_Entity_ID");
                SQL.AppendLine(" AND AD.ActivationFlag =1  AND TypeAsset ='FX' )");
                // The entity ID arrives as a string and is bound unchanged.
                parameters.Add(oConn.GetINParameter("@RMY_Entity_ID", RMY_Entity_ID, DbType.String));
                return oConn.GetDataTable(SQL.ToString(), parameters.ToArray()); 
            }
            catch (Exception ex) // IWDONEWKTRACK 1175 
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                SQL.Clear();
                oConn = null;
            }
       }

        /// <summary>
        /// To Insert Missing Currency in  RateSet_RatesMoney
        /// </summary>
        /// <param name="arrgetrateSetRateMoney"></param>
        /// <param name="arrAssetDefCcyDTO"></param>
        /// <param name="arrGetQuotedDaysNDTO"></param>
        /// <returns>Sucess or failed</returns>
       public bool DB_Insert_MissingCurrency_In_RateSet_RateMoney(getrateSetRateMoneyDTO arrgetrateSetRateMoney, AssetDefCcyDTO[] arrAssetDefCcyDTO, GetQuotedDaysNDTO[] arrGetQuotedDaysNDTO)
       {
            bool blnStatus = false;
            IDbDataParameter[] parameteres;
            try
            {
                 oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                 SQL = new StringBuilder();
                   // Inserts one row for every currency and tenor pair, so 3 currencies and 4
                   // tenors give 12 inserts. Each row gets yield and spread '0' and MoneyDate and
                   // MoneyTime from GETDATE(). There is no transaction, so rows already inserted
                   // remain if a later insert throws.
                   for (int AssestDef = 0; AssestDef < arrAssetDefCcyDTO.Length; AssestDef++)
                   {
                       for (int intCounter = 0; intCounter < arrGetQuotedDaysNDTO.Length; intCounter++)
                       {
                           SQL.Clear();
                           SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_RatesMoney (");
                           SQL.AppendLine("RMY_Entity_ID, ");
                           SQL.AppendLine("MoneyID, ");
                           SQL.AppendLine("RMY_Entity_Name, ");
                           SQL.AppendLine("CurrencyID,");
                           SQL.AppendLine("MoneyMaturity, ");
                           SQL.AppendLine("MoneyYield,");
                           SQL.AppendLine("MoneySpread,");
                           SQL.AppendLine("MoneyDate,");
                           SQL.AppendLine("MoneyTime,");
                           SQL.AppendLine("CurrencyMnemonic)");
                           SQL.AppendLine("Values(");
                           SQL.AppendLine("@RMY_Entity_ID");
                           // The INSERT computes MoneyID itself as the table maximum plus one;
                           // COALESCE makes it 1 when the table is empty.
                           SQL.AppendLine(", (SELECT COALESCE(MAX(MoneyID), 0) + 1 FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_RatesMoney) ");//IWDONEWKTRACK 891
                           SQL.AppendLine(",@RMY_Entity_Name");
                           SQL.AppendLine(",@CurrencyID");
                           SQL.AppendLine(",@MoneyMaturity");
                           SQL.AppendLine(",'0'");
                           SQL.AppendLine(",'0'");
                           SQL.AppendLine(",Getdate()");
                           SQL.AppendLine(",Getdate()");
                           SQL.AppendLine(",@CurrencyMnemonic)");
                           parameteres = new IDbDataParameter[5];
                           parameteres[0] = oConn.GetINParameter("@RMY_Entity_ID", arrgetrateSetRateMoney.RMY_Entity_ID.ToString(), DbType.String);
                           // Null names, tenors and codes are bound as empty strings.
                           parameteres[1] = oConn.GetINParameter("@RMY_Entity_Name", arrgetrateSetRateMoney.RMY_Entity_Name ?? "", DbType.String);
                           parameteres[2] = oConn.GetINParameter("@CurrencyID", arrAssetDefCcyDTO[AssestDef].ID.ToString(), DbType.String);
                           parameteres[3] = oConn.GetINParameter("@MoneyMaturity", arrGetQuotedDaysNDTO[intCounter].Data_Value ?? "", DbType.String);
                           parameteres[4] = oConn.GetINParameter("@CurrencyMnemonic", arrAssetDefCcyDTO[AssestDef].Code ?? "", DbType.String);

                           // blnStatus keeps only the last insert's result, and empty arrays
                           // return false.
                           if (oConn.ExecuteSQL(SQL.ToString(), parameteres))
                           {
                               blnStatus = true;
                           }
                           else
                           {
                               blnStatus = false;
                           }
                       }
                   }
                return blnStatus;
            }
            catch (Exception ex) // IWDONEWKTRACK 1175 
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                SQL.Clear();
                oConn = null;
            }
       }
     
        #endregion

	}
		
}
