/*
 * Reads and writes scheme code rows in the common database's Scheme_Codes table, and reads
 * Product_Class, by building SQL text and running it through an accessor from PELRORIO_DB_FACTORY.
 * At the start of each public method the shared SQL and oConn fields are replaced with a new
 * builder and accessor, so nothing built in one call is carried into the next. String values go
 * into the SQL as quoted literals through SqlText, SqlInList or Core_String.gFixSQLString. Every
 * method catches any exception and rethrows it as a FaultException that carries only the innermost
 * exception's message.
 */
using System;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using System.Data;
using Pelrorio.DataContracts.UCPSCMMST;
using PelroRio.NDLib.Core.Com;
using System.ServiceModel;

namespace PelroRio.Services.DB_Provider.UCPSCMMST
{
    class DB_UCPSchemeMaster
    {
        #region"UCP Scheme Master (Session Variables)"
        public string AllowMultipleTemplate     = string.Empty;
        public string strUseBehaviorInSchemeTemplate = string.Empty;
        public string Show_Strategy_Code_Field_In_Scheme_Codes  = string.Empty;
        public string   Flow_YN = string.Empty;

        #endregion

        #region Scheme Code Master

        /// <summary>
        /// Holds the statement being built. Each method assigns a new instance before appending to
        /// it.
        /// </summary>
        private StringBuilder SQL;

        /// <summary>
        /// Accessor for the common database. Each method fetches it again before running its
        /// statement.
        /// </summary>
        private IFINIQDBAccess oConn;

        public bool   Offering                       = false;

        /// <summary>
        /// Convert.ToString turns null into an empty string, so a null value becomes the literal
        /// ''. Doubling single quotes keeps the value inside one literal, for example it's becomes
        /// it''s.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated list into quoted SQL literals. Empty entries are dropped, and
        /// each entry has its spaces and any leading or trailing single quotes removed before it is
        /// requoted. For example, "A1, 'B2',,C3" gives 'A1','B2','C3'. Null or empty input gives an
        /// empty string.
        /// </summary>
        private static string SqlInList(string rows)
        {
            string[] items = (rows ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < items.Length; i++)
                items[i] = "'" + SqlText(items[i].Trim().Trim('\'')) + "'";
            return string.Join(",", items);
        }

        /// <summary>
        /// Inserts one scheme row, with every column value taken from I_SchemeCode except the key.
        /// It returns true once ExecuteSQL has run, and the result of ExecuteSQL is not checked.
        /// </summary>
        public bool DB_Insert_SchemeCode_Data(Scheme_Master I_SchemeCode,string StrategyCode,string flowYN,bool offering)
        {

            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The twelve columns listed here must stay in the same order as the values
                // appended on the lines below. Adding a column means adding its value at the
                // matching position.
                SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes  WITH (ROWLOCK) (Scheme_Code, Scheme_Name,Scheme_Alias");
                SQL.AppendLine(",Strategy_Prefix,Active_YN,Visibility_Map,Offering,Security_No_Type,Flow_YN,WM_ActiveYN,WM_YN,Misc2");
                SQL.AppendLine(")");
                SQL.AppendLine(" VALUES (");
                // The new Scheme_Code comes from a separate GetNextValue call on
                // Scheme_Codes.Scheme_Code before the INSERT runs.
                SQL.AppendLine("'" + DB_Com_Methods.GetNextValue(oConn, "Scheme_Codes", "Scheme_Code").ToString() + "'");
                SQL.AppendLine(",'" + Core_String.gFixSQLString(I_SchemeCode.Scheme_Name) + "','" + SqlText(I_SchemeCode.Scheme_Alias) + "'");
                SQL.AppendLine(",'" + Core_String.gFixSQLString(I_SchemeCode.Strategy_Prefix) + "','" + SqlText(I_SchemeCode.Active_YN) + "'");

                SQL.AppendLine(",'" + SqlText(I_SchemeCode.Visibility_Map) + "','" + SqlText(I_SchemeCode.Offering) + "'");
                SQL.AppendLine(" ,'" + SqlText(I_SchemeCode.Security_No_Type) + "','" + SqlText(I_SchemeCode.FLOW_YN) + "'");
                SQL.AppendLine(", '" + SqlText(I_SchemeCode.strWM_ActiveYN) + "','" + SqlText(I_SchemeCode.strWM_YN) + "'");
                SQL.AppendLine(", '" + SqlText(I_SchemeCode.Misc2) + "')");
                oConn.ExecuteSQL(SQL.ToString());

                return true;

            }

            catch (Exception ex)
            {
                // GetBaseException walks to the innermost exception. Only its message text reaches
                // the fault, not its type or stack trace.
                FaultException exception = new FaultException(ex.GetBaseException().Message);
                throw exception;
            }

        }
        /// <summary>
        /// Returns every Product_Class row, ordered by Product_Code. NOLOCK lets the read go ahead
        /// without waiting on other sessions' locks.
        /// </summary>
        public DataTable FillProductname()
        {

            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("select Product_Code,Product_Name,Product_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class WITH(NOLOCK) order by Product_Code");

                return oConn.GetDataTable(SQL.ToString());
            }

