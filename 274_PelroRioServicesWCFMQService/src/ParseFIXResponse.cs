/*
 * Builds a logger from the LOG section of the INI settings and hands it to a DBWCFMQService when
 * an instance is created. If reading those settings fails, a DEBUG-level fallback logger is used
 * instead. The file also defines five wrapper classes, each holding one list of records, plus the
 * DC_FXO_QuoteCancel_Details record.
 */
using System;
using System.Collections.Generic;
using PelroRio.SVCLib.Core.Util;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.IO;
using System.Data.SqlClient;
using System.Web.Script.Serialization;
namespace PelroRio.Services.WCFMQService
{
	/// <summary>
	/// Creates a logger and a DBWCFMQService instance from settings read by PELRORIO_INI_READER.
	/// </summary>
	internal class ParseFIXResponse
    {
        PelroRio.NDLib.Core.Com.Logger oLogger;
        DBWCFMQService oDB;
        public ParseFIXResponse()
        {
            if (oLogger == null)
            {
                try
                {
                    // Only the directory part of ServiceLogPath is used; for example,
                    // "C:\logs\svc.log" yields "C:\logs".
                    oLogger = new PelroRio.NDLib.Core.Com.Logger("", "FXDerivative", "",
                        Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                        PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                        PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""), false);

                    // Only the exact values "YES" or "Y" turn on size control; "yes", "true" or a
                    // missing key (which gives "NO") leave it off.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // A missing size key gives "1024", that is 1024 KB. Non-numeric text makes
                        // Convert.ToInt32 throw, which sends control to the catch and replaces the
                        // logger with the fallback.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                }
                catch(Exception ex)
                {
                    //Logger Initialisation in Constructor Failed. Use Default Debug Level. Error Handler does not go to DB.
                    oLogger = new PelroRio.NDLib.Core.Com.Logger("", "FXDerivative", "",
                        Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                        "DEBUG", "INTERNAL", false);
                }

            }

            if (oDB == null)
            {
                // The database helper receives the logger, so the logger must be built first; both
                // fields are null on a new instance, so both branches run.
                oDB = new DBWCFMQService(oLogger);
            }
        }

        public Boolean InsertQuoteResponse(string JSON)
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Each wrapper creates its list when the object is constructed, so a new wrapper holds an
    /// empty list rather than null.
    /// </summary>
    public class FXO_RFQ_Details
    {
        public List<DC_FXO_RFQ_Data> DC_FXO_RFQ_Data = new List<DC_FXO_RFQ_Data>();
    }

    public class FXO_Order_Details
    {
        public List<DC_FXO_Order_Data> DC_FXO_Order_Data = new List<DC_FXO_Order_Data>();
    }

    public class FXO_OrderExecAck_Data
    {
        public List<DC_FXO_OrderExecAck_Data> DC_FXO_OrderExecAck_Data = new List<DC_FXO_OrderExecAck_Data>();
    }

    public class EQC_Suitability_Details
    {
        public List<DC_SuitabilityRequest> DC_EQC_Suitability_Data = new List<DC_SuitabilityRequest>();
    }

    public class FXO_QuoteCancel_Details
    {
        public List<DC_FXO_QuoteCancel_Details> DC_FXO_QuoteCancel_Details = new List<DC_FXO_QuoteCancel_Details>();
    }

	public class DC_FXO_QuoteCancel_Details
    {
        public string FR_RFQ_ID { get; set; }
        public string FPRD_GFPRD_ID { get; set; }
        public string FR_Entity_ID { get; set; }
        public string FR_Product_Type { get; set; }
    }
}
