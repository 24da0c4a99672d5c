/*
 * Stores and reads the links between compliance rules and customer account conditions in
 * RULE_CUSTOMER_MAP, reads its audit log, and supplies lookup lists of rule IDs, customer fields,
 * account-holder fields and customer groups used to build those links. Each method builds its SQL
 * text in the shared SQL builder and takes a database accessor from the factory into the shared
 * oConn when none is held. Most methods reset both fields in a finally block so the next call
 * starts fresh. Writes run inside a transaction that commits when ExecuteSQL reports success and
 * rolls back otherwise. Insert_ComplianceRuleCustMap calls Check_Map_Rule_ID for each element on
 * the same accessor to choose between an UPDATE and an INSERT.
 */
using PelroRio.DataContracts.Compliance;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;

namespace PelroRio.Services.DB_Provider.Compliance
{
    /// <summary>
    /// Holds per-call state in two instance fields, so one instance should run only one of its
    /// methods at a time.
    /// </summary>
    public class DB_Compliance_RuleCustomerMap
    {
        /// <summary>
        /// Query text for the call in progress; it is created at the start of a method and set back
        /// to null in that method's finally block.
        /// </summary>
        private StringBuilder SQL = null;
        /// <summary>
        /// Accessor for the call in progress, created lazily from the factory when null; clearing
        /// it after each call makes the next call get a new accessor.
        /// </summary>
        private IFINIQDBAccess oConn = null;

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null, and concatenating it yields an empty literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns all active rule-customer mappings, with the stored comparison operator turned
        /// into readable text.
        /// </summary>
        public DataTable DB_Get_ComplianceRuleMapDetails()
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }

                SQL.AppendLine(" SELECT RCM_ID,RCM_Rule_ID,RCM_Account_Type,RCM_Account_Field,RCM_Account_Display,RCM_Account_Field2,RCM_Account_Display2,");
                // The CASE maps each operator symbol to a word, e.g. '>=' becomes 'Equal or more
                // than'; any other stored value, such as a custom check, is returned unchanged
                // under the same column name.
                SQL.AppendLine(" RCM_Account_Check = Case When RCM_Account_Check = '=' Then 'Equal' When RCM_Account_Check ='<>' Then 'Not equal' When RCM_Account_Check ='>=' Then 'Equal or more than' When RCM_Account_Check ='>' Then 'More than' ");
                SQL.AppendLine(" When RCM_Account_Check ='<' Then 'Less than' When RCM_Account_Check = '<=' Then 'Equal or less than' ");
                SQL.AppendLine(" When RCM_Account_Check ='Begins' Then 'Begins' When RCM_Account_Check ='Contains' Then 'Contains'  ELSE  RCM_Account_Check  ");
                SQL.AppendLine(" End");
                SQL.AppendLine(",RCM_Account_value,RCM_Limit_On,RCM_Start_Date,RCM_End_Date,RCM_Active_YN ");
                // Only rows flagged RCM_ACTIVE_YN='Y' are listed, so mappings soft-deleted by
                // Delete_ComplianceRuleCustMapDtls drop out of the result.
                SQL.AppendLine(" FROM RULE_CUSTOMER_MAP WITH (NOLOCK) WHERE RCM_ACTIVE_YN='Y'");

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
        /// Soft-deletes a mapping by setting its active flag to 'N' instead of removing the row;
        /// returns true after a commit, false after a rollback.
        /// </summary>
        public bool Delete_ComplianceRuleCustMapDtls(string RuleCustid)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                // The transaction is opened before the update so the failure branch and the catch
                // block both have a transaction to roll back.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                SQL.AppendLine(" Update Rule_Customer_map WITH (ROWLOCK) Set RCM_Active_YN='N' ");
                // The id is compared as a quoted literal; an unknown id updates no rows, and
                // whether that counts as success depends on what ExecuteSQL returns.
                SQL.AppendLine(" Where RCM_ID = '" + EscapeSql(RuleCustid) + "'");
                if (oConn.ExecuteSQL(SQL.ToString()))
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
            catch (Exception ex)
            {
                // Rolls back before rethrowing so a failed update leaves no open transaction
                // behind on the accessor.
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
        /// Lists each active rule ID once, in a column named Code, for picking the rule a mapping
        /// belongs to.
        /// </summary>
        public DataTable DB_Get_ComplianceRuleID()
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }

