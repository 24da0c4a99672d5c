/*
 * Reads and writes settlement limit records, their shared and currency rows, trade and log data,
 * and lookups of limit owners and customers. Each method asks the database factory for an accessor
 * tied to one named database, builds a query in a StringBuilder, runs it through that accessor and
 * returns a DataTable, a bool or a string. Some values go in as bound parameters; others are
 * spliced into the text, passing through SqlText for quoted literals or SqlColumn for bracketed
 * column names. Most methods set the two instance fields on entry and clear them in a finally
 * block, so the fields carry nothing from one call to the next. Paged queries add OFFSET and FETCH
 * after their ORDER BY, and the audit trail methods repeat the live queries against log tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.LimitServices;

namespace PelroRio.Services.LimitSetupService.DB_Provider
{
    /// <summary>
    /// An instance keeps no data between calls: methods that use the SQL and oConn fields set them
    /// on entry, and most clear them again on exit.
    /// </summary>
    internal class LimitSetUp_DB
    {

        /// <summary>
        /// Holds the query text for the current call. A method sets it to a new builder, or to the
        /// builder a helper returns, and most set it back to null in finally. DB_LimitLog,
        /// DB_GetLimitDetails and GetSQLForLimitDEtails declare a local of the same name that hides
        /// this field.
        /// </summary>
        private System.Text.StringBuilder SQL;
        /// <summary>
        /// Holds the accessor for the database the current call targets, taken from
        /// PELRORIO_DB_FACTORY with a DBN database name. It builds parameters, runs the query and,
        /// in DB_UpdateVerifiedRecord, owns the transaction. DB_LimitLog, DB_GetLimitDetails and
        /// DB_LimitHistory have no finally block, so they leave it set after they return.
        /// </summary>
        private IFINIQDBAccess oConn;

        /// <summary>
        /// Turns a value into text for use inside a single-quoted SQL literal. The object overload
        /// of Convert.ToString gives an empty string for null, and each single quote is doubled so
        /// it stays part of the literal: it's becomes it''s. The caller writes the surrounding
        /// quotes.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Wraps a caller-supplied name in square brackets as a column identifier and doubles any
        /// closing bracket, so Code]x becomes [Code]]x]. The string overload of Convert.ToString
        /// returns null unchanged, so the name must not be null.
        /// </summary>
        private static string SqlColumn(string name)
        {
            return "[" + Convert.ToString(name).Replace("]", "]]") + "]";
        }

        //To Fill Limit Owner List
        internal DataTable DB_GetLimitOwnerDetails()
        {
            // Lists every credit officer, ordered by Officer_ID, with columns renamed to
            // AllocationID, AllocationCode, Name and EmployeeID for the caller.
            try
            {
                // A table reference such as ..Credit_Officer leaves the database and schema parts
                // empty, so it resolves against the database this accessor connects to. That is
                // why each query of this kind needs the accessor for the database that holds the
                // table.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new System.Text.StringBuilder();
                SQL.AppendLine("Select Officer_ID as [AllocationID],Officer_Code as [AllocationCode],Eng_Name as Name,officer_employee_id as [EmployeeID] ");
                // WITH(NOLOCK) reads without taking shared locks, so rows that other transactions
                // are changing but have not committed can show up in the result.
                SQL.AppendLine(" from  ..Credit_Officer WITH(NOLOCK) order by Officer_ID");

                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                // Failures go to the caller, and the finally block below still runs and clears
                // both fields.
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        //To Fill Currency List
        internal DataTable DB_Get_Ccy()
        {
            // Returns active currency definitions whose Typeasset and TypeMarket are both FX, as
            // Assetcode, AssetID and OrderPriority.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new System.Text.StringBuilder();
                // The query is three SELECTs joined by UNION ALL. The first can only yield USD,
                // the second only TRY, and the third excludes both, so no code comes from two
                // branches. No ORDER BY is applied to the combined result.
                SQL.AppendLine("SELECT code as Assetcode,ID as AssetID,OrderPriority");
                SQL.AppendLine(" FROM ..assetdef WITH(NOLOCK) ");
                SQL.AppendLine("  WHERE ActivationFlag=1 and code = 'USD' ");
                SQL.AppendLine("  AND Typeasset ='FX' and TypeMarket ='FX' ");
                SQL.AppendLine(" UNION ALL");
                SQL.AppendLine(" SELECT code as Assetcode,ID as AssetID,OrderPriority");
                SQL.AppendLine(" FROM ..assetdef WITH(NOLOCK)  where ActivationFlag=1 and code = 'TRY' ");
                SQL.AppendLine(" AND Typeasset ='FX' and TypeMarket ='FX' ");
                SQL.AppendLine(" UNION ALL");
                // DISTINCT applies only to this third branch and removes rows that match on code,
                // ID and OrderPriority.
                SQL.AppendLine(" SELECT distinct code as Assetcode,ID as AssetID,OrderPriority");
                SQL.AppendLine(" FROM ..assetdef WITH(NOLOCK) where ActivationFlag=1 and code not in('USD' , 'TRY')");
                SQL.AppendLine(" AND Typeasset ='FX' and TypeMarket ='FX' ");


                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        //To Get Fill Details based on search text on DC selection
        internal DataTable DB_Get_Searchfilter(PelroRio.DataContracts.LimitServices.Inp_Searchfilter objSearchfilter)
        {
            // Returns the distinct non-empty values of one Settlement_Limits column within one
            // entity, with SearchFilter naming the column. When SearchText is given, only values
            // that contain it are returned.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new System.Text.StringBuilder();

                // Only the exact empty string takes this branch. A null SearchText goes to the
                // else branch, where SqlText turns it into an empty string; the pattern then
                // becomes '%%', which matches every non-null value.
                if (objSearchfilter.SearchText == "")
                {
                    // This branch casts the column to NVARCHAR(500) before DISTINCT; the else
                    // branch returns the column in its own type.
                    SQL.AppendLine(" select distinct CONVERT(NVARCHAR(500)," + SqlColumn(objSearchfilter.SearchFilter) + ") AS Code");
                    SQL.AppendLine(" from  ..Settlement_Limits WITH(NOLOCK) ");
                    SQL.AppendLine(" where " + SqlColumn(objSearchfilter.SearchFilter) + " <>'' ");
                    // ISNULL(EntityID,0) lets rows with no entity match when SearchEntityID is 0.
                    // The entity id goes into the text as its ToString value, not as a parameter.
                    SQL.AppendLine(" AND  ISNULL(EntityID,0)=" +  objSearchfilter.SearchEntityID.ToString());

                }
                else
                {

                    SQL.AppendLine("select distinct " + SqlColumn(objSearchfilter.SearchFilter) + " AS Code");
                    SQL.AppendLine(" from  ..Settlement_Limits WITH(NOLOCK) ");
                    // Both uses of the column name are bracketed by SqlColumn, and the search text
                    // sits between % wildcards, so AB matches XABY. A % or _ inside SearchText
                    // keeps its LIKE meaning, because SqlText only doubles quotes.
                    SQL.AppendLine(" where " + SqlColumn(objSearchfilter.SearchFilter) + " <>'' and " + SqlColumn(objSearchfilter.SearchFilter) + " like  '%" + SqlText(objSearchfilter.SearchText) + "%'  ");
                    SQL.AppendLine(" AND  ISNULL(EntityID,0)=" + objSearchfilter.SearchEntityID.ToString());

                }



                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        //To Fill Limit ID in UI
        internal DataTable DB_Get_LimitId(int Custid)
        {

            // Returns, in ascending order, the ids of all limits whose Limit_CustomerID equals
            // Custid, in a single column named Value.
            IDbDataParameter[] SqlParam = new IDbDataParameter[2];

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new System.Text.StringBuilder();

                SQL.AppendLine(" select limitid As Value");

                SQL.AppendLine(" from  ..Settlement_Limits With(NOLOCK) ");

                SQL.AppendLine(" where Limit_CustomerID=@Custid order by limitid");

                // Custid is bound as an integer parameter, so the customer id never becomes part
                // of the query text.
                SqlParam[0] = oConn.GetIntParameter("@Custid", Custid);
                return oConn.GetDataTable(SQL.ToString(), SqlParam);


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        //To Fill In Details based on Limit ID
        internal DataTable DB_Get_DetailsforLimitid(int intlimitid)
        {
            // Returns the full Settlement_Limits row for one limit id, with descriptions for its
            // facility, special lending code and project code, and its remaining amount.
            IDbDataParameter[] SqlParam = new IDbDataParameter[2];

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new System.Text.StringBuilder();


                // Limit_Available is Limit_Amount minus usage, with missing usage read as zero. An
                // amount of 1,000,000 with usage of 250,000 gives 750,000; the same amount with
                // NULL usage gives 1,000,000.
                SQL.AppendLine("select SL.*,FI.Code AS 'Facility_ID_Description', SLC.Description AS 'Special_Lending_Code_Description',PC.Description AS 'Project_Code_Description',(Limit_Amount-ISNULL(Limit_Usage,0)) Limit_Available,Earmark,Available_After_Earmark");

                // Table names here carry database names from PELRORIO_DBN, because one statement
                // reads the Definition database and joins tables in the Common database.
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Settlement_Limits SL WITH (NOLOCK)");
                // LimitDescriptiveFieldsSetting is joined three times, and each alias is limited
                // by its Applicable value, so a facility id is looked up only among facility
                // settings. The joins are LEFT, so a limit with no matching setting still comes
                // back, with a NULL description. The facility takes its Code column; the other two
                // take Description.
                SQL.AppendLine(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..LimitDescriptiveFieldsSetting FI WITH (NOLOCK) on SL.Facility_ID=FI.ID AND FI.Applicable =  'Facility ID'");
                SQL.AppendLine(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..LimitDescriptiveFieldsSetting SLC WITH (NOLOCK) on SL.Special_Lending_Code=SLC.ID AND SLC.Applicable =  'Special Lending Code' ");
                SQL.AppendLine(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..LimitDescriptiveFieldsSetting PC WITH (NOLOCK) on SL.Project_Code=PC.ID AND PC.Applicable =  'Project Code' ");
                SQL.AppendLine(" where  limitid=@intlimitid order by limitid ");
           


                SqlParam[0] = oConn.GetIntParameter("@intlimitid", intlimitid);
                return oConn.GetDataTable(SQL.ToString(), SqlParam);


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        //To Fill Limit Owner for selected customer
        internal DataTable DB_GetLimitOwnerName(int intlimitownerid)
        {
            // Returns the credit officer row for one Officer_ID, with the same column names as
            // DB_GetLimitOwnerDetails, so both results can fill the same list.
            IDbDataParameter[] SqlParam = new IDbDataParameter[2];

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new System.Text.StringBuilder();

                SQL.AppendLine("Select Officer_ID as [AllocationID],Officer_Code as [AllocationCode],Eng_Name as Name,officer_employee_id as [EmployeeID]  from  ..credit_officer WITH(NOLOCK) where Officer_ID=@intlimitownerid ");


                // The integer id is bound as a string parameter, so the database converts types
                // when it compares the value with Officer_ID.
                SqlParam[0] = oConn.GetINParameter("@intlimitownerid", intlimitownerid.ToString(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), SqlParam);


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        // To get Customer's name
        internal DataTable DB_Get_Customer(int intCustid)
        {
            // Looks up a customer name by id in CustomerDetails on the DCD database and returns it
            // in a column named Code. An id with no row gives no rows.
            IDbDataParameter[] SqlParam = new IDbDataParameter[2];

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL = new System.Text.StringBuilder();

                SQL.AppendLine("Select CustomerName AS Code from  ..CustomerDetails WITH(NOLOCK) where CustomerId=@intCustid ");


                SqlParam[0] = oConn.GetINParameter("@intCustid", intCustid.ToString(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), SqlParam);


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        //To get shared limit details
        internal DataTable DB_GetDetailsForLimitIdFromShared(int intlimitid)
        {
            // Returns every shared row of one limit with a Limit_Available that stays within both
            // the parent limit and the shared row's own limit.
            IDbDataParameter[] SqlParam = new IDbDataParameter[2];

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new System.Text.StringBuilder();

                // The CTE sums usage over all shared rows of the limit, counting NULL as zero, and
                // yields one row per limit id. If the limit has no shared rows, the CTE is empty
                // and the inner joins return nothing. The -- comment inside this text ends at the
                // newline that AppendLine adds; with Append it would comment out the following
                // text.
                SQL.AppendLine(" With CTE_ParentCustLimit(Total_Usage,LimitID)  --Column names for Temporary table");
                SQL.AppendLine(" AS (");
                SQL.AppendLine(" SELECT SUM(ISNULL(LIMIT_USAGE,0)) Total_Usage,LimitID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Shared_Settlement_Limits WHERE LimitID=@intlimitid GROUP BY LimitID)");

                // Limit_Available is the smaller of two amounts: what remains on the parent
                // (parent amount minus total shared usage) and what remains on this shared row.
                // Example: the parent is 1000, row A is 600 with 300 used, and row B is 800 with
                // 200 used. Total usage of 500 leaves 500 on the parent, so A gets min(500, 300) =
                // 300 and B gets min(500, 600) = 500. On a tie the parent figure is used.
                SQL.AppendLine(" SELECT SSL.*,CASE WHEN SL.Limit_Amount-Total_Usage<=(SSL.Limit_Amount-ISNULL(SSL.Limit_Usage,0))");

                SQL.AppendLine(" THEN SL.Limit_Amount-Total_Usage ELSE SSL.Limit_Amount-ISNULL(SSL.Limit_Usage,0) END AS Limit_Available");

                SQL.AppendLine(" FROM CTE_ParentCustLimit CTE");

                // Joining on LimitID copies the CTE's single total onto each shared row. These two
                // tables have no database prefix, so they resolve on the Definition connection.
                SQL.AppendLine(" INNER JOIN ..Shared_Settlement_Limits SSL  ON CTE.LimitID=SSL.LimitID");
                SQL.AppendLine(" INNER JOIN  ..Settlement_Limits SL ON SL.LimitID=SSL.LimitID");

                SQL.AppendLine(" WHERE SL.LimitID=@intlimitid");




                SqlParam[0] = oConn.GetINParameter("@intlimitid", intlimitid.ToString(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), SqlParam);


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        //To Get Trade Details based on Limit ID
        internal DataTable DB_Get_Trade_Details(string strlimitid, short PageNumber, short RowsPerPage, string onlyActiveDealsYN)
        {
            // Returns one page of trade rows for a limit, using the query text from
            // Get_Trade_DetailsComon with OFFSET and FETCH appended.
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL = new System.Text.StringBuilder();
               
                IDbDataParameter[] SqlParam = new IDbDataParameter[2];

                // The builder created just above is replaced by the one the helper returns. Its
                // text already ends with ORDER BY, which SQL Server requires before OFFSET.
                SQL = Get_Trade_DetailsComon(strlimitid, onlyActiveDealsYN);

                // Pages are numbered from 1. Page 3 with 20 rows per page gives OFFSET((3- 1) *
                // 20), which skips 40 rows and fetches rows 41 to 60. Page 0 gives a negative
                // offset, which SQL Server rejects.
                SQL.AppendLine(" OFFSET((" + PageNumber.ToString() + "- 1) * " + RowsPerPage.ToString() + ") ROWS");

                SQL.AppendLine("FETCH NEXT " + RowsPerPage.ToString() + " ROWS ONLY;");
                return  oConn.GetDataTable(SQL.ToString(), SqlParam);

            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        //To Get Trade Details based on Limit ID
        internal DataTable DB_Get_Trade_DetailsForweb(string strlimitid, string onlyActiveDealsYN)
        {
            // Returns every matching trade row at once: the same query as DB_Get_Trade_Details,
            // with no paging and no parameters.
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL = new System.Text.StringBuilder();

                SQL = Get_Trade_DetailsComon(strlimitid, onlyActiveDealsYN);

                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }


        /// <summary>
        /// Builds the shared trade query over VW_LIMIT_SETUP on the DCD database for one limit id,
        /// without running it. The id is embedded as a quoted literal through SqlText. The text
        /// ends with ORDER BY Transaction_Id DESC, so a caller can append OFFSET and FETCH.
        /// </summary>
        private System.Text.StringBuilder Get_Trade_DetailsComon(string strlimitid, string onlyActiveDealsYN)
        {
            System.Text.StringBuilder SQLs;
            try
            {
                PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQLs = new System.Text.StringBuilder();


                // COUNT(1) OVER() puts the total number of matching rows on every row. It is
                // computed before any OFFSET or FETCH a caller adds, so with 95 matches and 20
                // rows per page, each of the five pages shows a RowCount of 95.
                SQLs.AppendLine("select *,COUNT(1) OVER() [RowCount] from " + PELRORIO_DBN.Instance().DCDDBName + "..VW_LIMIT_SETUP With(NOLOCK) ");
                SQLs.AppendLine("where Limit_Id= '" + SqlText(strlimitid) + "'");
                // Only an exact uppercase Y adds the active filter. A lowercase y, N or null
                // returns both active and inactive trades.
                if (onlyActiveDealsYN == "Y")
                {
                    SQLs.AppendLine(" AND ActiveYN_Flag= 'Y'");
                }
                SQLs.AppendLine("ORDER BY Transaction_Id DESC");

                return SQLs;

            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                // The return value is taken before this finally runs, so clearing the local does
                // not affect the builder the caller receives.
                SQLs = null;
            }
        }

        /// <summary>
        /// Returns all Settlement_Limit_Currencies rows for one limit id. The ORDER BY uses
        /// limitid, which has the same value on every returned row.
        /// </summary>
        internal DataTable DB_Get_CurrenciesforLimitid(int intlimitid)
        {
            IDbDataParameter[] SqlParam = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new System.Text.StringBuilder();

                SQL.AppendLine("select * ");

                SQL.AppendLine(" from  ..Settlement_Limit_Currencies With(NOLOCK)  ");

                SQL.AppendLine(" where limitid=@intlimitid order by limitid ");

                SqlParam[0] = oConn.GetINParameter("@intlimitid", intlimitid.ToString(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), SqlParam);





            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        //To update Limit setup main details
        internal bool DB_UpdateInformation(DataTable dtData, DataTable dtUDFSharedTable, DataTable dtUDFCurrencyTable, ref string strLimitID)
        {
            // Saves a limit, its shared rows and its currency rows in one call to
            // usp_PelroRio_LimitSetup_Data. Each DataTable goes in as a table-valued parameter,
            // and the outcome comes back through four output values.
            IDbDataParameter[] SqlParam = new IDbDataParameter[8];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);


                SQL = new System.Text.StringBuilder();

                // Given a DataTable, SqlParameter infers a structured type, so each table's
                // columns must match the table type the procedure declares for that parameter.
                SqlParam[0] = new SqlParameter("@udt", dtData);
                SqlParam[1] = new SqlParameter("@udtshared", dtUDFSharedTable);
                SqlParam[2] = new SqlParameter("@udtcurrency", dtUDFCurrencyTable);

                // Each output is a string of up to 50 characters.
                SqlParam[3] = oConn.GetOUTParameter("@ResultMsgMain", 50, DbType.String);
                SqlParam[4] = oConn.GetOUTParameter("@ResultMsgshared", 50, DbType.String);
                SqlParam[5] = oConn.GetOUTParameter("@ResultMsgcurrency", 50, DbType.String);
                SqlParam[6] = oConn.GetOUTParameter("@LimitID", 50, DbType.String);



                oConn.ExecuteStoredProc("usp_PelroRio_LimitSetup_Data", SqlParam);

                // The outputs are read only after the procedure has returned. A DBNull output
                // converts to an empty string here.
                string strMainResult = SqlParam[3].Value.ToString();
                string strsharedResult = SqlParam[4].Value.ToString();
                string strcurrencyResult = SqlParam[5].Value.ToString();
                // strLimitID receives the procedure's LimitID output whether or not the save
                // counts as successful.
                strLimitID = SqlParam[6].Value.ToString();

                // Success requires all three result messages to differ from "0". Results of "1",
                // "1" and "0" return false, and an empty string counts as different from "0".
                if (strMainResult != "0" && strsharedResult != "0" && strcurrencyResult != "0")
                    return true;
                return false;

            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }


        // To get creator, updater and verifier of a limit
        internal DataTable DB_Get_Creator(double dbllimitid)
        {
            // Returns the Created_By, Updated_By and Verified_By values of one limit.
            IDbDataParameter[] SqlParam = new IDbDataParameter[2];

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new System.Text.StringBuilder();

                SQL.AppendLine(" select Created_By,Updated_By,Verified_By");

                SQL.AppendLine(" from  ..Settlement_Limits WITH(NOLOCK) where  limitid=@dbllimitid ");


                // The double id is bound as its ToString text, so 15 becomes "15", and the
                // database converts that text when it compares it with limitid.
                SqlParam[0] = oConn.GetINParameter("@dbllimitid", dbllimitid.ToString(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), SqlParam);


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        //To Fill Customer ID onDC selection
        internal DataTable DB_Get_CustomerId(string strCustName)
        {
            // Finds customer ids by exact customer name. Several customers with the same name give
            // several rows.
            IDbDataParameter[] SqlParam = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL = new System.Text.StringBuilder();

                SQL.AppendLine("select CustomerId AS Value");

                SQL.AppendLine(" from ..CustomerDetails WITH(NOLOCK)  where CustomerName=@strCustName ");


                // strCustName must not be null, because ToString is called on it.
                SqlParam[0] = oConn.GetINParameter("@strCustName", strCustName.ToString(), DbType.String);

                return oConn.GetDataTable(SQL.ToString(), SqlParam);


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        //To Get Details for selected Facility ID in Search page
        internal DataTable DB_Get_DetailsForFacilityID_Search(string FacilityID)
        {
            // Returns the full Settlement_Limits rows whose Facility_ID equals the given value
            // exactly, ordered by limitid.
            IDbDataParameter[] SqlParam = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new System.Text.StringBuilder();

                SQL.AppendLine("select * ");

                SQL.AppendLine(" from  ..Settlement_Limits with(NOLOCK) where Facility_ID=@FacilityID  order by limitid ");

                SqlParam[0] = oConn.GetINParameter("@FacilityID", FacilityID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), SqlParam);


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        // To Get Details for Project code searched in Search page
        internal DataTable DB_Get_DetailsForProjectCode_Search(string ProjectCode)
        {
            // Returns the full Settlement_Limits rows whose Project_Code equals the given value
            // exactly, ordered by limitid.
            IDbDataParameter[] SqlParam = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new System.Text.StringBuilder();

                SQL.AppendLine("select * ");

                SQL.AppendLine(" from ..Settlement_Limits With(Nolock) where  Project_Code=@ProjectCode order by limitid ");

                SqlParam[0] = oConn.GetINParameter("@ProjectCode", ProjectCode, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), SqlParam);


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        //To Fill FilterID for Cr Limit for Log Page
        public DataTable DB_LimitLog(PelroRio.DataContracts.LimitServices.LimitLogDetails objLimitLogDetails)
        {

            // Returns one page of Credit_Limit_Log rows, filtered on the column that FilterID
            // names, or not filtered by column when FilterID is NONE. A null or empty FilterID
            // returns null without touching the database.
            System.Text.StringBuilder SQL = new System.Text.StringBuilder();

            try
            {

                IDbDataParameter[] SqlParam = new IDbDataParameter[1];


                // Together, the null check and the IsNullOrEmpty check send both null and the
                // empty string to a null result.
                if (objLimitLogDetails.FilterID != null)
                    if (!string.IsNullOrEmpty(objLimitLogDetails.FilterID))
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                        SqlParam[0] = oConn.GetINParameter("@FilterVal", objLimitLogDetails.FilterVal, DbType.String);

                        // The helper ends the text with ORDER BY [Transaction Id] DESC, which the
                        // OFFSET appended next requires.
                        SQL = GetSQLForLimitDEtails(objLimitLogDetails.FilterID, objLimitLogDetails.FilterVal, objLimitLogDetails.OrderYN);
                                             // PageNumber and RowsPerPage are written in as text:
                                             // page 2 with 50 rows skips 50 and fetches rows 51 to
                                             // 100. The helper's COUNT(1) OVER() is computed
                                             // before paging, so RowCount is the full number of
                                             // matches.
                                             SQL.AppendLine(" OFFSET((" + objLimitLogDetails.PageNumber + "- 1) * " + objLimitLogDetails.RowsPerPage + ") ROWS");
                                             SQL.AppendLine(" FETCH NEXT " + objLimitLogDetails.RowsPerPage + " ROWS ONLY;");

                        return (oConn.GetDataTable(SQL.ToString(), SqlParam));
                    }
                    else
                        return null;
                return null;


            }
            catch (Exception ex)
            {
                throw ex;

            }


        }

        /// <summary>
        /// Runs the same log query as DB_LimitLog without paging and returns every matching row. A
        /// null or empty FilterID gives null, and oConn stays set after the call.
        /// </summary>
        public DataTable DB_GetLimitDetails(string FilterID, string FilterVal, string OrderYN)
        {

            System.Text.StringBuilder SQL = new System.Text.StringBuilder();
            
            try
            {

                IDbDataParameter[] SqlParam = new IDbDataParameter[1];


                if (FilterID != null)
                    if (!string.IsNullOrEmpty(FilterID))
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        SQL = GetSQLForLimitDEtails(FilterID,FilterVal,OrderYN);

                        SqlParam[0] = oConn.GetINParameter("@FilterVal", FilterVal, DbType.String);

                        return (oConn.GetDataTable(SQL.ToString(), SqlParam));
                    }
                    else
                        return null;
                return null;


            }
            catch (Exception ex)
            {
                throw ex;

            }


        }

        /// <summary>
        /// Builds the log query over Credit_Limit_Log in the Common database. It selects renamed
        /// columns plus Type, Last_Action, DealNo and a RowCount total, adds one optional column
        /// filter and a Deal or Order type filter, and sorts by newest transaction first.
        /// </summary>
        private System.Text.StringBuilder GetSQLForLimitDEtails(string FilterID, string FilterVal, string OrderYN)
        {

            System.Text.StringBuilder SQL = new System.Text.StringBuilder();
            

            SQL.AppendLine(" select   [Transaction Id] [transactionID] ,[Customer Id] [CustomerID] ,[Transaction Date] [TransactionDate],[Limit Id] [LimitId],[Buy Ccy] [BuyCcy],[Buy Amount] [BuyAmount] ,[Limit Amount] [LimitAmount] ,");
            SQL.AppendLine(" [Limit CCY]  [LimitCCY],[Pre Deal Usage] [PreDealUsage] ,[Pre Deal Available] [PreDealAvailable],[Current Deal Usage] [CurrentDealUsage],[Post Deal Usage] [PostDealUsage] ,[Post Deal Available] [PostDealAvailable], ");
            SQL.AppendLine(" Product ,[Bank Direction] [BankDirection],[Limit Type] [LimitType] ,[User Id] [UserId] , [Released Deal Usage] [ReleasedDealUsage],[Limit Release] [LimitRelease],");

            SQL.AppendLine(" [Limit Released By] [LimitReleasedBy],[Limit Released At] [LimitReleasedAt] , [Limit Pre Earmark] [LimitPreEarmark],[Earmarked Amount][EarmarkedAmount],[Limit Post Earmark][LimitPostEarmark],Type,Last_Action,DealNo,COUNT(1) OVER() [RowCount] from ");

            // FilterID is compared with NONE case-insensitively, so none and None also add no
            // column filter. Any other value is used as a column name, bracketed with closing
            // brackets doubled, and matched with LIKE '%value%', so a FilterVal of 12 also matches
            // 3120. FilterID must not be null.
            if (FilterID.ToUpper() == "NONE")
                SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..[Credit_Limit_Log]").Append(DB_Com_Methods.WNLC()).Append(" where 1=1 ");
            else
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..[Credit_Limit_Log] ").Append(DB_Com_Methods.WNLC()).Append(" where 1=1  AND ").Append("[" + FilterID.Replace("]", "]]")).Append("] like  '%" + SqlText(FilterVal) + "%'  ");

            // Only N selects deals; any other value, including a lowercase n, selects orders.
            // OrderYN must not be null.
            if (OrderYN.ToString() == "N")
            {
                SQL.AppendLine(" And Type='Deal'");
            }
            else
            {
                SQL.AppendLine(" And Type='Order'");
            }
            SQL.AppendLine("ORDER BY [Transaction Id] DESC");

            return SQL;
        }

        //To Fill Limit history Data
        public DataTable DB_LimitHistory(string FilterID, string FilterVal, string DealOrOrder)
        {
            // Returns Credit_Limit_History rows with an exact-match filter on one column and a
            // Deal or Order type filter; a null or empty FilterID gives null. There is no paging,
            // RowCount or ORDER BY, and with no finally block, SQL and oConn keep their values
            // after the call.
            SQL = new System.Text.StringBuilder();
            try
            {

                IDbDataParameter[] SqlParam = new IDbDataParameter[1];


                if (FilterID != null)
                    if (!string.IsNullOrEmpty(FilterID))
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                       
                        SQL.AppendLine(" select   [Transaction Id] [transactionID] ,[Customer Id] [CustomerID] ,[Transaction Date] [TransactionDate],[Limit Id] [LimitId],[Buy Ccy] [BuyCcy],[Buy Amount] [BuyAmount] ,[Limit Amount] [LimitAmount] ,");
                        SQL.AppendLine(" [Limit CCY]  [LimitCCY],[Pre Deal Usage] [PreDealUsage] ,[Pre Deal Available] [PreDealAvailable],[Current Deal Usage] [CurrentDealUsage],[Post Deal Usage] [PostDealUsage] ,[Post Deal Available] [PostDealAvailable], ");
                        SQL.AppendLine(" Product ,[Bank Direction] [BankDirection],[Limit Type] [LimitType] ,[User Id] [UserId] , [Released Deal Usage] [ReleasedDealUsage],[Limit Release] [LimitRelease],");

                        SQL.AppendLine(" [Limit Released By] [LimitReleasedBy],[Limit Released At] [LimitReleasedAt] , [Limit Pre Earmark] [LimitPreEarmark],[Earmarked Amount][EarmarkedAmount],[Limit Post Earmark][LimitPostEarmark],Type from ");

                        // With FilterID set to NONE, no parameter is created, SqlParam[0] stays
                        // null and no column filter is applied.
                        if (FilterID.ToUpper() == "NONE")
                            SQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..[Credit_Limit_History]").Append(DB_Com_Methods.WNLC()).Append(" where 1=1 ");
                        else
                        {
                            // Here the value is bound as @FilterVal and compared with =, so 12
                            // matches only 12, unlike the LIKE match in the log query.
                            SqlParam[0] = oConn.GetINParameter("@FilterVal", FilterVal, DbType.String);
                            SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..[Credit_Limit_History] ").Append(DB_Com_Methods.WNLC()).Append(" where 1=1  AND ").Append("[" + FilterID.Replace("]", "]]")).Append("]=@FilterVal");
                        }
                        // DealOrOrder is compared case-insensitively: deal and DEAL give deals,
                        // and anything else gives orders. It must not be null.
                        if (DealOrOrder.ToString().ToUpper() == "DEAL")
                        {
                            SQL.AppendLine(" And Type='Deal'");
                        }
                        else { SQL.AppendLine(" And Type='Order'"); }

                        return (oConn.GetDataTable(SQL.ToString(), SqlParam));

                    }
                    else
                        return null;
                return null;
            }

            catch (Exception ex)
            {
                throw ex;

            }
        }

        //To get descriptive field settings based on search text on DC selection
        internal DataTable DB_Get_Apllicable(PelroRio.DataContracts.LimitServices.Inp_Searchfilter objSearchfilter)
        {
            // Returns active LimitDescriptiveFieldsSetting rows (ID, Code, Description,
            // Applicable), optionally narrowed by a LIKE match on one named column. The limit
            // detail queries join these same rows to get their descriptions.
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new System.Text.StringBuilder();

                // As in DB_Get_Searchfilter, only the exact empty string skips the filter. A null
                // SearchText becomes the pattern '%%', which matches every non-null value in the
                // column.
                if (objSearchfilter.SearchText == "")
                {
                    SQL.AppendLine(" select ID,Code,Description,Applicable ");
                    SQL.AppendLine(" from  ..LimitDescriptiveFieldsSetting WITH(NOLOCK) ");
                    SQL.AppendLine(" where ActiveYN='Y'");
                }
                else
                {

                    SQL.AppendLine("select ID,Code,Description,Applicable");
                    SQL.AppendLine(" from  ..LimitDescriptiveFieldsSetting WITH(NOLOCK) ");
                    SQL.AppendLine(" where ActiveYN='Y'");
                    SQL.AppendLine("  and " + SqlColumn(objSearchfilter.SearchFilter) + "  LIKE '%" + SqlText(objSearchfilter.SearchText) + "%'");

                }



                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        //To Updated Verified Y/NYN AND Verified At
        internal bool DB_UpdateVerifiedRecord(PelroRio.DataContracts.LimitServices.Inp_VerifiedData objVerifiedData)
        {

            // Sets the verified flag and verifier of one limit inside a transaction and reports
            // success as a bool instead of throwing.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new System.Text.StringBuilder();

                // The update runs inside a transaction opened on this accessor, and each path
                // below ends it with either a commit or a rollback.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                SQL.AppendLine(" Update ..Settlement_Limits ");
                // Verified_At takes the server's current date and time from GETDATE().
                SQL.AppendLine(" Set Verified_yn='" + SqlText(objVerifiedData.Verified_YN) + "', Verified_By= '" + SqlText(objVerifiedData.Verified_By)+ "',Verified_At=GETDATE(),");
                // Approved_At becomes today's date without a time, but only for limits with OTP_YN
                // = 'Y'; other rows keep their existing Approved_At.
                SQL.AppendLine(" Approved_At=CASE WHEN OTP_YN='Y' THEN convert(date,getdate()) ELSE Approved_At END");
                
                // LimitID is turned into text and quoted, so the database converts it when it
                // compares it with limitid.
                SQL.AppendLine(" where limitid='" + SqlText(objVerifiedData.LimitID.ToString()) + "'");

                // When ExecuteSQL returns true, the change is committed and the method returns
                // true; when it returns false, the change is rolled back and the method returns
                // false.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);


                    return true;
                }
                oConn.RollBackTransaction(true);
                return false;


            }
            catch (Exception)
            {
                // Exceptions are not passed on: the transaction is rolled back and the caller only
                // sees false.
                oConn.RollBackTransaction(true);
                return false;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        //To Get Details for special lending code searched in Search page
        internal DataTable DB_Get_detailsforSLCode_Search(string SLCode)
        {
            // Returns the full Settlement_Limits rows whose Special_Lending_Code equals SLCode
            // exactly, ordered by limitid.
            IDbDataParameter[] SqlParam = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new System.Text.StringBuilder();

                SQL.AppendLine("select * ");

                SQL.AppendLine(" from ..Settlement_Limits With(Nolock) where  Special_Lending_Code=@SLCode order by limitid ");

                SqlParam[0] = oConn.GetINParameter("@SLCode", SLCode, DbType.String);
                



                return oConn.GetDataTable(SQL.ToString(), SqlParam);


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        // To Get Details for Customer Advising No searched in Search page
        internal DataTable DB_Get_detailsforCA_Search(string CA)
        {
            // Returns the full Settlement_Limits rows whose CA_Number equals CA exactly, ordered
            // by limitid.
            IDbDataParameter[] SqlParam = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new System.Text.StringBuilder();

                SQL.AppendLine("select * ");

                SQL.AppendLine(" from ..Settlement_Limits With(Nolock) where  CA_Number=@CA order by limitid ");

                SqlParam[0] = oConn.GetINParameter("@CA", CA, DbType.String);




                return oConn.GetDataTable(SQL.ToString(), SqlParam);


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        //Get Credit Limit Data(PPL-5694)
        internal DataTable DB_Get_CreditLimitData(PelroRio.DataContracts.LimitServices.Inp_CreditLimitData objInp_CreditLimitData)
        {
            // Searches VW_CreditSettlementLimit within one entity, using at most one text
            // criterion and an optional verified filter. It returns renamed columns plus the
            // available amount: Limit Amount minus usage, with NULL usage read as zero.
            string WhereCaluse = string.Empty;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL = new System.Text.StringBuilder();
                SQL.AppendLine("SELECT [Limit ID] as LimitID,[Limit_Ccy],[Limit Amount] as Limit_Amount,[CA_Number],[Facility_ID],[Project_Code],");
                SQL.AppendLine(" [Special_Lending_Code],[Active Y/N] as Active_YN,[Verified Y/N] as Verified_YN,[Dormant_YN],[Blocked_YN],[Commited_YN]");
                SQL.AppendLine(" ,[Limit Usage] as Limit_Usage,[Limit Denomination] as Limit_Denomination,[Limit Amount Type] as Limit_Amount_Type,[Limit Type] as Limit_Type,[Exposure (THB)] as Limit_Exposure");
                SQL.AppendLine(" ,[Valid Till] as Valid_Till,[Next Review] as Next_Review,[Created By] as Created_By,[Created At] as Created_At,[Verified By] as Verified_By, [Verified At] as Verified_At,[CustomerName],Limit_Owner,OTP_YN");
                SQL.AppendLine(" ,Facility_ID_Description,Special_Lending_Code_Description,Project_Code_Description,Officer_Code,Eng_Name,([Limit Amount]-ISNULL([Limit Usage],0)) Limit_Available");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..VW_CreditSettlementLimit WITH(NOLOCK) ");
                // The entity filter is always present, and ISNULL(EntityID,0) lets an intEntityID
                // of 0 match rows with no entity.
                WhereCaluse = " WHERE ISNULL(EntityID,0)=" + objInp_CreditLimitData.intEntityID.ToString();
                // Only the first non-empty criterion in this chain is applied, in this order:
                // customer name, limit id, CA number, facility, project code, special lending
                // code, limit type, limit owner. With strCustomer set to abc and strLimitID set to
                // 15, the query filters only on CustomerName LIKE '%abc%'. Customer name and CA
                // number can match anywhere in the value; the others must match exactly.
                if (!string.IsNullOrEmpty(objInp_CreditLimitData.strCustomer))
                    WhereCaluse = WhereCaluse + " AND CustomerName like '%" + SqlText(objInp_CreditLimitData.strCustomer) + "%'";
                else if (!string.IsNullOrEmpty(objInp_CreditLimitData.strLimitID))
                    WhereCaluse = WhereCaluse + " AND [Limit ID] = '" + SqlText(objInp_CreditLimitData.strLimitID) + "'";
                else if (!string.IsNullOrEmpty(objInp_CreditLimitData.strCA_Number))
                    WhereCaluse = WhereCaluse + " AND [CA_Number] like '%" + SqlText(objInp_CreditLimitData.strCA_Number) + "%'";
                else if (!string.IsNullOrEmpty(objInp_CreditLimitData.strFacility_ID))
                    WhereCaluse = WhereCaluse + " AND Facility_ID = '" + SqlText(objInp_CreditLimitData.strFacility_ID) + "'";
                else if (!string.IsNullOrEmpty(objInp_CreditLimitData.strProject_Code))
                    WhereCaluse = WhereCaluse + " AND Project_Code = '" + SqlText(objInp_CreditLimitData.strProject_Code) + "'";
                else if (!string.IsNullOrEmpty(objInp_CreditLimitData.strSpecial_Lending_Code))
                    WhereCaluse = WhereCaluse + " AND Special_Lending_Code = '" + SqlText(objInp_CreditLimitData.strSpecial_Lending_Code) + "'";
                else if (!string.IsNullOrEmpty(objInp_CreditLimitData.strLimitType))
                    WhereCaluse = WhereCaluse + " AND [Limit Type] =  '" + SqlText(objInp_CreditLimitData.strLimitType) + "'";
                else if (!string.IsNullOrEmpty(objInp_CreditLimitData.strLimit_Owner))
                    WhereCaluse = WhereCaluse + " AND Limit_Owner = '" + SqlText(objInp_CreditLimitData.strLimit_Owner) + "'";
                // Any value other than Both filters on verification, reading NULL as 'N', so N
                // returns unverified rows and rows with no flag. A null strVerifiedYN is not Both,
                // so SqlText makes the filter compare with an empty string.
                if(objInp_CreditLimitData.strVerifiedYN != "Both")
                    WhereCaluse = WhereCaluse + " AND ISNULL([Verified Y/N],'N')='" + SqlText(objInp_CreditLimitData.strVerifiedYN) + "'";
                
                // The WHERE clause is appended after the FROM line, and no ORDER BY follows.
                SQL.AppendLine(WhereCaluse);
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        //Get Shared S_Limit Data(PPL-5694)
        internal DataTable DB_Get_SharedLimitData(string strLimitID)
        {
            // Returns each shared row of a limit with its customer, currency and amount, and with
            // its usage and accumulated usage, reading NULL as 0. The limit id is embedded as a
            // quoted literal through SqlText.
            try
            {
                  //To Get data from definition
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                  
                SQL = new System.Text.StringBuilder();
                SQL.AppendLine("SELECT CustomerID,Limit_Ccy,Limit_Amount,ISNULL(Limit_Usage,0) AS [Limit_Usage] ,ISNULL(Accumulated_Usage,0) AS Accumulated_Usage");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Shared_Settlement_Limits WITH(NOLOCK) WHERE LimitID = '" + SqlText(strLimitID) + "'");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        //Get AHParentComapany(Defect Id:34702)
        internal string DB_Get_Customer_AH_Parent_Company(string strCustomerID)
        {
            // Finds the AH_Parent_Company of the account holder linked to one customer and returns
            // it as a string.
            IDbDataParameter[] SqlParam = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new System.Text.StringBuilder();
                SQL.AppendLine(" SELECT AH.AH_Parent_Company");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder AH WITH (NOLOCK)");
                // The inner joins require a link between customer and account holder, a
                // CustomerDetails row, and a credit officer whose code equals the allocation code;
                // if any of these is missing, no row matches. The LEFT join on the first five
                // characters of the allocation code removes no rows.
                SQL.AppendLine(" INNER  JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Account_Holder CAH WITH (NOLOCK) ON AH.AH_id = CAH.Cah_Account_holder_id");
                // CustomerDetails is read from the Customer database while the other tables come
                // from Common, so every reference carries its database name.
                SQL.AppendLine(" INNER  JOIN ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..Customerdetails CD WITH (NOLOCK) ON CD.customerid = CAH.Cah_Customer_id");
                SQL.AppendLine(" INNER  JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Credit_officer CO WITH (NOLOCK) ON CO.Officer_code = AH.Ah_Allocation_code");
                SQL.AppendLine(" LEFT  JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Industry_Description ID WITH (NOLOCK) ON LEFT(AH.Ah_Allocation_code,5) = ID.Code");
                SQL.AppendLine(" WHERE CD.CustomerID=@strCustomerID");
                SqlParam[0] = oConn.GetINParameter("@strCustomerID", strCustomerID, DbType.String);
                // The returned string comes from calling ToString on the accessor's scalar result.
                return oConn.ExecuteScalar(SQL.ToString(), SqlParam, "").ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        //Method to Get Limit Purpose Code
        internal DataTable DB_GetLimitPurposeCode(string strLimitID)
        {
            // Runs the GetLimitPurposeCode stored procedure on the Definition database with the
            // limit id as @LimitID and returns its result set.
            IDbDataParameter[] SqlParam = new IDbDataParameter[1];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new System.Text.StringBuilder();

                SqlParam[0] = new SqlParameter("@LimitID", strLimitID);

                return oConn.GetDataTableFromStProc("GetLimitPurposeCode", SqlParam);
            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        internal DataTable DB_GetCustomerParentComapnyHierarchy(string strCustomerID)
        {
            // Runs USP_GetCustomerParentComapnyHierarchy on the Common database with one customer
            // id as @CustomerID and returns its result set.
            IDbDataParameter[] SqlParam = new IDbDataParameter[1];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new System.Text.StringBuilder();
                SqlParam[0] = new SqlParameter("@CustomerID", strCustomerID);
                return oConn.GetDataTableFromStProc("USP_GetCustomerParentComapnyHierarchy", SqlParam);
            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        //Get History Data for particular deal(PPL-5694)
        internal DataTable DB_Get_FXCreditLimitHistoryLogData(string DEAL_ID,string Order_YN)
        {
            // Returns every VW_FXCreditLimitHistoryLog row for a deal id, highest Sequence_Id
            // first. The deal id is embedded as a quoted literal through SqlText.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new System.Text.StringBuilder();
                SQL.AppendLine("SELECT *");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..VW_FXCreditLimitHistoryLog WITH(NOLOCK) WHERE DEAL_ID = '" + SqlText(DEAL_ID) + "'");
                // Only an exact Y limits the result to order rows, reading NULL Order_YN as 'N';
                // any other value returns deals and orders alike.
                if (Order_YN=="Y")
                    SQL.AppendLine(" AND ISNULL(Order_YN,'N')='Y'");
                SQL.AppendLine(" ORDER BY Sequence_Id DESC");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        //To Fill Limit ID in Absorption Check in Dealcapture
        internal DataTable DB_Get_LimitIdForCustomer(int Custid)
        {

            // Returns the ids of limits that a customer owns or takes part in as a shared
            // customer, in one column named Value.
            IDbDataParameter[] SqlParam = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL = new System.Text.StringBuilder();

                SQL.AppendLine(" SELECT * FROM");
                SQL.AppendLine(" (SELECT limitid AS Value");
                SQL.AppendLine(" FROM ..Settlement_Limits sl WITH(NOLOCK)");
                SQL.AppendLine(" WHERE Limit_CustomerID = @Custid");

                // UNION removes duplicates, so a limit the customer both owns and shares appears
                // only once. ORDER BY 1 sorts the wrapped result by its single column.
                SQL.AppendLine(" UNION SELECT limitid AS Value");
                SQL.AppendLine(" FROM ..Shared_Settlement_Limits ssl WITH(NOLOCK)");
                SQL.AppendLine(" WHERE ssl.CustomerID = @Custid) AS LimitByCustomer ORDER BY 1");

                SqlParam[0] = oConn.GetIntParameter("@Custid", Custid);
                return oConn.GetDataTable(SQL.ToString(), SqlParam);
            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        //To Check Limit Existence with Customer and Facility ID in Validation
        internal bool DB_LimitExistsWithCustomerAndFacility(string Limit_CustomerID, string Facility_ID, string LimitID)
        {
            // Reports whether a different limit already exists for the same customer and facility
            // id.
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new System.Text.StringBuilder();

                SQL.AppendLine("SELECT LimitID ");

                // Both values are embedded as quoted literals through SqlText.
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Settlement_Limits WITH(NOLOCK) WHERE Limit_CustomerID = '" + SqlText(Limit_CustomerID) + "' AND Facility_ID = '" + SqlText(Facility_ID) + "'");

                //If limit id is 0 it is new limit, else it is update
                if(LimitID !="0")
                SQL.AppendLine(" AND LimitID <> '" + SqlText(LimitID) + "'");

                // Any returned row counts as a clash. When limit 42 is being edited, 42 itself is
                // excluded, so only a different limit with the same customer and facility gives
                // true; for a new limit ("0"), any match gives true.
                if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                {
                    return true;

                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        //To Get Limit Log Details in Audit Trail
        internal DataTable DB_Get_LogDetailsforLimitid(int intAuditid)
        {
            // Repeats DB_Get_DetailsforLimitid over Settlement_Limits_Log, selecting by audit id
            // instead of limit id, with the same three descriptive joins and the same
            // Limit_Available formula.
            IDbDataParameter[] SqlParam = new IDbDataParameter[2];

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new System.Text.StringBuilder();


                SQL.AppendLine("select SL.*,FI.Code AS 'Facility_ID_Description', SLC.Description AS 'Special_Lending_Code_Description',PC.Description AS 'Project_Code_Description',(Limit_Amount-ISNULL(Limit_Usage,0)) Limit_Available,Earmark,Available_After_Earmark");

                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Settlement_Limits_Log SL WITH (NOLOCK)");
                SQL.AppendLine(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..LimitDescriptiveFieldsSetting FI WITH (NOLOCK) on SL.Facility_ID=FI.ID AND FI.Applicable =  'Facility ID'");
                SQL.AppendLine(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..LimitDescriptiveFieldsSetting SLC WITH (NOLOCK) on SL.Special_Lending_Code=SLC.ID AND SLC.Applicable =  'Special Lending Code' ");
                SQL.AppendLine(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..LimitDescriptiveFieldsSetting PC WITH (NOLOCK) on SL.Project_Code=PC.ID AND PC.Applicable =  'Project Code' ");
                SQL.AppendLine(" where  Auditid=@intAuditid order by limitid ");



                SqlParam[0] = oConn.GetIntParameter("@intAuditid", intAuditid);
                return oConn.GetDataTable(SQL.ToString(), SqlParam);


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        //To Get Limit Log shared limit details in Audit Trail
        internal DataTable DB_GetLogDetailsForLimitIdFromShared(int intAuditLimitID)
        {
            // Repeats DB_GetDetailsForLimitIdFromShared over the log tables, keyed by the audit id
            // of the logged parent limit.
            IDbDataParameter[] SqlParam = new IDbDataParameter[2];

            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new System.Text.StringBuilder();

                // As in the live query, the -- comment ends at the newline that AppendLine adds.
                SQL.AppendLine(" With CTE_ParentCustLimit(Total_Usage,AuditLimitID)  --Column names for Temporary table");
                SQL.AppendLine(" AS (");
                SQL.AppendLine(" SELECT SUM(ISNULL(LIMIT_USAGE,0)) Total_Usage,AuditLimitID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Shared_Settlement_Limits_Log WHERE AuditLimitID=@intAuditLimitID GROUP BY AuditLimitID)");

                // The terms for each row use SSL.Limit_Usage without ISNULL. For a row with NULL
                // usage the right side is NULL, so the WHEN test is unknown and the ELSE result,
                // also NULL, is returned.
                SQL.AppendLine(" SELECT SSL.*,CASE WHEN SL.Limit_Amount-Total_Usage<=(SSL.Limit_Amount-SSL.Limit_Usage)");

                SQL.AppendLine(" THEN SL.Limit_Amount-Total_Usage ELSE SSL.Limit_Amount-SSL.Limit_Usage END AS Limit_Available");

                SQL.AppendLine(" FROM CTE_ParentCustLimit CTE");

                SQL.AppendLine(" INNER JOIN ..Shared_Settlement_Limits_Log SSL  ON CTE.AuditLimitID=SSL.AuditLimitID");
                // The parent log row is matched through its AuditID, which equals the shared rows'
                // AuditLimitID.
                SQL.AppendLine(" INNER JOIN  ..Settlement_Limits_Log SL ON SL.AuditID=SSL.AuditLimitID");

                SQL.AppendLine(" WHERE SSL.AuditLimitID=@intAuditLimitID");




                SqlParam[0] = oConn.GetINParameter("@intAuditLimitID", intAuditLimitID.ToString(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), SqlParam);


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        //To Get Limit Log Currency details in Audit Trail
        internal DataTable DB_Get_LogCurrenciesforLimitid(int intAuditLimitID)
        {
            // Returns the logged currency rows for one audit limit id, ordered by AuditID; the id
            // is bound as a string.
            IDbDataParameter[] SqlParam = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new System.Text.StringBuilder();

                SQL.AppendLine("select * ");

                SQL.AppendLine(" from  ..Settlement_Limit_Currencies_Log With(NOLOCK)  ");

                SQL.AppendLine(" where AuditLimitID=@intAuditLimitID order by AuditID ");

                SqlParam[0] = oConn.GetINParameter("@intAuditLimitID", intAuditLimitID.ToString(), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), SqlParam);





            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        //To Get Credit Limit Data
        internal DataTable DB_Get_CreditLimitLogData(PelroRio.DataContracts.LimitServices.Inp_CreditLimitLog objInp_CreditLimitLog)
        {
            // Returns one page of VW_LimitLogAuditTrailData rows for an entity and a date range,
            // optionally for one limit, newest AuditID first, with a RowCount total on each row.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL = new System.Text.StringBuilder();
                SQL.AppendLine("SELECT *,COUNT(1) OVER() [RowCount]");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..VW_LimitLogAuditTrailData WITH(NOLOCK) ");
                // Action_At and both bounds are converted to DATE, so whole days are included at
                // both ends: setting FromDate and ToDate to the same day returns every action on
                // that day, whatever its time.
                SQL.AppendLine(" WHERE ISNULL(EntityID,0)=" + objInp_CreditLimitLog.intEntityID.ToString() + " AND CONVERT(DATE,Action_At) BETWEEN ");
                // The dates go in as their ToString text inside quotes, so CONVERT must be able to
                // read that text under the server's date settings.
                SQL.AppendLine(" CONVERT(DATE,'" + SqlText(objInp_CreditLimitLog.FromDate.ToString()) + "')");
                SQL.AppendLine(" AND CONVERT(DATE,'" + SqlText(objInp_CreditLimitLog.ToDate.ToString()) + "')");
                // An intLimitID of 0 applies no limit filter.
                if (objInp_CreditLimitLog.intLimitID != 0)
                    SQL.AppendLine(" AND LimitID=" + objInp_CreditLimitLog.intLimitID.ToString());
                SQL.AppendLine(" ORDER BY AuditID DESC");

                // Page 1 with 25 rows skips none and fetches rows 1 to 25, and RowCount still
                // gives the total before paging.
                SQL.AppendLine(" OFFSET((" + objInp_CreditLimitLog.PageNumber + "- 1) * " + objInp_CreditLimitLog.RowsPerPage + ") ROWS");
                SQL.AppendLine("FETCH NEXT " + objInp_CreditLimitLog.RowsPerPage + " ROWS ONLY;");


                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// BSLIM Batch
        /// </summary>
        internal DataTable DB_GetBatchLimitDetails()
        {
            // Returns every active row of VW_LIMIT_SETUP that has a limit id, ordered by Limit_Id.
            // The accessor is for the Definition database, but the view is named with the DCD
            // database prefix, so the read crosses databases.
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new System.Text.StringBuilder();

                SQL.AppendLine(" SELECT *  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..VW_LIMIT_SETUP ");
                SQL.AppendLine(" WHERE Limit_Id IS NOT NULL  AND ActiveYN_Flag= 'Y' ORDER BY Limit_Id ");
                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        /// <summary>
        /// Sends a whole DataTable to usp_LimitBatch_update on the DCD database as one table-valued
        /// parameter and returns the accessor's result for the call.
        /// </summary>
        internal bool DB_UpdateLimitExposure(DataTable dtData)
        {
            IDbDataParameter[] SqlParam = new IDbDataParameter[1];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL = new System.Text.StringBuilder();

                SqlParam[0] = new SqlParameter("@UDT_limitbatchupdate", dtData);
                return oConn.ExecuteStoredProc("usp_LimitBatch_update", SqlParam);
              


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Runs USP_Dormant_Credit_Limit on the Common database for one business date and login id
        /// and returns the accessor's result for the call.
        /// </summary>
        internal bool DB_UpdateLimitDormant(DateTime date, string loginID)
        {
            IDbDataParameter[] SqlParam = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new System.Text.StringBuilder();

                // The business date is converted to text and then passed through
                // Core_Date.PelroRioDate before binding.
                SqlParam[0] = new SqlParameter("@BizDate", Core_Date.PelroRioDate(date.ToString()));
                SqlParam[1] = new SqlParameter("@LoginId", loginID);

                return oConn.ExecuteStoredProc("USP_Dormant_Credit_Limit", SqlParam);



            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }


        /// <summary>
        /// Has the same call shape as DB_UpdateLimitDormant but runs USP_Block_Credit_Limit. The
        /// date goes through the same ToString text and Core_Date.PelroRioDate conversion before it
        /// is bound.
        /// </summary>
        internal bool DB_UpdateLimitBlock(DateTime date, string loginID)
        {
            IDbDataParameter[] SqlParam = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new System.Text.StringBuilder();

                SqlParam[0] = new SqlParameter("@BizDate", Core_Date.PelroRioDate(date.ToString()));
                SqlParam[1] = new SqlParameter("@LoginId", loginID);

                return oConn.ExecuteStoredProc("USP_Block_Credit_Limit", SqlParam);


            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

    }
}
