/*
 * Wraps the two stored-procedure calls that the response service makes against the common
 * database. Db_ParseResponseJson hands the raw response and request details to a parser procedure
 * and returns its table unchanged. Db_ReadCommonData looks up one common-data value by type and
 * value. Each call gets a fresh accessor from the factory and builds its own parameter array, so
 * the only state kept between calls is the logger passed to the constructor.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
#pragma warning disable
namespace PelroRio.Services.ClientReportingResAPI
{
    /// <summary>
    /// The logger must be non-null, because every method logs before doing anything else.
    /// </summary>
    class DB_ClientReportingResAPI
    {
        Logger oLogger;
        public DB_ClientReportingResAPI(Logger I_Logger)
        {
            this.oLogger = I_Logger;
        }

        /// <summary>
        /// Returns whatever the parser procedure returns, which may be null or have no rows; the
        /// caller checks for both. responseTemplateContent is logged but is not sent to the
        /// procedure.
        /// </summary>
        internal DataTable Db_ParseResponseJson( string responseJSON , string DealRef, string  Product_Code, string  Template_Code, string  Event_Code, string  UCP_Template_Id, string  App_UID, string  Entity_Id, string  UCPTokenId, string  UCPButtonId, string responseTemplateContent)
        {
            IFINIQDBAccess obj_db = null;
            IDbDataParameter[] i_parameters = null;
            try
            {
                oLogger.LogInformationMessage("Db_ParseResponseJson : function start");
                oLogger.LogInformationMessage("responseJSON" + responseJSON);
                oLogger.LogInformationMessage("DealRef" + DealRef);
                oLogger.LogInformationMessage("Product_Code" + Product_Code);
                oLogger.LogInformationMessage("Template_Code" + Template_Code);
                oLogger.LogInformationMessage("Event_Code" + Event_Code);
                oLogger.LogInformationMessage("UCP_Template_Id" + UCP_Template_Id);
                oLogger.LogInformationMessage("App_UID" + App_UID);
                oLogger.LogInformationMessage("Entity_Id" + Entity_Id);
                oLogger.LogInformationMessage("UCPTokenId" + UCPTokenId);
                oLogger.LogInformationMessage("UCPButtonId" + UCPButtonId);
                oLogger.LogInformationMessage("responseTemplateContent" + responseTemplateContent);

                // Ten slots, all filled before the call; Entity_Id is sent as text and is not
                // parsed here.
                i_parameters = new IDbDataParameter[10];
                obj_db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                i_parameters[0] = obj_db.GetINParameter("@ResponseJSON", responseJSON, DbType.String);
                // DealRef is sent under the name @RequestId.
                i_parameters[1] = obj_db.GetINParameter("@RequestId", DealRef, DbType.String);
                i_parameters[2] = obj_db.GetINParameter("@ProductCode", Product_Code, DbType.String);
                i_parameters[3] = obj_db.GetINParameter("@TemplateCode", Template_Code, DbType.String);
                i_parameters[4] = obj_db.GetINParameter("@EventCode", Event_Code, DbType.String);
                i_parameters[5] = obj_db.GetINParameter("@UCPReferenceTemplateCode", UCP_Template_Id, DbType.String);
                i_parameters[6] = obj_db.GetINParameter("@LoginId", App_UID, DbType.String);
                i_parameters[7] = obj_db.GetINParameter("@EntityId", Entity_Id, DbType.String);
                i_parameters[8] = obj_db.GetINParameter("@TokenId", UCPTokenId, DbType.String);
                i_parameters[9] = obj_db.GetINParameter("@ButtonId", UCPButtonId, DbType.String);

                return obj_db.GetDataTableFromStProc("USP_Response_SOLAR_JsonParser", i_parameters);
            }
            catch (Exception EX)
            {
                // Logs the inner exception's full text when there is one, otherwise the
                // exception's own text. It then throws a new Exception carrying only the message,
                // which the caller wraps again.
                oLogger.LogErrorMessage("Error in function 'Db_ParseResponseJson' " + (EX.InnerException ?? EX).ToString());
                throw new Exception(EX.Message);
            }
            finally
            {
                i_parameters = null;
                obj_db = null;
                oLogger.LogInformationMessage("Db_ParseResponseJson() : function end.");
            }
        }


        /// <summary>
        /// Returns the third column of the first row as text, or an empty string when the procedure
        /// returns null or no rows. The caller passes 'SOLAR_Indicative_Final' and the event code,
        /// then branches on the result.
        /// </summary>
        internal String Db_ReadCommonData(String DataType,String DataValue)
        {
            IFINIQDBAccess obj_db = null;
            IDbDataParameter[] i_parameters = null;
            DataTable dt = null;
            try
            {
                oLogger.LogInformationMessage("Db_ParseResponseJson : function start");
                oLogger.LogInformationMessage("DataType" + DataType);
                oLogger.LogInformationMessage("DataValue" + DataValue);

                i_parameters = new IDbDataParameter[2];
                obj_db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                i_parameters[0] = obj_db.GetINParameter("@DataType", DataType, DbType.String);
                i_parameters[1] = obj_db.GetINParameter("@DataValue", DataValue, DbType.String);

                dt = obj_db.GetDataTableFromStProc("USP_Get_CommonDataValSolar_ClientReporting", i_parameters);

                if (dt == null || dt.Rows.Count == 0)
                {
                    return "";
                }
                // The column is read by position, so the procedure's column order must stay fixed;
                // a DBNull here yields an empty string, which the caller treats the same as no
                // row.
                return dt.Rows[0][2].ToString();
            }
            catch (Exception EX)
            {
                oLogger.LogErrorMessage("Error in function 'Db_ReadCommonData' " + (EX.InnerException ?? EX).ToString());
                throw new Exception(EX.Message);
            }
            finally
            {
                i_parameters = null;
                obj_db = null;
                dt = null;
                oLogger.LogInformationMessage("Db_ReadCommonData() : function end.");
            }
        }
    }



    
}