            catch (Exception ex)
            {
                FaultException exception = new FaultException(ex.GetBaseException().Message);
                throw exception;
            }

        }

        /// <summary>
        /// The name is trimmed and upper-cased before matching, so " flow_yn " checks the Flow_YN
        /// column. Any name other than FLOW_YN or OFFERING returns true without checking the
        /// database. A null name throws here and comes back as a FaultException.
        /// </summary>
        public bool DB_Check_Column_Exists(string I_ColumnName)
        {
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                switch (I_ColumnName.Trim().ToUpper().ToString())
                {
                    case "FLOW_YN":
                        {
                            if (oConn.ColumnExists("Scheme_Codes", "Flow_YN") == true)
                                return true;
                            else
                                return false;


                        }

                    case "OFFERING":
                        {
                            if (oConn.ColumnExists("Scheme_Codes", "Offering") == true)
                                return true;
                            else
                                return false;


                        }


                    default:
                        {
                            return true;
                        }

                }

            }

            catch (Exception ex)
            {
                FaultException exception = new FaultException(ex.GetBaseException().Message);
                throw exception;
            }

        }

        /// <summary>
        /// Returns true when the query yields at least one row. The field, table and WHERE text are
        /// inserted exactly as the caller passes them, with no quoting, so the caller must supply a
        /// complete, well-formed condition.
        /// </summary>
        public bool DB_Check_Duplicate(string I_TableName, string I_FieldName, string I_FieldValue = "", string I_WhereCondition = "")
        {
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT " + I_FieldName + " FROM " + I_TableName + " WHERE " + I_WhereCondition);
                if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                FaultException exception = new FaultException(ex.GetBaseException().Message);
                throw exception;
            }
        }
        /// <summary>
        /// With ActiveYN true, only rows whose Active_YN is 'Y' are returned. With ActiveYN false,
        /// rows with 'N' or 'Y' are returned, and any other value is excluded. The name filter is a
        /// substring match: "Gold" becomes like '%Gold%'. A null or empty name gives '%%', which
        /// matches every non-null name.
        /// </summary>
        public DataTable DB_Get_SchemeCode_Data(string strScheme, bool ActiveYN, string strategyCode, string flowYN)
        {
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (ActiveYN == true)
                {
                    SQL.AppendLine("select Scheme_Code,Scheme_Alias,Scheme_Name,Strategy_Prefix,Active_YN,Security_No_Type,Visibility_Map,Flow_YN,Offering,Misc2,");
                    // A null or empty WM_YN or WM_ActiveYN is reported as 'N', so callers always
                    // see a flag value.
                    SQL.AppendLine("case ISNULL(WM_YN,'') when '' then 'N' else WM_YN end  WM_YN");
                    SQL.AppendLine(",case ISNULL(WM_ActiveYN,'') when '' then 'N' else WM_ActiveYN end  WM_ActiveYN FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes  WITH (NOLOCK)");

                    SQL.AppendLine(" where  Active_YN='Y'");
                      SQL.AppendLine(" and scheme_name like '%" + SqlText(strScheme) + "%'");

                }

                else
                {
                    SQL.AppendLine("select Scheme_Code,Scheme_Alias,Scheme_Name,Strategy_Prefix,Active_YN,Security_No_Type,Visibility_Map,Flow_YN,Offering,Misc2,");
                    SQL.AppendLine("case ISNULL(WM_YN,'') when '' then 'N' else WM_YN end  WM_YN");
                    SQL.AppendLine(",case ISNULL(WM_ActiveYN,'') when '' then 'N' else WM_ActiveYN end  WM_ActiveYN FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes  WITH (NOLOCK)");
                     SQL.AppendLine(" where  (Active_YN='N' or Active_YN='Y')");
                  
                    SQL.AppendLine(" and scheme_name like '%" + SqlText(strScheme) + "%'");
                }



                return oConn.GetDataTable(SQL.ToString());
            }

            catch (Exception ex)
            {
                FaultException exception = new FaultException(ex.GetBaseException().Message);
                throw exception;
            }

        }
        /// <summary>
        /// I_Tag selects the action, after trimming and upper-casing. "DELETE" toggles Active_YN on
        /// every code in I_SelectedRows, and "UPDATE" rewrites the single row named by
        /// I_SchemeCode.Scheme_Code. Any other tag returns true and runs no SQL. The first two
        /// return the result of ExecuteSQL.
        /// </summary>
        public bool DB_Delete_SchemeCode_Data(string flowYN, bool offering, Scheme_Master I_SchemeCode, string I_SelectedRows, string I_Tag, string UserID, string I_strExistingActiveYN = "")
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                switch (I_Tag.Trim().ToUpper())
                {
                    case "DELETE":
                        {
                            if (I_strExistingActiveYN != null)
                            {
                                // A row that is currently active is set to 'N'. Anything else sets
                                // 'Y', including the default empty string and, in the else branch
                                // below, null. For example, passing "N" reactivates the selected
                                // codes.
                                if (I_strExistingActiveYN.Trim().ToString() == "Y")
                                    SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes WITH (ROWLOCK) SET Active_YN ='N',Updated_By = '" + SqlText(I_SchemeCode.Updated_By) + "',Updated_At = Getdate() WHERE Scheme_Code IN (" + SqlInList(I_SelectedRows) + ") ");
                                else
                                    SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes  WITH (ROWLOCK) SET Active_YN ='Y',Updated_By = '" + SqlText(I_SchemeCode.Updated_By) + "',Updated_At = Getdate() WHERE Scheme_Code IN (" + SqlInList(I_SelectedRows) + ") ");
                            }
                            else
                                SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes WITH (ROWLOCK) SET Active_YN ='Y',Updated_By = '" + SqlText(I_SchemeCode.Updated_By) + "',Updated_At = Getdate() WHERE Scheme_Code IN (" + SqlInList(I_SelectedRows) + ") ");

                            return oConn.ExecuteSQL(SQL.ToString());
                        }
                    // Scheme_Name, Misc2, Flow_YN, Active_YN and Strategy_Prefix are always
                    // written. A null strAllowSavingOfAdditionalColumns throws at the check below
                    // and surfaces as a FaultException.
                    case "UPDATE":
                        {

                            SQL.AppendLine("UPDATE  " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes  WITH (ROWLOCK)");
                            SQL.AppendLine("set Scheme_Name= '" + Core_String.gFixSQLString(I_SchemeCode.Scheme_Name) + "'");

                            SQL.AppendLine(",Misc2= '" + SqlText(I_SchemeCode.Misc2) + "'");

                            SQL.AppendLine(", Flow_YN= '" + SqlText(I_SchemeCode.FLOW_YN) + "'");
                            SQL.AppendLine(", Active_YN='" + SqlText(I_SchemeCode.Active_YN) + "'");
                            SQL.AppendLine(", Strategy_Prefix='" + Core_String.gFixSQLString(I_SchemeCode.Strategy_Prefix) + "'");
                            // The five extra columns are written only when the flag is "Y" after
                            // trimming and upper-casing. Otherwise their stored values stay
                            // unchanged.
                            if (I_SchemeCode.strAllowSavingOfAdditionalColumns.Trim().ToUpper() == "Y")
                            {

                                SQL.AppendLine(", Security_No_Type= '" + SqlText(I_SchemeCode.Security_No_Type) + "'");
                                SQL.AppendLine(", Visibility_Map = '" + SqlText(I_SchemeCode.Visibility_Map) + "'");
                                SQL.AppendLine(" ,Offering = '" + SqlText(I_SchemeCode.Offering) + "'");
                                SQL.AppendLine(" ,WM_ActiveYN = '" + SqlText(I_SchemeCode.strWM_ActiveYN) + "'");
                                SQL.AppendLine(" ,WM_YN = '" + SqlText(I_SchemeCode.strWM_YN) + "'");




                            }

                            // This clause limits the update to the one Scheme_Code taken from
                            // I_SchemeCode. I_SelectedRows is not consulted in this branch.
                            SQL.AppendLine(" WHERE Scheme_Code='" + SqlText(I_SchemeCode.Scheme_Code) + "'");

                            return oConn.ExecuteSQL(SQL.ToString());

                        }

                    default:
                        {
                            return true;
                        }

                }
            }

            catch (Exception ex)
            {
                FaultException exception = new FaultException(ex.GetBaseException().Message);
                throw exception;
            }

        }

        /// <summary>
        /// Returns true when at least one Scheme_Codes row has exactly this Scheme_Alias. The table
        /// hint comes from DB_Com_Methods.WNLC. A null alias is compared as the empty literal ''.
        /// </summary>
        public bool DB_CheckDuplicateRecord(string schemAlise)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Select * from  " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes " + DB_Com_Methods.WNLC() + "");
                SQL.AppendLine(" WHERE Scheme_Alias = '" + SqlText(schemAlise) + "'");

                if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                    return true;
                else
                    return false;

            }

            catch (Exception ex)
            {
                FaultException exception = new FaultException(ex.GetBaseException().Message);
                throw exception;
            }
        }
        #endregion
    }
}
