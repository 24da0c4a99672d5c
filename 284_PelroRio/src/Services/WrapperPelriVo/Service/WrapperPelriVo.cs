/*
 * Implements the service. One operation runs a per-template compiled script over every row of an
 * XML document, and two return barrier-watch rows from stored procedures. For the script path, the
 * XML is loaded into a DataSet, and the template's defaults and compiled script come from
 * PelriVo's static caches, which are loaded from the database and compiled on first use. Each row
 * then becomes a dynamic object passed to Evaluate, and the results are joined with commas. The
 * other two operations map a procedure's DataTable to DC_BarrierWatch objects and return null when
 * there are no rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.ServiceModel;
using System.IO;
using PelroRio.DataContract.WrapperPelriVo;
using System.Runtime.Serialization.Json;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using System.CodeDom.Compiler;
using System.Reflection;
using System.ServiceModel.Web;
using System.Dynamic;
using Microsoft.CSharp.RuntimeBinder;


namespace PelroRio.Services.WrapperPelriVo.Service
{
    public class WrapperPelriVo : IWrapperPelriVo
    {

        #region Common
        public string Get_PelriVoWrapper_Data(string strEmailXML, string strTemplate)
        {
            DateTime strLastRunTime = DateTime.Now;
            // If this instance already has a logger, that logger is returned, so the log file name
            // uses the template of the first call on this instance.
            oLogger = InitializeLoggerObject(oLogger, strTemplate, "SYSTEM");
            try
            {
                String strPelriVoScript = "";

                String strString = "";
                DataSet oSetEmail = new DataSet();

                oLogger.LogInformationMessage("pelriVo call started.");
                oLogger.LogInformationMessage("strTemplate-" + strTemplate);
                oLogger.LogInformationMessage("strEmailXML-" + strEmailXML);

                System.IO.StringReader sr = new System.IO.StringReader(strEmailXML);
                oLogger.LogInformationMessage("pelriVo xml parsing start.");
                // Only the first table of the parsed DataSet is used. XML that yields no table
                // makes Tables[0] throw, and the call fails.
                oSetEmail.ReadXml(sr);
                // Adding the result column gives every row a result field. Its value is DBNull, so
                // scripts see it as the empty string. XML that already has a result column makes
                // this Add throw.
                oSetEmail.Tables[0].Columns.Add("result");


                oLogger.LogInformationMessage("pelriVo xml parsing end.");

                PelriVo oPelriVo = new PelriVo();
                // Defaults are loaded once per template and process: each first-column value from
                // the metadata query becomes a key with the value "N/A". An empty result still
                // caches an empty dictionary, so the query is not repeated. A duplicate name makes
                // dict.Add throw ArgumentException before anything is cached.
                if (!oPelriVo.IsStaticEmailDictPresentInLibrary(strTemplate))
                {

                    oLogger.LogInformationMessage("pelriVo read metatdata columns for template " + strTemplate + " start.");
                    DataTable dtResult = new DataTable();
                    dtResult = oPelriVoWrapper.DB_Get_InitEXP_Data(strTemplate,"", oSetEmail.Tables[0].Columns.Count);

                    ExpandoObject oExpando = new ExpandoObject();
                    IDictionary<String, Object> dict = oExpando;
                    if (dtResult != null && dtResult.Rows.Count > 0)
                    {

                        foreach (DataRow Row in dtResult.Rows)
                        {

                            dict.Add(Row[0].ToString(), "N/A");
                        }
                    }
                    oPelriVo.AddInEmailDictToLibrary(strTemplate, oExpando);
                    oLogger.LogInformationMessage("pelriVo read metatdata columns for template " + strTemplate + " end.");
                }

                if (!oPelriVo.IsDynamicDLLPresentInLibrary(strTemplate))
                {
                    oLogger.LogInformationMessage("pelriVo read common data start for template " + strTemplate);
                    DataTable dtPelriVoScript = new DataTable();
                    // Only row 0, column 0 is read. If the query returns no rows, the script stays
                    // empty and compiles to an Evaluate that returns the empty string.
                    dtPelriVoScript = oPelriVoWrapper.DB_Get_PelriVo_Data(strTemplate, "Email_PelriVoScripts_EvaluateSolveFor");

                    if (dtPelriVoScript != null)
                    {
                        if (dtPelriVoScript.Rows.Count > 0)
                        {
                            strPelriVoScript = dtPelriVoScript.Rows[0][0].ToString();
                        }
                    }
                    oLogger.LogInformationMessage("strPelriVoScript-" + strPelriVoScript);
                    CompilerResults compilerResults = oPelriVo.generateRulePureDynamic("", strPelriVoScript, "");

                    StringBuilder sblCompileResult = new StringBuilder();

                    // Each error becomes "Script Line : " followed by the reported line and the
                    // error text, with no separator between them. Nothing is cached on failure, so
                    // the next call for this template compiles again.
                    if (compilerResults.Errors.HasErrors)
                    {
                        foreach (CompilerError item in compilerResults.Errors)
                        {
                            sblCompileResult.AppendLine("Script Line : " + item.Line.ToString() + item.ErrorText);
                        }
                        throw new Exception(sblCompileResult.ToString());
                    }
                    oPelriVo.AddInDynamicDLLToLibrary(strTemplate, compilerResults);
                    oLogger.LogInformationMessage("pelriVo read common data end for template " + strTemplate);
                }




                object swo;
                // A new ScriptEvaluator is created from the cached assembly on each call.
                swo = ((CompilerResults)oPelriVo.GetDynamicDLLFromLibrary(strTemplate)).CompiledAssembly.CreateInstance("ScriptEvaluation.ScriptEvaluator");
                MethodInfo methodInfo = swo.GetType().GetMethod("Evaluate");

                oLogger.LogInformationMessage("strating loop");
                if (oSetEmail.Tables[0].Rows.Count > 0)
                {


                    // One argument array serves every row; parm[0] is replaced before each Invoke.
                    Object[] parm = new Object[1];

                    for (int i = 0; i < oSetEmail.Tables[0].Rows.Count; i++)
                    {
                        ExpandoObject oExpando = new ExpandoObject();
                        IDictionary<String, Object> dict = oExpando;

                        // The cached defaults are copied into a new ExpandoObject for each row, so
                        // values set for one row never reach the cached dictionary or the next
                        // row.
                        IDictionary<String, Object> emailDict = (IDictionary<String, Object>)oPelriVo.GetEmailDictFromLibrary(strTemplate);

                        foreach (KeyValuePair<String, Object> entry in emailDict)
                        {
                            dict.Add(entry);
                        }
                        // Row values, turned into strings, overwrite defaults of the same name or
                        // add new keys, and the EmailData column is skipped in any letter case.
                        // Keys are case-sensitive, so a column Spot does not replace a default
                        // named SPOT. For example, defaults {Strike: N/A, Spot: N/A} and a row
                        // with Spot 101 give {Strike: N/A, Spot: 101, result: ""}.
                        for (int k = 0; k < oSetEmail.Tables[0].Columns.Count; k++)
                        {
                            String strColmName = oSetEmail.Tables[0].Columns[k].ColumnName;
                            if (strColmName.ToUpper() != ("EmailData").ToUpper())
                            {
                                if (dict.ContainsKey(strColmName))
                                {
                                    dict[strColmName] = oSetEmail.Tables[0].Rows[i][k].ToString();
                                }
                                else
                                {
                                    dict.Add(strColmName, oSetEmail.Tables[0].Rows[i][k].ToString());
                                }
                            }
                        }
                        parm[0] = oExpando;
                        if (i > 0)
                        {
                            strString = strString + ",";
                        }

                        // Results are joined with commas in row order, so rows returning A, B and
                        // C give "A,B,C". A null return from Evaluate fails at ToString(). An
                        // exception thrown inside the script arrives wrapped in
                        // TargetInvocationException, which the catch unwraps with
                        // GetBaseException.
                        strString = strString +
                            methodInfo.Invoke(swo, parm).ToString();
                    }
                }

                oLogger.LogInformationMessage("pelriVo result-" + strString);
                oLogger.LogInformationMessage("pelriVo call end.");

               
                // With no rows the loop is skipped and the empty string is returned.
                return strString;

            }
            catch (Exception exc)
            {
                oLogger.LogErrorMessage(exc.Message.ToString());
                throw exc.GetBaseException();
            }
        }
        #endregion
        #region Private Variables
        /// <summary>
        /// This is created with each service instance. Get_KI_KO_WatchData and
        /// Get_Infographics_Data set it to null in their finally blocks.
        /// </summary>
        private DB_Provider.DB_PelriVoWrapper oPelriVoWrapper = new DB_Provider.DB_PelriVoWrapper();
        private Logger oLogger;
        #endregion

        #region Private Methods
        /// <summary>
        /// The oLogger parameter shadows the field, so callers must assign the return value to keep
        /// the logger. The file name is PelriVoWrapper_, then the template, an underscore and
        /// today's date as day, culture-specific abbreviated month and year, which gives each
        /// template its own file per day.
        /// </summary>
        internal Logger InitializeLoggerObject(Logger oLogger, String strNMID, String strUserID)
        {
            if (oLogger != null) { return oLogger; }
            String strLoggerFileName = string.Empty;
            try
            {

                strLoggerFileName = "PelriVoWrapper_" + strNMID + "_" + DateTime.Today.ToString("ddMMMyyy");

                oLogger = new Logger(strUserID, strLoggerFileName, string.Empty,
                           System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                           false
                           , PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "")
                           , PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", "")

                           );

                string strLogFileSizeEnableFlag = PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO");

                // Only values starting with an upper-case Y turn on size control, so Yes or Y do
                // but yes does not. The limit defaults to 1024 kilobytes.
                if (strLogFileSizeEnableFlag.StartsWith("Y"))
                {
                    oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }


                return oLogger;


            }
            catch (Exception)
            {
                // Any failure above, such as a non-numeric size limit making Convert.ToInt32
                // throw, lands here. This builds a logger with DEBUG level, INTERNAL format and no
                // user id. A failure while reading ServiceLogPath again still escapes this method.
                strLoggerFileName = "PelriVoWrapper_" + strNMID + "_" + DateTime.Today.ToString("ddMMMyyy");
                oLogger = new Logger(string.Empty, strLoggerFileName, string.Empty,
                     System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                     false
                     , "DEBUG"
                     , "INTERNAL"
                     );

                oLogger.LogDebugMessage("Filename : " + strLoggerFileName);

                return oLogger;
            }
        }
        #endregion

        /// <summary>
        /// Returns null, not an empty array, when the procedure yields no table or no rows.
        /// Otherwise each row is mapped to a DC_BarrierWatch by the ToList extension.
        /// </summary>
        public DC_BarrierWatch[] Get_KI_KO_WatchData(string FromDate, string ToDate, string DateFilterType, string view,string scheme)
        {
            DataTable dtBarrierWatch = new DataTable();
            try
            {
                dtBarrierWatch = oPelriVoWrapper.DB_Get_KI_KO_WatchData(FromDate, ToDate, DateFilterType, view,scheme);

                if (dtBarrierWatch != null)
                {
                    if (dtBarrierWatch.Rows.Count > 0)
                    {
                        return dtBarrierWatch.ToList<DC_BarrierWatch>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception exc)
            {
                throw exc.GetBaseException();
            }
            finally
            {
                oPelriVoWrapper = null;
                if (dtBarrierWatch != null) { dtBarrierWatch.Dispose(); }
            }
        }

        public DC_BarrierWatch[] Get_Infographics_Data(string view,string scheme)
        {
            string SPname = "";
            DataTable dtBarrierWatch = new DataTable();
            try
            {
                // View names must match exactly, including case; for example, Strike selects
                // USP_Get_Infographics_Data_Strike. Any other value leaves the procedure name
                // empty, and that empty name is still passed to the database call.
                if (view == "KI")
                {
                    SPname = "USP_Get_Infographics_Data_KI";
                }
                else if (view == "KO")
                {
                    SPname= "USP_Get_Infographics_Data_KO";
                }
                else if (view == "Strike")
                {
                    SPname = "USP_Get_Infographics_Data_Strike";
                }
                else if (view == "DTM")
                {
                    SPname = "USP_Get_Infographics_Data_DTM";
                }
                else if (view == "MTM")
                {
                    SPname = "USP_Get_Infographics_Data_MTM";
                }
                
                dtBarrierWatch = oPelriVoWrapper.DB_Get_Infographics_Data_KO(scheme,SPname);

                if (dtBarrierWatch != null)
                {
                    if (dtBarrierWatch.Rows.Count > 0)
                    {
                        return dtBarrierWatch.ToList<DC_BarrierWatch>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception exc)
            {
                throw exc.GetBaseException();
            }
            finally
            {
                oPelriVoWrapper = null;
                if (dtBarrierWatch != null) { dtBarrierWatch.Dispose(); }
            }
        }
    }
}
