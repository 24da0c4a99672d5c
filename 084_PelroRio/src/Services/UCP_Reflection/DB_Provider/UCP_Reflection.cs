/*
 * Fills a template table row with values produced by configured methods: Call_Reflection reads the
 * note's Note_Master row, finds its template code, loads the active 'EXE' function definitions,
 * runs them through reflection and writes the first non-empty result back. The steps pass state
 * through fields: DB_GetDealDetails sets strTemplateID and strSr_No, DB_GetTemplateCode sets
 * strTemplateCode, and DB_GetFunctionDescription fills objRefData, so they must run in that order.
 * Each database method gets a fresh accessor when oConn is null and clears oConn and SQL when it
 * ends. DB_UpdateUDFTableRFQ separately stamps two new request numbers onto the same row.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text;
using PelroRio.Services.UCP_Reflection.DataContracts;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.UCP_Reflection.DB_Provider
{
    class UCP_Reflection
    {
        /// <summary>
        /// SQL and oConn are rebuilt by each database method and set to null in its finally block,
        /// so neither carries anything from one call to the next.
        /// </summary>
        StringBuilder SQL;
        IFINIQDBAccess oConn;
        /// <summary>
        /// Working tables: dtDetail holds the Note_Master row, dtFunDesc the function definitions,
        /// and dtXML the table a reflected method returns.
        /// </summary>
        DataTable dtDetail;
        DataTable dtFunDesc;
        DataTable dtXML;
        /// <summary>
        /// One entry per active function definition, in UFD_Misc1 order; each
        /// DB_GetFunctionDescription call resizes and overwrites it.
        /// </summary>
        OReflectionData[] objRefData;
        /// <summary>
        /// Set from the Note_Master row and the template lookup, and reused by every later query on
        /// the same instance; they keep their last values when a later lookup finds no row.
        /// </summary>
        string strTemplateID = string.Empty;
        string strSr_No = string.Empty;
        string strTemplateCode = string.Empty;

        /// <summary>
        /// Returns Db_No_Data when the note, its template or its function definitions are missing,
        /// and otherwise the update result of the first function whose call returns a table with at
        /// least one row. Any other outcome, including a lookup error or functions that all return
        /// nothing, ends in DB_FAIL, and an exception ends in dtrUnknownError. Once one result has
        /// been written, no later function is run.
        /// </summary>
        internal Database_Transaction_Response Call_Reflection(string sNoteMasterId, string spath)
        {
            try
            {
                switch (DB_GetDealDetails(sNoteMasterId, ref dtDetail))
                {
                    case Database_Transaction_Response.Success:
                        // On failure the call ends here, so no table name is built from an
                        // earlier template code.
                        Database_Transaction_Response templateResult = DB_GetTemplateCode();
                        if (templateResult == Database_Transaction_Response.Db_No_Data)
                        {
                            return Database_Transaction_Response.Db_No_Data;
                        }
                        if (templateResult != Database_Transaction_Response.Success)
                        {
                            return Database_Transaction_Response.DB_FAIL;
                        }
                        dtFunDesc = new DataTable("dtFunDesc");
                        switch (DB_GetFunctionDescription(ref dtFunDesc))
                        {
                            case Database_Transaction_Response.Success:
                                // Functions run in the UFD_Misc1 order set by the query; a failed
                                // reflection or an empty table moves on to the next entry.
                                for (int iCnt = 0; iCnt <= objRefData.Length - 1; iCnt++)
                                {
                                    dtXML = new DataTable("dtXML");
                                    if(Reflection(spath,iCnt, ref dtXML))
                                    {
                                        if (dtXML.Rows.Count > 0)
                                        {
                                            // Only the first cell of the first row is written,
                                            // into the column named by that definition's target
                                            // field.
                                            return DB_UpdateUDFTableXML(objRefData[iCnt].strTargetFld, dtXML.Rows[0][0].ToString());
                                        }
                                    }
                                }
                                // Reached when no function produced rows, and from here control
                                // falls through to the DB_FAIL return below.
                                break;

                            case Database_Transaction_Response.Db_No_Data:
                                return Database_Transaction_Response.Db_No_Data;
                            
                        }
                        break;
                    case Database_Transaction_Response.Db_No_Data:
                        return Database_Transaction_Response.Db_No_Data;
                }
                return Database_Transaction_Response.DB_FAIL;
            }
            catch (Exception)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
        }
        /// <summary>
        /// Reads the Note_Master row for the note id through a bound parameter and keeps the first
        /// row's Template_Id and Template_Sr_NO for the later steps; the full table goes back
        /// through dtDetails. Any error, including a missing column, gives dtrUnknownError.
        /// </summary>
        internal Database_Transaction_Response DB_GetDealDetails(string sNoteMasterId, ref DataTable dtDetails)
        {
            IDbDataParameter[] dbParameters = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("SELECT * FROM ")
                   .Append(PELRORIO_DBN.Instance().CommonDBName)
                   .Append("..Note_Master ")
                   .Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("where  Note_Master_ID= @sNoteMasterId");

                dbParameters[0] = oConn.GetINParameter("@sNoteMasterId", sNoteMasterId, DbType.String);

                dtDetails = oConn.GetDataTable(SQL.ToString(), dbParameters);

                // Only the first row counts; any further rows with the same id are ignored.
                if (dtDetails.Rows.Count > 0)
                {
                    strTemplateID = dtDetails.Rows[0]["Template_Id"].ToString();
                    strSr_No = dtDetails.Rows[0]["Template_Sr_NO"].ToString(); 
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Maps the trimmed strTemplateID to its Template_Code and stores it in strTemplateCode,
        /// which GetUDFValues and both update methods append to the table name. A missing row gives
        /// Db_No_Data and leaves the field unchanged.
        /// </summary>
        internal Database_Transaction_Response DB_GetTemplateCode()
        {
            DataTable dtDetails = new DataTable("dtDetails");
            IDbDataParameter[] dbParameters = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("SELECT Template_Code FROM ")
                   .Append(PELRORIO_DBN.Instance().CommonDBName)
                   .Append("..Template_Master ")
                   .Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("where  Template_id= @strTemplateID");

                dbParameters[0] = oConn.GetINParameter("@strTemplateID", strTemplateID.Trim(), DbType.String);

                dtDetails = oConn.GetDataTable(SQL.ToString(), dbParameters);

                if (dtDetails.Rows.Count > 0)
                {
                    strTemplateCode = dtDetails.Rows[0]["Template_Code"].ToString();
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Loads the template's active 'EXE' function definitions sorted by UFD_Misc1 and turns
        /// each row into an OReflectionData entry. The CSV input column list is read from the
        /// template row straight away, so strParam ends up holding values, not column names.
        /// </summary>
        internal Database_Transaction_Response DB_GetFunctionDescription(ref DataTable dtFunDesc)
        {
            IDbDataParameter[] dbParameters = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("SELECT * FROM ")
                   .Append(PELRORIO_DBN.Instance().CommonDBName)
                   .Append("..UCP_Function_Definition  ")
                   .Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("where  UFD_Template_ID= @strTemplateID");
                SQL.AppendLine("AND UFD_Active_YN='Y' and UFD_Function_Type='EXE'");
                SQL.AppendLine(" order by UFD_Misc1 ASC");

                dbParameters[0] = oConn.GetINParameter("@strTemplateID", strTemplateID.Trim(), DbType.String);

                dtFunDesc = oConn.GetDataTable(SQL.ToString(), dbParameters);

                if (dtFunDesc.Rows.Count > 0)
                {
                    // Array.Resize creates the array when objRefData is still null and otherwise
                    // sets its length to the row count, so index iCnt always has a slot.
                    Array.Resize<OReflectionData>(ref objRefData, dtFunDesc.Rows.Count);
                    for (int iCnt = 0; iCnt <= dtFunDesc.Rows.Count - 1; iCnt++)
                    {
                        string sParam = string.Empty;
                        string sParamValue = string.Empty;
                        objRefData[iCnt] = new OReflectionData();
                        objRefData[iCnt].strAssemblyName = dtFunDesc.Rows[iCnt]["UFD_DB_Name"].ToString();
                        objRefData[iCnt].strClassName = dtFunDesc.Rows[iCnt]["UFD_Class_Name"].ToString();
                        objRefData[iCnt].strFunctionName = dtFunDesc.Rows[iCnt]["UFD_Function_Name"].ToString();
                        objRefData[iCnt].strTargetFld = dtFunDesc.Rows[iCnt]["UFD_Target_Field"].ToString();
                        // Stored lists use '~' as the separator, which becomes ',' to form a
                        // SELECT column list. For example, 'Qty~Rate' becomes 'Qty,Rate';
                        // GetUDFValues reads those two columns of the row, and for values 10 and
                        // 2.5 strParam becomes '10,2.5'.
                        objRefData[iCnt].strParam = dtFunDesc.Rows[iCnt]["UFD_CSV_Input"].ToString().Replace("~", ",");
                        if (GetUDFValues(objRefData[iCnt].strParam,ref sParamValue))
                        {
                            objRefData[iCnt].strParam = sParamValue;
                        }
                        else
                        {
                            // When the values cannot be read strParam is empty, so Reflection has
                            // no argument values; only a method without parameters can then be
                            // called, and a method with parameters makes Reflection return false.
                            objRefData[iCnt].strParam = "";
                        }
                        
                    }
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Loads the configured assembly from spath, creates the configured class and calls the
        /// configured public instance method with arguments taken from strParam. It returns true
        /// once the call has been made and false on any exception, such as a missing file, type or
        /// method. The result reaches dtDetails only when the method's return type name is
        /// DataTable; otherwise the caller's table stays as it was passed in, empty.
        /// </summary>
        internal bool Reflection(string spath, int icnt, ref DataTable dtDetails)    
        {
            try
            {

                string sParam = string.Empty;
                string[] sParamArray = null;
                string[] sPath = new string[1];
                Type myType = null;

                int parameterArraySize = 0;
                string sFinalPath = string.Empty;
                Type[] typeArray = null;
                object[] objArray = null;
                object obj = null;
                MethodInfo mi = null;
                object[] funcparameter = null;

                sParam = objRefData[icnt].strParam.Trim();
                if (sParam != "")
                {
                    // Argument values are matched to method parameters by position, so the i-th
                    // comma-separated value feeds the i-th parameter.
                    var holder = sParam.Split(new[] { ',' });
                    sParamArray = holder;
                }

                // The assembly is looked up as a file name under spath, joined with a backslash.
                sPath[0] = spath + "\\" + objRefData[icnt].strAssemblyName.Trim();
                Assembly assemblyInfo = Assembly.LoadFrom(sPath[0].ToString());
                var myTypes = assemblyInfo.GetTypes();

                string selectInterface = objRefData[icnt].strClassName.Trim();
                // GetType needs the full type name including the namespace and returns null when
                // the type is absent, which makes the constructor search throw and the method
                // return false.
                myType = assemblyInfo.GetType(selectInterface);
                parameterArraySize = 0;

                // The parameters of every public constructor are appended to the same typeArray
                // and objArray, each given a fixed value by type name: "5" for strings and
                // unlisted types, 5 for Int32 and 5L for Int64. For a class whose only public
                // constructor takes (string, int), the arrays become {string, int} and {"5", 5}.
                foreach (ConstructorInfo constructorInfo in myType.GetConstructors())
                {
                    ParameterInfo[] myParameters = constructorInfo.GetParameters();
                    Array.Resize(ref objArray, parameterArraySize + myParameters.Length);
                    Array.Resize(ref typeArray, parameterArraySize + myParameters.Length);
                    for (int h = 0; h < myParameters.Length; parameterArraySize++, h++)
                    {
                        var paramType = myParameters[h].ParameterType.Name.Trim().ToUpper();
                        switch (paramType)
                        {
                            case "STRING":
                                typeArray[parameterArraySize] = typeof(string);
                                objArray[parameterArraySize] = "5";
                                break;
                            case "INT32":
                            case "INTEGER":
                                typeArray[parameterArraySize] = typeof(int);
                                objArray[parameterArraySize] = 5;
                                break;
                            case "INT64":
                                typeArray[parameterArraySize] = typeof(long);
                                objArray[parameterArraySize] = 5L;
                                break;
                            default:
                                typeArray[parameterArraySize] = typeof(string);
                                objArray[parameterArraySize] = "5";
                                break;
                        }
                    }
                }

                // A zero count means no constructor had parameters, so the parameterless one is
                // used; if the collected types match no constructor, GetConstructor returns null
                // and the call ends in false.
                if (parameterArraySize == 0)
                {
                    obj = myType.GetConstructor(Type.EmptyTypes).Invoke(null);
                }
                else
                {
                    obj = myType.GetConstructor(typeArray).Invoke(objArray);
                }

                // Reset so that the same counter indexes both funcparameter and sParamArray in the
                // method loop.
                parameterArraySize = 0;


                mi = myType.GetMethod(objRefData[icnt].strFunctionName.Trim(), BindingFlags.Instance | BindingFlags.Public);
                var paramInfo = mi.GetParameters();
                for (int i = 0; i < paramInfo.Length; parameterArraySize++, i++)
                {
                    var parameter = paramInfo[i];
                    Array.Resize(ref funcparameter, parameterArraySize + 1);

                    // For ref and out parameters the type name ends in '&', which is stripped
                    // before the switch; a DataTable parameter of this kind gets a new empty table
                    // rather than a value from strParam.
                    if (parameter.ParameterType.IsByRef)
                    {
                        var valuedata = parameter.ParameterType.Name.Trim().ToUpper().Replace("&", "");
                        switch (valuedata)
                        {
                            case "STRING":
                                funcparameter[parameterArraySize] = sParamArray[parameterArraySize].ToString();
                                break;
                            case "INT32":
                            case "INTEGER":
                                funcparameter[parameterArraySize] = Convert.ToInt32(sParamArray[parameterArraySize].ToString());
                                break;
                            case "INT64":
                                funcparameter[parameterArraySize] = Convert.ToInt64(sParamArray[parameterArraySize].ToString());
                                break;
                            case "DATATABLE":
                                funcparameter[parameterArraySize] = new DataTable("ProductDetails");
                                break;
                            case "BOOLEAN":
                                funcparameter[parameterArraySize] = Convert.ToBoolean(sParamArray[parameterArraySize].ToString());
                                break;
                            case "DATETIME":
                                funcparameter[parameterArraySize] = Convert.ToDateTime(sParamArray[parameterArraySize].ToString());
                                break;
                            default:
                                funcparameter[parameterArraySize] = sParamArray[parameterArraySize].ToString();
                                break;
                        }

                    }
                    else
                    {
                        // By-value parameters use the same conversions, but there is no DataTable
                        // case, so such a parameter receives the string value.
                        var valuedata = parameter.ParameterType.Name.Trim().ToUpper();
                        switch (valuedata)
                        {
                            case "STRING":
                                funcparameter[parameterArraySize] = sParamArray[parameterArraySize].ToString();
                                break;
                            case "INT32":
                            case "INTEGER":
                                // Convert uses the current culture, so numbers and dates in the
                                // template row must be written in that culture's format.
                                funcparameter[parameterArraySize] = Convert.ToInt32(sParamArray[parameterArraySize].ToString());
                                break;
                            case "INT64":
                                funcparameter[parameterArraySize] = Convert.ToInt64(sParamArray[parameterArraySize].ToString());
                                break;
                            case "BOOLEAN":
                                funcparameter[parameterArraySize] = Convert.ToBoolean(sParamArray[parameterArraySize].ToString());
                                break;
                            case "DATETIME":
                                funcparameter[parameterArraySize] = Convert.ToDateTime(sParamArray[parameterArraySize].ToString());
                                break;
                            default:
                                funcparameter[parameterArraySize] = sParamArray[parameterArraySize].ToString();
                                break;
                        }
                    }
                }

                // Only a DataTable result is stored; a method returning anything else still counts
                // as a successful call.
                var returnType = mi.ReturnType.Name.Trim().ToUpper();
                if (returnType == "DATATABLE" || returnType == "DATABASE_TRANSACTION_RESPeONSE")
                {
                    dtDetails = (DataTable)mi.Invoke(obj, funcparameter);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Reads the columns named in param from the template row whose sr_NO equals strSr_No and
        /// joins the first row's values with commas into sParamValue, in column order. The table is
        /// strTemplateCode under the schema named in the query, so DB_GetTemplateCode must have run
        /// first. It returns false and leaves sParamValue untouched when no row is found or the
        /// query fails.
        /// </summary>
        internal bool GetUDFValues(string param, ref string sParamValue)
        {
            DataTable dtDetails = new DataTable("dtUDFTable");
            IDbDataParameter[] dbParameters = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("SELECT " + param + " FROM ")
                   .Append(PELRORIO_DBN.Instance().CommonDBName)
                   .Append(".finiqapp." + strTemplateCode + " ")
                   .Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("where  sr_NO= @strSr_No");

                dbParameters[0] = oConn.GetINParameter("@strSr_No", strSr_No.Trim(), DbType.String);

                dtDetails = oConn.GetDataTable(SQL.ToString(), dbParameters);

                if (dtDetails.Rows.Count > 0)
                {
                    sParamValue = string.Empty;
                    for (int icnt = 0; icnt <= dtDetails.Columns.Count - 1; icnt++)
                    {
                        // The first value starts the list and each later one follows a comma, so
                        // three columns holding A, B and C give 'A,B,C'; a null cell adds an empty
                        // item.
                        if (icnt == 0)
                        {
                            sParamValue = dtDetails.Rows[0][icnt].ToString();
                        }
                        else
                        {
                            sParamValue = sParamValue + "," + dtDetails.Rows[0][icnt].ToString();
                        }
                       
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Writes the trimmed sXML into the column sTargetField of the template row identified by
        /// strSr_No. The column name goes into the statement text, while the value and the row key
        /// are bound parameters, and Success is returned only when ExecuteSQL reports true.
        /// </summary>
        internal Database_Transaction_Response DB_UpdateUDFTableXML(string sTargetField, string sXML)
        {
            IDbDataParameter[] oParameters = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("Update  ")
                   .Append(PELRORIO_DBN.Instance().CommonDBName)
                   .Append(".finiqapp." + strTemplateCode);
                SQL.AppendLine(" SET " + sTargetField + "=@sXML");
                SQL.AppendLine(" where  sr_NO= @strSr_No");

                oParameters[0] = oConn.GetINParameter("@sXML", sXML.Trim(), DbType.String);
                oParameters[1] = oConn.GetINParameter("@strSr_No", strSr_No.Trim(), DbType.String);

                if (oConn.ExecuteSQL(SQL.ToString(), oParameters) == true)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.DB_FAIL;
                }
            }
            catch (Exception)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Increments the stored counter and reads it back in one batch, so each call returns the
        /// next number as text, for example 42 after a stored 41; no row or any error yields an
        /// empty string.
        /// </summary>
        internal string DB_GetLatestRFQID()
        {
            DataTable dtRFQ = new DataTable("dtRFQ");
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("UPDATE ")
                   .Append(PELRORIO_DBN.Instance().CommonDBName)
                   .Append("..ELN_Latest_Price_RFQ_Number ")
                   .Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" SET RFQNumber = RFQNumber + 1");

                SQL.AppendLine("  SELECT RFQNumber FROM ")
                 .Append(PELRORIO_DBN.Instance().CommonDBName)
                 .Append("..ELN_Latest_Price_RFQ_Number ")
                 .Append(DB_Com_Methods.WNLC());


                dtRFQ = oConn.GetDataTable(SQL.ToString());

                if (dtRFQ.Rows.Count > 0)
                {
                    string sRFQID = string.Empty;
                    return dtRFQ.Rows[0]["RFQNumber"].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception)
            {
                return "";
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Takes two fresh request numbers and writes them to PP1_ER_QuoteRequestId and
        /// PP2_ER_QuoteRequestId of the current template row. With the counter at 41 and no other
        /// caller in between, the row gets 42 and 43.
        /// </summary>
        internal Database_Transaction_Response DB_UpdateUDFTableRFQ()
        {
           string sRFQId1 = string.Empty;
            string sRFQId2 = string.Empty;
            IDbDataParameter[] oParameters = new IDbDataParameter[3];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sRFQId1 = DB_GetLatestRFQID();
                sRFQId2 = DB_GetLatestRFQID();
                // DB_GetLatestRFQID clears oConn and SQL in its finally block, so both are created
                // again here; without this the parameters below would be built on a null accessor.
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("Update ")
                   .Append(PELRORIO_DBN.Instance().CommonDBName)
                   .Append(".finiqapp." + strTemplateCode);
                SQL.AppendLine(" SET PP1_ER_QuoteRequestId=@strRFQID1,PP2_ER_QuoteRequestId=@strRFQID2");
                SQL.AppendLine(" where sr_NO= @strSr_No");

                // An empty id from a failed counter read is still written, as an empty string.
                oParameters[0] = oConn.GetINParameter("@strRFQID1", sRFQId1.Trim(), DbType.String);
                oParameters[1] = oConn.GetINParameter("@strRFQID2", sRFQId2.Trim(), DbType.String);
                oParameters[2] = oConn.GetINParameter("@strSr_No", strSr_No.Trim(), DbType.String);

                if (oConn.ExecuteSQL(SQL.ToString(), oParameters) == true)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.DB_FAIL;
                }
            }
            catch (Exception)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
}
