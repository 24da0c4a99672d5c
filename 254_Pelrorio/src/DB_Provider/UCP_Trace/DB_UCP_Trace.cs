/*
 * Reads and writes the trace data of a note master in the common database. It looks up the note's
 * template and static descriptors, and runs stored procedures for trace data, trace dates and
 * maturity. It reads the template's metadata, header and layout rows, the rule history and the
 * rows of a per-template table. Reads use either inline SQL built in the shared SQLData builder or
 * stored procedures that fill a DataTable through the accessor. Writes go through DB_SaveTrace,
 * which passes a table of rows to a procedure, and DB_UpdateRUHRecord, which runs SQL text
 * supplied by the caller. Each method gets a new accessor from the factory. Every method except
 * DB_Get_Template_By_NmID and DB_GetProductSchedulefromDB_for_wiki resets the shared fields to
 * null in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.DB_Provider.UCP_Trace
{
    public class DB_UCP_Trace
    {

        #region "Variables"
        /// <summary>
        /// Shared working state: each method reassigns these fields when it starts, so values left
        /// over from an earlier call have no meaning.
        /// </summary>
        StringBuilder SQLData = null;
        List<IDbDataParameter> ParamList = null;
        IFINIQDBAccess oConn = null;


        #endregion

        /// <summary>
        /// Returns the template code and serial number for the note, and only when the template's
        /// ActiveYN_Flag is 'Y' or NULL, because ISNULL treats a missing flag as 'Y'. There is no
        /// finally block here, so oConn and SQLData keep their last values.
        /// </summary>
        public  DataTable DB_Get_Template_By_NmID(string noteMasterId)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT Template_Code,  Template_Sr_No FROM ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..note_master  NM WITH (NOLOCK) join");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM WITH (NOLOCK) ");
                SQLData.AppendLine("on NM.Template_ID=TM.Template_id");
                SQLData.AppendLine("WHERE Note_Master_Id = @NoteMasterId");
                SQLData.AppendLine(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                return oConn.GetDataTable(SQLData.ToString(),
                    new IDbDataParameter[] { new SqlParameter("@NoteMasterId", (object)noteMasterId ?? string.Empty) });
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region Get Record From UDT

        /// <summary>
        /// The signature takes the serial number before the template id; each value is bound to its
        /// own named integer parameter.
        /// </summary>
        public DataTable DB_Get_Trade_Maturity_Date(int NoteMasterID, int TemplateSrNo, int TemplateId)
        {
            try
            {


                // The accessor fills this table by reference, and the table is returned as it is,
                // which may be empty.
                DataTable dt = new DataTable("Dummy");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oDBParam = new IDbDataParameter[3];
                {
                    oDBParam[0] = oConn.GetIntParameter("@NM_ID", NoteMasterID);
                    oDBParam[1] = oConn.GetIntParameter("@TemplateId", TemplateId);
                    oDBParam[2] = oConn.GetIntParameter("@TemplateSrNo", TemplateSrNo);
                }
                oConn.FillDataTableFromStProc(ref dt, "UCP_get_Trade_Maturity_For_Trace", oDBParam);



                return dt;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Fills the date table from UCP_get_UCPTrace_Dates. The parameters go as strings: template
        /// id 12 becomes '12', and the flag becomes 'True' or 'False', the text bool.ToString()
        /// produces.
        /// </summary>
        public DataTable DB_Get_RUHDates(string sNMId, int sTemplateID, int sTemplateSrNo, string sFromDate, string sToDate,
            bool isReducedRecords)
        {
            DataTable oDataTable = new DataTable("Dummy");
            SQLData = new StringBuilder();
            DataTable dtRUHDate = new DataTable("Dummy");
            // The accessor is obtained before the try block, so if the factory fails, the
            // exception escapes before the finally cleanup is reached.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] oParams = new IDbDataParameter[3];

            try
            {
                oParams[0] = oConn.GetINParameter("@Template_id", sTemplateID.ToString(), DbType.String);
                oParams[1] = oConn.GetINParameter("@Template_SRNO", sTemplateSrNo.ToString(), DbType.String);
                oParams[2] = oConn.GetINParameter("@isReducedRecords", isReducedRecords.ToString(), DbType.String);
             

                oConn.FillDataTableFromStProc(ref dtRUHDate, "UCP_get_UCPTrace_Dates", oParams);

                return dtRUHDate;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns the template's metadata fields whose Index_Coordinates starts with 'EVTFIX:' and
        /// that are active or have a NULL flag, ordered by REPORT_SEQUENCE.
        /// </summary>
        public DataTable DB_Get_MetaDataDetails(int sTemplateID)
        {
            DataTable oDataTable = new DataTable("Dummy");
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {
                SQLData.AppendLine("select Index_Coordinates,Field_Name,Field_PelroRio_Type,Field_Display_Name,REPORT_SEQUENCE,Reference ");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..udf_meta_data  WITH (NOLOCK) ");
                SQLData.AppendLine(" WHERE Index_Coordinates like 'EVTFIX:%' ");
                // The template id is placed in the text as a quoted literal, so the empty
                // ParamList passed below binds nothing.
                SQLData.AppendLine("	AND Template_ID ='" + sTemplateID.ToString() + "'");
                SQLData.AppendLine(" AND ISNULL(Active_YN, 'Y')='Y' ");
                SQLData.AppendLine("order by REPORT_SEQUENCE ");
                DataTable dt = oConn.GetDataTable(SQLData.ToString(), ParamList.ToArray());
                return dt;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Same source as the EVTFIX query, but it matches the exact coordinate value 'Header' and
        /// returns only the sequence, coordinate and field name.
        /// </summary>
        public DataTable DB_Get_HeaderText(int iTemplateID)
        {
            DataTable oDataTable = new DataTable("Dummy");
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {
                SQLData.AppendLine("select Report_Sequence, Index_Coordinates,Field_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..udf_meta_data with(nolock)");
                SQLData.AppendLine("where Index_Coordinates='Header'");
                SQLData.AppendLine("and Template_ID='" + iTemplateID.ToString() + "'");
                SQLData.AppendLine(" AND ISNULL(Active_YN, 'Y')='Y' ");
                SQLData.AppendLine("order by REPORT_SEQUENCE ");
                DataTable dt = oConn.GetDataTable(SQLData.ToString(), ParamList.ToArray());
                return dt;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Reads the rows of a table named by the template code, in the schema named by UserName,
        /// that have the given Sr_No. For example, schema S and code C give CommonDb.[S].[C].
        /// </summary>
        public DataTable DB_GetUDFData(string sTemplateCode, int iTemplateSrNo, string UserName)
        {
            DataTable oDataTable = new DataTable("Dummy");
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {
                SQLData = new StringBuilder();
                // A null or empty name becomes empty text; an empty schema gives CommonDb..[C],
                // which SQL Server resolves in the default schema.
                SQLData.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "." + QuoteIdentifier(UserName) + "." + QuoteIdentifier(sTemplateCode) + "  with(nolock) ");
                SQLData.AppendLine(" WHERE  Sr_No='" + iTemplateSrNo.ToString() + "'");
                DataTable ds = oConn.GetDataTable(SQLData.ToString(), ParamList.ToArray());
                return ds;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }


        /// <summary>
        /// Wraps a name in square brackets and doubles any ']' inside it, so that a]b becomes
        /// [a]]b] and stays one identifier; null or empty input gives an empty string rather than
        /// [].
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return string.IsNullOrEmpty(name) ? string.Empty : "[" + name.Replace("]", "]]") + "]";
        }

        #endregion Get Record From UDT

        #region Get Record From administration

        /// <summary>
        /// Runs UCP_GetTraceData with the three ids as ints and the date range and flag as strings.
        /// </summary>
        public DataTable  DB_Get_RUH_Data(int iNoteMasterID, int iTemplateID, int itemplateSrNo, string sFromDate
            , string sToDate, bool isReducedRecords)
        {
              
              DataTable dtRUH= new DataTable("Dummy");
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] oParams = new IDbDataParameter[6];

            try
            { 

            
                oParams[0] = oConn.GetIntParameter("@NM_ID", iNoteMasterID);

                oParams[1] = oConn.GetIntParameter("@TemplateId", iTemplateID);
                
                oParams[2] = oConn.GetIntParameter("@TemplateSrNo", itemplateSrNo);

                oParams[3] = oConn.GetINParameter("@FromDate", sFromDate, DbType.String);
              
                oParams[4] = oConn.GetINParameter("@ToDate", sToDate, DbType.String);

                oParams[5] = oConn.GetINParameter("@isReducedRecords", isReducedRecords.ToString(), DbType.String);

                oConn.FillDataTableFromStProc(ref dtRUH, "UCP_GetTraceData", oParams);

                // An empty result is returned as null, not as an empty table, so callers must
                // check for null before reading rows.
                if (dtRUH.Rows.Count > 0)
                {
                    return dtRUH;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }

        }

        /// <summary>
        /// Returns the rule history rows marked inactive (RUH_Active_YN = 'N') for the template
        /// link and serial number inside the date range. The newest rows come first.
        /// </summary>
        public DataTable DB_Get_RUH_History_Data(int iNoteMasterID, int iTemplateNo, int itemplateSrNo, string sFromDate, string sToDate)
        {
            DataTable oDataTable = new DataTable("Dummy");
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {
                SQLData.AppendLine(" SELECT replace(convert(varchar,RUH_Schedule_Date,106),' ','-') as  RUH_Schedule_Date  ");
                SQLData.AppendLine(" ,RUH_Target_Field  ");
                // Style 113 renders Created_At as day, month name, year and a 24-hour time with
                // milliseconds; this text is also what ORDER BY Created_At sorts on.
                SQLData.AppendLine(" ,RUH_Rule_Result,RUH_UndoFixingSerialNo, convert(varchar,Created_At,113) as Created_At ,Created_By  ");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_UDF_History WITH (NOLOCK) ");
                // Both integers are written into the text unquoted; iTemplateNo is compared with
                // RUH_Link_No.
                SQLData.AppendLine(" WHERE RUH_Link_No = " + iTemplateNo.ToString() + " ");
                SQLData.AppendLine(" AND RUH_UDF_Sr_No = " + itemplateSrNo.ToString() + " ");
                SQLData.AppendLine("AND RUH_Active_YN = 'N' ");
                // BETWEEN includes both ends; converting to DATE drops the time, so rows anywhere
                // on the ToDate day are included.
                SQLData.AppendLine(" AND CONVERT(DATE,RUH_Schedule_Date) between @FromDate AND @ToDate");
                // Each date string is passed through Core_Date.PelroRioDate before binding; a null
                // result is bound as an empty string.
                ParamList.Add(new SqlParameter("@FromDate", (object)Core_Date.PelroRioDate(sFromDate) ?? string.Empty));
                ParamList.Add(new SqlParameter("@ToDate", (object)Core_Date.PelroRioDate(sToDate) ?? string.Empty));
            	SQLData.AppendLine("ORDER BY Created_At desc ,RUH_UndoFixingSerialNo desc  ");

                DataTable ds = oConn.GetDataTable(SQLData.ToString(), ParamList.ToArray());
                return ds;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }


        #endregion Get Record From administration

        #region Update Rule Log

        /// <summary>
        /// Runs the caller's complete SQL text as given and returns the accessor's result flag; no
        /// parameters are bound, so the whole statement comes from the caller.
        /// </summary>
        public bool DB_UpdateRUHRecord(string sSQLData)
        {
            DataTable oDataTable = new DataTable("Dummy");
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {

                return oConn.ExecuteSQL(sSQLData);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }

        #endregion Update Rule Log

        #region "Non-template grid DB calls"

        /// <summary>
        /// Calls UCP_getLayoutDesign for the template with fixed values: application type 'EVTFIX',
        /// layout style 'SYSTEM' and verified 'Y'.
        /// </summary>
        public DataTable DB_Get_LayoutSequence(string templateID, string sVerifyYN, string sApplicationType, string layoutStyle)
        {

            string sErrMsg = "";

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {

                // oConn has just been assigned above, so the else branch runs and replaces it with
                // another new accessor.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                else
                {
                    oConn = null;
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] oDBPrm = new IDbDataParameter[10];

                oDBPrm[0] = new SqlParameter("@TemplateID", templateID);
                oDBPrm[1] = new SqlParameter("@ApplicationType", "EVTFIX");
                oDBPrm[2] = new SqlParameter("@LayoutStyle", "SYSTEM");
                oDBPrm[3] = new SqlParameter("@Verified", "Y");
                oDBPrm[4] = new SqlParameter("@Error", sErrMsg);
                oDBPrm[4].Direction = ParameterDirection.Output;
                // With SqlClient, a size of -1 marks the output parameter as max length, so the
                // procedure can return error text of any length.
                oDBPrm[4].Size = -1;

                return oConn.GetDataTableFromStProc("[UCP_getLayoutDesign]", oDBPrm);

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
            }


        }


        #endregion

        #region Properties & Methods
        /// <summary>
        /// This Method retrieves the template application layout mapping
        /// </summary>

        internal DataTable DB_GetTemplateApplicationLayoutMapping(long iTemplateId, string sApplicationType)
        {

            // Returns the row and column sizes, layout style and column widths mapped to the
            // template for one application type. The template id goes in as a quoted literal and
            // the type as a parameter, with null sent as an empty string.
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                #region "Get Details from Database"
                SQLData.AppendLine("SELECT colsize,RowSize,UDF_ColSize,UDF_RowSize,LayoutStyle,ColumnWidth from ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName);
                SQLData.AppendLine("..UCP_Template_ApplicationLayout_Mapping with(NOLOCK) where Template_Id='" + iTemplateId.ToString() + "'");
                SQLData.AppendLine(" and Application_Type=@ApplicationType");

                #endregion

                return oConn.GetDataTable(SQLData.ToString(),
                    new IDbDataParameter[] { new SqlParameter("@ApplicationType", (object)sApplicationType ?? string.Empty) });
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }

        }

        /// <summary>
        /// Sends the edited trace rows as a table-valued parameter to UCP_UpdateTraceData, together
        /// with the amend serial number, template id and note master id. It returns the accessor's
        /// result flag.
        /// </summary>
        internal bool DB_SaveTrace(DataTable dtResponse,int AmendSrNo, int templateid, string notemasterid)
        {

            IDbDataParameter[] oDBParam = new IDbDataParameter[4];

            try
            {

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                else
                {
                    oConn = null;
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                oDBParam[0] = new SqlParameter("@UDT_RuleUDFHistory", dtResponse);
                oDBParam[1] = new SqlParameter("@RUH_AmendSerialNo",AmendSrNo);
                oDBParam[2] = new SqlParameter("@TemplateID", templateid);
                oDBParam[3] = new SqlParameter("@NoteMasterID", notemasterid);




                return oConn.ExecuteStoredProc("UCP_UpdateTraceData", oDBParam);

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oDBParam = null;
                oConn = null;
            }
        }


        /// <summary>
        /// This DB Call Will Get ProductName for the given particular NMID
        /// </summary>
        /// <returns></returns>
        internal string DB_GetProductNamebyNMID(string NMID)
        {
            string returnValue = string.Empty;
            try
            {

                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("SELECT product_Name FROM");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master WITH (NOLOCK)");
                // The id is trimmed and each single quote is doubled, so O'1 is written as 'O''1'.
                // A null NMID makes Trim throw before any query runs.
                SQLData.Append(" Where note_master_id='").Append(NMID.Trim().Replace("'", "''")).Append("'");
                // Takes the scalar result of the query and converts it to a string.
                return oConn.ExecuteScalar(SQLData.ToString(), "").ToString();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }

        }


        /// <summary>
        /// Returns the note's product schedule fixing dates whose schedule codes are flagged
        /// user-facing in the note's template, ordered by fixing date. There is no finally block,
        /// so oConn and SQLData keep their last values.
        /// </summary>
        public DataTable DB_GetProductSchedulefromDB_for_wiki(long notemaster_id)
        {
             

            
            
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQLData.AppendLine("SELECT PS_Fixing_Date,PS_NM_Id,PS_TSM_Code,PS_Status ");
                SQLData.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Schedule PS WITH (NOLOCK)");
                // AppendLine puts a newline after " INNER JOIN", and that newline separates the
                // keyword from the database name appended next.
                SQLData.AppendLine(" INNER JOIN").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_master NM With (nolock) ON PS_nm_id = Note_master_id");
                SQLData.AppendLine(" INNER JOIN").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Schedule_Master TSM With (nolock) on TSM.TSM_ScheduleCode = PS.PS_TSM_Code");
                SQLData.AppendLine(" and NM.Template_id = TSM.TSM_Template_ID");
                SQLData.AppendLine(" WHERE PS_NM_Id = '" + notemaster_id.ToString() + "'");
                // ISNULL defaults a missing flag to 'N', so schedule masters with no user-facing
                // flag are excluded.
                SQLData.AppendLine(" and ISNULL(tsm.TSM_User_Facing_event,'N')='Y' order by PS_Fixing_Date");
                return oConn.GetDataTable(SQLData.ToString());

                

            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// This DB Call Will Get Cap Product ID  for the given particular NMID To convert CashFlowreport
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_GetStaticData(long iNoteMasterId)
        {
            // Joins the note to its template, scheme and product class. Because these are inner
            // joins, a note that lacks any of these links returns no rows. NM.Link_No comes back
            // under the column name SubTemplateId.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT NM.Template_ID,NM.Hedging_Type,tm.Template_Name,tm.Template_Code,sc.Scheme_Alias	,sc.Scheme_code	,pc.Product_Name,pc.Product_Id");
                SQLData.AppendLine(",sc.Scheme_Name ,NM.Link_No AS 'SubTemplateId',NM.Template_Sr_No,TM.TM_AppUserName");
                SQLData.AppendLine("from ");
                SQLData.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM WITH (NOLOCK)");
                SQLData.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master TM WITH (NOLOCK) ON NM.Template_ID = tm.Template_Id");
                SQLData.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Template ST WITH (NOLOCK) on NM.Template_ID =st.ST_Template_ID");
                SQLData.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Codes SC WITH (NOLOCK) on SC.Scheme_Code=st.ST_Scheme_Code");
                // The product class is matched through the scheme's Misc2 column, not through a
                // product id column on the note.
                SQLData.Append("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..product_class PC WITH (NOLOCK) on sc.Misc2=pc.Product_Id");
                // The long id is appended as an unquoted number.
                SQLData.Append("where NM.Note_Master_Id =" + iNoteMasterId);

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }



       
        #endregion



    }
}
