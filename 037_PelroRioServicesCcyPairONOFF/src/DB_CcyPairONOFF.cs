/*
 * Runs the queries and procedures behind the CcyPairONOFF service, one method per operation. Each
 * method takes an accessor from PELRORIO_DB_FACTORY keyed by a DBN name. It then runs either
 * inline SQL through GetDataTable or ExecuteSQL, or a stored procedure through
 * GetDataTableFromStProc or ExecuteStoredProc. The accessor's database and the databases named
 * inside the SQL are chosen separately, so a query sent over the Rates accessor can read
 * Definition or Common tables through three-part names. The SQLData and oConn fields are
 * reassigned by the methods that use them rather than carried between calls.
 */
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using System.Data.SqlClient;
using System.Text;
using System;
using System.Data;

namespace PelroRio.Services.CcyPairONOFF
{
    /// <summary>
    /// Builds SQL text with database names from PELRORIO_DBN, while user values always go in as
    /// parameters. Each method gets its accessor from the factory on every call.
    /// </summary>
    class DB_CcyPairONOFF
    {
        /// <summary>
        /// Each inline-SQL method replaces this with a new StringBuilder before appending, and
        /// DB_GetDealDetails sets it back to null in its finally block.
        /// </summary>
        private StringBuilder SQLData;
        /// <summary>
        /// Holds the accessor of the current call. Several methods clear it in finally, so after
        /// those calls it holds no accessor.
        /// </summary>
        private IFINIQDBAccess oConn;
        
        /// <summary>
        /// The left join to Pair_Online_Status acts as an inner join here, because the WHERE test
        /// on POS.Product_Id removes rows that have no matching status row. DISTINCT then gives
        /// each LongName once, even when several entities have a status row for the pair.
        /// </summary>
        public DataTable DB_GetHeaderName(string productID)
        {
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                SQLData = new StringBuilder();

                IDbDataParameter[] parameters = new IDbDataParameter[1];

                SQLData.AppendLine("select distinct LongName from " + PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef AD with (nolock) ");
                // Pairs are matched by joining code, space, dash, space and quotedagainst: code
                // EUR with quotedagainst USD must meet a Currency_Pair of 'EUR - USD'.
                SQLData.AppendLine("left join " + PELRORIO_DBN.Instance().DefinitionDBName + "..Pair_Online_Status POS with (nolock) on POS.Currency_Pair = (AD.code  + ' - ' + AD.quotedagainst)");
                SQLData.AppendLine("where AD.TypeAsset ='FX' and AD.ActivationFlag ='1' and POS.Product_Id = @productID");
                parameters[0] = oConn.GetINParameter("@productID", productID, System.Data.DbType.String);
                return oConn.GetDataTable(SQLData.ToString(), parameters);
            }
            catch (Exception oEx)
            {
                throw new PelroRioServiceException(oEx);
            }
        }

        /// <summary>
        /// isnull turns a null flag into '', so each of the three flag columns is a string. Rows
        /// with a null or empty LongName are dropped. Pairs with no status row for both productID
        /// and EntityID are dropped too, since the WHERE tests POS columns.
        /// </summary>
        public DataTable DB_AllFunds(string productID, string EntityID)
        {
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                SQLData = new StringBuilder();

                IDbDataParameter[] parameters = new IDbDataParameter[2];

                SQLData.AppendLine("select CD.code,AD.LongName,isnull(POS.Online_YN_Flag,'') as Online_YN_Flag,isnull(POS.Delta_Hedge_YN,'') as Delta_Hedge_YN,isnull(POS.Option_Export_YN,'') as Option_Export_YN from " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD with (nolock) left join " + PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef AD with (NOLOCK) on CD.Asset1=AD.Code");
                SQLData.AppendLine("left join " + PELRORIO_DBN.Instance().DefinitionDBName + "..Pair_Online_Status POS with (NOLOCK) on CD.code=POS.Currency_Pair");
                SQLData.AppendLine("where CD.TypeAsset ='FX' and CD.ActivationFlag ='1' and AD.LongName <> '' and AD.LongName is not null ");
                SQLData.AppendLine("and POS.Product_Id = @productID and POS.Entity_Id = @EntityID");

                parameters[0] = oConn.GetINParameter("@productID", productID, System.Data.DbType.String);
                parameters[1] = oConn.GetINParameter("@EntityID", EntityID, System.Data.DbType.String);
                return oConn.GetDataTable(SQLData.ToString(), parameters);
            }
            catch (Exception oEx)
            {
                throw new PelroRioServiceException(oEx);
            }
        }


