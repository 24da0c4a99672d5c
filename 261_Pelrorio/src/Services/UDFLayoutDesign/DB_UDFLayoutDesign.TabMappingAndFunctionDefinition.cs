/*
 * Writes tab-to-template mappings and function definitions into the common database, runs a named
 * stored procedure or one-argument function for testing and returns its result as XML, and lists
 * the columns of a table. The methods share the class fields SQL, a StringBuilder, and oConn, a
 * database accessor. Most methods assign their own accessor before use, and several clear these
 * fields in finally. The two write methods loop over an input array and choose UPDATE or INSERT
 * per element, using Check_TabField or checkData as the existence lookup. Values reach the
 * database either as accessor parameters or as quoted literals passed through EscapeSqlLiteral.
 */
using System;


using System.Text;


using System.ServiceModel;

using System.Data;

using System.Data.Sql;

using System.Data.SqlClient;

using System.IO;

using PelroRio.SVCLib.Core.DB;

using DC = PelroRio.DataContracts.UDFLayoutDesign;

namespace PelroRio.Services.UDFLayoutDesign
{
    internal partial class DB_UDFLayoutDesign
    {
        #region Tab Mapping

        /// <summary>
        /// Runs one UPDATE or INSERT against ucp_tabcontrol for each element, in array order, and
        /// returns true once every statement has run. An empty array runs nothing and still returns
        /// true. Any exception is rethrown as a FaultException carrying the innermost exception's
        /// message, and statements that already ran are not undone here.
        /// </summary>
        public Boolean Insert_Tab_Field(DC.UCP_TabControl[] TabMapping, string sUser)
        {
            // Starts at length 1, but both branches resize it to 13 before filling it, so every
            // statement gets exactly 13 parameters, indexes 0 to 12.
            IDbDataParameter[] oParam = new IDbDataParameter[1];

            try
            {
                Boolean bState = false;
                SQL = new StringBuilder();
                // One accessor, always for the common database, serves every element. SQL is
                // rebuilt from scratch inside each branch so statements never pile up.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ///-1 represents insertion else update
                for (int i = 0; i <= TabMapping.Length - 1; i++)
                {

                    // A UTC_ID of -1 forces an insert without querying. Any other id is looked up
                    // with its template id through Check_TabField, and only a found row is
                    // updated. For example, UTC_ID 42 that is not found for its template falls
                    // through to the insert, whose column list has no UTC_ID, so the new row does
                    // not carry 42.
                    if (TabMapping[i].UTC_ID == -1)
                    {
                        bState = false;
                    }
                    else if (Check_TabField(Convert.ToInt64(TabMapping[i].UTC_ID), Convert.ToInt64(TabMapping[i].UTC_Template_Id)))
                    {
                        bState = true;
                    }
                    else
                    {
                        bState = false;
                    }
                    if (bState == true)
                    {
                        // update

                        SQL = new StringBuilder();


                        // The table is qualified as the common database name followed by "..", so
                        // the database's default schema is used. The WITH (ROWLOCK) hint asks for
                        // row-level locks on the rows written.
                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + @"..ucp_tabcontrol WITH (ROWLOCK)  ");

                        SQL.AppendLine(@"SET UTC_Group_Name =@UTC_Group_Name");

                        SQL.AppendLine(@",UTC_Mode=@UTC_Mode");

                        SQL.AppendLine(@",UTC_Active_YN=@UTC_Active_YN ");

                        SQL.AppendLine(@",UTC_Tab_ID=@UTC_Tab_ID ");

                        SQL.AppendLine(@",UTC_Tab_Name=@UTC_Tab_Name");


                        SQL.AppendLine(@", UTC_Template_Id=@UTC_Template_Id");

                        SQL.AppendLine(@", UTC_Type=@UTC_Type");

                        SQL.AppendLine(@", UTC_WFM_ID=@UTC_WFM_ID");

                        SQL.AppendLine(@", UTC_QM_ID=@UTC_QM_ID ");

                        SQL.AppendLine(@", UTC_Mics4=@UTC_Mics4");

                        SQL.AppendLine(@", UTC_Mics5=@UTC_Mics5 ");

                        // The update time comes from the server clock and not from the request, so
                        // the caller cannot set it.
                        SQL.AppendLine(@", UTC_Updated_At=getdate() ");

                        SQL.AppendLine(@", UTC_Updated_By=@UTC_Updated_By");



                        SQL.AppendLine(@" WHERE UTC_ID = @UTC_ID");


                        // Ids and misc values are turned into strings with ToString and bound as
                        // DbType.String, leaving any conversion to the database column type.
                        Array.Resize<IDbDataParameter>(ref oParam, 13);

                        oParam[0] = oConn.GetINParameter("@UTC_Group_Name", TabMapping[i].UTC_Group_Name, DbType.String);

                        oParam[1] = oConn.GetINParameter("@UTC_Mode", TabMapping[i].UTC_Mode, DbType.String);

                        oParam[2] = oConn.GetINParameter("@UTC_Active_YN", TabMapping[i].UTC_Active_YN, DbType.String);

                        oParam[3] = oConn.GetINParameter("@UTC_Tab_ID", TabMapping[i].UTC_Tab_ID.ToString(), DbType.String);

                        oParam[4] = oConn.GetINParameter("@UTC_Tab_Name", TabMapping[i].UTC_Tab_Name, DbType.String);

                        oParam[5] = oConn.GetINParameter("@UTC_Template_Id", TabMapping[i].UTC_Template_Id.ToString(), DbType.String);

                        oParam[6] = oConn.GetINParameter("@UTC_Type", TabMapping[i].UTC_Type, DbType.String);

                        oParam[7] = oConn.GetINParameter("@UTC_WFM_ID", TabMapping[i].UTC_WFM_ID.ToString(), DbType.String);

                        oParam[8] = oConn.GetINParameter("@UTC_QM_ID", TabMapping[i].UTC_QM_ID.ToString(), DbType.String);

                        oParam[9] = oConn.GetINParameter("@UTC_ID", TabMapping[i].UTC_ID.ToString(), DbType.String);

                        oParam[10] = oConn.GetINParameter("@UTC_Mics4", TabMapping[i].UTC_Mics4.ToString(), DbType.String);

                        oParam[11] = oConn.GetINParameter("@UTC_Mics5", TabMapping[i].UTC_Mics5.ToString(), DbType.String);

                        // A null user becomes an empty string, so UTC_Updated_By is written as ''
                        // and not as NULL.
                        oParam[12] = oConn.GetINParameter("@UTC_Updated_By", sUser ?? string.Empty, DbType.String);

                    }


                    else
                    {
                        // Insert new mapping

                        SQL = new StringBuilder();

                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + @"..ucp_tabcontrol WITH (ROWLOCK)  ");

                        SQL.AppendLine(@"(UTC_Tab_ID,UTC_Mode,UTC_Tab_Name,UTC_Active_YN,UTC_Group_Name,UTC_Created_By,UTC_Created_At,UTC_Template_Id,UTC_Type,UTC_WFM_ID,UTC_Mics4,UTC_Mics5,UTC_QM_ID) VALUES (@UTC_Tab_ID,");

                        SQL.AppendLine(@" @UTC_Mode, ");

                        SQL.AppendLine(@" @UTC_Tab_Name, ");

                        SQL.AppendLine(@" @UTC_Active_YN, ");

                        SQL.AppendLine(@" @UTC_Group_Name, ");

                        SQL.AppendLine(@" @UTC_Created_By, ");

                        // The creation time is taken from the server clock with GETDATE(), not
                        // from the element's UTC_Created_At.
                        SQL.AppendLine(@"GETDATE(), ");

                        SQL.AppendLine(@" @UTC_Template_Id, ");

                        SQL.AppendLine(@" @UTC_Type, ");

                        SQL.AppendLine(@" @UTC_WFM_ID, ");

                        SQL.AppendLine(@" @UTC_Mics4, ");

                        SQL.AppendLine(@" @UTC_Mics5, ");

                        SQL.AppendLine(@" @UTC_QM_ID) ");

                        Array.Resize<IDbDataParameter>(ref oParam, 13);

                        oParam[0] = oConn.GetINParameter("@UTC_Tab_ID", TabMapping[i].UTC_Tab_ID, DbType.String);

                        oParam[1] = oConn.GetINParameter("@UTC_Mode", TabMapping[i].UTC_Mode, DbType.String);

                        oParam[2] = oConn.GetINParameter("@UTC_Tab_Name", TabMapping[i].UTC_Tab_Name, DbType.String);

                        oParam[3] = oConn.GetINParameter("@UTC_Active_YN", TabMapping[i].UTC_Active_YN, DbType.String);

                        oParam[4] = oConn.GetINParameter("@UTC_Group_Name", TabMapping[i].UTC_Group_Name, DbType.String);

                        oParam[5] = oConn.GetINParameter("@UTC_Created_By", TabMapping[i].UTC_Created_By, DbType.String);

                        oParam[6] = oConn.GetINParameter("@UTC_Created_At", TabMapping[i].UTC_Created_At.ToString(), DbType.String);

                        oParam[7] = oConn.GetINParameter("@UTC_Template_Id", TabMapping[i].UTC_Template_Id.ToString(), DbType.String);

                        oParam[8] = oConn.GetINParameter("@UTC_Type", TabMapping[i].UTC_Type, DbType.String);

                        oParam[9] = oConn.GetINParameter("@UTC_WFM_ID", TabMapping[i].UTC_WFM_ID.ToString(), DbType.String);

                        oParam[10] = oConn.GetINParameter("@UTC_Mics4", TabMapping[i].UTC_Mics4.ToString(), DbType.String);

                        oParam[11] = oConn.GetINParameter("@UTC_Mics5", TabMapping[i].UTC_Mics5.ToString(), DbType.String);

                        oParam[12] = oConn.GetINParameter("@UTC_QM_ID", TabMapping[i].UTC_QM_ID.ToString(), DbType.String);



                    }

                    // Executes the statement text of whichever branch ran, with that branch's 13
                    // parameters bound by name.
                    oConn.ExecuteSQL(SQL.ToString(), oParam);
                }