                SQL.AppendLine(" SELECT DISTINCT (Rule_ID) as Code FROM Rule_Definition WITH (NOLOCK) WHERE Active_YN='Y' ");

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
        /// Reports whether any row with the given RCM_ID exists, whatever its active flag;
        /// Insert_ComplianceRuleCustMap uses this to choose between UPDATE and INSERT.
        /// </summary>
        public bool Check_Map_Rule_ID(string MapRuleid)
        {
            try
            {
                // A local builder shadows the SQL field, so this call does not overwrite the batch
                // that Insert_ComplianceRuleCustMap is building in that field.
                StringBuilder SQL = new StringBuilder();
                // With no finally block, oConn is left as it is, so a call from inside
                // Insert_ComplianceRuleCustMap reuses that method's open accessor and its
                // transaction.
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                SQL.AppendLine(" select * from Rule_Customer_Map WITH (NOLOCK) ");
                SQL.AppendLine(" Where RCM_ID = '" + EscapeSql(MapRuleid) + "'");
                if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                {
                    return true;
                }
                else return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists the customer-definition fields flagged CDL_MISC5 = 'Y', each with its database
        /// field name and a display label.
        /// </summary>
        public DataTable DB_Get_Compliance_AccountData()
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }

                SQL.AppendLine("  Select CDM_DB_Field_Name as Field_Name ");
                // The label is the local screen label unless it is null or empty, in which case
                // the master's default label is used.
                SQL.AppendLine(" ,Case When (CDL_Screen_Label IS  NULL or CDL_Screen_Label ='') Then CDM_Default_Screen_Label else CDL_Screen_Label End [Label] FROM Customer_Definition_master AS CDM ");
                SQL.AppendLine("  LEFT OUTER JOIN Customer_Definition_Local AS CDL ON CDM.CDM_ID = CDL.CDL_CDM_ID");
                // Filtering on a column of the outer-joined table keeps only master rows that have
                // a local row flagged 'Y'.
                SQL.AppendLine("  WHERE CDL.CDL_MISC5 = 'Y'");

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
        /// Returns the flagged customer fields that are real columns of the same table
        /// (CustomerDetails or CustomerDetails_Misc) as the column named strAtt1.
        /// </summary>
        public DataTable DB_Get_Compliance_AccountDataAtt2(string strAtt1)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }

