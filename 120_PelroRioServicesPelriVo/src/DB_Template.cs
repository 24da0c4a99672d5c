/*
 * Builds and runs SQL Server statements against a common database for templates, their scheme
 * mappings, scheme codes and aliases, asset classes and product classes. Each DB_ method gets a
 * fresh accessor from the factory, builds one statement (or one multi-statement batch) as text in
 * a StringBuilder, and returns a DataTable, a bool from a row count, or the bool from ExecuteSQL.
 * Values go into the text as quoted literals, escaped by EscapeSql. The two instance fields hold
 * state for a single call only: each method assigns the accessor at its start and nulls it in its
 * finally block. The write methods wrap their batch in the accessor's transaction and commit or
 * roll back before returning.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Services.PelriVo
{
    /// <summary>
    /// Data-access class for the template screens. Nothing is cached between calls, because each
    /// method fetches its own accessor and database name. Since the builder and accessor live in
    /// shared instance fields, two calls running at once on one instance would overwrite each
    /// other's statement and connection.
    /// </summary>
    class DB_Template
    {
        #region Modules
        /// <summary>
        /// Holds the statement text for the current call. Methods either create it at entry or, in
        /// DB_CheckTemplateDupt, inside the try. Most methods null it again in finally.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Accessor for the call in progress. The write methods also use it as a flag: a catch
        /// block that rolls back sets it to null so that the finally block skips the commit.
        /// </summary>
        private IFINIQDBAccess oConn = null;

        /// <summary>
        /// Escapes a value for use inside a quoted SQL literal
        /// </summary>
        /// <param name="value">value to escape</param>
        /// <returns>escaped text</returns>
        private static string EscapeSql(object value)
        {
            // Convert.ToString turns a null into an empty string, so a null argument becomes an
            // empty quoted literal, '' in the SQL, rather than an exception.
            string text = Convert.ToString(value);
            // Doubling each single quote keeps the value inside its surrounding quotes. For
            // example, O'Brien becomes O''Brien, which the server reads back as O'Brien. The
            // caller still has to add the enclosing quotes itself.
            return text.Replace("'", "''");
        }

        /// <summary>
        /// Function to Get SchemeAlias
        /// </summary>
        /// <returns>DB Data table with SchemeAlias requested</returns>
        internal DataTable DB_GetSchemeAlias()
        {
            // Every method starts with this same pair of steps: get a new accessor, then create a
            // fresh builder. This is why no statement text from an earlier call can leak into this
            // one.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            try
            {

                strSQL.AppendLine("SELECT Scheme_Alias  FROM  ");
                // The db..table form names the table in the default schema of the database whose
                // name is read at run time. Only active schemes are returned, sorted by alias.
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes Where Active_YN='Y' order by Scheme_Alias");

                DataTable DBData = oConn.GetDataTable(strSQL.ToString());
                return DBData;

            }
            catch (Exception e)
            {
                // The finally block runs after both the return and this rethrow, so the fields are
                // cleared on success and on failure alike.
                throw e;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Function to Get AssetClass
        /// </summary>
        /// <returns>DB Data table with AssetClass requested</returns>
        internal DataTable DB_GetAssetClass()
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            try
            {

                strSQL.AppendLine("SELECT Data_Value FROM ");
                // LIKE with no % acts like an equality test, except that each underscore in the
                // pattern matches any single character. "Order by 1" sorts on the first selected
                // column, Data_Value.
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Common_Data Where Data_Type like 'Market_Type' Order by 1");

                DataTable DBData = oConn.GetDataTable(strSQL.ToString());
                return DBData;

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Function to get the template details
        /// </summary>
        /// <param name="TemplateID">string</param>
        /// <returns>DB Data Table</returns>
        internal DataTable DB_GetTemplateDetails(string TemplateID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            try
            {

                strSQL.AppendLine("SELECT * FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Template_Master ");

                // The ID is compared as a quoted string literal. An ID with no matching row yields
                // an empty table, not an error.
                strSQL.AppendLine("where Template_id = '" + EscapeSql(TemplateID) + "'");

                DataTable DBData = oConn.GetDataTable(strSQL.ToString());
                return DBData;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Function to get the scheme code of the template
        /// </summary>
        /// <param name="TemplateID">string</param>
        /// <returns>DB Data Table</returns>
        internal DataTable DB_GetSchemeCode(string TemplateID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();

            try
            {
                strSQL.AppendLine("SELECT ST_Scheme_Code  FROM  ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..scheme_Template ");
                // Returns one row for each Scheme_Template row mapped to the template. If there is
                // no mapping, the table is empty.
                strSQL.AppendLine(" Where ST_Template_ID = '" + EscapeSql(TemplateID) + "'");

                DataTable DBData = oConn.GetDataTable(strSQL.ToString());
                return DBData;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }

        }

        /// <summary>
        /// function to get the scheme alias from scheme code
        /// </summary>
        /// <param name="Scheme_Code">string</param>
        /// <returns>DB Data Table</returns>
        internal DataTable DB_GetSchemeAliasFromSchCode(string Scheme_Code)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();

            try
            {
                strSQL.AppendLine("SELECT Scheme_Alias  FROM  ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes ");
                // Looks the alias up by exact scheme code. The reverse lookup is
                // DB_GetSchemeCodeFromSchAlias.
                strSQL.AppendLine(" Where Scheme_Code = '" + EscapeSql(Scheme_Code) + "'");

                DataTable DBData = oConn.GetDataTable(strSQL.ToString());
                return DBData;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }

        }

        /// <summary>
        /// function to check duplicate template
        /// </summary>
        /// <param name="TemplateCode">string</param>
        /// <param name="TemplateName">string</param>
        /// <returns>boolean</returns>
        internal bool DB_CheckTemplateDupt(string TemplateCode, string TemplateName)
        {
            // Returns true when either the code or the name is already taken. The code is checked
            // first, and the method returns on the first hit. For example, code T1 and name Alpha,
            // with T1 already present, returns true without running the name query.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            bool isDuplicate = false;

            try
            {
                // To check if Template Code duplicate
                strSQL = new StringBuilder();
                oConn.BeginTransaction(OnErrorAction.RollBack);

                strSQL.AppendLine("SELECT * FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Template_Master ");
                strSQL.AppendLine("where Template_Code = '" + EscapeSql(TemplateCode) + "'");

                // Any matching row counts. The columns selected by SELECT * are not read.
                if (oConn.GetDataTable(strSQL.ToString()).Rows.Count > 0)
                {
                    isDuplicate = true;
                    return isDuplicate;
                }

                // To check if Template Name duplicate
                strSQL = new StringBuilder();
                oConn.BeginTransaction(OnErrorAction.RollBack);

                strSQL.AppendLine("SELECT * FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Template_Master ");
                // This second query is reached only when no row has the given code.
                strSQL.AppendLine("where Template_Name = '" + EscapeSql(TemplateName) + "'");

                if (oConn.GetDataTable(strSQL.ToString()).Rows.Count > 0)
                {
                    isDuplicate = true;
                    return isDuplicate;
                }

                // False here means that neither the code nor the name exists in Template_Master.
                return isDuplicate;
               
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// function to check the duplication of  the template name
        /// </summary>
        /// <param name="TemplateName">string</param>
        /// <param name="TemplateID">string</param>
        /// <returns>boolean</returns>
        internal bool DB_CheckTemplateNameDupt(string TemplateName, string TemplateID)
        {
            // Used when a template is renamed. The template's current name is exempt, and any
            // other row holding the new name counts as a clash. For example, template 5 named
            // Alpha: Alpha gives false; Beta gives true if another row already has Beta, and false
            // otherwise.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            bool isDuplicate = false;

            try
            {
                strSQL = new StringBuilder();
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // to check if the template keeps its existing name
                strSQL.AppendLine("select Template_name from ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Template_Master ");
                strSQL.AppendLine("where Template_Id = '" + EscapeSql(TemplateID) + "'");
                // Reads the first column of the first row, which is Template_name. An ID with no
                // row makes Rows[0] throw, and the catch passes that exception to the caller. The
                // string comparison is ordinal and case-sensitive, so "alpha" does not match
                // "Alpha".
                if (oConn.GetDataTable(strSQL.ToString()).Rows[0][0].ToString() == TemplateName)
                {
                    // Keeping the same name is never a duplicate, even though the name query below
                    // would find the template's own row.
                    return isDuplicate;
                }

                // To check if Template Name duplicate
                strSQL = new StringBuilder();

                strSQL.AppendLine("SELECT * FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Template_Master ");
                strSQL.AppendLine("where Template_Name = '" + EscapeSql(TemplateName) + "'");

                // Reached only when the name differs from the stored one, so a match here has to
                // be some other template.
                if (oConn.GetDataTable(strSQL.ToString()).Rows.Count > 0)
                {
                    isDuplicate = true;
                    return isDuplicate;
                }

                return isDuplicate;

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// function to get scheme code from scheme alias
        /// </summary>
        /// <param name="Scheme_Alias">string</param>
        /// <returns>DB Data Table</returns>
        internal DataTable DB_GetSchemeCodeFromSchAlias(string Scheme_Alias)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();

            try
            {
                strSQL.AppendLine(" SELECT Scheme_Code  FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes ");
                // Exact match on alias. An unknown alias returns an empty table.
                strSQL.AppendLine(" Where Scheme_Alias = '" + EscapeSql(Scheme_Alias) + "'");

                DataTable DBData = oConn.GetDataTable(strSQL.ToString());
                return DBData;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }

        }

        /// <summary>
        /// Function to insert new template.
        /// </summary>
        /// <param name="structDB">data contract</param>
        /// <param name="TemplateID">string</param>
        /// <param name="LoginID">string</param>
        /// <returns>a bool is returned stating the insert operation completion</returns>
        internal bool DB_InsertNewTemplate(DC_GetTemplateDetails structDB, string TemplateID, string LoginID)
        {
            // Writes a Template_Master row and its Scheme_Template mapping as one batch inside one
            // transaction, so either both rows are stored or neither is. The builder collects the
            // whole batch and sends it in a single ExecuteSQL call.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            // The transaction starts before the try, so the catch and finally blocks below can
            // always refer to it.
            oConn.BeginTransaction(OnErrorAction.RollBack);

            try
            {
                //To Insert Template Details
                strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master (");
                strSQL.AppendLine("  Template_Code,Template_Name, TM_Scheme_Code,Template_Asset_Class,Template_Prefix, ");
                strSQL.AppendLine("  UCP_CollaterExposure,UCP_CollaterExposureType,Payoff_SQL,Payoff_SQL2,MarketBuy,ClientBuy, ");
                strSQL.AppendLine("  MarketSell,ClientSell,HedgingType,CloseoutPriority,Alternate_Remark6,");
                strSQL.AppendLine("  Product_Display_Name,Settlement_Bank,Beneficiary, Product_FinderYN, ");
                strSQL.AppendLine("  MarketLeg, ClientLeg, Client_only , Max_Client_Legs,ShowClientGrid,SaveChild_YN ,");
                strSQL.AppendLine("  UCP_Schema,UCP_DbName,UCP_TableName,Alternate_Remark2,TM_HedgingPointShift, ");
                strSQL.AppendLine("  Control_type,Product_Catalogue_YN,Buying_denomination,Selling_denomination,Created_By, ");
                strSQL.AppendLine("  Misc1, Misc2, Misc4,Misc5,Pricelist_YN, ");
                strSQL.AppendLine("  Price_Yield_Calc_YN,RELN_YN,Visual,Created_At )");
                strSQL.AppendLine(" VALUES(");
                // The values below are positional. Each one must stay in the same order as the 45
                // columns listed above: 36 from the data contract and login, then the fixed values
                // on the last line.
                strSQL.AppendLine("  '" + EscapeSql(structDB.Template_Code) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Template_Name) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.TM_Scheme_Code) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Template_Asset_Class) + "'");
                strSQL.AppendLine("  ,'" + structDB.Template_Prefix.Replace("'", "''") + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.UCP_CollaterExposure) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.UCP_CollaterExposureType) + "' ");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Payoff_SQL) + "' ");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Payoff_SQL2) + "' ");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.MarketBuy) + "' ");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.ClientBuy) + "' ");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.MarketSell) + "' ");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.ClientSell) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.HedgingType) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.CloseoutPriority) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Alternate_Remark6) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Product_Display_Name) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Settlement_Bank) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Beneficiary) + "' ");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Product_FinderYN) + "' ");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.MarketLeg) + "' ");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.ClientLeg) + "' ");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Client_only) + "' ");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Max_Client_Legs) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.ShowClientGrid) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.SaveChild_YN) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.UCP_Schema) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.UCP_DbName) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.UCP_TableName) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Alternate_Remark2) + "' ");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.TM_HedgingPointShift) + "' ");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Control_type) + "' ");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Product_Catalogue_YN) + "' ");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Buying_denomination) + "' ");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Selling_denomination) + "' ");
                strSQL.AppendLine("  ,'" + EscapeSql(LoginID) + "' ");
                // Fixed values for the remaining columns. Misc1, Misc2 and Misc4 get 'N', Misc5
                // gets '0', Pricelist_YN, Price_Yield_Calc_YN and RELN_YN get 'N', Visual gets an
                // empty string, and Created_At gets the server time.
                strSQL.AppendLine("  ,'N','N','N','0','N','N','N','',GETDATE()) ;");

                //To Insert Template Scheme Mapping
                strSQL.AppendLine("declare @maxTempID as integer SET @maxTempID= ( ");
                strSQL.AppendLine("SELECT Template_id  FROM  ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Template_Master ");
                strSQL.AppendLine(" Where Template_Code = '" + EscapeSql(structDB.Template_Code) + "');");

                strSQL.AppendLine(" declare @maxSTID as integer SET @maxSTID= (");
                // The next mapping ID is one more than the current maximum. COALESCE makes an
                // empty table start at 1; for example, a highest ST_ID of 7 gives 8.
                strSQL.AppendLine("SELECT COALESCE(MAX(ST_ID), 0)+1 as ST_ID from ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template); ");

                strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ");
                strSQL.AppendLine("  ( ST_ID, ST_Scheme_Code, ST_Template_ID, ActiveYN_Flag, Created_By, Created_At ) ");
                strSQL.AppendLine(" VALUES(");
                strSQL.AppendLine("  @maxSTID ");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.TM_Scheme_Code) + "'");
                // Links the mapping to the template row inserted earlier in this batch, using the
                // variable set above.
                strSQL.AppendLine("  , @maxTempID");
                strSQL.AppendLine("  ,'Y' ");
                strSQL.AppendLine("  ,'" + EscapeSql(LoginID) + "' ");
                strSQL.AppendLine("  ,Getdate() ); ");

                // Execute SQL
                if (oConn.ExecuteSQL(strSQL.ToString()) == true)
                {
                    // This return still passes through finally, which commits because oConn is
                    // still set.
                    return true;
                }
                oConn.RollBackTransaction(true);
                return false;
            }
            catch (Exception e)
            {
                // Setting oConn to null after the rollback tells the finally block not to commit.
                oConn.RollBackTransaction(true);
                oConn = null;
                throw e;
            }
            finally
            {
                if (oConn != null)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Function to update template details
        /// </summary>
        /// <param name="structDB">Data contract</param>
        /// <param name="TemplateID">string</param>
        /// <param name="LoginID">string</param>
        /// <returns>a bool is returned stating the update operation completion</returns>
        internal bool DB_UpdateTemplate(DC_GetTemplateDetails structDB, string TemplateID, string LoginID)
        {
            // Updates the Template_Master row and its existing Scheme_Template mapping in one
            // batch and one transaction. Template_Code is not in the SET list, so the code stays
            // unchanged; only the other fields are rewritten.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            oConn.BeginTransaction(OnErrorAction.RollBack);

            try
            {
                //To Update Template Details
                strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master set ");
                strSQL.AppendLine("  Template_Name = '" + EscapeSql(structDB.Template_Name) + "',");
                strSQL.AppendLine("  TM_Scheme_Code = '" + EscapeSql(structDB.TM_Scheme_Code) + "',");
                strSQL.AppendLine("  Template_Asset_Class = '" + EscapeSql(structDB.Template_Asset_Class) + "',");
                strSQL.AppendLine("  Template_Prefix = '" + structDB.Template_Prefix.Replace("'", "''") + "',");
                strSQL.AppendLine("  UCP_CollaterExposure = '" + EscapeSql(structDB.UCP_CollaterExposure) + "',");
                strSQL.AppendLine("  UCP_CollaterExposureType = '" + EscapeSql(structDB.UCP_CollaterExposureType) + "',");
                strSQL.AppendLine("  Payoff_SQL = '" + EscapeSql(structDB.Payoff_SQL) + "',");
                strSQL.AppendLine("  Payoff_SQL2 = '" + EscapeSql(structDB.Payoff_SQL2) + "',");
                strSQL.AppendLine("  MarketBuy = '" + EscapeSql(structDB.MarketBuy) + "',");
                strSQL.AppendLine("  ClientBuy = '" + EscapeSql(structDB.ClientBuy) + "',");
                strSQL.AppendLine("  MarketSell = '" + EscapeSql(structDB.MarketSell) + "',");
                strSQL.AppendLine("  ClientSell = '" + EscapeSql(structDB.ClientSell) + "',");
                strSQL.AppendLine("  HedgingType = '" + EscapeSql(structDB.HedgingType) + "',");
                strSQL.AppendLine("  CloseoutPriority = '" + EscapeSql(structDB.CloseoutPriority) + "',");
                strSQL.AppendLine("  Alternate_Remark6 = '" + EscapeSql(structDB.Alternate_Remark6) + "',");
                strSQL.AppendLine("  Product_Display_Name = '" + EscapeSql(structDB.Product_Display_Name) + "',");
                strSQL.AppendLine("  Settlement_Bank = '" + EscapeSql(structDB.Settlement_Bank) + "',");
                strSQL.AppendLine("  Beneficiary = '" + EscapeSql(structDB.Beneficiary) + "',");
                strSQL.AppendLine("  Product_FinderYN = '" + EscapeSql(structDB.Product_FinderYN) + "',");
                strSQL.AppendLine("  MarketLeg = '" + EscapeSql(structDB.MarketLeg) + "',");
                strSQL.AppendLine("  ClientLeg = '" + EscapeSql(structDB.ClientLeg) + "',");
                strSQL.AppendLine("  Client_only = '" + EscapeSql(structDB.Client_only) + "',");
                strSQL.AppendLine("  Max_Client_Legs = '" + EscapeSql(structDB.Max_Client_Legs) + "',");
                strSQL.AppendLine("  ShowClientGrid = '" + EscapeSql(structDB.ShowClientGrid) + "',");
                strSQL.AppendLine("  SaveChild_YN = '" + EscapeSql(structDB.SaveChild_YN) + "',");
                strSQL.AppendLine("  UCP_Schema = '" + EscapeSql(structDB.UCP_Schema) + "',");
                strSQL.AppendLine("  UCP_DbName = '" + EscapeSql(structDB.UCP_DbName) + "',");
                strSQL.AppendLine("  UCP_TableName = '" + EscapeSql(structDB.UCP_TableName) + "',");
                strSQL.AppendLine("  Alternate_Remark2 = '" + EscapeSql(structDB.Alternate_Remark2) + "',");
                strSQL.AppendLine("  TM_HedgingPointShift = '" + EscapeSql(structDB.TM_HedgingPointShift) + "',");
                strSQL.AppendLine("  Control_type = '" + EscapeSql(structDB.Control_type) + "',");
                strSQL.AppendLine("  Product_Catalogue_YN = '" + EscapeSql(structDB.Product_Catalogue_YN) + "',");
                strSQL.AppendLine("  Buying_denomination = '" + EscapeSql(structDB.Buying_denomination) + "',");
                strSQL.AppendLine("  Selling_denomination = '" + EscapeSql(structDB.Selling_denomination) + "'");
                // The WHERE clause is added after the last SET line, which is the only one without
                // a trailing comma. A new column has to go before it, with commas adjusted.
                strSQL.AppendLine(" where Template_id = '" + EscapeSql(TemplateID)
                                                                        + "';");
                //To Update Template Scheme Mapping
                strSQL.AppendLine(" declare @maxSTID as integer SET @maxSTID= (");
                // Finds the template's mapping ID. If there is no mapping, the variable is NULL
                // and the update below matches no row. If there are two or more, the subquery
                // fails at run time because it must return one value.
                strSQL.AppendLine("SELECT ST_ID  FROM  ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ");
                strSQL.AppendLine(" Where ST_Template_ID = '" + EscapeSql(TemplateID) + "');");

                strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template Set ");
                strSQL.AppendLine("  ST_Scheme_Code = '" + EscapeSql(structDB.TM_Scheme_Code) + "',");
                strSQL.AppendLine("  ST_Template_ID = '" + EscapeSql(TemplateID) + "',");
                strSQL.AppendLine("  ActiveYN_Flag = 'Y',");
                strSQL.AppendLine("  Updated_By = '" + EscapeSql(LoginID) + "',");
                strSQL.AppendLine("  Updated_At = GETDATE()");
                // The mapping is reactivated with 'Y' and re-pointed to the template's current
                // scheme code.
                strSQL.AppendLine(" where ST_ID = @maxSTID");

                // Execute SQL
                if (oConn.ExecuteSQL(strSQL.ToString()) == true)
                {
                    return true;
                }
                oConn.RollBackTransaction(true);
                return false;
            }
            catch (Exception e)
            {
                oConn.RollBackTransaction(true);
                oConn = null;
                throw e;
            }
            finally
            {
                if (oConn != null)
                {
                    // Commit runs on the success path and also after a false result; only the
                    // catch path clears oConn to skip it.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// function to get the template id
        /// </summary>
        /// <param name="Template_Code">string</param>
        /// <returns>DB Data Table</returns>
        internal DataTable DB_GetTemplateID(string Template_Code)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            try
            {
                strSQL.AppendLine("SELECT Template_id  FROM  ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Template_Master ");
                // Looks up the ID by the template's code. DB_InsertNewTemplate uses the same
                // lookup inside its batch to link the mapping.
                strSQL.AppendLine(" Where Template_Code = '" + EscapeSql(Template_Code) + "'");

                DataTable DBData = oConn.GetDataTable(strSQL.ToString());
                return DBData;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// function to get the template code
        /// </summary>
        /// <param name="Template_id">string</param>
        /// <returns>DB Data Table</returns>
        internal DataTable DB_GetTemplateCode(string Template_id)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            try
            {
                strSQL.AppendLine("SELECT Template_Code  FROM  ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Template_Master ");
                // The reverse of DB_GetTemplateID, from ID to code.
                strSQL.AppendLine(" Where Template_id = '" + EscapeSql(Template_id) + "'");

                DataTable DBData = oConn.GetDataTable(strSQL.ToString());
                return DBData;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// function to get the max id
        /// </summary>
        /// <returns>DB Data Table</returns>
        internal DataTable DB_GetMaxID()
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            try
            {
                // Returns a single row holding the highest ST_ID without adding one. On an empty
                // table that row holds DBNull. The caller decides the next value to pass to
                // DB_Insert_SchemeTemplateMapping.
                strSQL.AppendLine("select Max(ST_ID) as ST_ID from ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ");

                DataTable DBData = oConn.GetDataTable(strSQL.ToString());
                return DBData;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// function to insert scheme template mapping
        /// </summary>
        /// <param name="maxID">string</param>
        /// <param name="TemplateID">string</param>
        /// <param name="SchemeCode">string</param>
        /// <param name="LoginID">string</param>
        /// <returns>a bool is returned stating the insert operation completion</returns>
        internal bool DB_Insert_SchemeTemplateMapping(string maxID, string TemplateID, string SchemeCode, string LoginID)
        {
            // Inserts one mapping row with the ST_ID the caller supplies. It starts no
            // transaction, so the insert stands as soon as ExecuteSQL succeeds. Here, unlike in
            // DB_InsertNewTemplate, the ID is not computed in SQL.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();

            try
            {
                strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ");
                strSQL.AppendLine("  ( ST_ID, ST_Scheme_Code, ST_Template_ID, ActiveYN_Flag, Created_By, Created_At ) ");
                strSQL.AppendLine(" VALUES(");
                // Every value, including the ID, is sent as a quoted literal.
                strSQL.AppendLine("  '" + EscapeSql(maxID) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(SchemeCode) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(TemplateID) + "'");
                strSQL.AppendLine("  ,'Y' ");
                strSQL.AppendLine("  ,'" + EscapeSql(LoginID) + "' ");
                strSQL.AppendLine("  ,Getdate() ) ");

                // Execute SQL
                if (oConn.ExecuteSQL(strSQL.ToString()) == true)
                {
                    return true;
                }
                return false;
                
            }

            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Only the accessor is cleared here; strSQL keeps this call's builder until the
                // next method replaces it.
                oConn = null;
            }
        }

        /// <summary>
        /// function to get the STID
        /// </summary>
        /// <param name="TemplateID">string</param>
        /// <returns> DB Data Table</returns>
        internal DataTable DB_GetSTID(string TemplateID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            try
            {
                strSQL.AppendLine("SELECT ST_ID  FROM  ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ");
                // Returns the mapping row IDs for a template, in the form
                // DB_Update_SchemeTemplateMapping takes as its first argument.
                strSQL.AppendLine(" Where ST_Template_ID = '" + EscapeSql(TemplateID) + "'");

                DataTable DBData = oConn.GetDataTable(strSQL.ToString());
                return DBData;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// function to update the scheme template mapping
        /// </summary>
        /// <param name="ST_ID">string</param>
        /// <param name="TemplateID">string</param>
        /// <param name="SchemeCode">string</param>
        /// <param name="LoginID">string</param>
        /// <returns>a bool is returned stating the update operation completion</returns>
        internal bool DB_Update_SchemeTemplateMapping(string ST_ID, string TemplateID, string SchemeCode, string LoginID)
        {
            // Rewrites one mapping row, chosen by ST_ID, in its own transaction. It follows the
            // same commit and rollback pattern as DB_UpdateTemplate.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            oConn.BeginTransaction(OnErrorAction.RollBack);

            try
            {
                strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template Set ");
                strSQL.AppendLine("  ST_Scheme_Code = '" + EscapeSql(SchemeCode) + "',");
                strSQL.AppendLine("  ST_Template_ID = '" + EscapeSql(TemplateID) + "',");
                strSQL.AppendLine("  ActiveYN_Flag = 'Y',");
                strSQL.AppendLine("  Updated_By = '" + EscapeSql(LoginID) + "',");
                strSQL.AppendLine("  Updated_At = GETDATE()");
                // An ST_ID with no row updates nothing. ExecuteSQL's result then decides between
                // commit and rollback.
                strSQL.AppendLine(" where ST_ID = '" + EscapeSql(ST_ID) + "'");

                // Execute SQL
                if (oConn.ExecuteSQL(strSQL.ToString()) == true)
                {
                    return true;
                }
                oConn.RollBackTransaction(true);
                return false;
            }
            catch (Exception e)
            {
                oConn.RollBackTransaction(true);
                oConn = null;
                throw e;
            }
            finally
            {
                if (oConn != null)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// function to insert the details of the product
        /// </summary>
        /// <param name="structDB">data contract</param>
        /// <param name="LoginID">string</param>
        /// <returns>a bool is returned stating the insert operation completion</returns>
        internal bool DB_InsertProductDetails(DC_GetProductDetails structDB, string LoginID)
        {
            // Adds a Product_Class row whose ID is one more than the current highest Product_Id,
            // computed in the same batch. For example, a highest Product_Id of 41 gives 42.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            oConn.BeginTransaction(OnErrorAction.RollBack);
            strSQL = new StringBuilder();

            try
            {
                strSQL.AppendLine(" declare @maxProductID as integer SET @maxProductID = (");
                // Unlike the mapping ID in DB_InsertNewTemplate, there is no COALESCE here.
                strSQL.AppendLine("select Max(Product_Id) + 1 as maxID from ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Product_Class ); ");

                strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class ");
                strSQL.AppendLine("  ( Product_Id, Product_Code, Product_Name, Internal_Product_Class, Customer_Include_Exclude, Product_Document_Type, Created_By, Created_At ) ");
                strSQL.AppendLine(" VALUES(");
                strSQL.AppendLine("  @maxProductID ");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Product_Code) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Product_Name) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Internal_Product_Class) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Customer_Include_Exclude) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(structDB.Product_Document_Type) + "'");
                strSQL.AppendLine("  ,'" + EscapeSql(LoginID) + "' ");
                strSQL.AppendLine("  ,Getdate() ) ");

                // Execute SQL
                if (oConn.ExecuteSQL(strSQL.ToString()) == true)
                {
                    return true;
                }
                oConn.RollBackTransaction(true);
                return false;
            }
            catch (Exception e)
            {
                oConn.RollBackTransaction(true);
                throw e;
            }
            finally
            {
                // This finally block calls commit on every path, since the catch above does not
                // clear oConn.
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                oConn = null;
            }
        }

        /// <summary>
        /// function to get the product id
        /// </summary>
        /// <param name="productCode">string</param>
        /// <returns>DB Data Table</returns>
        internal DataTable DB_GetProductId(string productCode)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();

            try
            {
                strSQL.AppendLine(" Select [Product_Id] ");
                // WITH(NOLOCK) reads without taking shared locks, so the result can include rows
                // from transactions that have not committed.
                strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH(NOLOCK) ");
                strSQL.AppendLine(" where Product_Code = '" + EscapeSql(productCode) + "'");

                DataTable DBData = oConn.GetDataTable(strSQL.ToString());
                return DBData;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// function to get the product code
        /// </summary>
        /// <param name="SchemeAlias">string</param>
        /// <returns>DB Data Table</returns>
        internal DataTable DB_GetProductCode(string SchemeAlias)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();

            try
            {
                strSQL.AppendLine(" select product_code ");
                strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH(NOLOCK) ");
                // The product is found through the scheme's misc2 column. No matching alias gives
                // NULL and an empty result. More than one matching alias makes the subquery fail,
                // because it must return a single value.
                strSQL.AppendLine(" where Product_Id = ");
                strSQL.AppendLine(" (select misc2 from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes where Scheme_Alias = '" + EscapeSql(SchemeAlias) + "')");

                DataTable DBData = oConn.GetDataTable(strSQL.ToString());
                return DBData;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// function to check if the product code exists
        /// </summary>
        /// <param name="productCode">string</param>
        /// <returns>a bool is returned stating the product code exists</returns>
        internal bool DB_CheckProductClass(string productCode)
        {
            // True when at least one Product_Class row has this code.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();

            try
            {
                strSQL.AppendLine(" select * from ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Product_Class ");
                strSQL.AppendLine(" where Product_Code = '" + EscapeSql(productCode) + "'");

                // Only the row count is used, not the returned columns.
                if (oConn.GetDataTable(strSQL.ToString()).Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }

            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The builder field is not cleared here; the next method that runs replaces it.
                oConn = null;
            }
        }

        #endregion
    }
}
