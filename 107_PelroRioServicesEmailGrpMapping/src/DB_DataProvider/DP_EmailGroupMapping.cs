/*
 * Reads and writes the Email_Group_Mapping and Email_Identifier_Setup tables, and reads email
 * sources from Common_Data, all in the database named by CommonDBName. Each public method gets an
 * accessor from the factory, builds one SQL text in a StringBuilder, runs it and returns a
 * DataTable, a bool or a status string. Values go into the SQL as quoted literals through
 * SqlQuote, and comma-separated ID lists go through SqlIdList. The save methods run one statement
 * per array element and choose INSERT or UPDATE by whether the element's ID is empty. Most methods
 * turn a caught exception into a FaultException that carries the innermost message.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.EmailGrpMapping.DataContract;


namespace PelroRio.Services.EmailGrpMapping.DB_DataProvider
{
    public class DP_EmailGroupMapping
    {
        /// <summary>
        /// These instance fields hold the SQL text and the accessor for the current call. Each
        /// public method assigns both before use, so nothing from an earlier call is reused.
        /// </summary>
        private StringBuilder strSQL;
        private IFINIQDBAccess Con;

        /// <summary>
        /// Doubles every single quote so the value can sit between the quotes that callers add
        /// around it; for example, it's becomes it''s. A null input returns null, which string
        /// concatenation treats as empty, so the statement gets ''.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the quoted literals for an IN clause from a comma-separated list. Each piece is
        /// trimmed of spaces and then of surrounding single quotes, its inner quotes are doubled
        /// and it is wrapped in quotes again, so 1, 2,'3' becomes '1','2','3' and 1,,2 becomes
        /// '1','','2'. Null or empty input is returned unchanged, which leaves the caller's clause
        /// as IN ().
        /// </summary>
        private static string SqlIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            return string.Join(",", ids.Split(',').Select(s => "'" + s.Trim().Trim('\'').Replace("'", "''") + "'"));
        }

        /// <summary>
        /// Returns every row and column of Email_Group_Mapping, unfiltered and unordered. NOLOCK
        /// reads without taking shared locks, so uncommitted rows can appear.
        /// </summary>
        public DataTable DB_AllGetEmailGroupMappings()
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.Append(" select * From " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Email_Group_Mapping with (NOLOCK) ");
                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {                
                // GetBaseException walks to the innermost exception, so the fault message is the
                // root cause's message rather than a wrapper's.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }


        /// <summary>
        /// Runs one INSERT or UPDATE per element on one accessor, and the returned flag is only the
        /// last statement's result. With three elements where the first two succeed and the third
        /// fails, it returns false; an empty array returns false without touching the table. An
        /// exception stops the loop, and this method does not undo the statements that ran before
        /// it.
        /// </summary>
        public bool DB_Insert_UpdateEmailGrpMapping(DC_EmailGroupMapping[] arr_EmailGroupMapping)
        {           
            int i = 0;
            bool b = false;
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                for (i = 0; i < arr_EmailGroupMapping.Length; i++)
                {
                    // Only an exactly empty ID inserts, and the INSERT column list leaves ID out.
                    // A null ID does not equal "", so it takes the UPDATE branch.
                    if (arr_EmailGroupMapping[i].ID == "")
                    {
                        this.strSQL.Clear();
                        this.strSQL.AppendLine("INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Email_Group_Mapping ( ");
                        this.strSQL.AppendLine(" Email_Group,Emails )");
                       
                        this.strSQL.AppendLine(" Values");
                        this.strSQL.AppendLine(" (");
                        this.strSQL.AppendLine(" '" + SqlQuote(arr_EmailGroupMapping[i].Email_Group) + "'");
                        this.strSQL.AppendLine(" ,'" + SqlQuote(arr_EmailGroupMapping[i].Emails) + "'");
              
                        this.strSQL.AppendLine(")");
                        if (Con.ExecuteSQL(strSQL.ToString()) == true)
                        {
                            b = true;
                        }
                        else
                        {
                            b = false;
                        }
                    }
                    else
                    {
    
                        strSQL.Clear();
                        strSQL.AppendLine(" UPDATE " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Email_Group_Mapping ");
                        strSQL.AppendLine(" SET Email_Group = '" + SqlQuote(arr_EmailGroupMapping[i].Email_Group) + "'");
                        strSQL.AppendLine(" ,Emails = '" + SqlQuote(arr_EmailGroupMapping[i].Emails) + "'");
                        // The row is matched on ID alone, so an ID that matches no row updates
                        // nothing.
                        strSQL.AppendLine(" where ID = '" + SqlQuote(arr_EmailGroupMapping[i].ID) + "'");
                        if (Con.ExecuteSQL(strSQL.ToString()) == true)
                        {
                            b = true;
                        }
                        else
                        {
                            b = false;
                        }
                    }
                }
                return b;
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        
        /// <summary>
        /// Deletes every Email_Group_Mapping row whose ID is in the comma-separated list; for
        /// example, 4,7 removes IDs 4 and 7 in one statement. ROWLOCK asks SQL Server for row-level
        /// locks. Exceptions are rethrown as they are rather than wrapped, and the service layer
        /// wraps them.
        /// </summary>
        public bool DB_Delete_EmailGrpMap(string ID)
        {
 
            bool b = false;
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.Append("DELETE FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Email_Group_Mapping  WITH(ROWLOCK) WHERE ID IN (" + SqlIdList(ID) + ")");
                if (Con.ExecuteSQL(strSQL.ToString()))
                {
                    b = true;
                }
                else
                {
                    b = false;
                }
                return b;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Fetches the rows whose Email_Group equals the argument and returns true when at least
        /// one comes back; with no match it returns false.
        /// </summary>
        public bool DB_IsDuplicate_Row(string Email_group)
        {
            bool b = false;
            DataTable dt = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.Append(" Select * From ");
                strSQL.AppendLine(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Email_Group_Mapping with (NOLOCK)");
                strSQL.AppendLine(" Where Email_Group = '" + SqlQuote(Email_group) + "'");
                dt = Con.GetDataTable(strSQL.ToString());
     
                if (dt.Rows.Count > 0)
                {
                    b = true;
                }
                else
                {
                    b = false;
                }
                return b;
            }
            catch (Exception ex)
            {
                throw;
            }
        }



        // GetEmailIdentifierSetup
        public DataTable DB_GetEmailIdentifierSetup()
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Has the same shape as the group read, but the rows are ordered by
                // Email_Identifier_code.
                strSQL.Append(" select * From " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Email_Identifier_Setup with (NOLOCK) order by Email_Identifier_code");
                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }


        // SAVE EmailIdentifierSetup
        public string DB_Save_IdentiFierSetup(DC_EmailIdentifierSetup[] arr)
        {
            // Returns the last element's "true" or "false", unless a new element hit an existing
            // code, in which case it returns "Duplicate". An empty array returns "false". Only new
            // elements (empty id) are checked for an existing code before the insert; updates skip
            // that check.
            int i = 0;
            string b = "false";
            string strtmpquery = string.Empty;
            bool dup = false;

            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                for (i = 0; i < arr.Length; i++)
                {
                    if (arr[i].id == "")
                    {

                        // Each statement gets a fresh StringBuilder, so the lookup text never
                        // carries into the INSERT built after it.
                        strSQL = new StringBuilder();
                        // This lookup uses the same CommonDBName-prefixed table as the insert below.
                        strSQL.AppendLine("select Email_Identifier_code from " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Email_Identifier_Setup where Email_Identifier_code = '" + SqlQuote(arr[i].Email_Identifier_code) + "'");
                        // "NO" is passed as ExecuteScalar's second argument. The insert runs only
                        // when the returned value, upper-cased, equals NO; any other value sends
                        // the element to the Duplicate branch.
                        strtmpquery = (string)Con.ExecuteScalar(strSQL.ToString(), "NO");
                        if (strtmpquery.ToUpper() == "NO")
                        {
                            strSQL = new StringBuilder();
                            strSQL.AppendLine("INSERT INTO " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Email_Identifier_Setup(Email_Identifier_code, Email_Source, EmailID, CreatedBy, CreatedAt) values ( ");
                             
                            strSQL.AppendLine(" '" + SqlQuote(arr[i].Email_Identifier_code) + "'");
                            strSQL.AppendLine(" ,'" + SqlQuote(arr[i].Email_Source) + "'");
                            strSQL.AppendLine(" ,'" + SqlQuote(arr[i].EmailID) + "'");
                            strSQL.AppendLine(" ,'" + SqlQuote(arr[i].CreatedBy) + "'");
                            // CreatedAt comes from the server's getdate(), not from the contract's
                            // CreatedAt field.
                            strSQL.AppendLine(" , getdate()");
                          
                            strSQL.AppendLine(")");
                            
                            if (Con.ExecuteSQL(strSQL.ToString()) == true)
                            {
                                b = "true";
                            }
                            else
                            {
                                b = "false";
                            }
                        }
                        else
                        {
                            // A duplicate is remembered, so "Duplicate" is returned even if a
                            // later element saves.
                            b = "Duplicate";
                            dup = true;
                        }                        
                    }
                    else
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine(" UPDATE " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Email_Identifier_Setup ");
                        strSQL.AppendLine(" SET Email_Identifier_code = '" + SqlQuote(arr[i].Email_Identifier_code) + "'");
                        strSQL.AppendLine(" ,Email_Source = '" + SqlQuote(arr[i].Email_Source) + "'");
                        strSQL.AppendLine(" ,EmailID = '" + SqlQuote(arr[i].EmailID) + "'");
                        // The caller's CreatedBy is stored as Updated_By, and Updated_At is set to
                        // the server time. The contract's Updated_By and Updated_At fields are not
                        // read.
                        strSQL.AppendLine(" ,Updated_By = '" + SqlQuote(arr[i].CreatedBy) + "'");
                        strSQL.AppendLine(" ,Updated_At = getdate()");
                        strSQL.AppendLine(" where ID = '" + SqlQuote(arr[i].id) + "'");
                        if (Con.ExecuteSQL(strSQL.ToString()) == true)
                        {
                            b = "true";
                        }
                        else
                        {
                            b = "false";
                        }
                    }
                }
                // A later failure is hidden as well: elements [duplicate, failing update] leave b
                // as "false" but still return "Duplicate".
                return dup ? "Duplicate" : b;
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        // DB_Delete_IdentiFierSetup
        public bool DB_Delete_IdentiFierSetup(string ID)
        {

            // Works like the group delete but on Email_Identifier_Setup. ID goes through
            // SqlIdList, so it may hold several comma-separated IDs.
            bool b = false;
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.Append("DELETE FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Email_Identifier_Setup  WITH(ROWLOCK) WHERE ID IN (" + SqlIdList(ID) + ")");
                if (Con.ExecuteSQL(strSQL.ToString()))
                {
                    b = true;
                }
                else
                {
                    b = false;
                }
                return b;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        // EmailSource

        public DataTable DB_EmailSource()
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Reads only Common_Data rows whose data_type is Email_Identifier_Source and sorts
                // their values in descending order. The column is renamed Email_Source, the same
                // name as the DC_EmailSource member.
                strSQL.Append(" select data_value as Email_Source From " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Common_Data  with (NOLOCK) where data_type= 'Email_Identifier_Source' order by data_value desc");
                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }



     }
}
