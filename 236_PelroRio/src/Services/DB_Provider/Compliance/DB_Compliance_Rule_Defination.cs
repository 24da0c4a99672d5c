/*
 * Reads and writes compliance rule definitions, their detail rows and related lookup lists. Each
 * method builds SQL text in a StringBuilder and runs it through an IFINIQDBAccess accessor taken
 * from PELRORIO_DB_FACTORY. Read methods return DataTables, and CASE expressions turn coded
 * columns into display labels. Save methods take a DataTable and turn each row into an UPDATE when
 * its key column is filled, or an INSERT when it is empty, then send the whole batch inside one
 * transaction. Deletes are soft and only set active flags to 'N'. Input values are embedded as
 * quoted literals after SqlText doubles their single quotes, and the shared SQL and oConn fields
 * mean one instance must not run two calls at the same time.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Linq;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.DB_Provider.Compliance
{
    /// <summary>
    /// Keeps no state between calls apart from the two working fields, and each public method sets
    /// them up itself. No call order is required, except that DB_GetAll_Delete_Mapping_Details
    /// reuses whatever accessor oConn still holds.
    /// </summary>
    public class DB_Compliance_Rule_Defination
    {
        #region "Variables"

        /// <summary>
        /// Query text for the current call. It is created at the start of a method and set to null
        /// in its finally block, so text from one call is not carried into the next.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Database accessor for the current call, taken from the factory for either the common or
        /// the definition database. Most methods null it in finally, but Check_Rule_ID and
        /// Check_Rule_Details_ID leave it set after they return.
        /// </summary>
        private IFINIQDBAccess oConn;

        #endregion

        #region "Methods"
        /// <summary>
        /// Escapes a value for use inside a SQL string literal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // The null-conditional returns null for a null value, and string concatenation turns
            // that null into an empty string, so the literal becomes ''. Example: a value a'b
            // comes out as a''b, which SQL Server reads back as a'b inside the surrounding quotes.
            // A DBNull cell gives an empty string through its ToString.
            return value?.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Get RuleDef details
        /// </summary>
        /// <returns></returns>
        public DataTable DB_Get_ComplianceRuleDefDetails()
        {
            try
            {
                // A fresh builder on each call. The FROM line appends whatever
                // DB_Com_Methods.WNLC() returns directly after the table name, ahead of the WHERE
                // line.
                SQL = new StringBuilder();
                // Each call asks the factory for a new accessor on the common database.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT Rule_ID ");
                SQL.AppendLine("	,Rule_desc ");
                SQL.AppendLine("	,Limit_Ccy ");
                SQL.AppendLine("	,[Limit_Amount] ");
                SQL.AppendLine("	,[UDF_Template_Id] ");
                // CONVERT to NVARCHAR with no length yields at most 30 characters in SQL Server,
                // so the UDF_Template_Field column in the result is capped at that width.
                SQL.AppendLine("	,CONVERT(NVARCHAR, UDF_Template_Field) [UDF_Template_Field] ");
                // Stored codes are swapped for labels in the result only. 'Block' reads as 'Block
                // Trade' and 'Warning' as 'Warning Message', while any other value, NULL included,
                // passes through unchanged.
                SQL.AppendLine("	,Control_Level = CASE Control_Level ");
                SQL.AppendLine("		WHEN 'Block' ");
                SQL.AppendLine("			THEN 'Block Trade' ");
                SQL.AppendLine("		WHEN 'Warning' ");
                SQL.AppendLine("			THEN 'Warning Message' ");
                SQL.AppendLine("		ELSE Control_Level ");
                SQL.AppendLine("		END ");
                SQL.AppendLine("	,Revol_Period ");
                // Unlike Control_Level, an unknown Revol_Period_type becomes an empty string
                // rather than the raw value. Limit_Type below does the same for anything other
                // than 'R' or 'N'.
                SQL.AppendLine("	,Revol_Period_type = CASE Revol_Period_type");
                SQL.AppendLine("		WHEN 'Period'");
                SQL.AppendLine("			THEN 'Period On Period Basis'");
                SQL.AppendLine("		WHEN 'Calendar'");
                SQL.AppendLine("			THEN 'Calendar Basis'");
                SQL.AppendLine("		ELSE ''");
                SQL.AppendLine("		END");
                SQL.AppendLine("	,Limit_Type = CASE Limit_Type");
                SQL.AppendLine("		WHEN 'R'");
                SQL.AppendLine("			THEN 'Revolving'");
                SQL.AppendLine("		WHEN 'N'");
                SQL.AppendLine("			THEN 'Non-Revolving'");
                SQL.AppendLine("		ELSE ''");
                SQL.AppendLine("		END");
                SQL.AppendLine("	,Active_YN");
                SQL.AppendLine("	,UDF_Display_Name");
                SQL.AppendLine("	,Verified_YN");
                SQL.AppendLine("	,Control_Level_Msg");
                SQL.AppendLine("	,Login_Id");
                SQL.AppendLine("	,U_Id");
                SQL.AppendLine("	,UDF_Template_Name");
                SQL.AppendLine(" FROM Rule_Definition ").Append(DB_Com_Methods.WNLC());
                // Only active rules are returned, so rules deactivated through
                // Delete_ComplianceRuleDef drop out. There is no ORDER BY, so row order is left to
                // the server.
                SQL.AppendLine(" WHERE Active_YN = 'Y'");
         
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Both fields are cleared on success and on failure alike, so a later
                // DB_GetAll_Delete_Mapping_Details call opens its own accessor instead of reusing
                // this one.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Get RuleDef details
        /// </summary>
        /// <returns></returns>
        public DataTable DB_Get_ComplianceRuleDefDetails_Log(string strFrom, string strTo)
        {
            try
            {
                SQL = new StringBuilder();
                // Reads from the definition database. The FROM clause below also names that
                // database explicitly through PELRORIO_DBN, so the log table is resolved there.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // Same label mappings as DB_Get_ComplianceRuleDefDetails, plus the audit id and
                // the created, updated and verified stamps of each log entry.
                SQL.AppendLine("SELECT RD_Audit_ID");
                SQL.AppendLine("	,Rule_ID");
                SQL.AppendLine("	,Rule_Desc");
                SQL.AppendLine("	,Limit_Ccy");
                SQL.AppendLine("	,Limit_Amount");
                SQL.AppendLine("	,UDF_Template_Id");
                SQL.AppendLine("	,UDF_Template_Name");
                SQL.AppendLine("	,CONVERT(NVARCHAR, UDF_Template_Field) AS UDF_Template_field");
                SQL.AppendLine("	,Control_Level = CASE Control_Level");
                SQL.AppendLine("		WHEN 'Block'");
                SQL.AppendLine("			THEN 'Block Trade'");
                SQL.AppendLine("		WHEN 'Warning'");
                SQL.AppendLine("			THEN 'Warning Message'");
                SQL.AppendLine("		ELSE Control_Level");
                SQL.AppendLine("		END");
                SQL.AppendLine("	,Revol_Period");
                SQL.AppendLine("	,Revol_Period_type = CASE Revol_Period_type");
                SQL.AppendLine("		WHEN 'Period'");
                SQL.AppendLine("			THEN 'Period On Period Basis'");
                SQL.AppendLine("		WHEN 'Calendar'");
                SQL.AppendLine("			THEN 'Calendar Basis'");
                SQL.AppendLine("		ELSE ''");
                SQL.AppendLine("		END");
                SQL.AppendLine("	,Limit_Type = CASE Limit_Type");
                SQL.AppendLine("		WHEN 'R'");
                SQL.AppendLine("			THEN 'Revolving'");
                SQL.AppendLine("		WHEN 'N'");
                SQL.AppendLine("			THEN 'Non-Revolving'");
                SQL.AppendLine("		ELSE ''");
                SQL.AppendLine("		END");
                SQL.AppendLine("	,Verified_YN");
                SQL.AppendLine("	,Active_YN");
                SQL.AppendLine("	,Created_By");
                SQL.AppendLine("	,Created_At");
                SQL.AppendLine("	,Updated_By");
                SQL.AppendLine("	,Updated_At");
                SQL.AppendLine("	,Verified_By");
                SQL.AppendLine("	,Verified_At");
                SQL.AppendLine("	,UDF_Display_Name");
                SQL.AppendLine("	,Control_Level_Msg");
                SQL.AppendLine("	,Login_Id");
                SQL.AppendLine("	,U_Id");
                // The log table takes a WITH(NOLOCK) hint here instead of the WNLC() text that the
                // other reads append.
                SQL.AppendLine("FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Rule_Definition_log WITH(NOLOCK)");
                // Only log rows whose own Active_YN is 'Y' are listed.
                SQL.AppendLine("WHERE Active_YN = 'Y'");

                // The date filter is added only when both bounds differ from the empty string. If
                // either bound is empty, the query returns the whole active log.
                if (strFrom != "" && strTo != "")
                {
                    // Bounds are expected as dd-MMM-yyyy text. REPLACE turns the hyphens into
                    // spaces to give dd MMM yyyy, which CONVERT style 106 parses. Created_At is
                    // cut to its date part, so both ends are inclusive whole days. Text in any
                    // other shape makes SQL Server raise a conversion error.
                    SQL.AppendLine(" AND CONVERT(date, Created_At) BETWEEN CONVERT(date, Replace('" + SqlText(strFrom) + "','-',' '), 106) AND CONVERT(date, Replace('" + SqlText(strTo) + "','-',' '), 106)");
                }

                // Sorted newest rule id first; entries of the same rule have no set order among
                // themselves.
                SQL.AppendLine("  order by Rule_ID desc ");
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
        /// Get RuleDtls details
        /// </summary>
        /// <returns></returns>
        public DataTable DB_Get_ComplianceRuleDetails(int RuleID)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT RDD_ID  ");
                SQL.AppendLine("	,RDD_Rule_ID ");
                SQL.AppendLine("	,Purpose_Code ");
                SQL.AppendLine("	,CCY_Pair ");
                // Only 'Y' and 'N' map to themselves, and any other value, NULL included, is shown
                // as 'Both'. BS_Direction below follows the same pattern, with 'B' and 'S'
                // becoming 'Buy' and 'Sell'.
                SQL.AppendLine("	,Underlying_YN = CASE Underlying_YN ");
                SQL.AppendLine("		WHEN 'Y' ");
                SQL.AppendLine("			THEN 'Y' ");
                SQL.AppendLine("		WHEN 'N' ");
                SQL.AppendLine("			THEN 'N' ");
                SQL.AppendLine("		ELSE 'Both' ");
                SQL.AppendLine("		END ");
                SQL.AppendLine("	,BS_Direction = CASE BS_Direction ");
                SQL.AppendLine("		WHEN 'B' ");
                SQL.AppendLine("			THEN 'Buy' ");
                SQL.AppendLine("		WHEN 'S' ");
                SQL.AppendLine("			THEN 'Sell' ");
                SQL.AppendLine("		ELSE 'Both' ");
                SQL.AppendLine("		END ");
                // Comparison operators stored as text are spelled out, so for example '>=' reads
                // as 'Equal or more than'. An unrecognised operator gives an empty string.
                SQL.AppendLine("	,Tenor_Check = CASE Tenor_Check ");
                SQL.AppendLine("		WHEN '=' ");
                SQL.AppendLine("			THEN 'Equal' ");
                SQL.AppendLine("		WHEN '<>' ");
                SQL.AppendLine("			THEN 'Not equal' ");
                SQL.AppendLine("		WHEN '>' ");
                SQL.AppendLine("			THEN 'More than' ");
                SQL.AppendLine("		WHEN '>=' ");
                SQL.AppendLine("			THEN 'Equal or more than' ");
                SQL.AppendLine("		WHEN '<' ");
                SQL.AppendLine("			THEN 'Less than' ");
                SQL.AppendLine("		WHEN '<=' ");
                SQL.AppendLine("			THEN 'Equal or less than' ");
                SQL.AppendLine("		ELSE '' ");
                SQL.AppendLine("		END ");
                SQL.AppendLine("	,Tenor_Type ");
                SQL.AppendLine("	,Deal_Event ");
                SQL.AppendLine("	,Active_YN ");
                // 'Far' and 'Near' gain the word Only, 'Both' and 'None' pass through, and
                // anything else becomes empty.
                SQL.AppendLine("	,App_On_Swap = Case App_On_Swap  ");
                SQL.AppendLine("		WHEN 'Far' ");
                SQL.AppendLine("			THEN 'Far Only' ");
                SQL.AppendLine("		WHEN 'Near' ");
                SQL.AppendLine("			THEN 'Near Only' ");
                SQL.AppendLine("		WHEN 'Both' ");
                SQL.AppendLine("			THEN 'Both' ");
                SQL.AppendLine("		WHEN 'None' ");
                SQL.AppendLine("			THEN 'None' ");
                SQL.AppendLine("		ELSE '' ");
                SQL.AppendLine("		END ");
                SQL.AppendLine(" FROM Rule_Definition_Detail ").Append(DB_Com_Methods.WNLC());
                // RuleID is an int, so it goes into the WHERE clause as a bare number without
                // quotes or escaping.
                SQL.AppendLine(" WHERE RDD_Rule_ID = " + RuleID.ToString());
                // Only active details of that rule are returned, so rows deactivated by either
                // delete method are hidden.
                SQL.AppendLine("	AND Active_YN = 'Y' ");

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
        /// Get RuleDtls details
        /// </summary>
        /// <returns></returns>
        public DataTable DB_Get_ComplianceRuleDetails_Log(int RuleID,string strFrom, string strTo)
        {
            try
            {
                SQL = new StringBuilder();
                // This log read uses the common database accessor and an unqualified table name,
                // unlike DB_Get_ComplianceRuleDefDetails_Log.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Columns and label mappings match DB_Get_ComplianceRuleDetails, with the audit
                // id, RCM_Account_Display and the creator added.
                SQL.AppendLine(" SELECT RDD_AuditID,RDD_ID  ");
                SQL.AppendLine("	,RDD_Rule_ID ");
                SQL.AppendLine("	,Purpose_Code ");
                SQL.AppendLine("	,CCY_Pair ");
                SQL.AppendLine("	,Underlying_YN = CASE Underlying_YN ");
                SQL.AppendLine("		WHEN 'Y' ");
                SQL.AppendLine("			THEN 'Y' ");
                SQL.AppendLine("		WHEN 'N' ");
                SQL.AppendLine("			THEN 'N' ");
                SQL.AppendLine("		ELSE 'Both' ");
                SQL.AppendLine("		END ");
                SQL.AppendLine("	,BS_Direction = CASE BS_Direction ");
                SQL.AppendLine("		WHEN 'B' ");
                SQL.AppendLine("			THEN 'Buy' ");
                SQL.AppendLine("		WHEN 'S' ");
                SQL.AppendLine("			THEN 'Sell' ");
                SQL.AppendLine("		ELSE 'Both' ");
                SQL.AppendLine("		END ");
                SQL.AppendLine("	,Tenor_Check = CASE Tenor_Check ");
                SQL.AppendLine("		WHEN '=' ");
                SQL.AppendLine("			THEN 'Equal' ");
                SQL.AppendLine("		WHEN '<>' ");
                SQL.AppendLine("			THEN 'Not equal' ");
                SQL.AppendLine("		WHEN '>' ");
                SQL.AppendLine("			THEN 'More than' ");
                SQL.AppendLine("		WHEN '>=' ");
                SQL.AppendLine("			THEN 'Equal or more than' ");
                SQL.AppendLine("		WHEN '<' ");
                SQL.AppendLine("			THEN 'Less than' ");
                SQL.AppendLine("		WHEN '<=' ");
                SQL.AppendLine("			THEN 'Equal or less than' ");
                SQL.AppendLine("		ELSE '' ");
                SQL.AppendLine("		END ");
                SQL.AppendLine("	,Tenor_Type ");
                SQL.AppendLine("	,Deal_Event ");
                SQL.AppendLine("	,Active_YN ");
                SQL.AppendLine("   ,RCM_Account_Display ");
                SQL.AppendLine("	,App_On_Swap = Case App_On_Swap  ");
                SQL.AppendLine("		WHEN 'Far' ");
                SQL.AppendLine("			THEN 'Far Only' ");
                SQL.AppendLine("		WHEN 'Near' ");
                SQL.AppendLine("			THEN 'Near Only' ");
                SQL.AppendLine("		WHEN 'Both' ");
                SQL.AppendLine("			THEN 'Both' ");
                SQL.AppendLine("		WHEN 'None' ");
                SQL.AppendLine("			THEN 'None' ");
                SQL.AppendLine("		ELSE '' ");
                SQL.AppendLine("		END ");
                SQL.AppendLine("		,Created_By ");
                // FORMAT renders Created_At as text in the form dd-MMM-yyyy hh:mm:ss followed by
                // AM or PM, so this result column is a string, not a datetime. The WHERE clause
                // below still filters on the table's own Created_At, because SELECT aliases are
                // not visible there.
                SQL.AppendLine("		,Format(Created_At,'dd-MMM-yyyy hh:mm:ss tt') Created_At  ");
                SQL.AppendLine(" FROM Rule_Definition_Detail_Log ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE RDD_Rule_ID = " + RuleID.ToString());
                SQL.AppendLine("	AND Active_YN = 'Y' ");
                // Same inclusive day-range filter as the rule log, applied only when both bounds
                // are non-empty.
                if (strFrom != "" && strTo != "")
                {
                    SQL.AppendLine(" AND CONVERT(date, Created_At) BETWEEN CONVERT(date, Replace('" + SqlText(strFrom) + "','-',' '), 106) AND CONVERT(date, Replace('" + SqlText(strTo) + "','-',' '), 106)");
                }

                SQL.AppendLine("  order by RDD_Rule_ID desc ");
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
        /// DB_Get_Ccy_Pair
        /// </summary>
        /// <returns></returns>
        public DataTable DB_Get_Ccy_Pair()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT Code ");
                SQL.AppendLine(" FROM CrossDef  ").Append(DB_Com_Methods.WNLC());
                // Lists active FX currency-pair codes. The asset and market type must both be 'FX'
                // and ActivationFlag must be '1'. AssetOrder must equal STANDARD in any letter
                // case, because it is upper-cased before the comparison.
                SQL.AppendLine(" WHERE TypeAsset = 'FX'");
                SQL.AppendLine("	AND TypeMarket = 'FX'");
                SQL.AppendLine("	AND ActivationFlag = '1'");
                SQL.AppendLine("	AND UPPER(AssetOrder) = 'STANDARD'");
                SQL.AppendLine(" ORDER BY Code");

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
        /// DB_Get_Purpose_Code
        /// </summary>
        /// <returns></returns>
        public DataTable DB_Get_Purpose_Code()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // DISTINCT applies to the whole row, not just the parenthesised code, so a code
                // stored with two different descriptions appears twice. The varchar conversion
                // without a length keeps at most 30 characters of the code, and no filter or ORDER
                // BY is applied.
                SQL.AppendLine(" SELECT Distinct(Convert(varchar,Purpose_Code))As Code,Description from Purpose_Code ").Append(DB_Com_Methods.WNLC());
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
        /// DB_Get_Ccy
        /// </summary>
        /// <returns></returns>
        public DataTable DB_Get_Ccy()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Returns every AssetDef code except THB and USD, sorted by code. The WNLC() text
                // sits between the table name and the WHERE clause.
                SQL.AppendLine(" SELECT Code from AssetDef ").Append(DB_Com_Methods.WNLC()).Append(" Where Code not in ('THB','USD')  Order by Code  ");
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
        /// DB_Get_UDF_Template
        /// </summary>
        /// <returns></returns>
        public DataTable DB_Get_UDF_Template()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); 
                // Nested IN subqueries walk from the listed product codes to product ids, then to
                // scheme codes whose misc2 holds one of those ids, then to the template ids linked
                // to those schemes, and finally to the template names. A template reachable
                // through several paths still appears once, because IN only tests membership.
                SQL.AppendLine(" SELECT Template_id ,Template_Name FROM Template_Master WITH(NOLOCK) WHERE template_id IN ( ");
                SQL.AppendLine(" SELECT ST_Template_ID FROM scheme_template WITH(NOLOCK) WHERE ST_Scheme_Code IN ( ");
                SQL.AppendLine(" SELECT Scheme_Code FROM Scheme_Codes WITH(NOLOCK) WHERE misc2 IN ( SELECT product_id FROM product_class WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE product_code IN ( 'BOT','BOTTKP','BOTCAN','WFL','CST')))) ");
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
        /// DB_Get_UDF_Template_fields
        /// </summary>
        /// <returns></returns>
        public DataTable DB_Get_UDF_Template_fields(int temp_Id)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); 
                // The template id is an int and goes into the query unquoted. The result gives the
                // display name and the internal field name of each field in that template.
                SQL.AppendLine(" SELECT Field_Display_Name ,Field_Name  FROM UDF_META_DATA").Append(DB_Com_Methods.WNLC()).Append("  where Template_ID=" + temp_Id.ToString());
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
        /// Check Rule id whether Rule id Exits in Rule definition table or not
        /// </summary>
        /// <param name="Ruleid"></param>
        /// <returns></returns>
        public bool Check_Rule_ID(string Ruleid)
        {
            try
            {
                // A local builder is declared here, so the shared SQL field is not touched. There
                // is no finally block, so oConn keeps this accessor after the call returns.
                DataTable dt = new DataTable();
                StringBuilder SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("  select * from Rule_Definition WITH (NOLOCK) ");
                // Rule_ID is compared against a quoted literal, and any matching row counts as
                // existing, active or not.
                SQL.AppendLine("  Where Rule_ID = '" + SqlText(Ruleid) + "'");
                dt = oConn.GetDataTable(SQL.ToString());
                // One or more matches give true; a null table or zero rows give false.
                if (dt != null && dt.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Check Rule id whether Rule id Exits in Rule Details table or not
        /// </summary>
        /// <param name="Ruledtlsid"></param>
        /// <returns></returns>
        public bool Check_Rule_Details_ID(string Ruledtlsid)
        {
            try
            {
                DataTable dt = new DataTable();
                StringBuilder SQL = new StringBuilder();
                // Same pattern as Check_Rule_ID, but keyed on the detail id RDD_ID. Inactive
                // details count too, and oConn is left set afterwards.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("  select * from Rule_Definition_Detail WITH (NOLOCK) ");
                SQL.AppendLine("  Where RDD_ID = '" + SqlText(Ruledtlsid) + "'");
                dt = oConn.GetDataTable(SQL.ToString());
                if (dt != null && dt.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// DB_Insert_ComplianceRuleDef
        /// </summary>  
        public bool Insert_ComplianceRuleDef(DataTable SaveData)
        {
            try
            {
                SQL = new StringBuilder();
                // Writes go to the definition database, and each statement names that database
                // again through PELRORIO_DBN. The transaction is opened before any SQL runs, so
                // the batch is committed or rolled back as one unit.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // Every row is appended to one builder, and the batch is sent once after the loop.
                // An empty table leaves the builder empty.
                for (int i = 0; i <= SaveData.Rows.Count - 1; i++)
                {
                    // A filled Rule_Id marks an existing rule to update. An empty or DBNull
                    // Rule_Id (DBNull prints as an empty string) marks a new rule to insert, so
                    // one table can mix edits and additions.
                    if (!string.IsNullOrEmpty(SaveData.Rows[i]["Rule_Id"].ToString()))
                    {
                        SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..Rule_Definition WITH (ROWLOCK) ");
                        SQL.AppendLine("SET ");
                        SQL.AppendLine(" Rule_desc = '" + SqlText(SaveData.Rows[i]["Rule_desc"]) + "'");
                        SQL.AppendLine(", Limit_Ccy = '" + SqlText(SaveData.Rows[i]["Limit_Ccy"]) + "'");
                        SQL.AppendLine(", Limit_Amount = '" + SqlText(SaveData.Rows[i]["Limit_Amount"]) + "' ");
                        SQL.AppendLine(", UDF_Template_Id = '" + SqlText(SaveData.Rows[i]["UDF_Template_Id"]) + "'");
                        // UDF_Template_Name and Control_Level_Msg use N-prefixed literals so they
                        // are sent as Unicode text; the other values are plain literals.
                        SQL.AppendLine(", UDF_Template_Name = N'" + SqlText(SaveData.Rows[i]["UDF_Template_Name"]) + "'");
                        SQL.AppendLine(", UDF_Template_Field = '" + SqlText(SaveData.Rows[i]["UDF_Template_Field"]) + "'");
                        SQL.AppendLine(", Control_Level = '" + SqlText(SaveData.Rows[i]["Control_Level"]) + "'");
                        SQL.AppendLine(", Revol_Period = '" + SqlText(SaveData.Rows[i]["Revol_Period"]) + "' ");
                        SQL.AppendLine(", Revol_Period_type = '" + SqlText(SaveData.Rows[i]["Revol_Period_type"]) + "'");
                        SQL.AppendLine(", Limit_Type = '" + SqlText(SaveData.Rows[i]["Limit_Type"]) + "' ");
                        SQL.AppendLine(", UDF_Display_Name = '" + SqlText(SaveData.Rows[i]["UDF_Display_Name"]) + "' ");
                        SQL.AppendLine(", updated_by = '" + SqlText(SaveData.Rows[i]["updated_by"]) + "' ");
                        // Convert.ToDateTime throws for a DBNull or unparsable updated_at, which
                        // lands in the catch block, rolls back and rethrows. A parsed value is
                        // turned into text by Core_Date.PelroRioDateTime.
                        SQL.AppendLine(", updated_at =  '" + Core_Date.PelroRioDateTime(Convert.ToDateTime(SaveData.Rows[i]["updated_at"])) + "' ");
                        SQL.AppendLine(", Control_Level_Msg = N'" + SqlText(SaveData.Rows[i]["Control_Level_Msg"]) + "' ");
                        SQL.AppendLine(", Login_Id = '" + SqlText(SaveData.Rows[i]["Login_Id"]) + "' ");
                        SQL.AppendLine(", U_Id = '" + SqlText(SaveData.Rows[i]["U_Id"]) + "' ");
                        // Each UPDATE ends with a semicolon so the next row's statement can follow
                        // in the same batch. The update leaves Active_YN, Verified_YN and the
                        // created stamps unchanged.
                        SQL.AppendLine(" where Rule_Id = '" + SqlText(SaveData.Rows[i]["Rule_Id"]) + "'; ");

                    }
                    else
                    {
                        // No value is supplied for Rule_Id in the column list below; only the
                        // descriptive, limit, control and audit columns are written.
                        SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().DefinitionDBName + "..Rule_Definition WITH (ROWLOCK) ");
                        SQL.AppendLine("(Rule_desc,Limit_Ccy,Limit_Amount,UDF_Template_Id,UDF_Template_Name,UDF_Template_Field,Control_Level,Revol_Period,Revol_Period_type,Limit_Type,Active_YN,UDF_Display_Name,created_by,created_At,Control_Level_Msg,Login_Id,U_Id,Verified_YN)");
                        SQL.AppendLine(" Values (");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Rule_desc"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Limit_Ccy"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Limit_Amount"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["UDF_Template_Id"]) + "',");
                        SQL.AppendLine("N'" + SqlText(SaveData.Rows[i]["UDF_Template_Name"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["UDF_Template_Field"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Control_Level"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Revol_Period"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Revol_Period_type"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Limit_Type"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Active_YN"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["UDF_Display_Name"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["created_by"]) + "',");
                        SQL.AppendLine("'" + Core_Date.PelroRioDateTime(Convert.ToDateTime(SaveData.Rows[i]["created_at"])) + "',");
                        SQL.AppendLine("N'" + SqlText(SaveData.Rows[i]["Control_Level_Msg"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Login_Id"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["U_Id"]) + "',");
                        // New rules are always stored as unverified with Verified_YN 'N', while
                        // Active_YN comes from the row.
                        SQL.AppendLine("'N'); ");
                    }

                }

                // The boolean from ExecuteSQL decides the outcome. True commits and returns true;
                // false rolls back and returns false.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                oConn.RollBackTransaction(true);
                return false;

            }
            catch (Exception ex)
            {
                // Any exception while building or running the batch, including a failed date
                // conversion, triggers a rollback before it is rethrown.
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Insert_ComplianceRuleDtls
        /// </summary>
        /// <param name="SaveData"></param>
        /// <returns></returns>
        public bool Insert_ComplianceRuleDtls(DataTable SaveData)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                oConn.BeginTransaction(OnErrorAction.RollBack);
                for (int i = 0; i <= SaveData.Rows.Count - 1; i++)
                {
                    // A filled RDD_ID updates that detail row, and an empty one inserts a new
                    // detail under RDD_Rule_ID.
                    if (!string.IsNullOrEmpty(SaveData.Rows[i]["RDD_ID"].ToString()))
                    {

                        SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..Rule_Definition_Detail WITH (ROWLOCK) ");
                        SQL.AppendLine("SET ");
                        SQL.AppendLine(" CCY_Pair = '" + SqlText(SaveData.Rows[i]["CCY_Pair"]) + "'");
                        SQL.AppendLine(", Purpose_Code = '" + SqlText(SaveData.Rows[i]["Purpose_Code"]) + "'");
                        SQL.AppendLine(", Underlying_YN = '" + SqlText(SaveData.Rows[i]["Underlying_YN"]) + "' ");
                        SQL.AppendLine(", Deal_Event = '" + SqlText(SaveData.Rows[i]["Deal_Event"]) + "'");
                        SQL.AppendLine(", BS_Direction = '" + SqlText(SaveData.Rows[i]["BS_Direction"]) + "' ");
                        // Updating a detail always re-activates it and overwrites Created_By with
                        // the row's value. RDD_Rule_ID is not in the SET list, so this path never
                        // moves a detail to another rule.
                        SQL.AppendLine(", Active_YN = 'Y' ");
                        SQL.AppendLine(", Tenor_Check = '" + SqlText(SaveData.Rows[i]["Tenor_Check"]) + "' ");
                        SQL.AppendLine(", Tenor_Type = '" + SqlText(SaveData.Rows[i]["Tenor_Type"]) + "' ");
                        SQL.AppendLine(", App_On_Swap = '" + SqlText(SaveData.Rows[i]["App_On_Swap"]) + "' ");
                        SQL.AppendLine(", Created_By = '" + SqlText(SaveData.Rows[i]["Created_By"]) + "' ");
                        SQL.AppendLine(" where RDD_ID = '" + SqlText(SaveData.Rows[i]["RDD_ID"]) + "'; ");

                    }
                    else
                    {
                        SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().DefinitionDBName + "..Rule_Definition_Detail WITH (ROWLOCK) ");
                        SQL.AppendLine("(RDD_Rule_ID,Purpose_Code,CCY_Pair,Underlying_YN,Deal_Event,BS_Direction,Active_YN,Tenor_Check,Tenor_Type,App_On_Swap,Created_By)");
                        SQL.AppendLine(" Values (");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["RDD_Rule_ID"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Purpose_Code"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["CCY_Pair"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Underlying_YN"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Deal_Event"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["BS_Direction"]) + "',");
                        // Inserted details are always active.
                        SQL.AppendLine("'Y',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Tenor_Check"]) + "',");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Tenor_Type"]) + "' ,");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["App_On_Swap"]) + "' ,");
                        SQL.AppendLine("'" + SqlText(SaveData.Rows[i]["Created_By"]) + "');");
                    }

                }

                // Commit or rollback follows the single ExecuteSQL result, as in
                // Insert_ComplianceRuleDef.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                oConn.RollBackTransaction(true);
                return false;
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Duplication IsDuplicateRecords_ComplianceRuleDtls
        /// </summary>
        /// <returns></returns>
        public bool IsDuplicateRecords_ComplianceRuleDtls(DataTable SaveData)
        {
            try
            {
                // Runs one SELECT per input row against active details in the definition database
                // and stops at the first hit.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                for (int i = 0; i <= SaveData.Rows.Count - 1; i++)
                {
                    // A new builder per row keeps earlier rows' filters out of this query.
                    SQL = new StringBuilder();
                    SQL.AppendLine("Select * from " + PELRORIO_DBN.Instance().DefinitionDBName + "..Rule_Definition_Detail WITH (NOLOCK) ");
                    SQL.AppendLine("Where ");
                    SQL.AppendLine(" CCY_Pair = '" + SqlText(SaveData.Rows[i]["CCY_Pair"]) + "'");
                    SQL.AppendLine(" AND Purpose_Code = '" + SqlText(SaveData.Rows[i]["Purpose_Code"]) + "'");
                    SQL.AppendLine(" AND Underlying_YN = '" + SqlText(SaveData.Rows[i]["Underlying_YN"]) + "' ");
                    SQL.AppendLine(" AND Deal_Event = '" + SqlText(SaveData.Rows[i]["Deal_Event"]) + "'");
                    SQL.AppendLine(" AND BS_Direction = '" + SqlText(SaveData.Rows[i]["BS_Direction"]) + "' ");
                    SQL.AppendLine(" AND Active_YN = 'Y' ");
                    SQL.AppendLine(" AND Tenor_Check = '" + SqlText(SaveData.Rows[i]["Tenor_Check"]) + "' ");
                    SQL.AppendLine(" AND Tenor_Type = '" + SqlText(SaveData.Rows[i]["Tenor_Type"]) + "' ");
                    // Every compared column must match exactly, RDD_Rule_ID and App_On_Swap
                    // included. RDD_ID is not in the filter, so an existing detail resubmitted
                    // with unchanged values matches its own stored row.
                    SQL.AppendLine(" AND RDD_Rule_ID = '" + SqlText(SaveData.Rows[i]["RDD_Rule_ID"]) + "' ");
                    SQL.AppendLine(" AND App_On_Swap = '" + SqlText(SaveData.Rows[i]["App_On_Swap"]) + "' ");
                    if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                    {
                        // Returning from inside try still runs the finally block, so the fields
                        // are cleared before the caller sees true. With an empty table the loop
                        // never runs, and false is returned.
                        return true;
                    }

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
            return false;
        }

        /// <summary>
        /// IsDuplicateRecords_ComplianceRuleDef
        /// </summary>
        /// <returns></returns>
        public bool IsDuplicateRecords_ComplianceRuleDef(DataTable SaveData)
        {
            // Stays false when the table is empty or when no row matches.
            bool blnSts = false;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                for (int i = 0; i <= SaveData.Rows.Count - 1; i++)
                {
                    // Reassigned per row, so each query holds only that row's filters.
                    SQL = new StringBuilder();
                    SQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Rule_Definition WITH (NOLOCK) ");
                    SQL.AppendLine(" WHERE ");
                    SQL.AppendLine(" Rule_desc = '" + SqlText(SaveData.Rows[i]["Rule_desc"]) + "'");
                    SQL.AppendLine(" AND Limit_Ccy = '" + SqlText(SaveData.Rows[i]["Limit_Ccy"]) + "'");
                    SQL.AppendLine(" AND Limit_Amount = '" + SqlText(SaveData.Rows[i]["Limit_Amount"]) + "' ");
                    SQL.AppendLine(" AND UDF_Template_Id = '" + SqlText(SaveData.Rows[i]["UDF_Template_Id"]) + "'");
                    SQL.AppendLine("AND UDF_Template_Name = '" + SqlText(SaveData.Rows[i]["UDF_Template_Name"]) + "'");
                    SQL.AppendLine(" AND UDF_Template_Field = '" + SqlText(SaveData.Rows[i]["UDF_Template_Field"]) + "'");
                    SQL.AppendLine(" AND Control_Level = '" + SqlText(SaveData.Rows[i]["Control_Level"]) + "'");
                    SQL.AppendLine(" AND Revol_Period = '" + SqlText(SaveData.Rows[i]["Revol_Period"]) + "' ");
                    SQL.AppendLine(" AND Revol_Period_type = '" + SqlText(SaveData.Rows[i]["Revol_Period_type"]) + "'");
                    // Active_YN is taken from the input row rather than fixed to 'Y', so a row
                    // marked 'N' is compared against inactive rules.
                    SQL.AppendLine(" AND Active_YN = '" + SqlText(SaveData.Rows[i]["Active_YN"]) + "' ");
                    SQL.AppendLine(" AND Limit_Type = '" + SqlText(SaveData.Rows[i]["Limit_Type"]) + "' ");
                    SQL.AppendLine(" AND UDF_Display_Name = '" + SqlText(SaveData.Rows[i]["UDF_Display_Name"]) + "' ");
                    SQL.AppendLine(" AND Control_Level_Msg = '" + SqlText(SaveData.Rows[i]["Control_Level_Msg"]) + "' ");
                    SQL.AppendLine(" AND Login_Id = '" + SqlText(SaveData.Rows[i]["Login_Id"]) + "' ");
                    SQL.AppendLine(" AND U_Id = '" + SqlText(SaveData.Rows[i]["U_Id"]) + "' ");
                    // The first matching row sets the flag and breaks out of the loop, so later
                    // rows are not checked.
                    if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                    {
                        blnSts = true;
                        break;
                    }
                    else
                    {
                        blnSts = false;
                    }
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

            return blnSts;
        }

        /// <summary>
        /// Rule_definition Delete
        /// </summary>
        /// <param name="Ruleid"></param>
        /// <returns></returns>
        public bool Delete_ComplianceRuleDef(string Ruleid)
        {
            try
            {
                SQL = new StringBuilder();
                // Soft-deletes a rule together with its details and customer mappings inside one
                // transaction on the common database. No row is physically removed.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oConn.BeginTransaction(OnErrorAction.RollBack);
                SQL.AppendLine(" Update Rule_Definition WITH (ROWLOCK) Set Active_YN='N'  Where Rule_ID = '" + SqlText(Ruleid) + "'; ");
                SQL.AppendLine(" Update Rule_definition_detail WITH (ROWLOCK) Set Active_YN='N' Where RDD_Rule_ID = '" + SqlText(Ruleid) + "'; ");
                // The mapping table uses its own flag column RCM_Active_YN and its own rule key
                // RCM_Rule_ID.
                SQL.AppendLine(" Update Rule_Customer_map WITH (ROWLOCK) Set RCM_Active_YN='N' Where RCM_Rule_ID = '" + SqlText(Ruleid) + "'; ");

                // All three updates are sent as one batch, and the commit happens only when
                // ExecuteSQL reports success.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {

                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                oConn.RollBackTransaction(true);
                return false;
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Rule_Def_Detail Delete
        /// </summary>
        /// <param name="Ruledtlsid"></param>
        /// <returns></returns>
        public bool Delete_ComplianceRuleDtls(string Ruledtlsid)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Deactivates just one detail row by RDD_ID, leaving the parent rule and its
                // mappings active.
                SQL.AppendLine(" Update Rule_definition_detail WITH (ROWLOCK) Set Active_YN='N' ");
                SQL.AppendLine(" Where RDD_ID = '" + SqlText(Ruledtlsid) + "'");

                // The outcome of ExecuteSQL chooses between the commit and rollback calls and sets
                // the returned boolean.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                oConn.RollBackTransaction(true);
                return false;
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// DB_GetAll_Delete_Mapping_Details
        /// </summary>
        /// <returns></returns>
        public DataTable DB_GetAll_Delete_Mapping_Details(int Ruleid)
        {
            try
            {
                SQL = new StringBuilder();
                // Reuses an accessor left in oConn by an earlier call on this instance, such as
                // Check_Rule_ID. A common database accessor is opened only when none is held.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Inner joins mean a rule with no active details, or no active mappings, returns
                // no rows. The result pairs every active detail with every active mapping, so a
                // rule with 2 active details and 3 active mappings gives 6 rows. RD.Active_YN is
                // not filtered, so the rule itself may already be inactive.
                SQL.AppendLine(" Select RDD_ID,RCM_ID From Rule_definition RD WITH (ROWLOCK) INNER join Rule_definition_detail RDD WITH (ROWLOCK) on RD.Rule_ID=RDD.RDD_Rule_Id And RDD.Active_YN='Y' ");
                SQL.AppendLine(" INNER join Rule_Customer_map RCM WITH (ROWLOCK) on RD.Rule_ID=RCM.RCM_Rule_Id And RCM.RCM_Active_YN='Y' WHERE  RD.Rule_ID= " + Ruleid.ToString());
                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The accessor is cleared here even when it was reused, so a held accessor serves
                // at most one such call.
                oConn = null;
                SQL = null;
            }

        }

        public bool ISExist_FX_Regulatory_Limit_History(string RuleID)
        {
            DataTable dt = new DataTable();
            bool rstval = false;
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                
                // Reads the CNT column of FX_REGULATORY_LIMIT_HISTORY_VIEW in the common database
                // for this limit id. The rule id is matched as a quoted, escaped string.
                SQL.AppendLine("SELECT CNT [RECORD_COUNT] FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_REGULATORY_LIMIT_HISTORY_VIEW WHERE LIMIT_ID = '" + SqlText(RuleID) + "' ");
                dt = oConn.GetDataTable(SQL.ToString());
                // Only the first row's first column is read. A count above zero gives true, a zero
                // or negative count gives false, and an empty result also gives false.
                if (dt.Rows.Count > 0)
                {
                    if (Convert.ToInt32(dt.Rows[0][0]) > 0)
                    {
                        rstval = true;
                    }
                    else
                    {
                        rstval = false;
                    }
                }
                else
                {
                    rstval = false;
                }

            }
            catch (Exception ex)
            {
                rstval = false;
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
            return rstval;

        }

        #endregion
    }
}
