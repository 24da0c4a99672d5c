/*
 * Reads and updates fixing-related data in the common database: pending, preview and processed
 * grids, user-defined fields, index values, rule schedule status, IRS schedule rates, FX deal
 * strike adjustments and knock-out flags. Every public method first gets a fresh accessor from the
 * factory and stores it in the shared oConn field. Grid reads and the DCF, accrual and stub-period
 * updates pass typed parameters to stored procedures. The other reads and updates build T-SQL text
 * in SQLData, putting values into quoted literals through EscapeSql, table and column names
 * through QuoteIdentifier, and comma-separated id lists through ToIdList. Results come back as
 * DataTable, bool or string, and caught exceptions are thrown again.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using PelroRio.DataContracts;
using System.ServiceModel;



namespace PelroRio.DB_Provider.UCP_Fixing
{
    /// <summary>
    /// Holds no state between calls beyond the two fields below, which each method overwrites
    /// before use, so the methods can be called in any order.
    /// </summary>
    public class DB_UCP_Fixing
    {
        /// <summary>
        /// Query text being built by the current method; it is replaced with a new builder before
        /// each statement, so text from an earlier call or step is never sent again.
        /// </summary>
        StringBuilder SQLData;
        /// <summary>
        /// Database accessor for the common database, reassigned at the start of every public
        /// method; DB_Update_IRS_Schedule and DB_Get_Rate_IRS_Schedule both write it during one
        /// update.
        /// </summary>
        IFINIQDBAccess oConn;

        /// <summary>
        /// Doubles each single quote so the value can sit inside a T-SQL string literal: O'Neil
        /// becomes O''Neil. Null is returned as null, and string concatenation then adds nothing,
        /// giving an empty literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Wraps a table or column name in square brackets and doubles any closing bracket inside
        /// it, so a]b becomes [a]]b]. A null name becomes [], which the server does not accept as
        /// an object name.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Checks a comma-separated list of ids and returns it in the form used inside an SQL IN
        /// clause; for example " 12, 7 " becomes "12,7".
        /// </summary>
        private static string ToIdList(string ids)
        {
            // A null or empty input splits into a single empty part, which fails the parse below,
            // so an empty list always throws instead of producing IN().
            string[] parts = (ids ?? string.Empty).Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                long id;
                // The trimmed value is written back into the array, so the joined result has no
                // spaces around the ids.
                parts[i] = parts[i].Trim();
                // NumberStyles.Integer allows surrounding whitespace and a leading sign, so "+5"
                // and "-3" pass, but "1.0", "abc", a double comma or a trailing comma throw an
                // ArgumentException naming the ids parameter.
                if (!long.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                    throw new ArgumentException("Invalid id list.", "ids");
            }
            // Only the numbers that passed the parse are rejoined, so the result contains nothing
            // but digits, signs and commas.
            return string.Join(",", parts);
        }

        //------------------Get Trade date and Maturity date -----------------------

        public DataTable DB_Get_Trade_Maturity_Date(string sNMId)
        {
            SQLData = new StringBuilder();
            try
            {
                // The note id is quoted as a string literal, so the server converts it to the type
                // of Note_Master_Id when it compares.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                // CONVERT to nvarchar with no length gives at most 30 characters, and both dates
                // come back as text in the server's default format instead of as date columns.
                SQLData.Append("select CONVERT(nvarchar, Trade_Date) as Trade_Date, CONVERT(nvarchar,Maturity_Date) as Maturity_Date from " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master WITH(NOLOCK) where Note_Master_Id = '" + EscapeSql(sNMId) + "'");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //------------------ Start Get Pending Grid Data -----------------------

        public DataTable DB_Get_Pending_Grid_Data(DataContracts.UCPCTRL_Saving_DataContract.Input_RequestData oReq, string ShowLookAndFeelScheme)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Same filter set as the preview and processed grids; Customer_ID is always sent
                // as "0", and the common database name goes in as a parameter so the procedure can
                // build its own cross-database references.
                IDbDataParameter[] parameters = {
                                                  oConn.GetINParameter("@Fromdate", oReq.FromDate, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Todate", oReq.ToDate, System.Data.DbType.String),
                                                  oConn.GetINParameter("@RM_ID", oReq.RM_ID, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Book_Name", oReq.Book_Name, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Customer_ID", "0", System.Data.DbType.String),


                                                  oConn.GetINParameter("@Issuer", oReq.Issuer, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Ccy", oReq.Currency, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Scheme", oReq.Scheme, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Template", oReq.TemplateCode, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Note_Master_ID", oReq.Note_Master_Id, System.Data.DbType.String),
                                                  oConn.GetINParameter("@ND_Entity_ID", oReq.EntityID, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Filter_string", oReq.Filter_String, System.Data.DbType.String),
                                                  oConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName,DbType.String),
                                                  oConn.GetINParameter("@ShowLookAndFeelScheme", ShowLookAndFeelScheme,DbType.String),
                                                };
                // The procedure name is fixed; only the filters in oReq and the look-and-feel
                // scheme change the rows it returns.
                return oConn.GetDataTableFromStProc("USP_EVTFIX_Pending", parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        //------------------ Start Get Preview Grid Data -----------------------

        public DataTable DB_Get_Preview_Grid_Data(DataContracts.UCPCTRL_Saving_DataContract.Input_RequestData oReq, string ShowLookAndFeelScheme)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Identical to the pending-grid parameters plus @Preview = "Preview", which is the
                // only value that separates this call from DB_Get_Processed_Grid_Data.
                IDbDataParameter[] parameters = {
                                                  oConn.GetINParameter("@Fromdate", oReq.FromDate, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Todate", oReq.ToDate, System.Data.DbType.String),
                                                  oConn.GetINParameter("@RM_ID", oReq.RM_ID, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Book_Name", oReq.Book_Name, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Customer_ID", "0", System.Data.DbType.String),


                                                  oConn.GetINParameter("@Issuer", oReq.Issuer, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Ccy", oReq.Currency, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Scheme", oReq.Scheme, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Template", oReq.TemplateCode, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Note_Master_ID", oReq.Note_Master_Id, System.Data.DbType.String),
                                                  oConn.GetINParameter("@ND_Entity_ID", oReq.EntityID, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Filter_string", oReq.Filter_String, System.Data.DbType.String),
                                                  oConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName,DbType.String),
                                                  oConn.GetINParameter("@ShowLookAndFeelScheme", ShowLookAndFeelScheme,DbType.String),
                                                  oConn.GetINParameter("@Preview", "Preview", System.Data.DbType.String),
                                                };
                // Shares the procedure with the processed grid; the @Preview text selects which
                // result the procedure builds.
                return oConn.GetDataTableFromStProc("USP_EVTFIX_Process_Details", parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        //------------------ Start Get Processed Grid Data -----------------------

        public DataTable DB_Get_Processed_Grid_Data(DataContracts.UCPCTRL_Saving_DataContract.Input_RequestData oReq, string ShowLookAndFeelScheme)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Same parameters as the preview grid except @Preview is "Process".
                IDbDataParameter[] parameters = {
                                                  oConn.GetINParameter("@Fromdate", oReq.FromDate, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Todate", oReq.ToDate, System.Data.DbType.String),
                                                  oConn.GetINParameter("@RM_ID", oReq.RM_ID, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Book_Name", oReq.Book_Name, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Customer_ID", "0", System.Data.DbType.String),


                                                  oConn.GetINParameter("@Issuer", oReq.Issuer, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Ccy", oReq.Currency, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Scheme", oReq.Scheme, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Template", oReq.TemplateCode, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Note_Master_ID", oReq.Note_Master_Id, System.Data.DbType.String),
                                                  oConn.GetINParameter("@ND_Entity_ID", oReq.EntityID, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Filter_string", oReq.Filter_String, System.Data.DbType.String),
                                                  oConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName,DbType.String),
                                                  oConn.GetINParameter("@ShowLookAndFeelScheme", ShowLookAndFeelScheme,DbType.String),
                                                   oConn.GetINParameter("@Preview", "Process", System.Data.DbType.String),
                                                };
                // Same procedure as the preview grid, run with the "Process" value.
                return oConn.GetDataTableFromStProc("USP_EVTFIX_Process_Details", parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        //------------------ Start Get UDF data -----------------------

        public DataTable DB_Get_UDFdata(DataContracts.UCPCTRL_Saving_DataContract.Input_RequestData oReq, string tablename)
        {
            // Lists the user-defined fields set up for one note, template and action type,
            // together with their display names and types from the metadata table.
            StringBuilder sbr = null;
            try
            {
                sbr = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbr.AppendLine(" select distinct UA_Field_Name as Field_Name,UM.Field_Display_Name as Display_Name,UM.Field_PelroRio_Type ");
                sbr.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes UA, ");
                // The template table name comes from the caller and is bracket-quoted under the
                // PelroRioApp schema; it is joined on Sr_No and Template_ID to the note's row.
                sbr.AppendLine(PELRORIO_DBN.Instance().CommonDBName + ".PelroRioApp." + QuoteIdentifier(tablename) + " UDF ,");
                sbr.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH (NOLOCK) , ");
                sbr.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA UM WITH (NOLOCK), ");
                sbr.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM WITH (NOLOCK) ");
                sbr.AppendLine(" where UA.UA_Note_Master_ID = NM.Note_Master_Id ");
                sbr.AppendLine(" and UA.UA_Template_ID = NM.Template_ID ");
                sbr.AppendLine(" and NM.Template_Sr_No = UDF.Sr_No ");
                sbr.AppendLine(" and NM.Template_ID = UDF.Template_ID ");
                // The note id, template id and DealCreationMode from the request are the only
                // values from outside; each is escaped into a literal.
                sbr.AppendLine(" and UA.UA_Note_Master_ID ='" + EscapeSql(oReq.Note_Master_Id) + "'");
                sbr.AppendLine(" and UA.UA_Template_ID = '" + EscapeSql(oReq.Template_Id) + "'");
                sbr.AppendLine(" and UA_Action_Type = '" + EscapeSql(oReq.DealCreationMode) + "' ");

                sbr.AppendLine(" and NM.Template_ID = UM.Template_ID ");
                sbr.AppendLine(" and UA_Field_Name = UM.Field_Name ");

                sbr.AppendLine(" and UA.UA_Note_Master_ID = RM.RM_Note_Master_ID ");
                sbr.AppendLine(" and UA.UA_Template_ID = RM.RM_Template_ID ");
                sbr.AppendLine(" and UA.UA_Link_Id = RM.RM_Id ");
                // Only fields linked through UA_Link_Id to an active rule of the same note and
                // template are returned.
                sbr.AppendLine(" and RM.RM_Active_YN = 'Y'  ");

                // ISNULL treats a missing Active_YN flag as active, so only fields explicitly
                // marked other than 'Y' are dropped.
                sbr.AppendLine(" AND ISNULL(UM.Active_YN, 'Y')='Y' ");

                // DISTINCT keeps one row per field when several active rules link the same field.
                return oConn.GetDataTable(sbr.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        //------------------ Start Get pivoted data -----------------------
        public DataTable DB_Get_Pivotedata(string tablename, string temp_ID, string srno, ArrayList chklist, ArrayList List_name, ArrayList List_dataType)
        {
            // Turns one template row into one result row per requested field: field name, value as
            // nvarchar(500), Sr_No and display name. chklist, List_name and List_dataType are
            // parallel lists read at the same index, so the other two must be at least as long as
            // chklist.
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // A null chklist throws here; an empty one returns null rather than an empty
                // table.
                if (chklist.Count > 0)
                {
                    for (int i = 0; (i <= (chklist.Count - 1)); i++)
                    {
                        // Compared in upper case, so "acra", "Acra" and "ACRA" all match; since
                        // the table name is the same on every pass, for ACRA no SELECT is appended
                        // for any field.
                        if (!(tablename.ToUpper() == "ACRA"))
                        {
                            string fieldName = chklist[i].ToString();
                            string column = QuoteIdentifier(fieldName);
                            // The first field starts the query without UNION and always falls back
                            // to '0' when null; the DATE/DATETIME check applies only from the
                            // second field on.
                            if (i == 0)
                            {
                                // The field name appears twice: escaped as a literal for the
                                // Field_name column and bracket-quoted as the column whose value
                                // is read.
                                SQLData.AppendLine(" SELECT  '" + EscapeSql(fieldName) + "' as Field_name, convert(nvarchar(500), isnull(" + column + ",'0')) as value ,Sr_No ,'" + EscapeSql(List_name[i].ToString()) + "' as display_name");
                                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".PelroRioApp." + QuoteIdentifier(tablename) + " WITH(NOLOCK) where Sr_No = '" + EscapeSql(srno) + "'");
                                SQLData.AppendLine(" AND Template_ID = '" + EscapeSql(temp_ID) + "'");

                            }
                            else
                            {
                                // UNION drops identical rows, so a field listed twice with the
                                // same display name yields one row.
                                SQLData.AppendLine(" UNION");
                                // Type names are compared in upper case; only DATE and DATETIME
                                // get the current date as the null fallback, all other types get
                                // '0'.
                                string type = List_dataType[i].ToString().ToUpper();
                                // Example: chklist {A, B}, types {"NUMBER", "date"} gives a first
                                // SELECT for A with '0' fallback, then UNION and a SELECT for B
                                // with getdate() fallback, two rows in all.
                                if (type == "DATE" || type == "DATETIME")
                                {
                                    SQLData.AppendLine(" SELECT '" + EscapeSql(fieldName) + "' as Field_name, convert(nvarchar(500), isnull(" + column + ",getdate())) as value ,Sr_No ,'" + EscapeSql(List_name[i].ToString()) + "' as display_name");
                                }
                                else
                                {
                                    SQLData.AppendLine(" SELECT '" + EscapeSql(fieldName) + "' as Field_name, convert(nvarchar(500), isnull(" + column + ",'0')) as value ,Sr_No ,'" + EscapeSql(List_name[i].ToString()) + "' as display_name");
                                }
                                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".PelroRioApp." + QuoteIdentifier(tablename) + " WITH(NOLOCK) where Sr_No = '" + EscapeSql(srno) + "'");
                                SQLData.AppendLine(" AND Template_ID = '" + EscapeSql(temp_ID) + "'");
                            }
                        }

                    }
                    // All SELECTs are sent as a single statement, so one bad column name makes the
                    // whole query fail.
                    return oConn.GetDataTable(SQLData.ToString());

                }
                else
                {
                    // Callers get null, not an empty DataTable, when no fields were requested.
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //------------------ Start Get refrence data -----------------------
        public DataTable DB_Get_reference(string note_ID, string strdate, ArrayList chklist)
        {
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // A null chklist throws; an empty one returns null.
                if (chklist.Count > 0)
                {
                    for (int i = 0; i <= (chklist.Count - 1); i++)
                    {
                        if (i == 0)
                        {
                            SQLData.AppendLine(" SELECT  * ");
                            // Each item is passed as the third argument of the table-valued
                            // function; the note id and date are repeated in every call.
                            SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Index_Value('" + EscapeSql(note_ID) + "','" + EscapeSql(strdate) + "','" + EscapeSql(chklist[i].ToString()) + "')");
                        }
                        else
                        {
                            // UNION needs every Index_Value call to return the same columns, and
                            // it removes duplicate rows when two items return the same data.
                            SQLData.AppendLine(" UNION");
                            SQLData.AppendLine(" SELECT  * ");
                            SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Index_Value('" + EscapeSql(note_ID) + "','" + EscapeSql(strdate) + "','" + EscapeSql(chklist[i].ToString()) + "')");
                        }
                    }
                    // The combined query runs once; any failing function call fails the whole
                    // result.
                    return oConn.GetDataTable(SQLData.ToString());
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        //------------------ Start Update Pending Grid Data -----------------------

        public bool DB_UpdateStatus(string strRSId, string strMode)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule WITH(ROWLOCK)");

                // Mode is compared case-sensitively: "CANCEL" clears RS_Status to an empty string,
                // "PROCESS" sets it to 'P'.
                if (strMode == "CANCEL")
                {
                    SQLData.AppendLine("SET RS_Status=''");
                }
                else if (strMode == "PROCESS")
                {
                    SQLData.AppendLine("SET RS_Status='P'");
                }
                // strRSId is checked by ToIdList, so "101, 102" gives IN(101,102) and any
                // non-numeric or empty entry throws before anything is run.
                SQLData.AppendLine("WHERE RS_Id IN(" + ToIdList(strRSId) + ")");


                if (oConn.ExecuteSQL(SQLData.ToString()) == true)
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
        }

        //------------------ Start Lock Deal Details -----------------------

        public DataTable DB_Get_Lock_Deal_Details(string strNoteMasterID)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine(" select  Sent_At,Sent_To,note_deal_id from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals with (nolock)");
                // The id list goes through ToIdList, so a blank or malformed list throws an
                // ArgumentException instead of querying.
                SQLData.AppendLine(" where Note_Deal_id in(" + ToIdList(strNoteMasterID) + ")");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        //------------------ Start UASP_Fixings_Page -----------------------

        public bool PelroRio_Update_DCF_For_Rule(string Note_Master_ID, string strfixingdate, string StrEvents, string ShowLookAndFeelScheme)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // @NoteMasterID is declared as Int32 though passed as a string; @O_errOut is sent
                // as an input with the fixed text "500".
                IDbDataParameter[] parameters = {

                                                  oConn.GetINParameter("@NoteMasterID", Note_Master_ID,System.Data.DbType.Int32),
                                                  oConn.GetINParameter("@DateToCheck", strfixingdate, System.Data.DbType.String),
                                                  oConn.GetINParameter("@EventToCheck", StrEvents, System.Data.DbType.String),
                                                  oConn.GetINParameter("@O_errOut", "500", System.Data.DbType.String)
                                                 };

                // Only the exact, case-sensitive value "RED" picks the IRSQEN procedure; any other
                // scheme, null included, runs the standard one.
                if (ShowLookAndFeelScheme == "RED")
                {
                    if (oConn.ExecuteStoredProc("USP_Update_DCF_For_Rule_IRSQEN", parameters))
                        return true;
                    else
                        return false;
                }
                else
                {
                    if (oConn.ExecuteStoredProc("USP_Update_DCF_For_Rule", parameters))
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        //------------------ Start UASP_Update_DCF_For_RuleAccrual -----------------------
        public bool USP_Update_DCF_For_Rule_ACCRUAL(string Note_Master_ID, string strfixingdate, string StrEvents, string ShowLookAndFeelScheme)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] parameters = {

                                                  oConn.GetINParameter("@NoteMasterID", Note_Master_ID,System.Data.DbType.Int32),
                                                  oConn.GetINParameter("@DateToCheck", strfixingdate, System.Data.DbType.String),
                                                  oConn.GetINParameter("@EventToCheck", StrEvents, System.Data.DbType.String),
                                                  oConn.GetINParameter("@O_errOut", "500", System.Data.DbType.String)
                                                 };


                // Returns the accessor's success flag directly; procedure-level errors surface
                // only as false or as a thrown exception.
                if (oConn.ExecuteStoredProc("USP_Update_DCF_For_Rule_ACCRUAL", parameters))
                    return true;
                else
                    return false;


            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        //------------------ Start UASP_Get_productID_For_Dealno -----------------------
        public string Get_productID(string dealNo)
        {
            DataTable dt = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine(" SELECT QM.Qm_Product_Id ");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster QM WITH (NOLOCK) ");
                // TokenInstance.qi_id_current links the deal's token to the QueueMaster row it is
                // on, and that queue row carries the product id.
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance TI WITH (NOLOCK) ON TI.qi_id_current = QM.qm_id ");
                SQLData.AppendLine("WHERE TI.TI_DealNo = '" + EscapeSql(dealNo) + "' ");
                dt = oConn.GetDataTable(SQLData.ToString());
                // With several matches the first row returned is used; there is no ORDER BY, so
                // which one is not fixed. No match gives an empty string, and a null product id
                // also becomes "" through DBNull.ToString.
                if (dt.Rows.Count > 0)
                    return dt.Rows[0]["Qm_Product_Id"].ToString();
                else
                    return "";

            }
            catch (Exception ex)
            {
                throw ex;
            }



        }

        //------------------ Start USP_IRS_Interpolate_Rate_For_Stub_Period -----------------------
        public bool DB_USP_IRS_Interpolate_Rate_For_Stub_Period(string Note_Master_id, string Template_code, string Eventdate)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                IDbDataParameter[] parameters = {

                                                  oConn.GetINParameter("@NoteMasterID", Note_Master_id, DbType.String),
                                                  oConn.GetINParameter("@Template_code", Template_code, System.Data.DbType.String),
                                                  oConn.GetINParameter("@Eventdate", Eventdate, System.Data.DbType.String)

                                                 };


                if (oConn.ExecuteStoredProc("USP_IRS_Interpolate_Rate_For_Stub_Period", parameters))
                    return true;
                else
                    return false;


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        //------------------ Start UASP_Update_IRS_Schedule -----------------------
        public bool DB_Update_IRS_Schedule(string Note_Master_ID, string Fixing_Date)
        {
            try
            {


                DataTable dt = new DataTable();
                int i = 0;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // DB_Get_Rate_IRS_Schedule reassigns oConn and SQLData itself; SQLData is reset
                // just below so its SELECT text is not sent again. A false result (no rows) makes
                // this method return false.
                if (DB_Get_Rate_IRS_Schedule(Note_Master_ID, ref dt))
                {

                    SQLData = new StringBuilder();
                    if (dt.Rows.Count > 0)
                    {

                        // Each source row becomes one UPDATE statement appended to the same batch,
                        // so every leg is written by a single ExecuteSQL call.
                        for (i = 0; i <= (dt.Rows.Count - 1); i++)
                        {

                            // Pay_Receive is empty for a leg that is not floating, since the CASE
                            // yields NULL and DBNull prints as ""; such rows produce no UPDATE.
                            if (!String.IsNullOrEmpty(dt.Rows[i]["Pay_Receive"].ToString()))
                            {

                                SQLData.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..IRS_Schedule WITH (ROWLOCK)");
                                SQLData.AppendLine(" SET IRS_Schedule_FloatRate = '" + EscapeSql(dt.Rows[i]["Index_Value"]?.ToString()) + "'");
                                SQLData.AppendLine(" ,IRS_Payment = '" + EscapeSql(dt.Rows[i]["Payment"]?.ToString()) + "'");
                                // Both sides are cast to DATE, so time parts are ignored;
                                // Fixing_Date must be text the server can convert to a date.
                                SQLData.AppendLine(" WHERE CONVERT(DATE, IRS_Schedule_Fixing_Date ) = CONVERT(date,'" + EscapeSql(Fixing_Date) + "')");
                                SQLData.AppendLine(" AND Note_Master_ID = '" + EscapeSql(Note_Master_ID) + "'");
                                // Example: left leg floating and right leg fixed gives rows
                                // ('Pay', LL_Payment, Cust_Pay) and (NULL, ...), so only the
                                // schedule rows with leg type 'Pay' get the new rate and payment.
                                SQLData.AppendLine(" AND IRS_Schedule_Leg_Type = '" + EscapeSql(dt.Rows[i]["Pay_Receive"]?.ToString()) + "' ");
                            }
                        }

                        // The whole batch commits or rolls back together depending on the
                        // accessor's result.
                        if (oConn.ExecuteSQL(SQLData.ToString()) == true)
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
                    return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //------------------ Start UASP_Get_Rate_IRS_Schedule -----------------------
        public bool DB_Get_Rate_IRS_Schedule(string Note_Master_ID, ref DataTable dtdata)
        {
            try
            {


                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT CASE");
                SQLData.AppendLine("WHEN LL_Interest_Pay_Receive = 'Floating' ");
                SQLData.AppendLine("THEN 'Pay' ");
                SQLData.AppendLine("END Pay_Receive ");
                SQLData.AppendLine(",LL_Payment as Index_Value ");
                SQLData.AppendLine(",Cust_Pay as Payment ");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..View_All_IRS WITH (NOLOCK) ");
                SQLData.AppendLine("WHERE IRS_Note_Master_ID = '" + EscapeSql(Note_Master_ID) + "'");
                // UNION merges the two legs and drops a row only if both legs give exactly the
                // same three values.
                SQLData.AppendLine("UNION ");
                SQLData.AppendLine("SELECT ");
                SQLData.AppendLine("CASE");
                SQLData.AppendLine("WHEN RL_Interest_Pay_Receive = 'Floating' ");
                SQLData.AppendLine("THEN 'Receive' ");
                SQLData.AppendLine("END Pay_Receive ");
                SQLData.AppendLine(",RL_Payment as Index_Value ");
                SQLData.AppendLine(",CPTY_Pay as Payment ");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..View_All_IRS WITH (NOLOCK) ");
                SQLData.AppendLine("WHERE IRS_Note_Master_ID = '" + EscapeSql(Note_Master_ID) + "'");
                dtdata = oConn.GetDataTable(SQLData.ToString());
                // Returns true only when at least one row came back; the caller uses false to skip
                // the update.
                if (dtdata.Rows.Count > 0 & dtdata != null)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //------------------ Start UASP_Update_DealsFX (deal_rate) -----------------------

        public bool DB_Update_DealRate_DealsFX(string strNoteMasterID, string strTempCode)
        {
            SQLData = new StringBuilder();
            try
            {
                DataTable dt = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Deals are linked to the note through Misc_Long4 matching the note's trade
                // number; these live in the DCD database, not the common one.
                SQLData.AppendLine("select * from " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX ");
                SQLData.AppendLine("where Misc_Long4 = (select PelroRioTradeNo  from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master where  Note_Master_ID = '" + EscapeSql(strNoteMasterID) + "')");
                SQLData.AppendLine("and Unwinded_At is not null");
                dt = oConn.GetDataTable(SQLData.ToString());
                // If any linked deal is already unwound, the method stops before changing
                // anything.
                if (dt.Rows.Count > 0)
                    return false;

                SQLData = new StringBuilder();
                dt = new DataTable();
                // ISNULL turns a missing Adjusted_strike into '0', so "0" and "" are the two
                // values treated as no adjustment below.
                SQLData.AppendLine(" select ISNULL(Adjusted_strike,'0') Adjusted_strike ");
                SQLData.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + ".PelroRioApp." + QuoteIdentifier(strTempCode) + " with (nolock) ");
                SQLData.AppendLine(" where SR_NO = ( select Template_sr_no from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master with (nolock) ");
                SQLData.AppendLine(" where note_master_id = '" + EscapeSql(strNoteMasterID) + "')");
                dt = oConn.GetDataTable(SQLData.ToString());

           
                


                // No template row for the note returns false with nothing updated.
                if (dt.Rows.Count > 0)
                {
                    // A non-zero, non-empty strike triggers the rate update; otherwise the code
                    // goes straight to the knock-out step.
                    if (dt.Rows[0]["Adjusted_strike"].ToString().Trim() != "0" && (!String.IsNullOrEmpty(dt.Rows[0]["Adjusted_strike"].ToString().Trim())))
                    {

                        SQLData = new StringBuilder();
                        // Sets deal_rate and the adjusted flag only on deals whose Fixing_Date
                        // falls on today; style 106 turns both dates into day-month-year text,
                        // dropping the time before comparing.
                        SQLData.AppendLine(" Update DF With(ROWLOCK)");
                        SQLData.AppendLine(" set DF.deal_rate = (select ISNULL(Adjusted_strike,'0') ");
                        SQLData.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + ".PelroRioApp." + QuoteIdentifier(strTempCode) + " with (nolock) ");
                        SQLData.AppendLine(" where SR_NO = ( select Template_sr_no from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master with (nolock) ");
                        SQLData.AppendLine(" where note_master_id = '" + EscapeSql(strNoteMasterID) + "'))");
                        SQLData.AppendLine(",DF.DF_Strike_Adjusted_YN='Y'");
                        SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx DF , " + PELRORIO_DBN.Instance().CommonDBName + "..note_master NM with (nolock) ");
                        SQLData.AppendLine(" where DF.Misc_Long4 = NM.FinIQtradeno ");
                        SQLData.AppendLine(" AND NM.note_master_id = '" + EscapeSql(strNoteMasterID) + "'");
                        SQLData.AppendLine(" and Convert(smalldatetime, convert(nvarchar(11),Fixing_Date,106)) = Convert(smalldatetime, convert(nvarchar(11),GETDATE(),106))");

                        

                        // If this first update fails, the second is skipped and the code still
                        // continues to the knock-out step.
                        if (oConn.ExecuteSQL(SQLData.ToString()) == true)
                        {

                            // Runs the same update again with ccy2_amt added. In SQL Server all
                            // SET expressions read the row's values from before the update, so
                            // ccy2_amt only uses the new deal_rate once the first statement has
                            // stored it. Example: ccy1_amt 1000 and strike 1.25 give ccy2_amt
                            // 1250.00.
                            SQLData = new StringBuilder();
                            SQLData.AppendLine(" Update DF With(ROWLOCK)");
                            SQLData.AppendLine(" set DF.deal_rate = (select ISNULL(Adjusted_strike,'0') ");
                            SQLData.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + ".PelroRioApp." + QuoteIdentifier(strTempCode) + " with (nolock) ");
                            SQLData.AppendLine(" where SR_NO = ( select Template_sr_no from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master with (nolock) ");
                            SQLData.AppendLine(" where note_master_id = '" + EscapeSql(strNoteMasterID) + "')),DF_Strike_Adjusted_YN='Y',ccy2_amt=convert(numeric(38,2),convert(float,ccy1_amt) * convert(float,deal_rate))");
                            SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx DF , " + PELRORIO_DBN.Instance().CommonDBName + "..note_master NM with (nolock) ");
                            SQLData.AppendLine(" where DF.Misc_Long4 = NM.FinIQtradeno ");
                            SQLData.AppendLine(" AND NM.note_master_id = '" + EscapeSql(strNoteMasterID) + "'");
                            SQLData.AppendLine(" and Convert(smalldatetime, convert(nvarchar(11),Fixing_Date,106)) = Convert(smalldatetime, convert(nvarchar(11),GETDATE(),106))");

                            

                            // Failure of the amount recalculation returns false straight away,
                            // after the rate itself has been written.
                            if (oConn.ExecuteSQL(SQLData.ToString()) == false)
                                return false;
                        }
                    }




                    // Deals with a Fixing_Date after today get knocked_out_at set to now and
                    // exercise_type 'N'; deals fixing today or earlier are left alone.
                    SQLData = new StringBuilder();
                    SQLData.AppendLine(" Update DF With(ROWLOCK)");
                    SQLData.AppendLine(" set ");
                    SQLData.AppendLine("DF.knocked_out_at=getdate()");
                    SQLData.AppendLine(",DF.exercise_type='N'");
                    SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx DF , " + PELRORIO_DBN.Instance().CommonDBName + "..note_master NM with (nolock) ");
                    SQLData.AppendLine(" where DF.Misc_Long4 = NM.FinIQtradeno ");
                    SQLData.AppendLine(" AND NM.note_master_id = '" + EscapeSql(strNoteMasterID) + "'");
                    SQLData.AppendLine(" and Convert(smalldatetime, convert(nvarchar(11),Fixing_Date,106)) > Convert(smalldatetime, convert(nvarchar(11),GETDATE(),106))");
                    if (oConn.ExecuteSQL(SQLData.ToString()) == true)
                    {
                        // Deactivates schedules of Template- and Deal-level rules for this note
                        // that are not yet processed; rows whose RS_Status is NULL are not matched
                        // by <> 'P' and stay active.
                        SQLData = new StringBuilder();
                        SQLData.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_schedule WITH (ROWLOCK)  ");
                        SQLData.AppendLine("set RS_active_YN = 'N'");
                        SQLData.AppendLine("where RS_RM_ID in (select rm_id from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_master WITH (NOLOCK) where RM_rule_Level in ('Template','Deal') and rM_note_master_id = '" + EscapeSql(strNoteMasterID) + "') and RS_Status <>'P'");
                        if (oConn.ExecuteSQL(SQLData.ToString()) == true)
                        {

                            // Even after the knock-out and schedule updates succeed, a zero or
                            // empty strike makes the method return false, so true means the strike
                            // was also applied.
                            if (dt.Rows[0]["Adjusted_strike"].ToString().Trim() == "0" || (String.IsNullOrEmpty(dt.Rows[0]["Adjusted_strike"].ToString().Trim())))
                                return false;

                            return true;
                        }
                        return false;
                    }
                    return false;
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
        }

        //------------------ Start USP_Get_KO -----------------------
        public bool DB_GetKO(string strNoteMasterID, string strTempCode)
        {
            SQLData = new StringBuilder();
            DataTable dt = new DataTable();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Checks that the template table has a KO column before querying it, so templates
                // without that column give false instead of an SQL error.
                if (oConn.ColumnExists(strTempCode, "KO"))
                {
                    SQLData.AppendLine(" select KO ");
                    SQLData.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + ".PelroRioApp." + QuoteIdentifier(strTempCode) + " with (nolock) ");
                    // The row is found through the note's Template_sr_no; with no matching note or
                    // row the result is empty and the method returns false.
                    SQLData.AppendLine(" where SR_NO = ( select Template_sr_no from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master with (nolock) ");
                    SQLData.AppendLine(" where note_master_id = '" + EscapeSql(strNoteMasterID) + "')");
                    dt = oConn.GetDataTable(SQLData.ToString());

                    if (dt.Rows.Count > 0)
                    {
                        // Compared as a string on the first column; a null KO prints as "" and so
                        // gives false.
                        if (dt.Rows[0][0].ToString() == "2")
                        {
                            return true;
                        }
                        else
                            return false;
                    }
                    else
                    {

                        return false;
                    }
                }
                else
                    return false;

            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