                return true;

            }
            catch (Exception ex)
            {
                // GetBaseException unwraps nested exceptions, so the fault message is the
                // innermost error, such as the database's own message.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Only SQL is cleared. oConn stays assigned after the call.
                SQL = null;
            }
        }
        #endregion Tab Mapping

        /// <summary>
        /// Chooses a database accessor by name, then runs either a stored procedure or a function
        /// and returns a string. Row results are serialized with DataTable.WriteXml. A procedure
        /// run without reading rows returns &lt;Response&gt;True&lt;/Response&gt; or
        /// &lt;Response&gt;False&lt;/Response&gt;. An unrecognized mode, or an empty function
        /// argument, returns an empty string.
        /// </summary>
        public String DB_test_Execute_SP(String SpName, String strDBName, DataContracts.UDFLayoutDesign.ucp_layoudesign_testDTO[] param, String SQLmode, String retRes, Boolean istablevalue)
        {
            String converted;
            string sResponse = "";

            try
            {
                DataTable dtResponse = new DataTable("Table");

                sResponse = "";
                // Names are matched after ToUpper, so "rates" and "Rates" behave the same.
                // "CUSTOMER" and "PELRORIO COMMON" both select the common database. Any other name
                // leaves oConn as it was before the call.
                string DBName = strDBName.ToUpper();
                switch (DBName)
                {
                    case "CUSTOMER":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;

                    case "DCD":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                        break;

                    case "DEFINITION":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        break;

                    case "PELRORIO COMMON":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;

                    case "RATES":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                        break;

                    default:

                        break;
                }

                // Only "SP" and "FUNCTION", in any letter case, do work. Any other mode leaves
                // sResponse empty.
                string Mode = SQLmode.ToUpper();
                switch (Mode)
                {
                    case "SP":
                        {
                            // Each DTO element becomes one input parameter, keeping its position
                            // and taking its name, value and DbType from the DTO.
                            IDbDataParameter[] Parameter = new IDbDataParameter[param.Length];

                            for (int i = 0; (i <= (param.Length - 1)); i = (i + 1))
                            {
                                Parameter[i] = oConn.GetINParameter(param[i].Param_Name, param[i].Param_Value, param[i].Param_BDType);
                            }
                            // "YES" reads rows back. "NO" and every other value only execute the
                            // procedure and report success as a Response element. Those two cases
                            // differ only in how the boolean test is written, so they give the
                            // same output.
                            string returnResult = retRes.ToUpper();
                            switch (returnResult)
                            {
                                case "YES":
                                    DataTable ds = oConn.GetDataTableFromStProc(SpName, Parameter);
                                    StringWriter sw = new StringWriter();

                                    // The table is serialized before the row count is checked.
                                    // With zero rows the code breaks out of the switch, and the
                                    // same XML is returned at the end, so both paths return the
                                    // XML text.
                                    ds.WriteXml(sw);
                                    sResponse = sw.ToString();

                                    if (ds != null && ds.Rows.Count > 0)
                                    {

                                        return sResponse;
                                    }
                                    break;
                                case "NO":
                                    if (oConn.ExecuteStoredProc(SpName, Parameter))
                                    {
                                        sResponse = "<Response>True</Response>";

                                    }
                                    else
                                    {
                                        sResponse = "<Response>False</Response>";
                                    }

                                    break;
                                default:
                                    if (!oConn.ExecuteStoredProc(SpName, Parameter))
                                    {
                                        sResponse = "<Response>False</Response>";
                                    }
                                    else
                                    {
                                        sResponse = "<Response>True</Response>";
                                    }
                                    break;

                            }
                        }
                        break;
                    case "FUNCTION":
                        StringBuilder SQL = new StringBuilder();
                        // Only the first DTO element is used as the function argument. An empty
                        // Param_Value skips the call entirely and returns "".
                        if (param[0].Param_Value != "")
                        {
                            if (istablevalue == true)
                            {
                                // The table-valued form selects every column the function returns.
                                // The scalar form below selects the single value as a one-row
                                // result. The name is bracket-quoted with "]" doubled, so a]b
                                // becomes [a]]b]. The argument is an N'' Unicode literal with
                                // quotes doubled, so O'Neil becomes N'O''Neil'.
                                SQL.AppendLine(@"select * from  dbo.[" + SpName.Replace("]", "]]") + @"](N'" + EscapeSqlLiteral(param[0].Param_Value) + "')");
                            }
                            else
                            {
                                SQL.AppendLine(@"select    dbo.[" + SpName.Replace("]", "]]") + @"](N'" + EscapeSqlLiteral(param[0].Param_Value) + "')");
                            }

                            // Runs the built text directly on the chosen accessor. The result is
                            // serialized the same way as in the procedure branch.
                            DataTable ds = oConn.GetDataTable(SQL.ToString());

                            StringWriter sw = new StringWriter();

                            ds.WriteXml(sw);
                            sResponse = sw.ToString();

                        }

                        break;
                    default:
                        break;
                }


                // converted always equals sResponse, which is empty when no branch set it.
                converted = sResponse;
                return converted;

            }
            catch (Exception ex)
            {

                // Rethrows the caught exception to the caller. The finally block still runs,
                // clearing oConn, so the next call must fetch an accessor again.
                throw ex;
            }
            finally
            {
                oConn = null;

            }
        }

        /// <summary>
        /// Converts the value with Convert.ToString and doubles every single quote, so "it's"
        /// becomes "it''s". A null object converts to "", so null values are stored as empty
        /// strings. Callers must supply the surrounding quotes themselves, and no other character
        /// is changed.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        #region Character data operations
        /// <summary>
        /// Returns true when UCP_Function_Definition has at least one row for this template id and
        /// UFD_ID. A null or empty UFD_ID skips the query, leaves dtTemp as a new empty table, and
        /// returns false.
        /// </summary>
        public bool checkData(string templateID, string UFD_ID)
        {
            DataTable dtTemp = new DataTable();
            try
            {
                // A local builder is used here, so the shared SQL field keeps the statements that
                // Insert_Update_UCP_Function_Definition is collecting while it calls this method.
                StringBuilder SQL = new StringBuilder();
                // An accessor that is already set is reused, so when this is called from the write
                // loop the lookup runs on the common database accessor assigned there.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                if (UFD_ID != null && !string.IsNullOrEmpty(UFD_ID))
                {
                    SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Function_Definition  WITH (NOLOCK) ");
                    SQL.AppendLine(" WHERE UFD_Template_ID = '" + EscapeSqlLiteral(templateID) + "'");
                    SQL.AppendLine(" AND UFD_ID = '" + EscapeSqlLiteral(UFD_ID) + "'");
                    dtTemp = oConn.GetDataTable(SQL.ToString());
                }
                if (dtTemp != null && dtTemp.Rows.Count > 0)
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
                // The result has already been decided before this runs, so disposing the table
                // does not affect the returned value.
                if (dtTemp != null)
                {
                    dtTemp.Dispose();
                }
            }
        }
        /// <summary>
        /// Runs the same lookup as checkData, with the same query text and the same true and false
        /// outcomes, including the early false for an empty UFD_ID.
        /// </summary>
        public bool checkFunctionData(string templateID, string UFD_ID)
        {
            DataTable dtTemp = new DataTable();
            try
            {
                StringBuilder SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                if (UFD_ID != null && !string.IsNullOrEmpty(UFD_ID))
                {
                    SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Function_Definition  WITH (NOLOCK) ");
                    SQL.AppendLine(" WHERE UFD_Template_ID = '" + EscapeSqlLiteral(templateID) + "'");
                    SQL.AppendLine(" AND UFD_ID = '" + EscapeSqlLiteral(UFD_ID) + "'");
                    dtTemp = oConn.GetDataTable(SQL.ToString());
                }
                if (dtTemp != null && dtTemp.Rows.Count > 0)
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
                if (dtTemp != null)
                {
                    dtTemp.Dispose();
                }
            }
        }

        #endregion
        #region insert/update UCP_Function_Definition

        /// <summary>
        /// Appends one UPDATE or INSERT per element into the shared SQL builder, then runs the
        /// whole batch in a single ExecuteSQL call, with calls to the UCP_FD_AuditTrail procedure
        /// around it. Mode records only the branch taken for the last element, and that value alone
        /// decides which audit calls run. Returns the result of the final audit call, or false when
        /// the batch fails.
        /// </summary>
        public Boolean Insert_Update_UCP_Function_Definition(DC.ucp_FunctionDetails_data[] objFunctionDetails, string sUserID)
        {

            int index;
            String Mode = string.Empty;
            try
            {

                // Unlike Insert_Tab_Field, SQL is created once here and never reset inside the
                // loop, so every element's statement is added to one batch.
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                for (index = 0; index <= objFunctionDetails.Length - 1; index++)
                {
                    // checkData runs on the oConn assigned just above, matching on both template
                    // id and function id.
                    if (checkData(objFunctionDetails[index].Function_TemplateID, objFunctionDetails[index].Function_ID))

                    {// update

                        Mode = @"U";



                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + @"..UCP_Function_Definition WITH (ROWLOCK) SET ");

                        SQL.AppendLine(@" UFD_Scheme_Alias = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_Scheme) + @"'");

                        SQL.AppendLine(@", UFD_Mode = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_Mode) + @"'");

                        SQL.AppendLine(@", UFD_Function_Type = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_FunctionType) + @"'");

                        SQL.AppendLine(@", UFD_DB_Name = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_ContainerName) + @"'");

                        SQL.AppendLine(@", UFD_Class_Name = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_ClassName) + @"'");

                        SQL.AppendLine(@", UFD_Function_Name = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_FunctionName) + @"'");

                        SQL.AppendLine(@", UFD_Function_Output_Form  = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_FunctionOutputForm) + @"'");

                        SQL.AppendLine(@", UFD_Tab_Type = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_TabType) + @"'");

                        SQL.AppendLine(@", UFD_Tab_Name = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_TabName) + @"'");

                        SQL.AppendLine(@", UFD_Target_Field = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_TargetField) + @"'");

                        SQL.AppendLine(@", UFD_Active_YN = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_ActiveYN) + @"'");

                        SQL.AppendLine(@", UFD_Execution = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_Execution) + @"'");

                        SQL.AppendLine(@", UFD_Cascade_YN = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_CascadeYN) + @"'");

                        SQL.AppendLine(@", UFD_CSV_Input ='" + EscapeSqlLiteral(objFunctionDetails[index].Function_CSVInput) + @"'");

                        SQL.AppendLine(@", UFD_Reference_Object_CSV  = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_CSVRefInput) + @"'");

                        // When the value is exactly ",No Changes," the Restrict_WFL_Button column
                        // is left out of the SET list, so the stored value is kept. Any other
                        // value, including empty, overwrites it.
                        if (objFunctionDetails[index].Function_Restrict_WFL_Button.ToString() != ",No Changes,")
                        {
                            SQL.AppendLine(@", Restrict_WFL_Button  = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_Restrict_WFL_Button) + @"'");
                        }
                        // The execution-sequence value is stored in the UFD_Misc1 column.
                        SQL.AppendLine(@", UFD_Misc1 = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_ExecutionSeqence) + @"'");

                        SQL.AppendLine(@", UFD_Event = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_Event) + @"'");

                        SQL.AppendLine(@", UFD_cacheYN = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_cacheYN) + @"'");

                        SQL.AppendLine(@", UFD_Function_Prototype = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_Prototype) + @"'");

                        SQL.AppendLine(@", UFD_Misc3 = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_Misc3) + @"'");

                        SQL.AppendLine(@", UFD_Reference_Pointer = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_Pointer) + @"'");

                        SQL.AppendLine(@", Circular_UDF_Field = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_CircularField) + @"'");

                        SQL.AppendLine(@", UFD_CSV_Output = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_CSVOutput) + @"'");

                        SQL.AppendLine(@", UFD_Updated_At = getdate()");

                        SQL.AppendLine(@", UFD_SampleRequest = '" + EscapeSqlLiteral(objFunctionDetails[index].UFD_SampleRequest) + @"'");

                        SQL.AppendLine(@", UFD_SampleResponse = '" + EscapeSqlLiteral(objFunctionDetails[index].UFD_SampleResponse) + @"'");

                        SQL.AppendLine(@", UFD_Updated_By = '" + EscapeSqlLiteral(sUserID) + @"'");

                        SQL.AppendLine(@", UFD_OverrideEditRightsYN = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_OverrideEditRightsYN) + @"'");

                        SQL.AppendLine(@", UFD_Mandatory_CSV = '" + EscapeSqlLiteral(objFunctionDetails[index].UFD_Mandatory_CSV) + @"'");

                        SQL.AppendLine(@", UFD_ScheduleCode = '" + EscapeSqlLiteral(objFunctionDetails[index].ScheduleCode) + @"'");
                        SQL.AppendLine(@", UFD_PageCycle = '" + EscapeSqlLiteral(objFunctionDetails[index].UFD_PageCycle) + @"'");

                        // The row is matched on both UFD_ID and UFD_Template_ID, the same key
                        // checkData used to choose this branch.
                        SQL.AppendLine(@" WHERE UFD_ID   = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_ID) + @"' ");

                        SQL.AppendLine(@" AND UFD_Template_ID = '" + EscapeSqlLiteral(objFunctionDetails[index].Function_TemplateID) + @"'");



                    }
                    else
                    {// Insert

                        Mode = @"";



                        // The column list and the Values list below pair up by position, 34
                        // entries each. A column added to one must be added at the same place in
                        // the other. UFD_Parameter_CSV is written only here, and the update branch
                        // leaves it unchanged.
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + @"..UCP_Function_Definition WITH (ROWLOCK)  ");
                        SQL.AppendLine(@" ( UFD_Scheme_Alias  ,");
                        SQL.AppendLine(@" UFD_Template_ID  ,");
                        SQL.AppendLine(@" UFD_Mode ,");
                        SQL.AppendLine(@" UFD_Function_Type  ,");
                        SQL.AppendLine(@" UFD_DB_Name , ");
                        SQL.AppendLine(@" UFD_Class_Name,  ");
                        SQL.AppendLine(@" UFD_Function_Name  ,");
                        SQL.AppendLine(@" UFD_Function_Output_Form  ,");
                        SQL.AppendLine(@" UFD_Tab_Type, ");
                        SQL.AppendLine(@" UFD_Tab_Name ,");
                        SQL.AppendLine(@" UFD_Target_Field  ,");
                        SQL.AppendLine(@" UFD_Active_YN  ,");
                        SQL.AppendLine(@" UFD_Execution , ");
                        SQL.AppendLine(@" UFD_Cascade_YN ,");
                        SQL.AppendLine(@"  UFD_CSV_Input,");
                        SQL.AppendLine(@" UFD_Created_At,");
                        SQL.AppendLine(@" UFD_Created_By ,");
                        SQL.AppendLine(@"UFD_Reference_Object_CSV,");
                        SQL.AppendLine(@"Restrict_WFL_Button,UFD_Misc1");
                        SQL.AppendLine(@",UFD_Event");
                        SQL.AppendLine(@",UFD_cacheYN");
                        SQL.AppendLine(@",UFD_Function_Prototype");
                        SQL.AppendLine(@",UFD_Misc3");
                        SQL.AppendLine(@",UFD_Reference_Pointer");
                        SQL.AppendLine(@",Circular_UDF_Field");
                        SQL.AppendLine(@",UFD_CSV_Output");
                        SQL.AppendLine(@",UFD_SampleRequest");
                        SQL.AppendLine(@",UFD_SampleResponse");
                        SQL.AppendLine(@",UFD_Parameter_CSV");
                        SQL.AppendLine(@",UFD_OverrideEditRightsYN");
                        SQL.AppendLine(@",UFD_Mandatory_CSV");
                        SQL.AppendLine(@",UFD_ScheduleCode");
                        SQL.AppendLine(@",UFD_PageCycle");
                        SQL.AppendLine(@"  )");
                        SQL.AppendLine(@" Values (  ");



                        SQL.AppendLine(@" '" + EscapeSqlLiteral(objFunctionDetails[index].Function_Scheme) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_TemplateID) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_Mode) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_FunctionType) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_ContainerName) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_ClassName) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_FunctionName) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_FunctionOutputForm) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_TabType) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_TabName) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_TargetField) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_ActiveYN) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_Execution) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_CascadeYN) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_CSVInput) + @"'");

                        // Creation time comes from the server clock, and the creator is sUserID
                        // rather than a field of the element.
                        SQL.AppendLine(@", getdate()");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(sUserID) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_CSVRefInput) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_Restrict_WFL_Button) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_ExecutionSeqence) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_Event) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_cacheYN) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_Prototype) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_Misc3) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_Pointer) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_CircularField) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_CSVOutput) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].UFD_SampleRequest) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].UFD_SampleResponse) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].UFD_Parameter_CSV) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].Function_OverrideEditRightsYN) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].UFD_Mandatory_CSV) + @"'");

                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].ScheduleCode) + @"'");
                        SQL.AppendLine(@",'" + EscapeSqlLiteral(objFunctionDetails[index].UFD_PageCycle) + @"'");

                        SQL.AppendLine(@" )");

                    }
                }
                // For updates, the audit procedure is called with "O" before the batch and with
                // "N" after it succeeds. Both calls are keyed on the first element's Function_ID,
                // even when the array has several elements.
                if (Mode == @"U")
                {
                    IDbDataParameter[] oParam = new IDbDataParameter[4];

                    oParam[0] = new SqlParameter("@UFDID", objFunctionDetails[0].Function_ID);

                    oParam[1] = new SqlParameter("@OldNewValue", @"O");

                    oParam[2] = new SqlParameter("@LoginID", "");

                    oParam[3] = new SqlParameter("@FDAT_AuditID", "");

                    // The boolean result of this audit call is not checked, so the batch runs
                    // whatever it returns.
                    oConn.ExecuteStoredProc("[UCP_FD_AuditTrail]", oParam);



                    // SQL.ToString() holds every element's statement, one after another, and they
                    // are sent to the database in one call.
                    if (oConn.ExecuteSQL(SQL.ToString()))
                    {
                        oParam = new IDbDataParameter[4];

                        oParam[0] = new SqlParameter("@UFDID", objFunctionDetails[0].Function_ID);

                        oParam[1] = new SqlParameter("@OldNewValue", @"N");

                        oParam[2] = new SqlParameter("@LoginID", "");

                        oParam[3] = new SqlParameter("@FDAT_AuditID", "");

                        return oConn.ExecuteStoredProc("[UCP_FD_AuditTrail]", oParam);

                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // For inserts, the audit procedure runs only after the batch succeeds, with
                    // OldNewValue "I" and an empty UFDID.
                    if (oConn.ExecuteSQL(SQL.ToString()))
                    {
                        IDbDataParameter[] oParam = new IDbDataParameter[4];

                        oParam[0] = new SqlParameter("@UFDID", "");

                        oParam[1] = new SqlParameter("@OldNewValue", @"I");

                        oParam[2] = new SqlParameter("@LoginID", "");

                        oParam[3] = new SqlParameter("@FDAT_AuditID", "");


                        return oConn.ExecuteStoredProc("[UCP_FD_AuditTrail]", oParam);

                    }
                    else
                    {
                        return false;
                    }
                }


            }
            catch (Exception)
            {

                // A bare throw keeps the original stack trace. This method never resets SQL or
                // oConn, so both keep their last values.
                throw;
            }
        }
        #endregion insert UCP_Function_Definition

        /// <summary>
        /// Returns one row per column name of tables with this name, from
        /// INFORMATION_SCHEMA.COLUMNS, with the name in both Field_Name and Display_Name. A blank
        /// row is added for an empty choice. UNION removes duplicate rows, so a name shared by
        /// same-named tables in different schemas appears once. An unknown table returns only the
        /// blank row.
        /// </summary>
        public DataTable Get_EQCTable_Details(string sTableName)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                //add dummy row to for a blank selection of field name
                SQL.AppendLine(@"select '' as Field_Name, '' as Display_Name union ");
                SQL.AppendLine(@"select COLUMN_NAME as Field_Name,COLUMN_NAME as Display_Name ");
                SQL.AppendLine(@"FROM INFORMATION_SCHEMA.COLUMNS Where ");
                // The table name is sent as an N'' Unicode literal with quotes doubled by
                // EscapeSqlLiteral.
                SQL.AppendLine(@"TABLE_NAME=N'" + EscapeSqlLiteral(sTableName) + @"'");
                SQL.AppendLine(@"Order by Field_Name "); //add Order by to get a blank row first in the ordered list
                return oConn.GetDataTable(SQL.ToString());


            }
            catch (Exception e)
            {

                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                // Both shared fields are cleared whether the query succeeds or throws.
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Runs the same query as Get_EQCTable_Details and returns the same rows. Unlike that
        /// method, it leaves SQL and oConn assigned afterwards.
        /// </summary>
        public DataTable Get_ColumnNameFields(String sTableName)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                //add dummy row to for a blank selection of field name

                SQL.AppendLine(@"select '' as Field_Name ,'' as Display_Name union ");
                SQL.AppendLine(@"select COLUMN_NAME as Field_Name,COLUMN_NAME as Display_Name ");
                SQL.AppendLine(@"FROM INFORMATION_SCHEMA.COLUMNS Where ");
                SQL.AppendLine(@"TABLE_NAME=N'" + EscapeSqlLiteral(sTableName) + @"'");
                SQL.AppendLine(@"Order by Field_Name "); //add Order by to get a blank row first in the ordered list

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception e)
            {
                // Reports the innermost exception's message as a FaultException, the same way
                // Get_EQCTable_Details does.
                throw new FaultException(e.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the rows of the table-valued function Get_EQCOrderDetails for one id, passed as
        /// a quoted literal. SQL and oConn are assigned before the try block, so a failure while
        /// getting the accessor escapes as the raw exception and not as a FaultException.
        /// </summary>
        internal DataTable DB_GetEQLOrderDetails(String sRFQID)
        {
            DataTable dtOutput = new DataTable();
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                IDbDataParameter[] oParam = new IDbDataParameter[1];
                oParam[0] = new System.Data.SqlClient.SqlParameter("@RFQID", sRFQID);
                // The function is named without a database prefix, so it resolves in whatever
                // database the common accessor connects to.
                SQL.AppendLine(@"select * from Get_EQCOrderDetails('" + EscapeSqlLiteral(sRFQID) + @"')");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                // Both shared fields are cleared after the query, on success and on failure alike.
                SQL = null;
                oConn = null;
            }

        }


    }
}
