/*
 * Reads equity and cash holdings, their history, dated snapshots and dropdown lookup lists from
 * SQL Server and hands them out as data-contract arrays. Each UCP_Holdings method makes exactly
 * one call into DB_UCP_Holdings and turns the DataTable it gets back into an array through the
 * ToList extension. DB_UCP_Holdings either builds text queries in a StringBuilder, quoting free
 * values through EscapeSqlValue, or calls stored procedures with typed parameters. Its builder and
 * accessor fields are set at the start of each method and cleared in finally, so one instance can
 * serve only one call at a time.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Web;

namespace PelroRio.Services.UCP_Holdings
{
    #region Data Contract

    /// <summary>
    /// Cash-holding row returned to clients. Every property name equals a column name selected by
    /// DB_Get_Holdings_Cash, and every value, amounts and timestamps included, is a string. Keep
    /// the names aligned with that query when editing either side.
    /// </summary>
    [DataContract]
    public class DC_Get_Holdings_Cash
    {
        [DataMember]
        public string CEHDC_ID { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
        [DataMember]
        public string CEHDC_Customer_ID { get; set; }
        [DataMember]
        public string CEHDC_Active_YN_Flag { get; set; }
        [DataMember]
        public string CEHDC_LastUpdated_By { get; set; }
        [DataMember]
        public string CEHDC_LastUpdated_At { get; set; }
        [DataMember]
        public string CEHDC_Earmark_Amt { get; set; }
        [DataMember]
        public string CEHDC_PledgedIn_Amt { get; set; }
        [DataMember]
        public string CEHDC_PledgedOut_Amt { get; set; }
        [DataMember]
        public string CEHDC_Available_Amt { get; set; }
        [DataMember]
        public string CEHDC_Pending_receive_Amt { get; set; }
        [DataMember]
        public string CEHDC_Pending_pay_Amt { get; set; }
        [DataMember]
        public string CEHDC_Currency { get; set; }
        [DataMember]
        public string CEHDC_Facility_Type { get; set; }
        [DataMember]
        public string CEHDC_Account_Type { get; set; }
        [DataMember]
        public string CEHDC_Account_No { get; set; }
        [DataMember]
        public string CEHDC_External_available_balance { get; set; }
        [DataMember]
        public string CEHDC_External_ledger_balance { get; set; }
        [DataMember]
        public string CEHDC_External_Earmark_Amt { get; set; }
    }

    /// <summary>
    /// History entry for a cash holding, filled from the rows that
    /// DB_Get_Holding_History_Details_Cash reads through the Get_Holding_History_Cash procedure.
    /// Every value, dates and amounts included, is a string.
    /// </summary>
    [DataContract]
    public class DC_Get_Holding_History_Details_Cash
    {
        [DataMember]
        public string CEHDHC_ID { get; set; }
        [DataMember]
        public string CEHDHC_Note_Deal_ID { get; set; }
        [DataMember]
        public string CEHDHC_Transaction_Code { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
        [DataMember]
        public string CEHDHC_Account_Type { get; set; }
        [DataMember]
        public string CEHDHC_Account_No { get; set; }
        [DataMember]
        public string trade_date { get; set; }
        [DataMember]
        public string settlement_date { get; set; }
        [DataMember]
        public string CEHDHC_Currency { get; set; }
        [DataMember]
        public string CEHDHC_Amt { get; set; }
        [DataMember]
        public string CEHDHC_Available_Amt { get; set; }
        [DataMember]
        public string CEHDHC_Pending_receive_Amt { get; set; }
        [DataMember]
        public string CEHDHC_Pending_pay_Amt { get; set; }
        [DataMember]
        public string CEHDHC_PledgedIn_Amt { get; set; }
        [DataMember]
        public string CEHDHC_PledgedOut_Amt { get; set; }
        [DataMember]
        public string CEHDHC_Earmark_Amt { get; set; }
        [DataMember]
        public string CEHDHC_External_Earmark_Amt { get; set; }
        [DataMember]
        public string CEHDHC_External_available_balance { get; set; }
        [DataMember]
        public string CEHDHC_External_ledger_balance { get; set; }
        [DataMember]
        public string CEHDHC_Description { get; set; }
        [DataMember]
        public string CEHDS_Description { get; set; }
        [DataMember]
        public string input_at { get; set; }
        [DataMember]
        public string input_by { get; set; }
        [DataMember]
        public string verified_at { get; set; }
        [DataMember]
        public string verified_by { get; set; }
        [DataMember]
        public string CEHDHC_LastUpdated_By { get; set; }
        [DataMember]
        public string CEHDHC_LastUpdated_At { get; set; }
    }

    /// <summary>
    /// Single-column result of DB_Get_AssetCodeNoteMaster: the asset value read from note_Master
    /// for one Note_Master_Id.
    /// </summary>
    [DataContract]
    public class DC_Get_AssetCodeNoteMaster
    {
        [DataMember]
        public string asset { get; set; }
    }

    #endregion

    #region DB UCP Holdings
    /// <summary>
    /// Data access for holdings. Each method gets an accessor from PELRORIO_DB_FACTORY, runs one
    /// text query or stored procedure, and returns the raw DataTable; any exception is rethrown to
    /// the caller.
    /// </summary>
    class DB_UCP_Holdings
    {

        #region Variable Declaration

        //Create string builder object
        StringBuilder StrSql;

        //Create Database object
        IFINIQDBAccess oConn;

        #endregion

        /// <summary>
        /// Doubles each single quote so the value stays a single literal inside the '...' the
        /// queries wrap around it; for example O'Neil becomes O''Neil. Null comes back as null, and
        /// concatenating null adds nothing, so a null filter ends up as '' in the SQL.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Equity holdings grid. Parent rows come from EQCash_Holding_Details. Unless isChild is
        /// true, per-facility child rows of holding Id are added by UNION under the same column
        /// names. chkactive true includes inactive rows, blnAllowZeroHolding true keeps rows whose
        /// quantities sum to zero, custId "0" means every customer, and an empty sharename or
        /// strMarket skips that filter.
        /// </summary>
        internal DataTable DB_Get_Holdings(string Id, bool isChild, bool chkactive, string sharename 
            ,string custId, string strMarket, bool blnAllowZeroHolding)
        {
            StrSql = new StringBuilder();
            DataTable dt_Holdings = new DataTable();
            try
            {
                // The accessor opens the common database, but every table name is fully qualified
                // through PELRORIO_DBN, so one statement can join the common, customer and
                // definition databases.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StrSql.AppendLine("SELECT CEHD_ID as ParentID, CEHD_ID as Parent2ID,");
                // Marks the parent row whose CEHD_ID equals the requested Id with '-' and every
                // other parent with '+'. Child rows get '' further down. If Id matches no holding,
                // every parent row shows '+'.
                StrSql.AppendLine("case when CEHD_ID='" + EscapeSqlValue(Id) + "' then '-' else '+' end as ExpandSign");
                StrSql.AppendLine(",CD.CustomerName as CustomerName,CEHD_Stock_Code,CEHD_Customer_ID,CEHD_Holding_Group_Name"
                    + ",CEHD_Active_YN_Flag,CEHD_BUY_Outstanding_Quantity,CEHD_SELL_Outstanding_Quantity,");
                StrSql.AppendLine("CEHD_BUY_Settled_Quantity,CEHD_BUY_Settled_Avg_Price,CEHD_BUY_Outstanding_Quantity,"
                    + "CEHD_BUY_Outstanding_Avg_Price,CEHD_SELL_Settled_Quantity,");
                // Facility code is blank for parent rows; the child half fills the same column
                // position from CEHDF_Facility_Code.
                StrSql.AppendLine("CEHD_SELL_Settled_Avg_Price,CEHD_SELL_Outstanding_Quantity,CEHD_SELL_Outstanding_Avg_Price"
                    + ",'' as CEHD_Facility_Code,CEHD_LastUpdated_By,CEHD_LastUpdated_At");
                StrSql.AppendLine(",CEHD_Earmark_Qty "
                    + " ,CEHD_PledgedIn_Qty"
                    + ",CEHD_PledgedOut_Qty"
                    + ",CEHD_Available_Qty"
                    + ",CEHD_Pending_receive_Qty"
                    + ",CEHD_Pending_pay_Qty,AD.LongName as LongName,AD.SettlementMode as SettlementMode");
                // Both joins are inner joins, so a holding with no matching CustomerDetails row or
                // no matching AssetDef code is left out of the result.
                StrSql.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..EQCash_Holding_Details EH with(NOLOCK) "
                    + "join " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD with(NOLOCK) on "
                    + "EH.CEHD_Customer_ID=CD.CustomerId ");
                StrSql.AppendLine("JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD with(NOLOCK) on EH.CEHD_Stock_Code=AD.Code");
                // Always-true condition, so each optional filter below can begin with "and".
                StrSql.AppendLine("where 1=1");

                if (!blnAllowZeroHolding)
                {
                    // Drops rows whose six quantities add up to zero, with each null counted as 0.
                    // Example: Available 5 and all the others null gives 5, so the row is kept;
                    // all six null gives 0, so the row is dropped.
                    StrSql.AppendLine("and isnull(isnull(CEHD_Available_Qty, 0) + isnull(CEHD_Pending_receive_Qty, 0) "
                                                        + "+ isnull(CEHD_Pending_pay_Qty, 0) + isnull(CEHD_PledgedIn_Qty, 0) "
                                                        + "+ isnull(CEHD_PledgedOut_Qty, 0) + isnull(CEHD_Earmark_Qty, 0), 0) <> 0");
                }

                // The sense is inverted: chkactive false limits the result to 'Y' rows, while true
                // returns both active and inactive rows.
                if (!chkactive)
                {
                    StrSql.AppendLine("and CEHD_Active_YN_Flag='Y'");
                }
                if (!string.IsNullOrEmpty(sharename))
                {
                    StrSql.AppendLine("and CEHD_Stock_Code='" + EscapeSqlValue(sharename) + "'");
                }
                // "0" is the all-customers value. Any other string, including empty or null, adds
                // a customer filter; null becomes CEHD_Customer_ID=''.
                if (custId != "0")
                {
                    StrSql.AppendLine("and CEHD_Customer_ID='" + EscapeSqlValue(custId) + "'");
                }
                if (!string.IsNullOrEmpty(strMarket))
                {
                    // SettlementMode comes from the AssetDef join, so this filters on the asset's
                    // settlement mode.
                    StrSql.AppendLine("and SettlementMode='" + EscapeSqlValue(strMarket) + "'");
                }

                if (!isChild)//if not child it will select child holdings with parent holdings.
                {
                    // UNION drops duplicate rows across both halves and needs both selects to have
                    // the same number of columns in the same order. The aliases below put each
                    // CEHDF column at the position of its parent column, so a column added to one
                    // half must be added at the same place in the other.
                    StrSql.AppendLine("UNION");
                    StrSql.AppendLine("Select CEHDF_ID as ParentID,CEHDF_CEHD_ID as Parent2ID"
                        + ",'' as ExpandSign,CD.CustomerName as CustomerName");
                    StrSql.AppendLine(",CEHDF_Stock_Code as CEHD_Stock_Code,CEHDF_Customer_ID as CEHD_Customer_ID,CEHDF_Holding_Group_Name as CEHD_Holding_Group_Name,CEHDF_Active_YN_Flag as CEHD_Active_YN_Flag");
                    StrSql.AppendLine(",CEHDF_BUY_Outstanding_Quantity as CEHD_BUY_Outstanding_Quantity,CEHDF_SELL_Outstanding_Quantity as CEHD_SELL_Outstanding_Quantity,"
                        + " CEHDF_BUY_Settled_Quantity as CEHD_BUY_Settled_Quantity");
                    StrSql.AppendLine(", CEHDF_BUY_Settled_Avg_Price as CEHD_BUY_Settled_Avg_Price,CEHDF_BUY_Outstanding_Quantity as CEHD_BUY_Outstanding_Quantity");
                    StrSql.AppendLine(",CEHDF_BUY_Outstanding_Avg_Price as CEHD_BUY_Outstanding_Avg_Price,CEHDF_SELL_Settled_Quantity as CEHD_SELL_Settled_Quantity");
                    StrSql.AppendLine(",CEHDF_SELL_Settled_Avg_Price as CEHD_SELL_Settled_Avg_Price,CEHDF_SELL_Outstanding_Quantity as CEHD_SELL_Outstanding_Quantity");
                    StrSql.AppendLine(",CEHDF_SELL_Outstanding_Avg_Price as CEHD_SELL_Outstanding_Avg_Price,CEHDF_Facility_Code as CEHD_Facility_Code,CEHDF_LastUpdated_By as CEHD_LastUpdated_By,CEHDF_LastUpdated_At as CEHD_LastUpdated_At");
                    StrSql.AppendLine(",CEHDF_Earmark_Qty as CEHD_Earmark_Qty "
                    + ",CEHDF_PledgedIn_Qty as CEHD_PledgedIn_Qty"
                    + ",CEHDF_PledgedOut_Qty as CEHD_PledgedOut_Qty");
                    StrSql.AppendLine(", CEHDF_Available_Qty as CEHD_Available_Qty"
                    + ",CEHDF_Pending_receive_Qty as CEHD_Pending_receive_Qty"
                    + ",CEHDF_Pending_pay_Qty as CEHD_Pending_pay_Qty,AD.LongName as LongName,AD.SettlementMode as SettlementMode");
                    StrSql.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..EQCash_Holding_Details_ByFacility EH with(NOLOCK) join " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD with(NOLOCK) on EH.CEHDF_Customer_ID=CD.CustomerId ");
                    StrSql.AppendLine("JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD with(NOLOCK) on EH.CEHDF_Stock_Code=AD.Code");
                    // Children are tied to their parent through CEHDF_CEHD_ID. Only the
                    // zero-holding and active filters are repeated for them, not the share,
                    // customer or market filters.
                    StrSql.AppendLine("where CEHDF_CEHD_ID='" + EscapeSqlValue(Id) + "'");

                    if (!blnAllowZeroHolding)
                    {
                        StrSql.AppendLine("and isnull(isnull(CEHDF_Available_Qty, 0) + isnull(CEHDF_Pending_receive_Qty, 0) + isnull(CEHDF_Pending_pay_Qty, 0) "
                                                                + "+ isnull(CEHDF_PledgedIn_Qty, 0) + isnull(CEHDF_PledgedOut_Qty, 0) "
                                                                + "+ isnull(CEHDF_Earmark_Qty, 0), 0)  <> 0");
                    }

                    if (!chkactive)
                    {
                        StrSql.AppendLine("and CEHDF_Active_YN_Flag='Y'");
                    }
                }

                if (!isChild)
                {
                    // Sorts by asset name, then groups each parent with its children through
                    // Parent2ID. The empty ExpandSign of a child sorts below a parent's '+' or
                    // '-', so DESC puts the parent first, followed by its children in descending
                    // ParentID.
                    StrSql.AppendLine("order by LongName,Parent2ID,expandsign DESC, ParentID DESC ");
                }
                else
                {
                    StrSql.AppendLine("order by LongName,Parent2ID,expandsign DESC, ParentID DESC ");
                }

                // Runs the assembled text as a single statement.
                dt_Holdings = oConn.GetDataTable(StrSql.ToString());
                return dt_Holdings;
            }
            catch (Exception ex)
            {
               
                // Rethrown to the caller after the finally block below has run.
                throw ex;
            }
            finally
            {
                // Runs on success and failure alike, clearing the shared fields so no builder or
                // accessor outlives the call.
                StrSql = null;
                oConn = null;
            }
        }


        /// <summary>
        /// Holding history through a stored procedure. A non-empty facility selects the
        /// per-facility procedure, keyed by facility, customer and stock code. Otherwise the
        /// history is read by holding id and customer. All values are bound as typed string
        /// parameters, with no quoting involved.
        /// </summary>
        public DataTable
            DB_Get_Holding_History_Details(string id, string holdQty, string custId, string facility, string stockCode)
        {
            StrSql = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                if (!String.IsNullOrEmpty(facility))
                {
                    IDbDataParameter[] objPrm = new IDbDataParameter[3];
                    objPrm[0] = oConn.GetINParameter("@Facility", facility, DbType.String);
                    objPrm[1] = oConn.GetINParameter("@CustomerID", custId, DbType.String);
                    objPrm[2] = oConn.GetINParameter("@StockCode", stockCode, DbType.String);
                    dt = oConn.GetDataTableFromStProc("Get_Holding_History_ByFacility", objPrm);
                }
                else
                {
                    IDbDataParameter[] objPrm = new IDbDataParameter[2];
                    objPrm[0] = oConn.GetINParameter("@HoldingID", id, DbType.String);
                    objPrm[1] = oConn.GetINParameter("@CustomerID", custId, DbType.String);

                    dt = oConn.GetDataTableFromStProc("Get_Holding_History", objPrm);

                }

                return dt;

                
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                StrSql = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Share dropdown source: active EQ assets (ActivationFlag 1) plus one row with an empty
        /// LongName and Code, unioned in. A non-empty strMarket narrows the list to that settlement
        /// mode.
        /// </summary>
        public DataTable DB_Get_Shares_Holding(string strMarket)
        {
            DataTable dt = new DataTable();
            StrSql = new StringBuilder();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                StrSql.AppendLine(" Select '' as LongName, '' as Code union");
                StrSql.AppendLine(" Select LongName, Code from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WITH (NOLOCK)");
                StrSql.AppendLine(" Where TypeAsset = 'EQ' and ActivationFlag = 1 ");
                if (!string.IsNullOrEmpty(strMarket))
                {
                    // This "and" belongs to the second select only, so the blank row stays
                    // whatever market is given.
                    StrSql.AppendLine("and SettlementMode='" + EscapeSqlValue(strMarket) + "'");
                }
                dt = oConn.GetDataTable(StrSql.ToString());
                return dt;



            }
            catch (Exception ex)
            {
             
                throw ex;
            }
            finally
            {
                StrSql = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Market dropdown source: the distinct non-null settlement modes of active assets, plus
        /// one empty value unioned in.
        /// </summary>
        public DataTable DB_Get_Market_Holding()
        {
            DataTable dt = new DataTable();
            StrSql = new StringBuilder();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                StrSql.AppendLine(" Select '' as SettlementMode union");
                StrSql.AppendLine(" Select distinct(SettlementMode)  from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WITH (NOLOCK)");
                StrSql.AppendLine(" Where  ActivationFlag = 1 and SettlementMode is not null");
                dt = oConn.GetDataTable(StrSql.ToString());
                return dt;



            }
            catch (Exception ex)
            {
             
                throw ex;
            }
            finally
            {
                StrSql = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Snapshot rows with all their columns plus the customer name. chkactive, custID "0" and
        /// empty strings follow the same rules as in DB_Get_Holdings. A non-empty strRecordDate is
        /// compared with CEHDS_Record_Date as a quoted literal.
        /// </summary>
        public DataTable DB_Get_Holdings_SnapShot(bool chkactive, string shareName, string custID, string strRecordDate)
        {
            DataTable dt_SnapShotHoldings = new DataTable();
            StrSql = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StrSql.AppendLine("SELECT EH.*,CD.CustomerName ");
                StrSql.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..EQCash_Holding_Details_SnapShot EH "
                    + "with(NOLOCK) join " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD on "
                    + "EH.CEHDS_CEHD_Customer_ID=CD.CustomerId ");
                // There is no WHERE clause here. Each filter extends the inner join's ON
                // condition, which for an inner join limits rows just as a WHERE would.
                if (!chkactive)
                {
                    StrSql.AppendLine("and CEHDS_CEHD_Active_YN_Flag='Y'");
                }
                if (!string.IsNullOrEmpty(shareName))
                {
                    StrSql.AppendLine("and CEHDS_CEHD_Stock_Code='" + EscapeSqlValue(shareName) + "'");
                }
                if (custID != "0")
                {
                    StrSql.AppendLine("and CEHDS_CEHD_Customer_ID='" + EscapeSqlValue(custID) + "'");
                }
                if (!string.IsNullOrEmpty(strRecordDate))
                {
                    StrSql.AppendLine("and CEHDS_Record_Date='" + EscapeSqlValue(strRecordDate) + "'");
                }

                dt_SnapShotHoldings = oConn.GetDataTable(StrSql.ToString());
                return dt_SnapShotHoldings;
            }
            catch (Exception ex)
            {
             
                throw ex;
            }
            finally
            {
                StrSql = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Cash holdings joined to customer names. chkactive false keeps only 'Y' rows, and custId
        /// "0" returns every customer. The selected column names match the DC_Get_Holdings_Cash
        /// members.
        /// </summary>
        public DataTable DB_Get_Holdings_Cash(bool chkactive, string custId)
        {
            DataTable dt_Holdings = new DataTable();
            StrSql = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StrSql.AppendLine("SELECT CEHDC_ID");
                StrSql.AppendLine(",CD.CustomerName as CustomerName,CEHDC_Customer_ID,CEHDC_Active_YN_Flag");
                StrSql.AppendLine(",CEHDC_LastUpdated_By,CEHDC_LastUpdated_At");
                StrSql.AppendLine(",CEHDC_Earmark_Amt "
                    + " ,CEHDC_PledgedIn_Amt"
                    + ",CEHDC_PledgedOut_Amt"
                    + ",CEHDC_Available_Amt"
                    + ",CEHDC_Pending_receive_Amt"
                    + ",CEHDC_Pending_pay_Amt,CEHDC_Currency,CEHDC_Facility_Type,CEHDC_Account_Type,CEHDC_Account_No");
                StrSql.AppendLine(",CEHDC_External_available_balance,CEHDC_External_ledger_balance,CEHDC_External_Earmark_Amt");
                StrSql.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..EQCash_Holding_Details_Cash EH with(NOLOCK) join " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD with(NOLOCK) on EH.CEHDC_Customer_ID=CD.CustomerId ");
                StrSql.AppendLine("where 1=1");

                if (!chkactive)
                {
                    StrSql.AppendLine("and CEHDC_Active_YN_Flag='Y'");
                }

                if (custId != "0")
                {
                    StrSql.AppendLine("and CEHDC_Customer_ID='" + EscapeSqlValue(custId) + "'");
                }
                
                dt_Holdings = oConn.GetDataTable(StrSql.ToString());
                return dt_Holdings;



            }
            catch (Exception ex)
            {
              
                throw ex;
            }
            finally
            {
                StrSql = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Cash history from the Get_Holding_History_Cash procedure, keyed by holding id and
        /// customer id bound as string parameters.
        /// </summary>
        public DataTable DB_Get_Holding_History_Details_Cash(string id, string custId)
        {
            DataTable dt = new DataTable();
            StrSql = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] objPrm = new IDbDataParameter[2];

                objPrm[0] = oConn.GetINParameter("@HoldingID", id, DbType.String);
                objPrm[1] = oConn.GetINParameter("@CustomerID", custId , DbType.String);

                dt = oConn.GetDataTableFromStProc("Get_Holding_History_Cash", objPrm);

                return dt;
            }
            catch (Exception ex)
            {
                
                throw ex;
            }
            finally
            {
                StrSql = null;
                oConn = null;
            }
        }

        public DataTable DB_Get_AssetCodeNoteMaster(string noteMasterID)
        {
            DataTable dt = new DataTable();
            StrSql = new StringBuilder();
            IDbDataParameter[] objPrm = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                objPrm[0] = oConn.GetINParameter("@NMid", noteMasterID, DbType.String);


                StrSql.AppendLine("Select asset FROM ");
                StrSql.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..note_Master WITH (NOLOCK)");
                StrSql.AppendLine("WHERE Note_Master_Id = @NMid");
                dt = oConn.GetDataTable(StrSql.ToString(), objPrm);

                return dt;
            }
            catch (Exception ex)
            {
              
                throw ex;
            }
            finally
            {
                StrSql = null;
                oConn = null;
            }
        }
    }

    #endregion

    #region Model UCP Holdings
    /// <summary>
    /// Service entry points. Each one calls the DB layer, maps the resulting DataTable to the
    /// matching data-contract array, and wraps any failure in PelroRioServiceException before it
    /// leaves the service.
    /// </summary>
    public class UCP_Holdings : IUCP_Holdings
    {
        /// <summary>
        /// Created once per service instance. Its fields hold per-call state, so calls through one
        /// UCP_Holdings instance must run one at a time.
        /// </summary>
        DB_UCP_Holdings oDB;

        public UCP_Holdings()
        {
            oDB = new DB_UCP_Holdings();
        }

        public DC_GetHoldings[] Get_Holdings(string Id, bool isChild, bool chkactive
            , string sharename, string custId, string strMarket, bool blnAllowZeroHolding)
        {
            DataTable dt_Holdings = new DataTable();
            try
            {
                // Every filter is passed through unchanged; DB_Get_Holdings explains what each
                // value selects. The ToList extension turns the table into DC_GetHoldings items,
                // and ToArray gives the array the contract returns.
                return oDB.DB_Get_Holdings(Id, isChild, chkactive, sharename, custId, strMarket,blnAllowZeroHolding).ToList<DC_GetHoldings>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        public DC_Get_Holding_History_Details[] 
            Holding_History_Details(string id, string holdQty, string custId, string facility, string stockCode)
        {
            DataTable dt = new DataTable();
            try
            {
                // The facility argument decides which history procedure runs in the DB layer.
                return oDB.DB_Get_Holding_History_Details(id, holdQty, custId, facility, stockCode).ToList<DC_Get_Holding_History_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_Get_Shares_Holding[] Get_Shares_Holding(string strMarket)
        {
            DataTable dt_Holdings = new DataTable();
            try
            {
                return oDB.DB_Get_Shares_Holding(strMarket).ToList<DC_Get_Shares_Holding>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_Get_Market_Holding[] Get_Market_Holding()
        {
            DataTable dt_Holdings = new DataTable();
            try
            {
                return oDB.DB_Get_Market_Holding().ToList<DC_Get_Market_Holding>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_Get_Holdings_SnapShot[] Get_Holdings_SnapShot(bool chkactive, string shareName, string custID, string strRecordDate)
        {
            DataTable dt_SnapShotHoldings = new DataTable();
            try
            {
                // An empty strRecordDate returns snapshots for every record date that matches the
                // other filters.
                return oDB.DB_Get_Holdings_SnapShot(chkactive, shareName, custID, strRecordDate).ToList<DC_Get_Holdings_SnapShot>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_Get_Holding_History_Details_Cash[] Get_Holding_History_Details_Cash(string id, string custId)
        {
            DataTable dt = new DataTable();
            try
            {
                return oDB.DB_Get_Holding_History_Details_Cash(id, custId).ToList<DC_Get_Holding_History_Details_Cash>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DC_Get_Holdings_Cash[] Get_Holdings_Cash(bool chkactive, string custId)
        {
            DataTable dt_Holdings = new DataTable();
            try
            {
                // custId "0" returns cash holdings for every customer.
                return oDB.DB_Get_Holdings_Cash(chkactive,  custId).ToList<DC_Get_Holdings_Cash>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        
        public DC_Get_AssetCodeNoteMaster[] Get_AssetCodeNoteMaster(string noteMasterID)
        {
            DataTable dt = new DataTable();
            try
            {
                return oDB.DB_Get_AssetCodeNoteMaster(noteMasterID).ToList<DC_Get_AssetCodeNoteMaster>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
    }
    #endregion

}
