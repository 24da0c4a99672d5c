/*
 * Reads lookup data and reads, saves, deactivates and copies rule-engine records in the common
 * database: Rule_Master rows with their Rule_Details, UDF_Attributes and Deal_Extension_Master
 * companions, plus asset definitions from the definition database. Most methods follow one
 * pattern. They fetch an accessor from PELRORIO_DB_FACTORY into the Con field, build SQL in the
 * strSQL field, run it, and set both fields to null in finally. Those methods rethrow failures as
 * a FaultException carrying only the innermost exception's message. Write methods carry a bool
 * through their statements and commit or roll back on its final value.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using Pelrorio.Services.RuleEngineMaster.DataContract;

namespace Pelrorio.Services.RuleEngineMaster.DB_DataProvider
{
    /// <summary>
    /// Keeps per-call working state in instance fields rather than locals, so an instance should
    /// serve one call at a time. A second call started before the first ends would replace the
    /// builder and accessor the first is still using, and its finally block would null them.
    /// </summary>
    public class DP_RuleMaster
    {
        /// <summary>
        /// SQL text under construction. Most statements start from a fresh StringBuilder, so
        /// earlier text does not leak into the next command. It is set to null when a call ends.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Accessor for the common or the definition database. It runs the queries, commands,
        /// stored procedures and transactions of the current call and is set to null when the call
        /// ends, so nothing outside a call may rely on it holding a value.
        /// </summary>
        private IFINIQDBAccess Con;

        /// <summary>
        /// Pairs a source rule id with the id of its copy during DB_CopyAll_RM_Master_Detail_data.
        /// cnt is the element's own index in UDT_RM_Cnt, which is filled in the source rules'
        /// RM_Seq_No order.
        /// </summary>
        public struct RM_Cnt
        {
            public string RM_ID;
            public string New_RM_ID;
            public int cnt;
        }

        /// <summary>
        /// Snapshot of one source UDF_Attributes row, held as strings for re-insertion during a
        /// copy. UA_Note_Master_ID is replaced by the destination product id, while the link id
        /// keeps its source value. cnt is the element's index in UDT_UA_Link_ID_RM_ID.
        /// </summary>
        public struct UA_Link_ID_RM_ID
        {
            public string UA_ID;
            public string UA_Template_ID;
            public string UA_Note_Master_ID;
            public string UA_Action_Type;
            public string UA_Field_Name;
            public string UA_Link_Id;
            public string UA_Created_By;
            public string UA_Created_At;
            public string UA_Updated_By;
            public string UA_Updated_At;
            public string UA_Misc1;
            public string UA_Misc2;
            public string RM_ID;
            public int cnt;
        }

        /// <summary>
        /// Grown one element at a time with Array.Resize while copying. Because the counter starts
        /// at zero on each call, a later copy with at least one source rule resizes this field down
        /// or up to its own row count. A copy with no source rules leaves the contents from the
        /// previous call in place.
        /// </summary>
        public RM_Cnt[] UDT_RM_Cnt;
        /// <summary>
        /// Filled the same way as UDT_RM_Cnt, but from the source product's UDF_Attributes rows. A
        /// source with no attributes leaves the previous call's contents untouched.
        /// </summary>
        public UA_Link_ID_RM_ID[] UDT_UA_Link_ID_RM_ID;

        /// <summary>
        /// Returns the Product_Name of one Note_Master row, matched through a bound parameter. An
        /// unknown id yields an empty table rather than an error.
        /// </summary>
        public DataTable DB_GetProductName(string NM_Id)
        {
            try
            {
                IDbDataParameter[] INPParam = new IDbDataParameter[1];
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" select Product_Name ");
                // The table is addressed as the configured common database name plus '..' and the
                // table name, so it resolves in the default schema. The string returned by
                // DB_Com_Methods.WNLC() is placed right after the table name. The same
                // construction recurs throughout the class.
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master" + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where Note_Master_Id = @NM_Id");
                // NM_Id is bound as a DbType.String parameter, so its text is not spliced into the
                // SQL statement.
                INPParam[0] = Con.GetINParameter("@NM_Id", NM_Id, DbType.String);
                return Con.GetDataTable(strSQL.ToString(), INPParam);
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the innermost error. The WCF
                // client therefore receives only that error's message, for example the database's
                // own error text, without the outer wrappers or the stack.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Runs on both success and failure and drops the accessor and the builder. The
                // return value has already been produced by this point, so clearing the fields
                // does not affect what the caller gets.
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Lists PTEM_Misc1 values from PostTrade_Event_Mapping, sorted ascending. NULL and empty
        /// values are skipped. No DISTINCT is applied, so a value used by several mapping rows
        /// appears once per row.
        /// </summary>
        public DataTable DB_Get_Batch()
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" SELECT PTEM_Misc1 ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..PostTrade_Event_Mapping" + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE PTEM_Misc1 is not null and PTEM_Misc1 <> '' order by PTEM_Misc1");
                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Lists templates whose Template_Code names an existing user table; in SQL Server's
        /// SysObjects, xType 'U' marks user tables. Both sides are upper-cased, so the code 'Abc'
        /// matches a table named 'ABC'. A template with no such table is left out.
        /// </summary>
        public DataTable DB_Get_UDF_Templates()
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" SELECT Template_Id,");
                strSQL.AppendLine(" Template_Code, ");
                strSQL.AppendLine(" Template_Name ");
                // This is a comma join. The WHERE condition below is what pairs templates with
                // objects, so removing it would cross every template with every object.
                strSQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM" + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" ,     " + PELRORIO_DBN.Instance().CommonDBName + "..SysObjects SO" + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE UPPER(TM.Template_Code) = UPPER(SO.Name)");
                strSQL.AppendLine(" AND UPPER(SO.xType) = 'U'");
                strSQL.AppendLine(" ORDER BY Template_Name");
                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the active tranche events, ordered by long name, with their payment flag turned
        /// into a number.
        /// </summary>
        public DataTable DB_Fill_Tranche_Event_Master_Details()
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" SELECT ");
                strSQL.AppendLine(" Upper(TEM_LongName) as TEM_LongName,");
                strSQL.AppendLine(" Upper(TEM_Code) as TEM_Code,");
                // 'Y' becomes 1. Any other value, including NULL, becomes 0.
                strSQL.AppendLine(" case TEM_Payment_YN when 'Y' then 1 else 0 end [Payment_YN],");
                // The same long name is returned again without upper-casing, under the Rule_Master
                // column name RM_Action_Class. For example, 'Coupon Payment' appears as 'COUPON
                // PAYMENT' in TEM_LongName and as 'Coupon Payment' here.
                strSQL.AppendLine(" TEM_LongName AS RM_Action_Class");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "TRANCHE_EVENT_MASTER" + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE TEM_Active_YN ='Y' ORDER BY TEM_LongName ");
                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Flags rules as inactive by setting RM_Active_YN to 'N' inside a transaction. The rows
        /// themselves are kept. Returns whether the update ran.
        /// </summary>
        public bool DB_Deactivate_Rules(string I_ProductId)
        {
            try
            {
                bool RetVal = false;
                IDbDataParameter[] INPParam = new IDbDataParameter[1];
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The transaction is opened before the update so that both the false branch and
                // the catch below can roll it back.
                Con.BeginTransaction(OnErrorAction.RollBack);
                strSQL.Append(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master " + DB_Com_Methods.WRLC());
                strSQL.Append(" SET RM_Active_YN = 'N' ");
                // With an empty id no WHERE clause is added, so the UPDATE covers all rows of
                // Rule_Master. The parameter is still bound below even though the text no longer
                // references it.
                if (!String.IsNullOrEmpty(I_ProductId))
                {
                    strSQL.AppendLine(" WHERE RM_Note_Master_ID= @I_ProductId");
                }
                // For a non-null id, ToString returns the same string. A null id throws here, and
                // the catch turns that into a rollback followed by a FaultException.
                INPParam[0] = Con.GetINParameter("@I_ProductId", I_ProductId.ToString(), DbType.String);
                // The bool from ExecuteSQL decides between commit and rollback, and RetVal reports
                // the same outcome to the caller.
                if (Con.ExecuteSQL(strSQL.ToString(), INPParam))
                {
                    RetVal = true;
                    Con.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    Con.RollBackTransaction(true);
                    RetVal = false;
                }
                return RetVal;
            }
            catch (Exception ex)
            {
                // Any exception raised after BeginTransaction, including one from ExecuteSQL,
                // rolls the work back before the error is reported.
                Con.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Searches tranche products joined to their templates, keeping only templates whose code
        /// names an existing user table, ordered by product name.
        /// </summary>
        public DataTable DB_Get_Temp_Prod(string strTRNAutoActivateProduct, string I_strSearchText)
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" SELECT TM.Template_ID,");
                strSQL.AppendLine(" TM.Template_Code,");
                strSQL.AppendLine(" NM.Note_Master_ID,");
                strSQL.AppendLine(" NM.Product_Name");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" ,    " + PELRORIO_DBN.Instance().CommonDBName + "..SysObjects SO " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" ,    " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE UPPER(TM.Template_Code) = UPPER(SO.Name)");
                strSQL.AppendLine(" AND UPPER(SO.xType) = 'U'");
                strSQL.AppendLine(" AND upper(NM.Tranche_YN_Flag) ='Y' ");
                // The flag is trimmed and upper-cased before comparison, so ' yes ', 'Y' and 'Yes'
                // all add the active and verified filters. Any other value leaves inactive and
                // unverified products in the result. A null flag fails at ToUpper and is reported
                // as a FaultException.
                if (strTRNAutoActivateProduct.ToUpper().Trim() == "Y" || strTRNAutoActivateProduct.ToUpper().Trim() == "YES")
                {
                    strSQL.AppendLine(" AND upper(NM.Active_YN_Flag) = 'Y' ");
                    strSQL.AppendLine(" AND upper(NM.Verify_YN_Flag) = 'Y' ");
                }
                strSQL.AppendLine(" AND TM.Template_ID = NM.Template_ID ");
                if (!string.IsNullOrEmpty(I_strSearchText))
                {
                    // The search text passes through gFixSQLString and is wrapped in % signs, so
                    // 'abc' matches any product name containing abc. An empty or null text adds no
                    // filter.
                    strSQL.AppendLine(" AND NM.Product_Name like '%" + Core_String.gFixSQLString(I_strSearchText) + "%' ");
                }
                // Products with an empty name are excluded whether or not a search text was given.
                strSQL.AppendLine(" AND NM.Product_Name <> '' ");
                strSQL.AppendLine(" Order by NM.Product_Name ASC");
                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns Active_YN_Flag from Note_Master for the given product.
        /// </summary>
        public DataTable DB_Get_Product_Activation_Flag(string I_ProductId)
        {
            try
            {
                IDbDataParameter[] INPParam = new IDbDataParameter[1];
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" SELECT Active_YN_Flag");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM " + DB_Com_Methods.WNLC());
                // An empty id drops the WHERE clause and returns the flag of every note. A null id
                // fails at ToString below and comes back as a FaultException.
                if (!string.IsNullOrEmpty(I_ProductId))
                {
                    strSQL.AppendLine(" WHERE Note_Master_Id=@I_ProductId");
                }
                INPParam[0] = Con.GetINParameter("@I_ProductId", I_ProductId.ToString(), DbType.String);
                return Con.GetDataTable(strSQL.ToString(), INPParam);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns all GL amount codes, sorted. The save method writes STRGL_AMOUNT_CODE into
        /// RM_Misc1, and DB_Get_Rule_Entry joins RM_Misc1 back to this code.
        /// </summary>
        public DataTable DB_Get_GL_Amount_Code()
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" SELECT GAM_AMOUNT_CODE ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..GL_Amount_Master" + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" ORDER BY GAM_AMOUNT_CODE");
                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Builds the rule grid for one product, ordered by RM_ID. Each Rule_Master rule comes with
        /// its GL amount details, its count of active schedules and any linked UDF field name.
        /// </summary>
        public DataTable DB_Get_Rule_Entry(int I_Product_ID, string I_Template_ID, string batch, Boolean templateChecked,bool deactiveflg)
        {
            try
            {
                IDbDataParameter[] INPParam = new IDbDataParameter[3];
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // A constant false bit column, so the caller gets a selection column whose
                // starting value is 0 on every row.
                strSQL.AppendLine(" SELECT cast(0 as bit) as Click,");
                strSQL.AppendLine(" RM_Id,");
                strSQL.AppendLine(" UA_Field_Name,");
                strSQL.AppendLine(" RM_Template_ID,");
                strSQL.AppendLine(" RM_Seq_No, ");
                strSQL.AppendLine(" RM_Description,");
                strSQL.AppendLine(" RM_Rule_Level,");
                strSQL.AppendLine(" RM_Frequency,");
                strSQL.AppendLine(" RM_Start_Date,");
                strSQL.AppendLine(" RM_End_Date,");
                strSQL.AppendLine(" RM_Pre_Days,");
                strSQL.AppendLine(" Upper(RM_Action_Class) as RM_Action_Class,");
                strSQL.AppendLine(" RM_Payment_YN,");
                // Flags become display text: 'Y' gives 'YES', while 'N' or anything else,
                // including NULL, gives 'NO'. ODD_AT_START below is converted the same way.
                strSQL.AppendLine(" CASE");
                strSQL.AppendLine(" WHEN RM_Active_YN = 'Y'");
                strSQL.AppendLine(" THEN 'YES'");
                strSQL.AppendLine(" WHEN RM_Active_YN = 'N'");
                strSQL.AppendLine(" THEN 'NO'");
                strSQL.AppendLine(" ELSE 'NO'");
                strSQL.AppendLine(" END AS Active_YN,");
                strSQL.AppendLine(" RM_Entity_ID,");
                strSQL.AppendLine(" CASE");
                strSQL.AppendLine(" WHEN RM_ODD_AT_START = 'Y'");
                strSQL.AppendLine(" THEN 'YES'");
                strSQL.AppendLine(" WHEN RM_ODD_AT_START = 'N'");
                strSQL.AppendLine(" THEN 'NO'");
                strSQL.AppendLine(" ELSE 'NO'");
                strSQL.AppendLine(" END AS ODD_AT_START,");
                strSQL.AppendLine(" RM_Created_At,");
                strSQL.AppendLine(" RM_Created_By, ");
                strSQL.AppendLine(" RM_Updated_At,RM_Asset,");
                strSQL.AppendLine(" RM_Updated_By,");
                // Comes from the grouped subquery below. A rule with no active schedules has no
                // match there, so its Total_Schedules is NULL rather than 0.
                strSQL.AppendLine(" Total_Schedules , ");
                strSQL.AppendLine(" RM_Payment_Type,");
                strSQL.AppendLine(" RM_Formula,");
                strSQL.AppendLine(" RM_OTHERWISE_TEXT, ");
                strSQL.AppendLine(" RM_Misc1, ");
                strSQL.AppendLine(" GAM.GAM_ID,  ");
                strSQL.AppendLine(" GAM.GAM_AMOUNT_CODE, ");
                strSQL.AppendLine(" RM_Pointer, ");
                strSQL.AppendLine(" RM_RULE_BATCH,  ");
                strSQL.AppendLine(" RM.RM_Frequency_Source ,");
                strSQL.AppendLine(" RM.Token_InsertYN ,");
                strSQL.AppendLine(" RM.User_Facing_event ,");
                strSQL.AppendLine(" RM.RM_Misc2,");
                // RMACTIONCODENAME is always returned as an empty string from this query.
                strSQL.AppendLine(" '' As RMACTIONCODENAME");
                strSQL.AppendLine(" ,RM_FixingCurrency ,RM_SettlementCurrency ,RM_IntermediateCurrency ,RM_ResetLag ,RM_ScheduleConfig ,RM_DayBasis ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM " + DB_Com_Methods.WNLC());
                // The outer join keeps rules whose RM_Misc1 matches no GL amount code; their GAM
                // columns come back NULL.
                strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..GL_Amount_Master GAM" + DB_Com_Methods.WNLC() + "on GAM.GAM_AMOUNT_CODE = RM.RM_Misc1");
                strSQL.AppendLine(" LEFT Outer Join ( ");
                // Only schedules with RS_Active_YN = 'Y' are counted. For example, a rule with
                // three schedules, one of them inactive, gets Total_Schedules 2.
                strSQL.AppendLine(" SELECT Count(*) Total_Schedules");
                strSQL.AppendLine(" ,Rs_RM_ID");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule" + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE RS_Active_YN = 'Y'");
                strSQL.AppendLine(" GROUP BY Rs_RM_ID");
                strSQL.AppendLine(" ) RS ON RM.RM_ID = RS.RS_RM_ID");
                // RM_ID is converted to nvarchar so it can be compared with the text column
                // UA_Link_ID. Only attributes of the same note whose action type is 'RULE' (in any
                // case) are joined. A rule with several such attributes appears once per
                // attribute.
                strSQL.AppendLine(" LEFT Outer Join " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes " + DB_Com_Methods.WNLC() + " ON CONVERT (nvarchar, RM.RM_ID) = UA_Link_ID ");
                strSQL.AppendLine(" AND RM.RM_Note_Master_ID = UA_Note_Master_Id");
                strSQL.AppendLine(" AND Upper(UA_Action_Type) = 'RULE' ");
                strSQL.AppendLine(" WHERE ");
                // When templateChecked is set, a template filter is added ahead of the product
                // filter; otherwise the product id alone limits the rules. The integer product id
                // is concatenated as a bare number.
                if (templateChecked)
                {
                    strSQL.AppendLine("  RM.RM_Template_ID = '" + Core_String.gFixSQLString(I_Template_ID.ToString()) + "'");
                    strSQL.AppendLine(" AND RM.RM_Note_Master_ID =" + I_Product_ID.ToString() + "");
                }
                else
                {
                    strSQL.AppendLine("  RM.RM_Note_Master_ID =" + I_Product_ID.ToString() + "");

                }
                // A batch filter is added only when a batch name is given. The value passes
                // through gFixSQLString and is placed between quotes.
                if (!string.IsNullOrEmpty(batch))
                {
                    strSQL.AppendLine(" And RM_Rule_batch = '" + Core_String.gFixSQLString(batch.ToString()) + "'");
                }
                // deactiveflg true includes inactive rules. deactiveflg false limits the grid to
                // rules with RM_Active_YN = 'Y'.
                if (!deactiveflg)
                {
                    strSQL.AppendLine(" And RM_Active_YN = 'Y'");
                }
                strSQL.AppendLine(" ORDER BY RM.RM_ID");
                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Looks up the template of one tranche product. It applies the same template and flag
        /// filters as DB_Get_Temp_Prod, but is pinned to a single Note_Master_ID through a
        /// parameter instead of a name search.
        /// </summary>
        public DataTable DB_Get_Temp_Code(int I_NoteMaster, string strTRNAutoActivateProduct)
        {
            try
            {
                IDbDataParameter[] INPParam = new IDbDataParameter[1];
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" SELECT TM.Template_ID,");
                strSQL.AppendLine(" TM.Template_Code,");
                strSQL.AppendLine(" NM.Note_Master_ID,");
                strSQL.AppendLine(" NM.Product_Name");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM " + DB_Com_Methods.WNLC() + ",");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..SysObjects SO " + DB_Com_Methods.WNLC() + ",");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM " + DB_Com_Methods.WNLC() + "");
                strSQL.AppendLine(" WHERE UPPER(TM.Template_Code) = UPPER(SO.Name)");
                strSQL.AppendLine(" AND UPPER(SO.xType) = 'U'");
                strSQL.AppendLine(" AND upper(NM.Tranche_YN_Flag) ='Y' ");
                if (strTRNAutoActivateProduct.ToUpper().Trim() == "Y" || strTRNAutoActivateProduct.ToUpper().Trim() == "YES")
                {
                    strSQL.AppendLine(" AND upper(NM.Active_YN_Flag) = 'Y' ");
                    strSQL.AppendLine(" AND upper(NM.Verify_YN_Flag) = 'Y' ");
                }
                strSQL.AppendLine(" AND TM.Template_ID = NM.Template_ID");
                strSQL.AppendLine(" AND NM.Note_Master_ID = @I_NoteMaster ");
                strSQL.AppendLine(" Order by NM.Product_Name ASC");
                // The integer note id is converted to text and bound as a DbType.String parameter.
                INPParam[0] = Con.GetINParameter("@I_NoteMaster", I_NoteMaster.ToString(), DbType.String);
                return Con.GetDataTable(strSQL.ToString(), INPParam);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Lists UDF field names, sorted. The value passed as strTemplate_Code is compared with
        /// UA_Note_Master_ID after that column is converted to nvarchar.
        /// </summary>
        public DataTable DB_Get_UDF_Products_Field_Names(string strTemplate_Code)
        {
            try
            {
                IDbDataParameter[] INPParam = new IDbDataParameter[1];
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" SELECT UA_Field_Name");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes " + DB_Com_Methods.WNLC());
                // An empty value drops the filter and returns the field names of all attributes. A
                // null value fails at ToString below and surfaces as a FaultException.
                if (!string.IsNullOrEmpty(strTemplate_Code))
                {
                    strSQL.AppendLine(" WHERE  convert(NVARCHAR, UA_Note_Master_ID) = @strTemplate_Code");
                }
                strSQL.AppendLine(" Order by UA_Field_Name ");
                INPParam[0] = Con.GetINParameter("@strTemplate_Code", strTemplate_Code.ToString(), DbType.String);
                return Con.GetDataTable(strSQL.ToString(), INPParam);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the long name and payment flag of active tranche events whose long name equals
        /// the given text, ordered by TEM_Id. An unmatched name gives an empty table. A null name
        /// fails at ToString and comes back as a FaultException.
        /// </summary>
        public DataTable DB_Get_Action_Code_TEM(string I_Action_Longname)
        {
            try
            {
                IDbDataParameter[] INPParam = new IDbDataParameter[1];
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" SELECT TEM_LONGNAME,");
                strSQL.AppendLine(" TEM_Payment_YN ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Tranche_Event_Master " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE TEM_Active_YN ='Y' AND TEM_LongName=@I_Action_Longname order by TEM_Id");
                INPParam[0] = Con.GetINParameter("@I_Action_Longname", I_Action_Longname.ToString(), DbType.String);
                return Con.GetDataTable(strSQL.ToString(), INPParam);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Wraps a name in square brackets as a SQL Server identifier and doubles any closing
        /// bracket inside it, so 'Rule]X' becomes '[Rule]]X]' and null becomes '[]'. The whole text
        /// becomes a single identifier, so a dotted name is read as one table name, not as database
        /// and table parts.
        /// </summary>
        private static string QuoteSqlIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Tells whether a matching row exists in a caller-chosen table. Table and column names are
        /// inserted as bracketed identifiers, and the compared values are bound as parameters. Only
        /// rows with no RM_Entity_ID and RM_Active_YN = 'Y' count.
        /// </summary>
        public bool DB_IsValueExist_InRule_Master(DC_IsValueExist_Parm I_IsValueExist)
        {
            DataTable Dtb_Temp = null;

            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // A non-blank MODE gives the plain three-column match. A blank MODE adds a fourth
                // condition that the fourth column differs from I_STRFIELDVALUE4; for example,
                // rows whose RM_ID is '12' are skipped when that value is '12'. A null MODE fails
                // at Trim and is reported as a FaultException.
                if (I_IsValueExist.MODE.Trim().Length > 0)
                {
                    strSQL.AppendLine(" SELECT " + QuoteSqlIdentifier(I_IsValueExist.I_STRFIELDNAME));
                    strSQL.AppendLine(" FROM   " + QuoteSqlIdentifier(I_IsValueExist.I_STRTABLENAME));
                    strSQL.AppendLine(" WHERE  " + QuoteSqlIdentifier(I_IsValueExist.I_STRFIELDNAME));
                    strSQL.AppendLine(" =     @I_STRFIELDVALUE");
                    strSQL.AppendLine(" AND    " + QuoteSqlIdentifier(I_IsValueExist.I_STRFIELDNAME2));
                    strSQL.AppendLine(" =      @I_STRFIELDVALUE2");
                    strSQL.AppendLine(" AND    " + QuoteSqlIdentifier(I_IsValueExist.I_STRFIELDNAME3));
                    strSQL.AppendLine(" =      @I_STRFIELDVALUE3");
                    // The RM_Entity_ID and RM_Active_YN conditions are fixed text, so whatever
                    // table is chosen must have both columns.
                    strSQL.AppendLine(" AND RM_Entity_ID is null");
                    strSQL.AppendLine(" AND RM_Active_YN ='Y'");
                }
                else
                {
                    strSQL.AppendLine(" SELECT " + QuoteSqlIdentifier(I_IsValueExist.I_STRFIELDNAME));
                    strSQL.AppendLine(" FROM   " + QuoteSqlIdentifier(I_IsValueExist.I_STRTABLENAME));
                    strSQL.AppendLine(" WHERE  " + QuoteSqlIdentifier(I_IsValueExist.I_STRFIELDNAME));
                    strSQL.AppendLine(" =      @I_STRFIELDVALUE");
                    strSQL.AppendLine(" AND    " + QuoteSqlIdentifier(I_IsValueExist.I_STRFIELDNAME2));
                    strSQL.AppendLine(" =      @I_STRFIELDVALUE2");
                    strSQL.AppendLine(" AND    " + QuoteSqlIdentifier(I_IsValueExist.I_STRFIELDNAME3));
                    strSQL.AppendLine(" =      @I_STRFIELDVALUE3");
                    strSQL.AppendLine(" AND    " + QuoteSqlIdentifier(I_IsValueExist.I_STRFIELDNAME4));
                    strSQL.AppendLine(" <>     @I_STRFIELDVALUE4");
                    strSQL.AppendLine(" AND RM_Entity_ID is null");
                    strSQL.AppendLine(" AND RM_Active_YN ='Y'");
                }
                // All four parameters are bound in both branches. The three-column query simply
                // never references @I_STRFIELDVALUE4.
                IDbDataParameter[] oDbDataParameter = new IDbDataParameter[4];
                // Only the first value is trimmed and upper-cased, so ' abc ' is searched as
                // 'ABC'. The other values go in as given, with null turned into an empty string. A
                // null first value fails at Trim.
                oDbDataParameter[0] = Con.GetINParameter("@I_STRFIELDVALUE", I_IsValueExist.I_STRFIELDVALUE.Trim().ToUpper(), System.Data.DbType.String);
                oDbDataParameter[1] = Con.GetINParameter("@I_STRFIELDVALUE2", I_IsValueExist.I_STRFIELDVALUE2 ?? "", System.Data.DbType.String);
                oDbDataParameter[2] = Con.GetINParameter("@I_STRFIELDVALUE3", I_IsValueExist.I_STRFIELDVALUE3 ?? "", System.Data.DbType.String);
                oDbDataParameter[3] = Con.GetINParameter("@I_STRFIELDVALUE4", I_IsValueExist.I_STRFIELDVALUE4 ?? "", System.Data.DbType.String);
                Dtb_Temp = Con.GetDataTable(strSQL.ToString(), oDbDataParameter);

                // Any returned row means the value exists. A null table or zero rows gives false.
                if (Dtb_Temp != null && Dtb_Temp.Rows.Count > 0)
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
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
                Dtb_Temp = null;
            }
        }

        /// <summary>
        /// Saves a batch of rule rows. Rows are updated when strUpdateInsertMode is 'U' and
        /// inserted otherwise, and then each row's UDF_Attributes link is refreshed. Values are
        /// concatenated into the SQL text, with string values passed through gFixSQLString. Commit
        /// or rollback follows the final RetVal.
        /// </summary>
        public bool DB_save_RM_Master_data(
           DC_Save_Data I_Save_Data,
          DC_Save_RM_Master_data[] I_Udt_RM_Master_Details)
        {
            bool RetVal = false;
            string strdeal_Rule = "";
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Rows are handled in array order. Each statement reassigns RetVal, so the value
                // left after the last row decides between commit and rollback.
                for (int cnt = 0; cnt <= I_Udt_RM_Master_Details.Length - 1; cnt++)
                {
                    // The mode comparison is case-sensitive, so any value other than exactly 'U'
                    // takes the insert branch.
                    if (I_Save_Data.strUpdateInsertMode == "U")
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine(" UPDATE ");
                        strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master" + DB_Com_Methods.WRLC());
                        strSQL.AppendLine(" SET");
                        // Sequence number, note id, pre-days and RM_ID are concatenated without
                        // quotes, so they must hold numeric text.
                        strSQL.AppendLine("  RM_Seq_No = " + I_Udt_RM_Master_Details[cnt].STRRM_SEQ_NO);
                        strSQL.AppendLine(  ", RM_Note_Master_ID = " + I_Udt_RM_Master_Details[cnt].STRRM_NOTE_MASTER_ID);
                        strSQL.AppendLine(  ", RM_Description = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_DESCRIPTION) + "'");
                        // Payment type, asset and formula are written only in the new rule-engine
                        // flow, meaning 'Y' or 'YES' after trimming, in any case. Otherwise those
                        // columns keep their stored values.
                        if (I_Save_Data.strNewRuleEngineFlow_YN.Trim().ToUpper() == "YES" || I_Save_Data.strNewRuleEngineFlow_YN.Trim().ToUpper() == "Y")
                        {
                            strSQL.AppendLine(  ", RM_Payment_Type =  '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_PAYMENT_TYPE) + "'   ");
                            strSQL.AppendLine(  ", RM_Asset = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_ASSET) + "'");
                            strSQL.AppendLine(  ", RM_Formula = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_FORMULA) + "'");
                        }
                        strSQL.AppendLine(", RM_Otherwise_Text = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_OTHERWISE_TEXT) + "'");
                        strSQL.AppendLine(", RM_Frequency = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_FREQUENCY) + "'");
                        // An empty date string stores NULL. Any other text is formatted by
                        // Core_Date.PelroRioDate before being quoted. The end date below follows
                        // the same rule.
                        if (I_Udt_RM_Master_Details[cnt].STRRM_START_DATE == "")
                        {
                            strSQL.AppendLine(", RM_Start_Date = NULL");
                        }
                        else
                        {
                            strSQL.AppendLine(  ", RM_Start_Date = '" + Core_Date.PelroRioDate(I_Udt_RM_Master_Details[cnt].STRRM_START_DATE) + "'");
                        }
                        if (I_Udt_RM_Master_Details[cnt].STRRM_END_DATE == "")
                        {
                            strSQL.AppendLine(  ", RM_End_Date = NULL");
                        }
                        else
                        {
                            strSQL.AppendLine(  ", RM_End_Date = '" + Core_Date.PelroRioDate(I_Udt_RM_Master_Details[cnt].STRRM_END_DATE) + "'");
                        }
                        strSQL.AppendLine(  ", RM_Pre_Days = " + I_Udt_RM_Master_Details[cnt].STRRM_PRE_DAYS);
                        strSQL.AppendLine(  ", RM_Rule_Level = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_RULE_LEVEL) + "'");
                        // A payment flag of 'Y' (trimmed, any case) is stored as the word
                        // 'Payment', and anything else as 'NA'. For example, ' y ' gives 'Payment'
                        // and 'N' gives 'NA'. DB_Get_Rule_Entry returns this stored text as
                        // RM_Payment_YN.
                        if (I_Udt_RM_Master_Details[cnt].STRRM_PAYMENT_YN.Trim().ToUpper() == "Y")
                        {
                            strSQL.AppendLine(  ", RM_Payment_YN = 'Payment'");
                        }
                        else
                        {
                            strSQL.AppendLine(  ", RM_Payment_YN = 'NA'");
                        }
                        strSQL.AppendLine(", RM_Action_Class  ='" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_ACTION_CODE_NAME) + "'");
                        strSQL.AppendLine(  ", RM_Active_YN = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_ACTIVE_YN) + "'");
                        strSQL.AppendLine(  ", RM_ODD_AT_START = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_ODD_AT_START) + "'");
                        // The update time comes from the database server clock through getdate(),
                        // and the updater is the caller's UserID.
                        strSQL.AppendLine(  ", RM_Updated_At = getdate() ");
                        strSQL.AppendLine(  ", RM_Updated_By = '" + Core_String.gFixSQLString(I_Save_Data.UserID) + "'");
                        strSQL.AppendLine(  ", RM_Misc1 = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRGL_AMOUNT_CODE) + "'");
                        strSQL.AppendLine(  ", RM_Pointer = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRPOINTER) + "'");
                        strSQL.AppendLine(  ", RM_Rule_Batch = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRMRULEBATCH) + "'");
                        strSQL.AppendLine(  ", RM_Frequency_Source = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STR_FREQUENCYSOURCE) + "'");
                        strSQL.AppendLine(  ", Token_InsertYN = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRTOKEN_YN) + "'");
                        strSQL.AppendLine(  ", User_Facing_event  = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].USERFACING_EVENT) + "'");
                        strSQL.AppendLine(  ", RM_Misc2 = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].USERFACING_SEQUENCE) + "'");
                        strSQL.AppendLine(  ", RM_FixingCurrency = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].RM_FixingCurrency) + "'");
                        strSQL.AppendLine(  ", RM_SettlementCurrency = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].RM_SettlementCurrency) + "'");
                        strSQL.AppendLine(  ", RM_IntermediateCurrency = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].RM_IntermediateCurrency) + "'");
                        // RM_ResetLag is converted with ToString and quoted directly, without
                        // going through gFixSQLString.
                        strSQL.AppendLine(  ", RM_ResetLag = '" + I_Udt_RM_Master_Details[cnt].RM_ResetLag.ToString() + "'");
                        strSQL.AppendLine(  ", RM_ScheduleConfig = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].RM_ScheduleConfig) + "'");
                        strSQL.AppendLine(  ", RM_DayBasis = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].RM_DayBasis) + "'");
                        // The update targets exactly one rule, identified by its RM_ID.
                        strSQL.AppendLine(  "  WHERE RM_ID = " + I_Udt_RM_Master_Details[cnt].STRRM_ID);
                        // Success here only sets RetVal. The UDF attribute refresh further down
                        // runs when RetVal is true.
                        if (Con.ExecuteSQL(strSQL.ToString()))
                        {
                            RetVal = true;
                        }
                        else
                        {
                            RetVal = false;
                        }
                    }
                    else
                    {
                        // On the insert path the column list and the values list are built in
                        // parallel. A column added or removed in one list must be mirrored at the
                        // same position in the other, including inside the new-flow branches.
                        strSQL = new StringBuilder();
                        strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master " + DB_Com_Methods.WRLC() + "(");
                        strSQL.AppendLine(" RM_Note_Master_ID,  ");
                        strSQL.AppendLine(" RM_Template_ID, ");
                        strSQL.AppendLine(" RM_Seq_No, ");
                        strSQL.AppendLine(" RM_Description,");
                        strSQL.AppendLine(" RM_Rule_Level,");
                        strSQL.AppendLine(" RM_Otherwise_Text, ");
                        // Uses the same new-flow test as the update path, and the values list
                        // repeats the test so the three extra values line up with these columns.
                        if (I_Save_Data.strNewRuleEngineFlow_YN.Trim().ToUpper() == "YES" || I_Save_Data.strNewRuleEngineFlow_YN.Trim().ToUpper() == "Y")
                        {
                            strSQL.AppendLine(" RM_Payment_Type ,");
                            strSQL.AppendLine(" RM_Asset,");
                            strSQL.AppendLine(" RM_Formula, ");
                        }
                        strSQL.AppendLine(" RM_FREQUENCY,");
                        strSQL.AppendLine(" RM_START_DATE,  ");
                        strSQL.AppendLine(" RM_END_DATE, ");
                        strSQL.AppendLine(" RM_PRE_DAYS, ");
                        strSQL.AppendLine(" RM_PAYMENT_YN, ");
                        strSQL.AppendLine(" RM_Action_Class, ");
                        strSQL.AppendLine(" RM_ACTIVE_YN, ");
                        strSQL.AppendLine(" RM_ODD_AT_START,");
                        strSQL.AppendLine(" RM_Created_At, ");
                        strSQL.AppendLine(" RM_Created_By, ");
                        strSQL.AppendLine(" RM_Updated_At, ");
                        strSQL.AppendLine(" RM_Updated_By , ");
                        strSQL.AppendLine(" RM_Misc1 , ");
                        strSQL.AppendLine(" RM_Pointer, ");
                        strSQL.AppendLine(" RM_RULE_BATCH, ");
                        strSQL.AppendLine(" RM_Frequency_Source ,");
                        strSQL.AppendLine(" Token_InsertYN, ");
                        strSQL.AppendLine(" User_Facing_event ,");
                        strSQL.AppendLine(" RM_Misc2 ,");
                        strSQL.AppendLine(" RM_FixingCurrency ,");
                        strSQL.AppendLine(" RM_SettlementCurrency ,");
                        strSQL.AppendLine(" RM_IntermediateCurrency ,");
                        strSQL.AppendLine(" RM_ResetLag ,");
                        strSQL.AppendLine(" RM_ScheduleConfig ,");
                        strSQL.AppendLine(" RM_DayBasis ");
                        strSQL.AppendLine(" ) Values");
                        strSQL.AppendLine(" (");
                        strSQL.AppendLine(" " + I_Udt_RM_Master_Details[cnt].STRRM_NOTE_MASTER_ID + "");
                        strSQL.AppendLine(" , " + I_Udt_RM_Master_Details[cnt].STRRM_TEMPLATE_ID + "");
                        strSQL.AppendLine(" , '" + I_Udt_RM_Master_Details[cnt].STRRM_SEQ_NO + "'");
                        strSQL.AppendLine(" , '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_DESCRIPTION) + "'");
                        strSQL.AppendLine(" , '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_RULE_LEVEL) + "'");
                        strSQL.AppendLine(" , '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_OTHERWISE_TEXT) + "'");
                        if (I_Save_Data.strNewRuleEngineFlow_YN.Trim().ToUpper() == "YES" || I_Save_Data.strNewRuleEngineFlow_YN.Trim().ToUpper() == "Y")
                        {
                            strSQL.AppendLine(",'''" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_PAYMENT_TYPE) + "'''");
                            strSQL.AppendLine(", '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_ASSET) + "'");
                            strSQL.AppendLine(", '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_FORMULA) + "'");
                        }
                        strSQL.AppendLine(" , '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_FREQUENCY) + "'");
                        // Insert dates are quoted as given, without the PelroRioDate formatting
                        // that the update path applies. Empty text stores NULL.
                        if (I_Udt_RM_Master_Details[cnt].STRRM_START_DATE != "")
                        {
                            strSQL.AppendLine(" , '" + I_Udt_RM_Master_Details[cnt].STRRM_START_DATE + "'");
                        }
                        else
                        {
                            strSQL.AppendLine(" , NULL");
                        }
                        if (I_Udt_RM_Master_Details[cnt].STRRM_END_DATE != "")
                        {
                            strSQL.AppendLine(" , '" + I_Udt_RM_Master_Details[cnt].STRRM_END_DATE + "'");
                        }
                        else
                        {
                            strSQL.AppendLine(" , NULL");
                        }
                        strSQL.AppendLine(" , " + I_Udt_RM_Master_Details[cnt].STRRM_PRE_DAYS);
                        if (I_Udt_RM_Master_Details[cnt].STRRM_PAYMENT_YN.Trim().ToUpper() == "Y")
                        {
                            strSQL.AppendLine(",  'Payment'");
                        }
                        else
                        {
                            strSQL.AppendLine(",  'NA'");
                        }
                        strSQL.AppendLine(", '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_ACTION_CODE_NAME) + "'");
                        strSQL.AppendLine(", '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_ACTIVE_YN) + "'");
                        strSQL.AppendLine(" , '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_ODD_AT_START) + "'");
                        // Creation time and creator come from the row. For a new rule,
                        // RM_Updated_At is stored as NULL and RM_Updated_By as an empty string.
                        strSQL.AppendLine(" , '" + I_Udt_RM_Master_Details[cnt].STRRM_CREATED_AT + "'");
                        strSQL.AppendLine(" , '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_CREATED_BY) + "'");
                        strSQL.AppendLine(" , NULL");
                        strSQL.AppendLine(" , ''");
                        strSQL.AppendLine(" , '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRGL_AMOUNT_CODE) + "'");
                        strSQL.AppendLine(" , '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRPOINTER) + "'");
                        strSQL.AppendLine(",'" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRMRULEBATCH) + "'");
                        strSQL.AppendLine(", '"+ Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STR_FREQUENCYSOURCE) + "'");
                        strSQL.AppendLine(",'"+Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRTOKEN_YN)+"'");
                        strSQL.AppendLine(", '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].USERFACING_EVENT) + "'");
                        strSQL.AppendLine(", '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].USERFACING_SEQUENCE) + "'");
                        strSQL.AppendLine(", '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].RM_FixingCurrency) + "'");
                        strSQL.AppendLine(", '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].RM_SettlementCurrency) + "'");
                        strSQL.AppendLine(", '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].RM_IntermediateCurrency) + "'");
                        strSQL.AppendLine(", '" + I_Udt_RM_Master_Details[cnt].RM_ResetLag.ToString() + "'");
                        strSQL.AppendLine(", '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].RM_ScheduleConfig) + "'");
                        strSQL.AppendLine(", '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].RM_DayBasis) + "'");
                        strSQL.AppendLine(")");
                        if (Con.ExecuteSQL(strSQL.ToString()))
                        {
                            RetVal = true;
                            // After a successful insert the new RM_ID is read back. 'DEAL' rules
                            // (trimmed, any case) also get a Deal_Extension_Master row. Other
                            // rules get the id written into the input array.
                            if (I_Udt_RM_Master_Details[cnt].STRRM_RULE_LEVEL.Trim().ToUpper() == "DEAL")
                            {
                                strSQL = new StringBuilder();
                                strSQL.AppendLine(" SELECT RM_ID ");
                                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master " + DB_Com_Methods.WNLC());
                                strSQL.AppendLine(" WHERE");
                                // The lookup compares RM_Template_ID with
                                // I_Save_Data.I_Product_ID, together with the row's rule level,
                                // sequence number and note id. When several rows match, the loop
                                // keeps the last one read. When none match, strdeal_Rule keeps its
                                // earlier value.
                                strSQL.AppendLine(" RM_Template_ID = " + I_Save_Data.I_Product_ID.ToString() + "");
                                strSQL.AppendLine(" AND RM_Rule_Level = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_RULE_LEVEL) + "'");
                                strSQL.AppendLine(" AND RM_Seq_No = " + I_Udt_RM_Master_Details[cnt].STRRM_SEQ_NO);
                                strSQL.AppendLine(" AND RM_Note_Master_ID = '" + I_Udt_RM_Master_Details[cnt].STRRM_NOTE_MASTER_ID + "'");
                                DataTable dt = Con.GetDataTable(strSQL.ToString());
                                foreach (DataRow dr in dt.Rows)
                                {
                                    strdeal_Rule = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dr, "RM_ID");
                                }

                                strSQL = new StringBuilder();
                                strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Deal_Extension_Master " + DB_Com_Methods.WRLC() + "(");
                                // DEM_Id is listed only when the column is not an identity.
                                // IsIdentitySet is asked again for the values list so that both
                                // lists stay aligned.
                                if (!Con.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Deal_Extension_Master", "DEM_Id"))
                                {
                                    strSQL.AppendLine(" DEM_Id,");
                                }
                                strSQL.AppendLine("  DEM_Deal_Family,      ");
                                strSQL.AppendLine("  DEM_Deal_Sub_Family,");
                                strSQL.AppendLine("  DEM_Record_Id,");
                                strSQL.AppendLine("  DEM_Action_Type,");
                                strSQL.AppendLine("  DEM_Field_Name,");
                                strSQL.AppendLine("  DEM_Link_Id,");
                                strSQL.AppendLine("  DEM_Created_By,");
                                strSQL.AppendLine("  DEM_Created_At");
                                strSQL.AppendLine(" ) Values");
                                strSQL.AppendLine(" (");
                                if (!Con.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Deal_Extension_Master", "DEM_Id"))
                                {
                                    // For a non-identity DEM_Id, the value comes from
                                    // DB_Com_Methods.GetNextValue on the same accessor.
                                    strSQL.AppendLine("" + DB_Com_Methods.GetNextValue(Con, "Deal_Extension_Master", "DEM_Id") + ",");
                                }
                                // The family is fixed as 'ELN', the sub-family as 'UDF' and the
                                // action type as 'RULE'. The field name is 'OP_RULE_' followed by
                                // the rule id, and the link id is the bare id. For example, RM_ID
                                // 4711 gives 'OP_RULE_4711' and '4711'.
                                strSQL.AppendLine("  'ELN'");
                                strSQL.AppendLine(" , 'UDF'");
                                strSQL.AppendLine(" , '" + I_Udt_RM_Master_Details[cnt].STRRM_TEMPLATE_ID + "'");
                                strSQL.AppendLine(" , 'RULE'");
                                strSQL.AppendLine(" , 'OP_RULE_" + strdeal_Rule + "'");
                                strSQL.AppendLine(" , '" + strdeal_Rule + "'");
                                strSQL.AppendLine(" , '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_CREATED_BY) + "'");
                                strSQL.AppendLine(" , '" + I_Udt_RM_Master_Details[cnt].STRRM_CREATED_AT + "'");
                                strSQL.AppendLine(")");
                                // The result of the extension insert replaces RetVal.
                                if (Con.ExecuteSQL(strSQL.ToString()))
                                {
                                    RetVal = true;
                                }
                                else
                                {
                                    RetVal = false;
                                }
                            }
                            else
                            {
                                strSQL = new StringBuilder();
                                strSQL.AppendLine(" SELECT RM_ID ");
                                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master " + DB_Com_Methods.WNLC());
                                strSQL.AppendLine(" WHERE");
                                strSQL.AppendLine(" RM_Template_ID = " + I_Save_Data.I_Product_ID.ToString() + "");
                                strSQL.AppendLine(" AND RM_Rule_Level = '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_RULE_LEVEL) + "'");
                                strSQL.AppendLine(" AND RM_Seq_No = " + I_Udt_RM_Master_Details[cnt].STRRM_SEQ_NO);
                                strSQL.AppendLine(" AND RM_Note_Master_ID = '" + I_Udt_RM_Master_Details[cnt].STRRM_NOTE_MASTER_ID + "'");
                                DataTable dt = Con.GetDataTable(strSQL.ToString());
                                foreach (DataRow dr in dt.Rows)
                                {
                                    strdeal_Rule = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dr, "RM_ID");
                                }
                                // Writing STRRM_ID into the array lets the UDF refresh below use
                                // the new id, and the array passed in keeps that id after the
                                // call. The DEAL branch does not write the id back.
                                I_Udt_RM_Master_Details[cnt].STRRM_ID = strdeal_Rule;
                                RetVal = true;
                            }
                        }
                        else
                        {
                            RetVal = false;
                        }
                    }
                    // The UDF refresh runs only when the previous statement for this row left
                    // RetVal true.
                    if (RetVal)
                    {
                        // Attributes already linked to this rule id are deleted first, so saving
                        // replaces the link instead of adding another. The delete matches on
                        // UA_Link_ID alone, whatever the action type or note. With no STRRM_ID
                        // nothing is deleted.
                        if (!string.IsNullOrEmpty(I_Udt_RM_Master_Details[cnt].STRRM_ID))
                        {
                            strSQL = new StringBuilder();
                            strSQL.AppendLine(" DELETE FROM ");
                            strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes" + DB_Com_Methods.WRLC() + "");
                            strSQL.AppendLine(" WHERE UA_Link_ID = '" + I_Udt_RM_Master_Details[cnt].STRRM_ID + "' ");
                            if (Con.ExecuteSQL(strSQL.ToString()))
                            {
                                RetVal = true;
                            }
                            else
                            {
                                RetVal = false;
                            }
                        }
                        // A new attribute is written only when STRRM_TARGET holds non-blank text.
                        // With a blank target, the rule is left with no linked field after the
                        // delete above.
                        if (!string.IsNullOrEmpty(I_Udt_RM_Master_Details[cnt].STRRM_TARGET)
                            && I_Udt_RM_Master_Details[cnt].STRRM_TARGET.Trim().Length > 0)
                        {
                            strSQL = new StringBuilder();
                            strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes" + DB_Com_Methods.WRLC() + "(");
                            strSQL.AppendLine(" UA_Id,");
                            strSQL.AppendLine(" UA_Template_ID,");
                            strSQL.AppendLine(" UA_Note_Master_ID,");
                            strSQL.AppendLine(" UA_Action_Type, ");
                            strSQL.AppendLine(" UA_Field_Name,");
                            strSQL.AppendLine(" UA_Link_ID,");
                            strSQL.AppendLine(" UA_Created_By,   ");
                            strSQL.AppendLine(" UA_Created_At,   ");
                            strSQL.AppendLine(" UA_Updated_By,   ");
                            strSQL.AppendLine(" UA_Updated_At  ");
                            strSQL.AppendLine(" ) Values");
                            strSQL.AppendLine(" (");
                            // UA_Id comes from DB_Com_Methods.GetNextValue for UDF_Attributes. The
                            // action type is stored as 'Rule', which DB_Get_Rule_Entry matches
                            // after upper-casing it to 'RULE'.
                            strSQL.AppendLine("" + DB_Com_Methods.GetNextValue(Con, "UDF_Attributes", "UA_Id") + "");
                            strSQL.AppendLine(", " + I_Udt_RM_Master_Details[cnt].STRRM_TEMPLATE_ID + "");
                            strSQL.AppendLine(", '" + I_Udt_RM_Master_Details[cnt].STRRM_NOTE_MASTER_ID + "'");
                            strSQL.AppendLine(" , 'Rule'");
                            strSQL.AppendLine(" , '" + Core_String.gFixSQLString(I_Udt_RM_Master_Details[cnt].STRRM_TARGET) + "'");
                            // In update mode, the link is the row's own RM_ID.
                            if (I_Save_Data.strUpdateInsertMode == "U")
                            {
                                strSQL.AppendLine(" , '" + I_Udt_RM_Master_Details[cnt].STRRM_ID + "'");
                            }
                            else if (I_Save_Data.strUpdateInsertMode == "I" || I_Save_Data.strUpdateInsertMode == "EI" || I_Save_Data.strUpdateInsertMode == "EII")
                            {
                                // For modes 'I', 'EI' and 'EII', the link is one less than the
                                // next Rule_Master RM_Id reported by GetNextValue. For example, if
                                // it reports 501, the attribute is linked to '500'.
                                strSQL.AppendLine(" , '" + (DB_Com_Methods.GetNextValue(Con, "Rule_Master", "RM_Id") - 1) + "'");
                            }
                            strSQL.AppendLine(" , '" + Core_String.gFixSQLString(I_Save_Data.UserID.Trim().ToUpper()) + "'");
                            // The audit columns use the upper-cased UserID and the caller-supplied
                            // Global_Server_Date, formatted by its ToString.
                            strSQL.AppendLine(" , '" + I_Save_Data.Global_Server_Date.ToString() + "'");
                            strSQL.AppendLine(" , '" + Core_String.gFixSQLString(I_Save_Data.UserID.Trim().ToUpper()) + "'");
                            strSQL.AppendLine(" , '" + I_Save_Data.Global_Server_Date.ToString() + "'");
                            strSQL.AppendLine(")");
                            if (Con.ExecuteSQL(strSQL.ToString()))
                            {
                                RetVal = true;
                            }
                            else
                            {
                                RetVal = false;
                            }
                        }
                    }
                }
                // Commit or rollback on the accessor follows the final RetVal.
                if (RetVal)
                {
                    Con.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    Con.RollBackTransaction(true);
                }
                return RetVal;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Replaces the rules of a destination product and template with copies of the source's
        /// active rules, in one transaction. It deletes the destination's Rule_Details and
        /// Rule_Master rows, then bulk-inserts Rule_Master copies dated from the destination note.
        /// Rule_Details are then copied by matching sequence numbers, and finally the destination's
        /// UDF_Attributes are replaced.
        /// </summary>
        public bool DB_CopyAll_RM_Master_Detail_data(DC_Copy_All_Details Copy_All_Details)
        {
            bool RetVal = false;
            int nextvalue_cnt = 0;
            string strdeal_Rule = "";
            int _structCount = 0;
            int struct_cnt1 = 0;
            int _structCount1 = 0;
            int struct_cnt2 = 0;
            int A = 0;

            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Everything from the first delete onwards runs in this transaction and is
                // committed or rolled back together at the end.
                Con.BeginTransaction(OnErrorAction.RollBack);
                strSQL = new StringBuilder();
                // Details are deleted before their masters because they are found through RD_RM_ID
                // in the destination's Rule_Master rows. Deleting the masters first would leave
                // nothing to select the details by.
                strSQL.AppendLine(" DELETE ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RULE_DETAILS" + DB_Com_Methods.WRLC() + "");
                strSQL.AppendLine(" WHERE RD_RM_ID IN");
                strSQL.AppendLine(" (");
                strSQL.AppendLine(" SELECT RM_ID ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RULE_MASTER" + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE");
                strSQL.AppendLine(" RM_Note_Master_ID = " + Copy_All_Details.I_DestinationProduct_ID.ToString() + "");
                strSQL.AppendLine(" AND RM_Template_ID=" + Copy_All_Details.DestinationTemplate_ID.ToString() + "");
                strSQL.AppendLine(" )");
                if (Con.ExecuteSQL(strSQL.ToString()))
                {
                    RetVal = true;
                    strSQL = new StringBuilder();
                    strSQL.AppendLine(" SELECT RM_ID ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RULE_MASTER" + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE RM_Template_ID = " + Copy_All_Details.DestinationTemplate_ID.ToString() + "");
                    strSQL.AppendLine(" AND RM_Rule_Level = 'DEAL'");
                    strSQL.AppendLine(" AND RM_Note_Master_ID = '" + Copy_All_Details.I_DestinationProduct_ID.ToString() + "'");
                    DataTable dt2 = Con.GetDataTable(strSQL.ToString());
                    if (RetVal)
                    {
                        RetVal = true;
                        strSQL = new StringBuilder();
                        // All destination rules for this product and template are removed, active
                        // or not, so afterwards the destination holds only copied rules.
                        strSQL.AppendLine(" DELETE ");
                        strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RULE_MASTER " + DB_Com_Methods.WRLC() + "");
                        strSQL.AppendLine(" WHERE RM_Note_Master_ID =" + Copy_All_Details.I_DestinationProduct_ID.ToString() + "");
                        strSQL.AppendLine(" AND RM_Template_ID=" + Copy_All_Details.DestinationTemplate_ID.ToString() + "");
                        if (Con.ExecuteSQL(strSQL.ToString()))
                        {
                            strSQL = new StringBuilder();
                            // The highest RM_Id in the whole table before the insert is kept in
                            // strdeal_Rule as a watermark. For example, if the top id is 900 and
                            // five rules are copied, the new rows are the ids above 900.
                            strSQL.AppendLine(" SELECT TOP 1 RM_Id");
                            strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RULE_MASTER " + DB_Com_Methods.WNLC());
                            strSQL.AppendLine(" ORDER BY RM_Id DESC ");
                            DataTable dt1 = Con.GetDataTable(strSQL.ToString());
                            foreach (DataRow dr in dt1.Rows)
                            {
                                strdeal_Rule = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dr, "RM_ID");
                            }
                            RetVal = true;
                            strSQL = new StringBuilder();
                            // Source rule ids are collected into UDT_RM_Cnt using the same filter
                            // and RM_Seq_No order as the copy insert below.
                            strSQL.AppendLine(" SELECT * ");
                            strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master" + DB_Com_Methods.WNLC());
                            strSQL.AppendLine(" Where RM_Template_ID = " + Copy_All_Details.SourceTemplate_ID.ToString() + "");
                            strSQL.AppendLine(" AND RM_Note_Master_ID=" + Copy_All_Details.I_SourceProduct_ID.ToString() + "");
                            strSQL.AppendLine(" AND RM_Active_YN = 'Y'");
                            strSQL.AppendLine(" ORDER BY RM_Seq_No");
                            foreach (DataRow dr in Con.GetDataTable(strSQL.ToString()).Rows)
                            {
                                Array.Resize(ref UDT_RM_Cnt, _structCount + 1);
                                UDT_RM_Cnt[_structCount].RM_ID = DB_Com_Methods.Get_Record_Value(dr, "RM_ID");
                                UDT_RM_Cnt[_structCount].cnt = _structCount;
                                _structCount = _structCount + 1;
                            }
                            // A single INSERT ... SELECT copies all active source rules. The
                            // new-flow columns appear at matching positions in both the column
                            // list and the SELECT list.
                            strSQL = new StringBuilder();
                            strSQL.AppendLine(" INSERT INTO ");
                            strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master (");
                            strSQL.AppendLine(" RM_Note_Master_ID,");
                            strSQL.AppendLine(" RM_Template_ID,");
                            strSQL.AppendLine(" RM_Seq_No, ");
                            strSQL.AppendLine(" RM_Description,");
                            strSQL.AppendLine(" RM_Rule_Level,");
                            // Here only 'Y' (trimmed, any case) counts as the new flow; unlike the
                            // save method, 'YES' does not.
                            if (Copy_All_Details.strNewRuleEngineFlow_YN.Trim().ToUpper() == "Y")
                            {
                                strSQL.AppendLine(" RM_Payment_Type,");
                                strSQL.AppendLine(" RM_Asset,RM_Formula,");
                                strSQL.AppendLine(" RM_OTHERWISE_TEXT,");
                            }
                            else
                            {
                                strSQL.AppendLine(" RM_OTHERWISE_TEXT,");
                            }
                            strSQL.AppendLine(" RM_Frequency,");
                            strSQL.AppendLine(" RM_Start_Date,");
                            strSQL.AppendLine(" RM_End_Date,");
                            strSQL.AppendLine(" RM_Pre_Days,");
                            strSQL.AppendLine(" RM_Payment_YN,");
                            strSQL.AppendLine(" RM_Active_YN, ");
                            strSQL.AppendLine(" RM_Entity_ID,");
                            strSQL.AppendLine(" RM_ODD_AT_START,");
                            strSQL.AppendLine(" RM_Created_At,       ");
                            strSQL.AppendLine(" RM_Created_By,");
                            strSQL.AppendLine(" RM_Updated_At, ");
                            strSQL.AppendLine(" RM_Updated_By,");
                            strSQL.AppendLine(" RM_Schedule_Date_Adjustment,");
                            strSQL.AppendLine(" RM_Pre_Date_Adjustment, ");
                            strSQL.AppendLine(" RM_Holiday_Check_YN,     ");
                            strSQL.AppendLine(" RM_Holiday_Ccys,");
                            strSQL.AppendLine(" RM_Duplicate_Events_Per_Day_YN,");
                            strSQL.AppendLine(" RM_Fwd_Next_Month_YN  ");
                            strSQL.AppendLine(" ,RM_Action_Class )");
                            strSQL.AppendLine(" SELECT");
                            // REPLACE of a value by itself yields the replacement, so each copied
                            // row receives the destination ids. For example,
                            // REPLACE('12','12','34') gives '34'.
                            strSQL.AppendLine(" REPLACE(RM_Note_Master_ID,RM_Note_Master_ID,'" + Copy_All_Details.I_DestinationProduct_ID.ToString() + "') as RM_Note_Master_ID,");
                            strSQL.AppendLine(" REPLACE(RM_Template_ID,RM_Template_ID,'" + Copy_All_Details.DestinationTemplate_ID.ToString() + "')as RM_Template_ID,");
                            strSQL.AppendLine(" RM_Seq_No,");
                            strSQL.AppendLine(" RM_Description,");
                            strSQL.AppendLine(" RM_Rule_Level, ");
                            if (Copy_All_Details.strNewRuleEngineFlow_YN.Trim().ToUpper() == "Y")
                            {
                                strSQL.AppendLine("  RM_Payment_Type,");
                                strSQL.AppendLine("  RM_Asset,");
                                strSQL.AppendLine("  RM_Formula,");
                                strSQL.AppendLine("  RM_OTHERWISE_TEXT , ");
                            }
                            else
                            {
                                strSQL.AppendLine("  RM_OTHERWISE_TEXT , ");
                            }
                            strSQL.AppendLine(" RM_Frequency, ");
                            // The start date comes from the destination note: its Maturity_Date
                            // for rules whose action class is 'Maturity', and its Value_Date for
                            // all others.
                            strSQL.AppendLine(" CASE RM_Action_Class ");
                            strSQL.AppendLine(" WHEN 'Maturity' ");
                            strSQL.AppendLine(" THEN ( ");
                            strSQL.AppendLine(" SELECT Maturity_Date ");
                            strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_Master" + DB_Com_Methods.WNLC());
                            strSQL.AppendLine(" WHERE Note_Master_ID  = " + Copy_All_Details.I_DestinationProduct_ID.ToString() + "");
                            strSQL.AppendLine(" )");
                            strSQL.AppendLine(" ELSE ( ");
                            strSQL.AppendLine(" SELECT Value_Date");
                            strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_Master " + DB_Com_Methods.WNLC());
                            strSQL.AppendLine(" WHERE Note_Master_ID = " + Copy_All_Details.I_DestinationProduct_ID.ToString() + "");
                            strSQL.AppendLine(" )");
                            strSQL.AppendLine(" END RM_Start_Date");
                            // The end date is always the destination note's Maturity_Date,
                            // whatever end date the source rule had.
                            strSQL.AppendLine(" ,(");
                            strSQL.AppendLine(" SELECT Maturity_Date");
                            strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_Master " + DB_Com_Methods.WNLC());
                            strSQL.AppendLine(" WHERE Note_Master_ID = " + Copy_All_Details.I_DestinationProduct_ID.ToString() + "");
                            strSQL.AppendLine(" ) AS RM_End_Date,");
                            strSQL.AppendLine(" RM_Pre_Days,");
                            strSQL.AppendLine(" RM_Payment_YN,");
                            strSQL.AppendLine(" RM_Active_YN,");
                            strSQL.AppendLine(" RM_Entity_ID ,");
                            strSQL.AppendLine(" RM_ODD_AT_START,");
                            strSQL.AppendLine(" RM_Created_At,");
                            strSQL.AppendLine(" RM_Created_By,");
                            strSQL.AppendLine(" RM_Updated_At,");
                            strSQL.AppendLine(" RM_Updated_By,");
                            strSQL.AppendLine(" RM_Schedule_Date_Adjustment,");
                            strSQL.AppendLine(" RM_Pre_Date_Adjustment,");
                            strSQL.AppendLine(" RM_Holiday_Check_YN, ");
                            strSQL.AppendLine(" RM_Holiday_Ccys,");
                            strSQL.AppendLine(" RM_Duplicate_Events_Per_Day_YN,");
                            strSQL.AppendLine(" RM_Fwd_Next_Month_YN ");
                            strSQL.AppendLine(" ,RM_Action_Class ");
                            strSQL.AppendLine(" FROM ");
                            strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master" + DB_Com_Methods.WNLC());
                            strSQL.AppendLine(" Where RM_Template_ID = " + Copy_All_Details.SourceTemplate_ID.ToString() + "");
                            strSQL.AppendLine(" AND RM_Note_Master_ID=" + Copy_All_Details.I_SourceProduct_ID.ToString() + "");
                            strSQL.AppendLine(" AND RM_Active_YN = 'Y'");
                            strSQL.AppendLine(" ORDER BY RM_Seq_No");
                            // ExecuteSQL reports a count through nextvalue_cnt, and that count
                            // sizes the TOP clause of the id query below.
                            if (Con.ExecuteSQL(strSQL.ToString(), ref nextvalue_cnt))
                            {
                                strSQL = new StringBuilder();
                                strSQL.AppendLine(" SELECT TOP " + nextvalue_cnt.ToString() + " RM_Id");
                                strSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master" + DB_Com_Methods.WNLC());
                                // Ids above the watermark taken before the insert are read in
                                // ascending order as the new rule ids.
                                strSQL.AppendLine(" Where RM_ID > " + strdeal_Rule + "");
                                strSQL.AppendLine(" ORDER BY RM_Id  ");
                                foreach (DataRow dr in Con.GetDataTable(strSQL.ToString()).Rows)
                                {
                                    struct_cnt1 = 0;
                                    UDT_RM_Cnt[struct_cnt1].New_RM_ID = DB_Com_Methods.Get_Record_Value(dr, "RM_ID");
                                    struct_cnt1++;
                                }
                                RetVal = true;
                                // Copies each source rule's Rule_Details to the destination rule
                                // with the same RM_Seq_No. RD start and end dates are reset to the
                                // destination note's Value_Date and Maturity_Date. There is no
                                // filter on RD_Active_YN.
                                strSQL = new StringBuilder();
                                strSQL.AppendLine(" INSERT INTO ");
                                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details (");
                                strSQL.AppendLine(" RD_RM_Id,");
                                strSQL.AppendLine(" RD_Seq_No, ");
                                strSQL.AppendLine(" RD_Condition_Text, ");
                                strSQL.AppendLine(" RD_Result_Text, ");
                                strSQL.AppendLine(" RD.RD_Start_Date, ");
                                strSQL.AppendLine(" RD.RD_End_Date, ");
                                strSQL.AppendLine(" RD_Active_YN,");
                                strSQL.AppendLine(" RD_Payment_Type, ");
                                strSQL.AppendLine(" RD_Asset,RD_Formula)");
                                strSQL.AppendLine(" SELECT ");
                                strSQL.AppendLine(" RM2.RM_Id AS RD_RM_ID,");
                                strSQL.AppendLine(" RD.RD_Seq_No, ");
                                strSQL.AppendLine(" RD.RD_Condition_Text, ");
                                strSQL.AppendLine(" RD.RD_Result_Text,");
                                strSQL.AppendLine(" ( ");
                                strSQL.AppendLine(" SELECT Value_Date");
                                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_Master" + DB_Com_Methods.WNLC());
                                strSQL.AppendLine(" WHERE Note_Master_ID = " + Copy_All_Details.I_DestinationProduct_ID.ToString() + "");
                                strSQL.AppendLine(" ) AS RD_Start_Date ");
                                strSQL.AppendLine(" ,( ");
                                strSQL.AppendLine(" SELECT Maturity_Date");
                                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_Master" + DB_Com_Methods.WNLC());
                                strSQL.AppendLine(" WHERE Note_Master_ID =" + Copy_All_Details.I_DestinationProduct_ID.ToString() + "");
                                strSQL.AppendLine(" ) AS RD_End_Date,");
                                strSQL.AppendLine(" RD.RD_ACTIVE_YN,RD.RD_Asset,");
                                strSQL.AppendLine(" RD.RD_Payment_Type, ");
                                strSQL.AppendLine(" RD.RD_Formula ");
                                strSQL.AppendLine(" FROM ");
                                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM1,");
                                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM2, ");
                                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details RD ");
                                strSQL.AppendLine(" Where");
                                strSQL.AppendLine(" RM1.RM_Note_master_ID = " + Copy_All_Details.I_SourceProduct_ID.ToString() + "");
                                strSQL.AppendLine(" AND RM1.RM_Template_ID = " + Copy_All_Details.SourceTemplate_ID.ToString() + "");
                                strSQL.AppendLine(" AND RM2.RM_Note_master_ID =" + Copy_All_Details.I_DestinationProduct_ID.ToString() + "");
                                strSQL.AppendLine(" AND RM2.RM_Template_ID =" + Copy_All_Details.DestinationTemplate_ID.ToString() + "");
                                // Sequence numbers pair source rules with destination rules, so
                                // repeated RM_Seq_No values within one product and template pair
                                // rules many-to-many.
                                strSQL.AppendLine(" AND RM1.RM_Seq_No = RM2.RM_Seq_No");
                                strSQL.AppendLine(" AND RM1.RM_ID = RD.RD_RM_ID");
                                if (Con.ExecuteSQL(strSQL.ToString()))
                                {
                                    // The destination's UDF_Attributes for this template are
                                    // cleared before the source attributes are copied in.
                                    strSQL = new StringBuilder();
                                    strSQL.AppendLine(" DELETE ");
                                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Udf_Attributes " + DB_Com_Methods.WRLC() + "");
                                    strSQL.AppendLine(" Where UA_Note_Master_ID =" + Copy_All_Details.I_DestinationProduct_ID.ToString() + "");
                                    strSQL.AppendLine(" AND UA_Template_ID=" + Copy_All_Details.DestinationTemplate_ID.ToString() + "");
                                    if (Con.ExecuteSQL(strSQL.ToString()))
                                    {
                                        // Source attributes are read into UDT_UA_Link_ID_RM_ID
                                        // with the note id switched to the destination. Each link
                                        // id keeps its source value.
                                        strSQL = new StringBuilder();
                                        strSQL.AppendLine(" SELECT *   ");
                                        strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Udf_Attributes" + DB_Com_Methods.WNLC());
                                        strSQL.AppendLine(" Where UA_Note_Master_ID =" + Copy_All_Details.I_SourceProduct_ID.ToString() + "");
                                        strSQL.AppendLine(" AND UA_Template_ID=" + Copy_All_Details.SourceTemplate_ID.ToString() + "");
                                        foreach (DataRow dr in Con.GetDataTable(strSQL.ToString()).Rows)
                                        {
                                            Array.Resize(ref UDT_UA_Link_ID_RM_ID, _structCount1 + 1);
                                            UDT_UA_Link_ID_RM_ID[_structCount1].UA_Action_Type = DB_Com_Methods.Get_Record_Value(dr, "UA_Action_Type");
                                            UDT_UA_Link_ID_RM_ID[_structCount1].UA_Field_Name = DB_Com_Methods.Get_Record_Value(dr, "UA_Field_Name");
                                            UDT_UA_Link_ID_RM_ID[_structCount1].UA_ID = DB_Com_Methods.Get_Record_Value(dr, 2);
                                            UDT_UA_Link_ID_RM_ID[_structCount1].UA_Link_Id = DB_Com_Methods.Get_Record_Value(dr, "UA_Link_Id");
                                            UDT_UA_Link_ID_RM_ID[_structCount1].UA_Created_At = DB_Com_Methods.Get_Record_Value(dr, "UA_Created_By");
                                            UDT_UA_Link_ID_RM_ID[_structCount1].UA_Created_By = DB_Com_Methods.Get_Record_Value(dr, "UA_Created_By");
                                            UDT_UA_Link_ID_RM_ID[_structCount1].UA_Misc1 = DB_Com_Methods.Get_Record_Value(dr, "UA_Misc1");
                                            UDT_UA_Link_ID_RM_ID[_structCount1].UA_Misc2 = DB_Com_Methods.Get_Record_Value(dr, "UA_Misc2");
                                            UDT_UA_Link_ID_RM_ID[_structCount1].UA_Note_Master_ID = Copy_All_Details.I_DestinationProduct_ID.ToString();
                                            UDT_UA_Link_ID_RM_ID[_structCount1].UA_Template_ID = DB_Com_Methods.Get_Record_Value(dr, "UA_Template_ID");
                                            UDT_UA_Link_ID_RM_ID[_structCount1].UA_Created_At = DB_Com_Methods.Get_Record_Value(dr, "UA_Created_By");
                                            UDT_UA_Link_ID_RM_ID[_structCount1].UA_Created_By = DB_Com_Methods.Get_Record_Value(dr, "UA_Created_By");
                                            UDT_UA_Link_ID_RM_ID[_structCount1].cnt = _structCount1;
                                            _structCount1 += 1;
                                            // UA ids for the rows written are counted upward from
                                            // the value GetNextValue returns, and the counter is
                                            // incremented before use. For example, if 70 is
                                            // returned, the rows get 71, 72 and so on.
                                            struct_cnt2 = DB_Com_Methods.GetNextValue(Con, "Udf_Attributes", "UA_ID");
                                            A = 0;
                                            // Each pass appends, for every attribute collected so
                                            // far, a SELECT of literal values followed by 'Union'.
                                            // The trailing 'Union' is removed below.
                                            for (; A <= UDT_UA_Link_ID_RM_ID.Length - 1; A++)
                                            {
                                                strSQL.AppendLine(" SELECT ");
                                                struct_cnt2 = struct_cnt2 + 1;
                                                strSQL.AppendLine("" + struct_cnt2.ToString() + ",");
                                                strSQL.AppendLine(" '" + UDT_UA_Link_ID_RM_ID[A].UA_Template_ID + "',");
                                                strSQL.AppendLine(" '" + UDT_UA_Link_ID_RM_ID[A].UA_Note_Master_ID + "',");
                                                strSQL.AppendLine(" '" + UDT_UA_Link_ID_RM_ID[A].UA_Action_Type + "',");
                                                strSQL.AppendLine(" '" + UDT_UA_Link_ID_RM_ID[A].UA_Field_Name + "',");
                                                strSQL.AppendLine(" '" + UDT_UA_Link_ID_RM_ID[A].UA_Link_Id + "',");
                                                strSQL.AppendLine(" '" + Copy_All_Details.g_DB_User + "',");
                                                strSQL.AppendLine(" '" + Copy_All_Details.GlobalServerDate.ToString() + "',");
                                                strSQL.AppendLine(" '" + Copy_All_Details.g_DB_User + "',");
                                                strSQL.AppendLine(" '" + Copy_All_Details.GlobalServerDate.ToString() + "',");
                                                strSQL.AppendLine(" '" + UDT_UA_Link_ID_RM_ID[A].UA_Misc1 + "',");
                                                strSQL.AppendLine(" '" + UDT_UA_Link_ID_RM_ID[A].UA_Misc2 + "'");
                                                strSQL.AppendLine(" Union");
                                            }
                                            // Removes the last seven characters, which are 'Union'
                                            // plus the two-character line break that AppendLine
                                            // adds where Environment.NewLine is CR LF.
                                            string strInsert = strSQL.ToString().Remove(strSQL.Length - 7, 7);
                                            if (Con.ExecuteSQL(strInsert))
                                            {
                                                RetVal = true;
                                            }
                                        }
                                    }
                                    strSQL = new StringBuilder();
                                    strSQL.AppendLine(" SELECT RM_ID ");
                                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master" + DB_Com_Methods.WNLC());
                                    strSQL.AppendLine(" Where RM_Template_ID = " + Copy_All_Details.DestinationTemplate_ID.ToString() + "");
                                    strSQL.AppendLine(" AND RM_Rule_Level = 'DEAL'");
                                    strSQL.AppendLine(" AND RM_Note_Master_ID = '" + Copy_All_Details.I_DestinationProduct_ID.ToString() + "'");
                                    DataTable dt = Con.GetDataTable(strSQL.ToString());
                                }
                                else
                                {
                                    RetVal = false;
                                }
                            }
                        }
                        else
                        {
                            RetVal = false;
                        }
                    }
                    else
                    {
                        RetVal = false;
                    }
                }
                else
                {
                    RetVal = false;
                }
                // Commits when RetVal is true at this point. Any branch above that set it false
                // falls through to the rollback.
                if (RetVal)
                {
                    Con.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    Con.RollBackTransaction(true);
                }
                return RetVal;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Copies rules between two products through the stored procedure
        /// USP_ProductToProductRuleCopy, but only when the first Rule_Master row of each product
        /// carries the same RM_Template_ID; otherwise it returns false without calling the
        /// procedure. This method has no try/finally, so exceptions reach the caller unwrapped and
        /// the fields are not cleared.
        /// </summary>
        public bool DB_CopyAll_RM_Master_Detail(string ProductIdMain, string ProductIdCopy)
        {
            Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            // WITH (NOLOCK) reads without taking shared locks, so the template id can come from
            // data that is not yet committed.
            strSQL.AppendLine("select top 1 RM_Template_ID  from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master WITH (NOLOCK) where RM_Note_Master_ID ='" + Core_String.gFixSQLString(ProductIdMain) + "' ");
            string strProductIdMain = "";
            string strProductIdCopy = "";
            // Rows[0] needs the product to have at least one Rule_Master row; with none, the
            // indexing throws.
            strProductIdMain = Con.GetDataTable(strSQL.ToString()).Rows[0][0].ToString();
            strSQL = new StringBuilder();
            strSQL.AppendLine("select top 1 RM_Template_ID  from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master WITH (NOLOCK) where RM_Note_Master_ID ='" + Core_String.gFixSQLString(ProductIdCopy) + "' ");
            strProductIdCopy = Con.GetDataTable(strSQL.ToString()).Rows[0][0].ToString();
            if (strProductIdMain == strProductIdCopy)
            {
                // The ids are passed as string parameters. Both template parameters carry the same
                // value here, because this branch requires them to be equal.
                IDbDataParameter[] INPParam = new IDbDataParameter[5];
                INPParam[0] = Con.GetINParameter("@RuleCopyFromNoteMasterID", ProductIdMain, DbType.String);
                INPParam[1] = Con.GetINParameter("@RuleCopyFromTemplateID", strProductIdMain, DbType.String);
                INPParam[2] = Con.GetINParameter("@RuleCopyToNoteMasterID", ProductIdCopy, DbType.String);
                INPParam[3] = Con.GetINParameter("@RuleCopyToTemplateID", strProductIdCopy, DbType.String);
                // @O_errOut is registered as an output parameter, but its value is never read; the
                // bool from ExecuteStoredProc is the only result returned.
                INPParam[4] = Con.GetOUTParameter("@O_errOut", 0, DbType.String);
                return Con.ExecuteStoredProc("USP_ProductToProductRuleCopy", INPParam);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true when the first Rule_Master rows found for the two products have the same
        /// RM_Template_ID text. A product with no rules makes Rows[0] throw, which comes back as a
        /// FaultException.
        /// </summary>
        public bool DB_Checkforsametemplate(string ProductIdMain, string ProductIdCopy)
        {
            Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("select top 1 RM_Template_ID  from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master WITH (NOLOCK) where RM_Note_Master_ID ='" + Core_String.gFixSQLString(ProductIdMain) + "' ");
                string strProductIdMain = "";
                string strProductIdCopy = "";
                strProductIdMain = Con.GetDataTable(strSQL.ToString()).Rows[0][0].ToString();
                strSQL = new StringBuilder();
                strSQL.AppendLine("select top 1 RM_Template_ID  from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master WITH (NOLOCK) where RM_Note_Master_ID ='" + Core_String.gFixSQLString(ProductIdCopy) + "' ");
                strProductIdCopy = Con.GetDataTable(strSQL.ToString()).Rows[0][0].ToString();
                if (strProductIdMain != strProductIdCopy)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                strSQL = null;
                Con = null;
            }
        }

        /// <summary>
        /// Returns asset definitions from the definition database: FX assets for mode 'Cash' and EQ
        /// assets for mode 'Share', compared after trimming and ignoring case.
        /// </summary>
        public DataTable DB_Get_CCy_Share(string I_strMode)
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // An empty mode returns null rather than an empty table, so callers must check for
                // null. A null mode fails at Length and is reported as a FaultException.
                if (I_strMode.Length > 0)
                {
                    if (I_strMode.Trim().ToUpper() == "Cash".ToUpper())
                    {
                        strSQL.AppendLine(" SELECT LongName,id,code,YearBasisShortTerm ,lotSize from ");
                        strSQL.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef" + DB_Com_Methods.WNLC());
                        strSQL.AppendLine(" WHERE TypeAsset= 'FX'");
                    }
                    else if (I_strMode.Trim().ToUpper() == "Share".ToUpper())
                    {
                        strSQL.AppendLine(" SELECT LongName,id,code,YearBasisShortTerm ,lotSize from ");
                        strSQL.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef" + DB_Com_Methods.WNLC());
                        strSQL.AppendLine(" WHERE TypeAsset = 'EQ'");
                    }
                    return Con.GetDataTable(strSQL.ToString());
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                strSQL = null;
                Con = null;
            }
        }

        /// <summary>
        /// Returns the template id and template name of one note by joining Note_Master to
        /// Template_Master. The note id passes through gFixSQLString and is quoted, and a null id
        /// is sent as empty text through ??.
        /// </summary>
        public DataTable DB_GetTemplateName(string NoteMasterId)
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" SELECT NM.Template_ID ,TM.Template_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM" + DB_Com_Methods.WNLC() + ",");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM" + DB_Com_Methods.WNLC() + "");
                strSQL.AppendLine(" WHERE NM.Template_ID = TM.Template_Id and Note_Master_Id = '" + Core_String.gFixSQLString(NoteMasterId ?? "") + "'");
                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                strSQL = null;
                Con = null;
            }
        }

        /// <summary>
        /// Looks up AssetDef in the definition database and returns the Code of the first row whose
        /// code equals the argument, which is that same code when it exists. A code that matches
        /// nothing makes Rows[0] throw, and the error is reported as a FaultException.
        /// </summary>
        public string DB_GetRM_OTHERWISE_TEXT(string Code)
        {
            strSQL = new StringBuilder();
            Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            try
            {
                strSQL.AppendLine("select Code from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WITH (NOLOCK) where code ='" + Core_String.gFixSQLString(Code) + "' ");
                return Con.GetDataTable(strSQL.ToString()).Rows[0][0].ToString();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                strSQL = null;
                Con = null;
            }
        }

    }
}
