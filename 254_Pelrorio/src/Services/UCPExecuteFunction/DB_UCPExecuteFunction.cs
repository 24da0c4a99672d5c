/*
 * Runs database functions and stored procedures named by the caller and returns their results as a
 * DataTable, a single string, or DataTable XML. Each method first maps a database label to an
 * accessor from the factory, and labels outside the known set use the common database. The two
 * function methods wrap dbo.<name>(<params>) in one SELECT, with the parameter text inserted
 * verbatim. The stored-procedure method reads the procedure's parameters from the system catalog
 * and pairs them by position with a delimited value string to build typed parameters. It then
 * either collects output values or reads a result set, and any exception is rethrown to the
 * service layer.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.UCPExecuteFunction
{
    internal class DB_UCPExecuteFunction
    {
        /// <summary>
        /// Returns the rows produced by the named function. With output form DATASET, matched
        /// case-insensitively, it selects all columns from a table-valued call, so name fnRates
        /// with params 1,'X' gives select * FROM dbo.fnRates(1,'X'). Any other form selects the
        /// scalar result as one column. strParam must already be comma-separated SQL literal text
        /// because it goes between the parentheses unchanged. A null output form throws
        /// NullReferenceException at ToUpper.
        /// </summary>
        internal DataTable DB_ExecuteFunction(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam)
        {
            DataTable objSTDtable = new DataTable("DUMMY");
            StringBuilder objSB;
            IFINIQDBAccess objIFINIQDBAccess;
            try
            {
                objSB = new StringBuilder();
                // The match is exact and case-sensitive; a null label or any label outside the
                // five cases uses the common database accessor through default.
                switch (strDBName)
                {
                    case "CUSTOMER":
                        objIFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                        break;
                    case "DCD":
                        objIFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                        break;
                    case "DEFINITION":
                        objIFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        break;
                    case "PELRORIO COMMON":
                        objIFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                    case "RATES":
                        objIFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                        break;
                    default:
                        objIFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                }
                if (strFunctionOutputForm.ToUpper() == "DATASET")
                {
                    objSB.AppendLine("select * FROM dbo." + strFunctionName + "(" + strParam + ")");
                }
                else
                {
                    // The scalar shape turns ArithAbort on only for the call and leaves it OFF
                    // afterwards, whatever the session had before.
                    objSB.AppendLine("SET ArithAbort ON");
                    objSB.AppendLine("select dbo." + strFunctionName + "(" + strParam + ")");
                    objSB.AppendLine("SET ArithAbort OFF");
                }
                // Both SQL shapes go through GetDataTable, so a scalar function comes back as a
                // table with a single column.
                return objIFINIQDBAccess.GetDataTable(objSB.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objIFINIQDBAccess = null;
            }
        }

        /// <summary>
        /// Uses the same database selection and SQL construction as DB_ExecuteFunction, but runs
        /// the batch through ExecuteScalar and returns that one value as text instead of a table.
        /// With DATASET the table-valued call is still reduced to the single value ExecuteScalar
        /// yields. The second argument "0" is passed to ExecuteScalar unchanged.
        /// </summary>
        internal string DB_ExecuteFunctionScalar(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam)
        {
            IFINIQDBAccess objIFINIQDBAccess;
            try
            {
                StringBuilder objSB = new StringBuilder();
                switch (strDBName)
                {
                    case "CUSTOMER":
                        objIFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                        break;
                    case "DCD":
                        objIFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                        break;
                    case "DEFINITION":
                        objIFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        break;
                    case "PELRORIO COMMON":
                        objIFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                    case "RATES":
                        objIFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                        break;
                    default:
                        objIFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                }
                if (strFunctionOutputForm.ToUpper() == "DATASET")
                {
                    objSB.AppendLine("select * FROM dbo." + strFunctionName + "(" + strParam + ")");
                }
                else
                {
                    objSB.AppendLine("SET ArithAbort ON");
                    objSB.AppendLine("select dbo." + strFunctionName + "(" + strParam + ")");
                    objSB.AppendLine("SET ArithAbort OFF");
                }
                // ToString is called directly on the returned object, so a null return from
                // ExecuteScalar would raise NullReferenceException here and reach the caller
                // through the catch.
                string strvalue = objIFINIQDBAccess.ExecuteScalar(objSB.ToString(), "0").ToString();
                return strvalue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objIFINIQDBAccess = null;
            }
        }

        /// <summary>
        /// Executes a stored procedure with parameters typed from the catalog and returns the
        /// outcome as DataTable XML, or null when there is nothing to return. sParameters is a
        /// quote-wrapped, comma-separated list whose i-th item feeds the i-th catalog parameter
        /// row. If any parameter is an output parameter, the result is one row per output value;
        /// otherwise it is the procedure's result set.
        /// </summary>
        internal string DB_ExecuteStoredProc(string sFunctionName, string sDBname, string sParameters)
        {
            IFINIQDBAccess objIFINIQCOMDB;
            StringBuilder objSB;
            DataTable dtSPParameters;

            // The table name matters on the output-value path, where WriteXml emits each row as an
            // element with this name; the result-set path replaces the whole table and its name.
            DataTable dtStoredProcResult = new DataTable();
            dtStoredProcResult.TableName = "dtStoredProcResult";
            string[] strParams = null;
            string strParameterName;
            // Set as soon as any catalog row is an output parameter and never cleared, so one
            // output parameter moves the whole call to the output-value path.
            bool bITisOut = false;

            string strvalue = string.Empty;
            string strNewMemoReference;

            StringWriter sw = new StringWriter();
            // Shared by every INT and BIGINT branch; it is reset to -1 on each loop pass and then
            // set to the parsed value, or 0 for an empty value, before use.
            int iParINValue = -1;

            System.Data.IDbDataParameter[] prmXMLResult;
            int i;
            string strDataType;
            try
            {
                objIFINIQCOMDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Exact, case-sensitive label match; every label that no case matches falls to the
                // common database through default.
                switch (sDBname)
                {
                    case "CUSTOMER":
                        objIFINIQCOMDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                        break;
                    case "DCD":
                        objIFINIQCOMDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                        break;
                    case "DEFINITION":
                        objIFINIQCOMDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        break;
                    case "PelroRio COMMON":
                        objIFINIQCOMDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                    case "RATES":
                        objIFINIQCOMDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                        break;
                    default:
                        objIFINIQCOMDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                }


                objSB = new StringBuilder();
                // Reads the name, output flag and type name of each parameter of the object with
                // this name. Single quotes in the name are doubled so it stays one string literal,
                // and a null name is treated as an empty string. Rows with an empty parameter name
                // are excluded.
                objSB.AppendLine(" SELECT PAR.name as Name ,PAR.is_output ,TYP.name as datatype FROM sys.objects OBJ WITH (NOLOCK) ");
                objSB.AppendLine(" JOIN sys.parameters PAR WITH (NOLOCK) on OBJ.object_id = PAR.object_id ");
                objSB.AppendLine(" JOIN sys.types TYP with (NOLOCK) on PAR.user_type_id = TYP.user_type_id ");
                objSB.AppendLine(" WHERE obj.name = '" + (sFunctionName ?? string.Empty).Replace("'", "''") + "'");
                objSB.AppendLine(" AND PAR.name <> ''");
                dtSPParameters = objIFINIQCOMDB.GetDataTable(objSB.ToString());

                // One parameter slot per catalog row; the loop fills slots by the same index it
                // uses for values, so values and catalog rows line up by position.
                prmXMLResult = new System.Data.IDbDataParameter[dtSPParameters.Rows.Count];
                // Turns the quoted list into backtick-separated values. For 'ABC','12','' the
                // first Replace gives 'ABC`12`', the second strips the remaining quotes to
                // ABC`12`, and Split yields ABC, 12 and an empty string. A value that itself
                // contains a backtick or a quote is split or changed by these steps.
                sParameters = sParameters.Replace("','", "`");
                sParameters = sParameters.Replace("'", "");
                strParams = sParameters.Split('`');
                if (strParams.Length != 0)
                {
                    // The loop runs over the values and reads the catalog row at the same index
                    // for each one.
                    for (i = 0; i <= strParams.Length - 1; i++)
                    {
                        iParINValue = -1;
                        strParameterName = dtSPParameters.Rows[i]["Name"].ToString();
                        // The flag is compared as upper-cased text, so a rendering of True or true
                        // both mark an output parameter.
                        if (dtSPParameters.Rows[i]["is_output"].ToString().ToUpper() == "TRUE")
                        {
                            bITisOut = true;
                            // Default for output parameters is a 500-length string output
                            // parameter; it stays in place for any type name that the switch below
                            // does not list.
                            prmXMLResult[i] = objIFINIQCOMDB.GetOUTParameter(strParameterName, 500, System.Data.DbType.String);
                            strDataType = dtSPParameters.Rows[i]["DATATYPE"].ToString().ToUpper();

                            // Integer types are built with GetIntParameter from the supplied
                            // value. Every other listed type becomes a 500-length string output
                            // parameter, so DECIMAL, FLOAT, DATE, DATETIME and XML outputs are
                            // read back as text.
                            switch (strDataType)
                            {
                                case "VARCHAR":
                                    prmXMLResult[i] = objIFINIQCOMDB.GetOUTParameter(strParameterName, 500, System.Data.DbType.String);
                                    break;
                                case "NVARCHAR":
                                    prmXMLResult[i] = objIFINIQCOMDB.GetOUTParameter(strParameterName, 500, System.Data.DbType.String);
                                    break;
                                case "BIGINT":
                                    if (strParams[i].Replace("'", "") != "")
                                    {
                                        // Both BIGINT and INT values go through int.Parse, so the
                                        // text must be an Int32 in range. Non-numeric text throws
                                        // FormatException and a larger value throws
                                        // OverflowException.
                                        iParINValue = int.Parse(strParams[i].Replace("'", ""));
                                    }
                                    else
                                    {
                                        iParINValue = 0;
                                    }
                                    prmXMLResult[i] = objIFINIQCOMDB.GetIntParameter(strParameterName, iParINValue);
                                    break;
                                case "INT":
                                    if (strParams[i].Replace("'", "") != "")
                                    {
                                        iParINValue = int.Parse(strParams[i].Replace("'", ""));
                                    }
                                    else
                                    {
                                        iParINValue = 0;
                                    }
                                    prmXMLResult[i] = objIFINIQCOMDB.GetIntParameter(strParameterName, iParINValue);
                                    break;
                                case "DECIMAL":
                                    prmXMLResult[i] = objIFINIQCOMDB.GetOUTParameter(strParameterName, 500, System.Data.DbType.String);
                                    break;
                                case "FLOAT":
                                    prmXMLResult[i] = objIFINIQCOMDB.GetOUTParameter(strParameterName, 500, System.Data.DbType.String);
                                    break;
                                case "DATE":
                                    prmXMLResult[i] = objIFINIQCOMDB.GetOUTParameter(strParameterName, 500, System.Data.DbType.String);
                                    break;
                                case "DATETIME":
                                    prmXMLResult[i] = objIFINIQCOMDB.GetOUTParameter(strParameterName, 500, System.Data.DbType.String);
                                    break;
                                case "XML":
                                    prmXMLResult[i] = objIFINIQCOMDB.GetOUTParameter(strParameterName, 500, System.Data.DbType.String);
                                    break;
                            }
                        }
                        else
                        {
                            // Input parameters are string-typed except INT and BIGINT, which go
                            // through GetIntParameter. A type name this switch does not list
                            // leaves the slot null.
                            strDataType = dtSPParameters.Rows[i]["DATATYPE"].ToString().ToUpper();
                            switch (strDataType)
                            {
                                case "VARCHAR":
                                    prmXMLResult[i] = objIFINIQCOMDB.GetINParameter(strParameterName, strParams[i].Replace("'", ""), System.Data.DbType.String);
                                    break;
                                case "NVARCHAR":
                                    prmXMLResult[i] = objIFINIQCOMDB.GetINParameter(strParameterName, strParams[i].Replace("'", ""), System.Data.DbType.String);
                                    break;
                                case "BIGINT":
                                    if (strParams[i].Replace("'", "") != "")
                                    {
                                        iParINValue = int.Parse(strParams[i].Replace("'", ""));
                                    }
                                    else
                                    {
                                        iParINValue = 0;
                                    }
                                    prmXMLResult[i] = objIFINIQCOMDB.GetIntParameter(strParameterName, iParINValue);
                                    break;
                                case "INT":
                                    if (strParams[i].Replace("'", "") != "")
                                    {
                                        iParINValue = int.Parse(strParams[i].Replace("'", ""));
                                    }
                                    else
                                    {
                                        iParINValue = 0;
                                    }
                                    prmXMLResult[i] = objIFINIQCOMDB.GetIntParameter(strParameterName, iParINValue);
                                    break;
                                case "DECIMAL":
                                    prmXMLResult[i] = objIFINIQCOMDB.GetINParameter(strParameterName, strParams[i].Replace("'", ""), System.Data.DbType.String);
                                    break;
                                case "FLOAT":
                                    prmXMLResult[i] = objIFINIQCOMDB.GetINParameter(strParameterName, strParams[i].Replace("'", ""), System.Data.DbType.String);
                                    break;
                                case "DATE":
                                    // DATE, DATETIME and XML pass the split value without a
                                    // further quote strip; quotes were already removed from the
                                    // whole string before splitting, so the value is the same as
                                    // in the other branches.
                                    prmXMLResult[i] = objIFINIQCOMDB.GetINParameter(strParameterName, strParams[i], System.Data.DbType.String);
                                    break;
                                case "DATETIME":
                                    prmXMLResult[i] = objIFINIQCOMDB.GetINParameter(strParameterName, strParams[i], System.Data.DbType.String);
                                    break;
                                case "XML":
                                    prmXMLResult[i] = objIFINIQCOMDB.GetINParameter(strParameterName, strParams[i], System.Data.DbType.String);
                                    break;
                            }
                        }
                    }
                }

                // With output parameters, values are read back from the parameter objects after
                // execution; a procedure with only inputs is read as a result set instead.
                if (bITisOut)
                {
                    // If ExecuteStoredProc reports failure, the table stays empty and the method
                    // returns null.
                    if (objIFINIQCOMDB.ExecuteStoredProc(sFunctionName, prmXMLResult))
                    {
                        // Adds one unnamed column, which gets the default name Column1. If catalog
                        // rows 1 and 3 are outputs, table rows 0 and 1 hold their values in that
                        // order.
                        dtStoredProcResult.Columns.Add();
                        int iRowCount = 0;
                        for (int idx = 0; idx <= strParams.Length - 1; idx++)
                        {
                            if (dtSPParameters.Rows[idx]["is_output"].ToString().ToUpper() == "TRUE")
                            {
                                // Each output value is read after execution, and iRowCount
                                // advances only on output rows, so the table has no gaps.
                                strNewMemoReference = prmXMLResult[idx].Value.ToString();
                                dtStoredProcResult.Rows.Add();
                                dtStoredProcResult.Rows[iRowCount][0] = strNewMemoReference;
                                iRowCount = iRowCount + 1;
                            }
                        }
                    }
                }
                else
                {
                    dtStoredProcResult = objIFINIQCOMDB.GetDataTableFromStProc(sFunctionName, prmXMLResult);
                }

                // An empty result from either path becomes null rather than an empty XML document.
                // WriteXml on a TextWriter writes data only, without schema, so readers must know
                // the column names.
                if (dtStoredProcResult.Rows.Count > 0)
                {
                    dtStoredProcResult.WriteXml(sw);
                    return sw.ToString();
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
            finally
            {
                objSB = null;
            }
        }

    }
}