        /// <summary>
        /// Inline query with no parameters, sent over the Rates accessor even though it reads
        /// Product_Class through the Common database name.
        /// </summary>
        public DataTable DB_AllProducts()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                SQLData = new StringBuilder();

                SQLData.AppendLine("select Product_ID,Product_Name,Internal_Product_Class from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class with (nolock) ");
                SQLData.AppendLine("where Tradable_Product = 'Y' order by Product_Name ");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception oEx)
            {
                throw new PelroRioServiceException(oEx);
            }
        }


        /// <summary>
        /// Builds one UPDATE whose SET column is chosen by strPairControl and runs it on oExecConn;
        /// oConn serves only to create the parameter objects. A null strPairControl throws at
        /// ToUpper inside the try and reaches the caller through the catch.
        /// </summary>
        internal bool Update_PairInfo(string strPairStatus, string strUpdatedBy, string strProductID, string strEntityID, string strCcyPair, string strPairControl)
        {
            IFINIQDBAccess oExecConn = null;
            oExecConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            IDbDataParameter[] parameters;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new IDbDataParameter[5];
               

                SQLData.AppendLine("Update " + PELRORIO_DBN.Instance().DefinitionDBName + "..Pair_Online_Status with (ROWLOCK) ");

                // ToUpper makes the match case-insensitive, so 'delta' and 'Delta' both select
                // Delta_Hedge_YN. Only the column name varies; the value is always the
                // @strPairStatus parameter.
                if (strPairControl.ToUpper() == "PAIR")
                {
                    SQLData.AppendLine("SET Online_YN_Flag = @strPairStatus ");
                }
                else if (strPairControl.ToUpper() == "DELTA")
                {
                    SQLData.AppendLine("SET Delta_Hedge_YN = @strPairStatus ");
                }
                else if (strPairControl.ToUpper() == "OPTION")
                {
                    SQLData.AppendLine("SET Option_Export_YN = @strPairStatus ");
                }
                else
                {
                    // Any other control value, including an empty string, updates Online_YN_Flag
                    // just as 'PAIR' would.
                    SQLData.AppendLine("SET Online_YN_Flag = @strPairStatus ");
                }

                // Stamps the row with the database server's current time and the user supplied by
                // the caller.
                SQLData.AppendLine(", Pair_Status_Updated_At = GETDATE() ");
                SQLData.AppendLine(", Pair_Status_Updated_By = @strUpdatedBy ");
                // Only rows matching all three keys (product, pair and entity) are changed.
                SQLData.AppendLine("where Product_Id = @strProductID ");
                SQLData.AppendLine("AND Currency_Pair = @strCcyPair AND Entity_Id = @strEntityID ");

                parameters[0] = oConn.GetINParameter("@strPairStatus", strPairStatus, System.Data.DbType.String);
                parameters[1] = oConn.GetINParameter("@strUpdatedBy", strUpdatedBy, System.Data.DbType.String);
                parameters[2] = oConn.GetINParameter("@strProductID", strProductID, System.Data.DbType.String);
                parameters[3] = oConn.GetINParameter("@strCcyPair", strCcyPair, System.Data.DbType.String);
                parameters[4] = oConn.GetINParameter("@strEntityID", strEntityID, System.Data.DbType.String);

                // The method's result is whatever ExecuteSQL returns for this statement.
                if (oExecConn.ExecuteSQL(SQLData.ToString(), parameters))
                {
                    return true;
                }
                return false;

            }
            catch (Exception oEx)
            {
                throw oEx;
            }
            finally
            {
                // Clears the shared accessor and the local array whether the update succeeded or
                // threw.
                oConn = null;
                parameters = null;
            }


        }

        /// <summary>
        /// Counts active deals per trade date for one pair over the last seven days. FX deals come
        /// from DealsFX by Deal_Pair and note deals from Note_Deals by Asset_Code, and both counts
        /// are then summed per date and pair. For example, 3 FX deals and 2 note deals on the same
        /// trade date give one row with COUNT 5.
        /// </summary>
        internal DataTable DB_GetDealDetails(string CcyPair)
        {
            IDbDataParameter[] parameters;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();

                parameters = new IDbDataParameter[1];

                // convert style 106 produces 'dd mon yyyy', and replace swaps the spaces for
                // dashes, giving the text form 'dd-mon-yyyy'.
                SQLData.AppendLine("select replace(convert(varchar,Trade_Date, 106),' ','-') as Trade_Date,Pair, SUM(a.COUNT) AS COUNT  from (");
                SQLData.AppendLine("Select DF.Trade_Date,Deal_Pair as Pair, COUNT(*)  AS COUNT");
                SQLData.AppendLine("from " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX DF  with (nolock)");
                SQLData.AppendLine("Where Deal_Pair = @CcyPair ");
                SQLData.AppendLine("AND ActiveYN_Flag = 'Y' ");
                // Getdate() - 7 subtracts seven days from the current date and time, so the window
                // runs from that moment up to now.
                SQLData.AppendLine("AND Trade_Date BETWEEN Getdate() - 7 AND GETDATE()  GROUP BY Trade_Date,Deal_Pair");
                // UNION ALL keeps every row before the outer SUM, so an FX row and a note row with
                // the same date, pair and count are both summed.
                SQLData.AppendLine("UNION ALL");
                SQLData.AppendLine("Select ND.Trade_Date,Asset_Code as Pair, COUNT(*) AS COUNT");
                SQLData.AppendLine("From " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND  with (nolock)");
                SQLData.AppendLine("Where ND.Asset_Code = @CcyPair ");
                SQLData.AppendLine("AND ND.Active_YNFlag = 'Y' ");
                SQLData.AppendLine("AND ND.Trade_Date BETWEEN Getdate() - 7 AND GETDATE()  GROUP BY Trade_Date,Asset_Code");
                // The outer query groups the union by trade date and pair, so each day and pair
                // appear once with the summed COUNT.
                SQLData.AppendLine(")a  GROUP BY Trade_Date,Pair  order by Trade_Date desc");

                parameters[0] = oConn.GetINParameter("@CcyPair", CcyPair, System.Data.DbType.String);
                return oConn.GetDataTable(SQLData.ToString(), parameters);
            }
            catch (Exception oEx)
            {
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                // Runs after the return value is computed, leaving the shared builder null for the
                // next method to replace.
                SQLData = null;
                parameters = null;
            }
        }

        /// <summary>
        /// Joins assets to index codes either exactly or by the text after the dash. For 'ABC -
        /// XYZ', CHARINDEX finds '-' at 5 and SUBSTRING starts at 7, giving 'XYZ'. With no dash,
        /// CHARINDEX returns 0 and the start is 2, so 'ABCD' is compared as 'BCD'. The
        /// Index_History and Note_Exchange joins only filter rows, and DISTINCT removes the
        /// duplicates they add.
        /// </summary>
        public DataTable DB_GetExchangeName()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                SQLData = new StringBuilder();

                SQLData.AppendLine("select distinct SettlementMode,Long_Name as LongName from " + PELRORIO_DBN.Instance().CommonDBName + "..Index_Master IM2 with (nolock) ");
                SQLData.AppendLine("inner join  " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD with (nolock) on (IM_Index_Code=Code or (SUBSTRING(IM_Index_Code,CHARINDEX('-',IM_Index_Code)+2,LEN(IM_Index_Code)))= Code ) ");
                SQLData.AppendLine("inner join  " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History IH2 with (nolock)  on IH2.IH_IM_ID = IM2.IM_ID ");
                SQLData.AppendLine("inner join  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Exchange NE with (nolock) on AD.SettlementMode = NE.Exchange_Name ");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception oEx)
            {
                throw new PelroRioServiceException(oEx);
            }
        }

        public DataTable DB_Get_HolidayList()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                SQLData = new StringBuilder();

                SQLData.AppendLine("select HolidayDate from " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar with (nolock) ");
                // convert(varchar, getdate(), 23) gives today as 'yyyy-mm-dd', so dates up to and
                // including today are kept. GROUP BY makes each date appear once, ordered newest
                // first.
                SQLData.AppendLine("where  convert(date,HolidayDate)<= convert(varchar, getdate(), 23) group by HolidayDate order by HolidayDate desc ");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception oEx)
            {
                throw new PelroRioServiceException(oEx);
            }
        }


        /// <summary>
        /// Runs the procedure with no parameters over the Common accessor.
        /// </summary>
        public DataTable DB_AllExchanges()
        {
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return oConn.GetDataTableFromStProc("USP_ExpandAll_Exchanges");

            }
            catch (Exception oEx)
            {
                throw new PelroRioServiceException(oEx);
            }
        }

        /// <summary>
        /// Builds the SqlParameter directly instead of through GetINParameter, so its type is
        /// inferred from the string value. Failures are rethrown as caught, not wrapped.
        /// </summary>
        public DataTable DB_GetShareName(string exchange)
        {

            SqlParameter[] parameters = new SqlParameter[1];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters[0] = new SqlParameter("@AD_Exchange", exchange);
                return oConn.GetDataTableFromStProc("USP_Get_Closing_Price_Index", parameters);

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                parameters = null;
            }

        }

        public DataTable DB_GetDistinctShares(string share)
        {
            SqlParameter[] parameters = new SqlParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters[0] = new SqlParameter("@AD_Exchange", share);
                return oConn.GetDataTableFromStProc("USP_Get_Exchange_ShareDetails", parameters);

            }
            catch (Exception oEx)
            {
                throw new PelroRioServiceException(oEx);
            }
        }
        public DataTable DB_Get_ProductInformation_Share(string share)
        {
            SqlParameter[] parameters = new SqlParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters[0] = new SqlParameter("@AD_Share", share);
                return oConn.GetDataTableFromStProc("USP_Get_ProductInformation_ShareDetails", parameters);

            }
            catch (Exception oEx)
            {
                throw new PelroRioServiceException(oEx);
            }
        }

        /// <summary>
        /// Grouping on the single filtered ua_link_id gives at most one row. With no match the
        /// table is empty rather than holding a zero count. COUNT skips rows whose
        /// ua_note_master_id is null.
        /// </summary>
        public DataTable DB_GetDealCount(string Im_Id)
        {
            try

            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                SQLData = new StringBuilder();

                IDbDataParameter[] parameters = new IDbDataParameter[1];

                SQLData.AppendLine(" select ua_link_id, count(ua_note_master_id)as Deal_Count from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes with(nolock) where UA_Action_Type='INDEX' and ua_link_id= @Im_Id  group by ua_link_id ");
                parameters[0] = oConn.GetINParameter("@Im_Id", Im_Id, System.Data.DbType.String);
                return oConn.GetDataTable(SQLData.ToString(), parameters);

            }
            catch (Exception oEx)
            {
                throw new PelroRioServiceException(oEx);
            }
        }

        /// <summary>
        /// Sends all four values as strings to UCP_Insert_Update_Closing_Price_Index on oExecConn
        /// and returns what ExecuteStoredProc reports. Exceptions are rethrown as caught.
        /// </summary>
        internal bool Insert_Share_Price(string strExchange, string strShare, string strPrice, string date)
        {
            SqlParameter[] parameters = new SqlParameter[4];
            IFINIQDBAccess oExecConn = null;
            oExecConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameters[0] = new SqlParameter("@StrIndexCode", strShare);
                parameters[1] = new SqlParameter("@Date", date);
                parameters[2] = new SqlParameter("@strPrice", strPrice);
                parameters[3] = new SqlParameter("@StrExchange", strExchange);


                if (oExecConn.ExecuteStoredProc("UCP_Insert_Update_Closing_Price_Index", parameters))
                {
                    return true;
                }
                return false;

            }
            catch (Exception oEx)
            {
                throw oEx;
            }
            finally
            {
                oConn = null;
                parameters = null;
            }
        }

        /// <summary>
        /// The second assignment to oConn replaces the first, so the query runs over the Rates
        /// accessor. SELECT * returns all rows of the audit table with whatever columns it has.
        /// </summary>
        internal DataTable DB_pricegraph()
        {
            SqlParameter[] parameters = new SqlParameter[4];
            IFINIQDBAccess oCalcConn = null;
            oCalcConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine(" select * from " + PELRORIO_DBN.Instance().RatesDBName + "..blb_EQspotrates_Audit  with(nolock) ");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
            }


        }

        /// <summary>
        /// Runs the procedure over the Common accessor and rethrows failures unwrapped.
        /// </summary>
        internal DataTable DB_Sector_filterTypes()
        {
            SqlParameter[] parameters = new SqlParameter[4];
            IFINIQDBAccess oCalcConn = null;
            oCalcConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return oConn.GetDataTableFromStProc("USP_ExpandSector_Filter_Types");
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Unlike DB_Sector_filterTypes, this method wraps failures in PelroRioServiceException and
        /// does not clear oConn.
        /// </summary>
        internal DataTable DB_Sector_filterExpand()
        {

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return oConn.GetDataTableFromStProc("USP_ExpandSector_Filter");

            }
            catch (Exception oEx)
            {
                throw new PelroRioServiceException(oEx);
            }
        }
    }
}