                SQL.AppendLine("  SELECT T1.* FROM ( SELECT CDM_DB_Field_Name AS Field_Name ,CASE WHEN ( CDL_Screen_Label IS NULL OR CDL_Screen_Label = '' ) THEN CDM_Default_Screen_Label ");
                SQL.AppendLine("  ELSE CDL_Screen_Label END [Label] FROM Customer_Definition_master AS CDM LEFT OUTER JOIN Customer_Definition_Local AS CDL ON CDM.CDM_ID = CDL.CDL_CDM_ID ");
                // T2 lists every column of the two customer tables from the system catalog;
                // joining on the field name keeps only flagged fields that exist as columns there.
                SQL.AppendLine("  WHERE CDL.CDL_MISC5 = 'Y' ) T1 INNER JOIN ( SELECT tbl.NAME [TableName] ,col.NAME [ColumnName] \tFROM sys.columns col INNER JOIN sys.tables tbl ON col.object_id = tbl.object_id ");
                SQL.AppendLine("  WHERE tbl.NAME IN (\t'CustomerDetails','CustomerDetails_Misc')) T2 ON T1.Field_Name = T2.ColumnName WHERE T2.TableName IN (SELECT tbl.NAME [TableName] ");
                // The subquery finds which of the two tables holds strAtt1; if it is in neither,
                // no rows come back, and if it is in both, fields from both tables qualify.
                SQL.AppendLine("  FROM sys.columns col INNER JOIN sys.tables tbl ON col.object_id = tbl.object_id WHERE tbl.NAME IN ('CustomerDetails','CustomerDetails_Misc') AND col.NAME = '" + EscapeSql(strAtt1) + "') ");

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
        /// Lists account-holder fields flagged CAD_MISC5 = 'Y', with the same label fallback as the
        /// customer fields but from the account-holder definition tables.
        /// </summary>
        public DataTable DB_Get_Compliance_ProfileData()
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }

                SQL.AppendLine("  SELECT CAM_DB_Field_Name as Field_Name ");
                SQL.AppendLine("  ,Case When (CAD_Screen_Label IS  NULL or CAD_Screen_Label ='') Then CAM_Default_Screen_Label else CAD_Screen_Label End [Label] FROM Account_Holder_Definition_Master AS CAM ");
                SQL.AppendLine("  LEFT OUTER JOIN Account_Holder_Definition_Details AS CAD ON CAM.CAM_ID = CAD.CAD_CAM_ID ");
                SQL.AppendLine("  WHERE CAD.CAD_MISC5 = 'Y'");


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
        /// Returns the customer segments of one entity, with Group_Name as Label and Group_Code as
        /// Field_Name so the result has the same column names as the other lookup lists, plus
        /// Group_id.
        /// </summary>
        public DataTable DB_Get_Compliance_CustGroupData(string entityID)
        {
            try
            {
                // Clears any held accessor first, so this call always gets a new one from the
                // factory.
                oConn = null;
                SQL = new StringBuilder();

                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }

                SQL.AppendLine("  SELECT Group_Name as Label,Group_Code as Field_Name ,Group_id FROM Customer_segment AS CS ");
                SQL.AppendLine("  WHERE CS_Entity_Id = '" + EscapeSql(entityID) + "' ");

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
        /// Saves a batch of mappings in one transaction: each element updates the row with its
        /// RCM_ID if that row exists, or inserts a new row otherwise, and all statements run as one
        /// batch.
        /// </summary>
        public bool Insert_ComplianceRuleCustMap(Rule_Customer_Map[] objRule_Customer_Map)
        {
            try
            {
                SQL = new StringBuilder();

                // Unlike the read methods, this uses the accessor for the definition database, and
                // the table names below are qualified with that database's name.
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName); }
                oConn.BeginTransaction(OnErrorAction.RollBack);
                for (int i = 0; i <= (objRule_Customer_Map.Length - 1); i++)
                {
                    // Runs on the same oConn before the batch is executed, so the existence check
                    // sees the table as it stood before this save.
                    if (Check_Map_Rule_ID(objRule_Customer_Map[i].RCM_ID.ToString()))
                    {
                        SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..Rule_Customer_Map WITH (ROWLOCK) ");
                        SQL.AppendLine("SET ");
                        SQL.AppendLine(" RCM_Rule_ID = '" + EscapeSql(objRule_Customer_Map[i].RCM_Rule_ID.ToString()) + "'");
                        SQL.AppendLine(", RCM_Account_Type = '" + EscapeSql(objRule_Customer_Map[i].RCM_Account_Type) + "'");
                        SQL.AppendLine(", RCM_Account_Field = '" + EscapeSql(objRule_Customer_Map[i].RCM_Account_Field) + "' ");
                        SQL.AppendLine(", RCM_Account_Field2 = '" + EscapeSql(objRule_Customer_Map[i].RCM_Account_Field2) + "' ");
                        SQL.AppendLine(", RCM_Account_Check = '" + EscapeSql(objRule_Customer_Map[i].RCM_Account_Check) + "'");
                        SQL.AppendLine(", RCM_Account_Value = '" + EscapeSql(objRule_Customer_Map[i].RCM_Account_Value) + "'");
                        SQL.AppendLine(", RCM_Start_Date = '" + Core_Date.PelroRioDate(objRule_Customer_Map[i].RCM_Start_Date) + "'");
                        SQL.AppendLine(", RCM_End_Date = '" + Core_Date.PelroRioDate(objRule_Customer_Map[i].RCM_End_Date) + "' ");
                        SQL.AppendLine(", RCM_Limit_On = '" + EscapeSql(objRule_Customer_Map[i].RCM_Limit_On) + "' ");
                        // An update always sets the row active again, so saving a soft-deleted
                        // mapping brings it back.
                        SQL.AppendLine(", RCM_Active_YN = 'Y' ");
                        SQL.AppendLine(", RCM_Account_Display = '" + EscapeSql(objRule_Customer_Map[i].RCM_Account_Display) + "' ");
                        SQL.AppendLine(", RCM_Account_Display2 = '" + EscapeSql(objRule_Customer_Map[i].RCM_Account_Display2) + "' ");
                        // A missing customer group is written as SQL NULL, not as a quoted empty
                        // string.
                        if (objRule_Customer_Map[i].RCM_CustGroup_ID != null)
                        {
                            SQL.AppendLine(", RCM_CustGroup_ID = '" + EscapeSql(objRule_Customer_Map[i].RCM_CustGroup_ID.ToString()) + "' ");
                        }
                        else
                        {
                            SQL.AppendLine(", RCM_CustGroup_ID = NULL ");
                        }
                        SQL.AppendLine(", Created_By = '" + EscapeSql(objRule_Customer_Map[i].Created_By) + "' ");
                        // Statements are only appended here; nothing reaches the database until
                        // the single ExecuteSQL call after the loop.
                        SQL.AppendLine(" where RCM_ID = '" + EscapeSql(objRule_Customer_Map[i].RCM_ID.ToString()) + "' ");
                    }
                    else
                    {
                        SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().DefinitionDBName + "..Rule_Customer_Map WITH (ROWLOCK) ");
                        // RCM_ID is not in the column list, so the inserted row gets its id from
                        // the table, not from the element.
                        SQL.AppendLine("(RCM_Rule_ID,RCM_Account_Type,RCM_Account_Field,RCM_Account_Display,RCM_Account_Check,RCM_Account_Value,RCM_Start_Date,RCM_End_Date,RCM_Limit_On,RCM_Account_Field2,RCM_Account_Display2,RCM_CustGroup_ID,RCM_Active_YN,Created_By)");
                        SQL.AppendLine(" Values (");
                        SQL.AppendLine("'" + EscapeSql(objRule_Customer_Map[i].RCM_Rule_ID.ToString()) + "',");
                        SQL.AppendLine("'" + EscapeSql(objRule_Customer_Map[i].RCM_Account_Type) + "',");
                        SQL.AppendLine("'" + EscapeSql(objRule_Customer_Map[i].RCM_Account_Field) + "',");
                        SQL.AppendLine("'" + EscapeSql(objRule_Customer_Map[i].RCM_Account_Display) + "',");
                        SQL.AppendLine("'" + EscapeSql(objRule_Customer_Map[i].RCM_Account_Check) + "',");
                        SQL.AppendLine("'" + EscapeSql(objRule_Customer_Map[i].RCM_Account_Value) + "',");
                        SQL.AppendLine("'" + Core_Date.PelroRioDate(objRule_Customer_Map[i].RCM_Start_Date) + "',");
                        SQL.AppendLine("'" + Core_Date.PelroRioDate(objRule_Customer_Map[i].RCM_End_Date) + "',");
                        SQL.AppendLine("'" + EscapeSql(objRule_Customer_Map[i].RCM_Limit_On) + "',");
                        SQL.AppendLine("'" + EscapeSql(objRule_Customer_Map[i].RCM_Account_Field2) + "',");
                        SQL.AppendLine("'" + EscapeSql(objRule_Customer_Map[i].RCM_Account_Display2) + "',");
                        if (objRule_Customer_Map[i].RCM_CustGroup_ID != null)
                        {
                            SQL.AppendLine("'" + EscapeSql(objRule_Customer_Map[i].RCM_CustGroup_ID.ToString()) + "',");
                        }
                        else
                        {
                            SQL.AppendLine(" NULL , ");
                        }
                        // New rows always start active.
                        SQL.AppendLine("'Y', ");
                        SQL.AppendLine("'" + EscapeSql(objRule_Customer_Map[i].Created_By) + "') ");
                    }
                }
                // One call runs the whole batch, e.g. two updates and one insert, and the commit
                // or rollback then covers all three together.
                if (oConn.ExecuteSQL(SQL.ToString()))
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
            catch (Exception ex)
            {
                // Any exception while building or running the batch rolls back the whole
                // transaction before it is rethrown.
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
        /// Returns true as soon as one row of SaveData matches an active mapping on rule, account
        /// type, field, check, value, limit and both dates; returns false when none match or when
        /// SaveData has no rows.
        /// </summary>
        public bool IsDuplicateRecords_ComplianceRuleCustMap(DataTable SaveData)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName); }
                for (int i = 0; i <= (SaveData.Rows.Count - 1); i++)
                {
                    // A new builder for each row, so each check runs only its own SELECT.
                    SQL = new StringBuilder();
                    SQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Rule_Customer_Map WITH (NOLOCK) ");
                    SQL.AppendLine(" WHERE ");
                    SQL.AppendLine(" RCM_Rule_ID = '" + EscapeSql(SaveData.Rows[i]["RCM_Rule_ID"]?.ToString()) + "'");
                    SQL.AppendLine(" AND RCM_Account_Type = '" + EscapeSql(SaveData.Rows[i]["RCM_Account_Type"]?.ToString()) + "'");
                    SQL.AppendLine(" AND RCM_Account_Field = '" + EscapeSql(SaveData.Rows[i]["RCM_Account_Field"]?.ToString()) + "' ");
                    SQL.AppendLine(" AND RCM_Account_Check = '" + EscapeSql(SaveData.Rows[i]["RCM_Account_Check"]?.ToString()) + "'");
                    SQL.AppendLine(" AND RCM_Account_Value = '" + EscapeSql(SaveData.Rows[i]["RCM_Account_Value"]?.ToString()) + "'");
                    SQL.AppendLine(" AND RCM_Limit_On = '" + EscapeSql(SaveData.Rows[i]["RCM_Limit_On"]?.ToString()) + "' ");
                    // Dates go through Core_Date.PelroRioDate so the comparison uses the same
                    // formatting as the values written by Insert_ComplianceRuleCustMap.
                    SQL.AppendLine(" AND RCM_Start_Date = '" + Core_Date.PelroRioDate(SaveData.Rows[i]["RCM_Start_Date"].ToString()) + "' ");
                    SQL.AppendLine(" AND RCM_End_Date = '" + Core_Date.PelroRioDate(SaveData.Rows[i]["RCM_End_Date"].ToString()) + "' ");
                    SQL.AppendLine(" AND RCM_Active_YN = 'Y' ");
                    // Leaving early here still runs the finally block, which clears both fields.
                    if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                    {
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


        #region Rule Customer Map Audit
        /// <summary>
        /// Get the rule customer map audit log.
        /// </summary>
        /// <returns></returns>
        public DataTable DB_Get_ComplianceRuleMapDetails_Log(string strFrom, string strTo)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                               
                SQL.AppendLine(" SELECT Audit_ID ");
                SQL.AppendLine(",RCML_ID ");
                SQL.AppendLine(", RCML_Rule_ID ");
                SQL.AppendLine(",RCML_Account_Type");
                SQL.AppendLine(",RCML_Account_Field ");
                SQL.AppendLine(",RCML_Account_Display ");
                SQL.AppendLine(",RCML_Account_Field2 ");
                SQL.AppendLine(",RCML_Account_Display2,");
                // Same operator-to-text mapping as DB_Get_ComplianceRuleMapDetails, applied to the
                // audit columns.
                SQL.AppendLine(" RCML_Account_Check = ");
                SQL.AppendLine("    Case When RCML_Account_Check = '=' Then 'Equal' ");
                SQL.AppendLine("When RCML_Account_Check ='<>' Then 'Not equal' ");
                SQL.AppendLine(" When RCML_Account_Check ='>=' Then 'Equal or more than' ");
                SQL.AppendLine(" When RCML_Account_Check ='>' Then 'More than' ");
                SQL.AppendLine(" When RCML_Account_Check ='<' Then 'Less than' ");
                SQL.AppendLine("When RCML_Account_Check = '<=' Then 'Equal or less than' ");
                SQL.AppendLine(" When RCML_Account_Check ='Begins' Then 'Begins' ");
                SQL.AppendLine("When RCML_Account_Check ='Contains' Then 'Contains'");
                SQL.AppendLine(" ELSE  RCML_Account_Check  ");
                SQL.AppendLine(" End");
                SQL.AppendLine(",RCML_Account_Value ");
                SQL.AppendLine(",RCML_Limit_On ");
                SQL.AppendLine(",RCML_Start_Date ");
                SQL.AppendLine(",RCML_End_Date");
                SQL.AppendLine(",RCML_Active_YN ");
                SQL.AppendLine(",RCML_Inserted_By ");
                SQL.AppendLine(",RCML_Inserted_at ");
                SQL.AppendLine(" FROM RULE_CUSTOMER_MAP_Log WITH (NOLOCK) WHERE RCML_ACTIVE_YN='Y'");

                // The date filter is added only when both bounds are non-empty; if either is
                // empty, all active audit rows are returned.
                if (strFrom != "" && strTo != "")
                {
                    // Each bound has its dashes replaced with spaces so a dd-Mon-yyyy string
                    // becomes dd Mon yyyy, which SQL Server style 106 parses; the stored timestamp
                    // is cut to a date, so both bound days are included in full.
                    SQL.AppendLine(" AND CONVERT(date, RCML_Inserted_at) BETWEEN CONVERT(date, Replace('" + EscapeSql(strFrom) + "','-',' '), 106) AND CONVERT(date, Replace('" + EscapeSql(strTo) + "','-',' '), 106)");
                }

                SQL.AppendLine("  order by RCML_ID desc ");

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
        #endregion

    }
}
