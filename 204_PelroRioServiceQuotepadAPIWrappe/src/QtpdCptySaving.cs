/*
 * Service entry point that saves counterparty records. It parses a plugin response, sends its
 * "content" records through DB_QtpdCptySaving.DB_CheckCptyData to attach an existing
 * Note_Master_Id, and turns each row into a QuoteRequest XML fragment. Each fragment goes to
 * UCP_UCPCTL.SaveUCP_internal, in Insert mode when the id is "-1" and in Update mode for that id
 * otherwise. The result for each record is only logged.
 */
using System;
using System.Data;
using System.Xml;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts;
using PelroRio.Services.UCPCTL;
using PelroRio.DataContracts.UCPCTL;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ServiceModel;

namespace PelroRio.Service.QuotepadAPIWrapper
{
    
    public class QtpdCptySaving : IQtpdCptySaving
    {
        DB_QtpdCptySaving oDB;
        Logger oLogger;
        UCP_UCPCTL uCPCTL;

        /// <summary>
        /// Constructor for QtpdCptySaving
        /// </summary>
        public QtpdCptySaving()
        {
            oDB = new DB_QtpdCptySaving(oLogger);
            uCPCTL = new UCP_UCPCTL();
            // The field is still null here, so InitializeClassObject always builds a new logger.
            oLogger = CommonLogger.InitializeClassObject(oLogger);
        }

        /// <summary>
        ///  Method to SaveUCP for counterparty saving
        /// </summary>
        public bool SaveUCPForCpty(
            string responseJSON,
            string DealRef,
            string Product_Code,
            string Template_Code,
            string Event_Code,
            string UCP_Template_Id,
            string App_UID,
            string Entity_Id,

            string UCPTokenId,

            string UCPButtonId,
            string responseTemplateContent

            )
        {

            try
            {
                DataTable dt1 = new DataTable();
                ProductDetailsResponse[] oPdctResponse=null;

                oLogger.LogInformationMessage("QTPD_CPTY_UCPSaving :::: Inside SaveUCPForCpty: " + Environment.NewLine);
                oLogger.LogInformationMessage("QTPD_CPTY_UCPSaving :::: Input for UCP Saving from batch invoking " + responseJSON + Environment.NewLine);

                // responseJSON must be a JSON object. When "content" is missing, the text null
                // reaches DB_CheckCptyData and ends in an exception.
                JObject pluginResponseObject = JObject.Parse(responseJSON);
                dt1 = oDB.DB_CheckCptyData(JsonConvert.SerializeObject(pluginResponseObject["content"]));
                // Adding the unnamed table to a new DataSet names it Table1, and XmlDataDocument
                // lets each of its rows be read back as an XML element.
                XmlDataDocument xmlDataDocument = new XmlDataDocument(new DataSet { Tables = { dt1 } });

                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    oPdctResponse = null;
                    DataRow dr = xmlDataDocument.DataSet.Tables[0].Rows[i];
                    // A row becomes
                    // <Table1><Alias>X</Alias>…<Note_Master_Id>-1</Note_Master_Id></Table1>.
                    // Stripping the Table1 tags and wrapping the rest gives
                    // <QuoteRequest><Alias>X</Alias>…</QuoteRequest>, and the added id column is
                    // part of it.
                    string myvalue = xmlDataDocument.GetElementFromRow(dr).OuterXml.ToString().Replace("<Table1>", "").Replace("</Table1>", "");
                    myvalue = "<QuoteRequest>" + myvalue + "</QuoteRequest>";

                    #region Logging

                    oLogger.LogInformationMessage("QTPD_CPTY_UCPSaving :::: ------------------------------------------------" + Environment.NewLine);
                    oLogger.LogInformationMessage("QTPD_CPTY_UCPSaving :::: Final xml for UCP Saving from batch invoking " + myvalue + Environment.NewLine);
                    #endregion

                    // A string comparison against the "-1" marker set by DB_CheckCptyData when no
                    // note master matched the alias.
                    if (dt1.Rows[i]["Note_Master_Id"].ToString() == "-1")
                    {
                        oPdctResponse = uCPCTL.SaveUCP_internal(myvalue, "SYSTEM", "ClientSetup", "Insert", "-1", "UDFMET", "", "", "", "", "");
                        oLogger.LogInformationMessage("QTPD_CPTY_UCPSaving :::: UCP Saving: INSERT Mode for: '" + dt1.Rows[i]["Alias"]?.ToString() + "'" + Environment.NewLine);
                    }
                    else
                    {
                        // Same arguments as the insert call, except for the mode and the existing
                        // Note_Master_Id.
                        oPdctResponse = uCPCTL.SaveUCP_internal(myvalue, "SYSTEM", "ClientSetup", "Update", dt1.Rows[i]["Note_Master_Id"].ToString(), "UDFMET", "", "", "", "", "");
                        oLogger.LogInformationMessage("QTPD_CPTY_UCPSaving :::: UCP Saving: UPDATE Mode for: '" + dt1.Rows[i]["Alias"]?.ToString() + "' with NoteMasterId: " + dt1.Rows[i]["Note_Master_Id"].ToString() + Environment.NewLine);
                    }

                    // A failure for one record is only logged, so the loop carries on and the
                    // method still returns true; only exceptions reach the caller, wrapped in
                    // PelroRioServiceException.
                    if (oPdctResponse != null && oPdctResponse.Length != 0)
                    {
                        // Only the first response element is checked; an empty WarningMessage
                        // counts as success, and a null one is logged as an error.
                        if (oPdctResponse[0].WarningMessage == "")
                        {
                            oLogger.LogInformationMessage("QTPD_CPTY_UCPSaving :::: UCP saving/updating successful for alias = '" + dt1.Rows[i]["Alias"]?.ToString() + "' with NoteMasterId: " + oPdctResponse[0].NoteMasterID.ToString() + Environment.NewLine);
                        }
                        else
                        {
                            oLogger.LogInformationMessage("QTPD_CPTY_UCPSaving :::: Error in UCP Saving/Updating for alias = '" + dt1.Rows[i]["Alias"]?.ToString() + "' with error: " + oPdctResponse[0].WarningMessage + Environment.NewLine);
                        }
                    }
                    else
                    {
                        oLogger.LogInformationMessage("QTPD_CPTY_UCPSaving :::: Error in UCP Saving/Updating for alias = '" + dt1.Rows[i]["Alias"]?.ToString() + "' with no response" + Environment.NewLine);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Parse, database and save exceptions are all wrapped here; save calls already
                // made for earlier rows are not undone.
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
