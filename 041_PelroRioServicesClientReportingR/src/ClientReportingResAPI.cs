/*
 * Receives a document-generation response for a deal, has a stored procedure parse it into
 * document links, downloads the matching Word and PDF files, writes them to a configured folder
 * and records each one in a tracking table. Get_ClientReporting_Response drives the flow.
 * DB_ClientReportingResAPI parses the JSON and looks up whether the event is 'Indicative' or
 * 'Final'. DownloadDocument fetches each link over HTTP or HTTPS, and
 * Insert_IntoDocgenTrackingTables stores the bytes together with a viewer link. The per-entity
 * folder and link settings are reloaded on each call that gets rows back, into a Config_Data field
 * shared by the instance.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;

namespace PelroRio.Services.ClientReportingResAPI
{
    /// <summary>
    /// Implements the service contract; each instance holds one logger and one Config_Data object,
    /// which are reused across calls.
    /// </summary>
    public class ClientReportingResAPI : IClientReportingResAPI
    {
        /// <summary>
        /// Passed into DB_ClientReportingResAPI so that the parser, the lookups and this class all
        /// write to the same log.
        /// </summary>
        private Logger oLogger = null;
        //Entity configurations
        internal const String CONFIG_ClientReporting_Response_Link = "ClientReporting_Response_Link";
        internal const String CONFIG_ClientReporting_Response = "ClientReporting_Response";
        
        /// <summary>
        /// Holds the folder and link prefix most recently read for an entity; both are overwritten
        /// by each call whose parse returns rows.
        /// </summary>
        Config_Data oConfig_Data = null;
        
        /// <summary>
        /// Builds the logger first so the catch below can log; a failure while creating Config_Data
        /// is only logged and leaves the field null.
        /// </summary>
        public ClientReportingResAPI()
        {
            //initialize classes
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            try
            {
                
                // Creating Config Class object
                if (oConfig_Data == null)
                {
                    oConfig_Data = new Config_Data();
                }
            }
            catch (Exception EX)
            {
                oLogger.LogErrorMessage(EX.Message);
            }
        }

        /// <summary>
        /// Returns the message of the last tracking-table write made during the call. It returns an
        /// empty string when the parse gives no rows, the event type is not recognised or every
        /// relevant link is empty. Any exception is logged and rethrown wrapped in
        /// PelroRioServiceException; this includes download, file-write and database failures. A
        /// failure on the second document therefore still leaves the first one saved and recorded.
        /// </summary>
        public string Get_ClientReporting_Response(string responseJSON , string DealRef, string  Product_Code, string  Template_Code, string  Event_Code, string  UCP_Template_Id, string  App_UID, string  Entity_Id, string  UCPTokenId, string  UCPButtonId, string responseTemplateContent)
        {
            DB_ClientReportingResAPI obj_Db = null;

            try
            {
                oLogger.LogInformationMessage("Get_ClientReporting_Response : function start.");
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


                String tempFilePath = "";
                String linkTermsheet = "";
                String linkTermsheetPdf = "";
                String linkFinalTerms = "";
                String linkFinalTermsPdf = "";
                String tempFilePathLink = "";
                String finalInsertmsg = "";

                // Shares this class's logger so the parser and lookup calls log to the same place.
                obj_Db = new DB_ClientReportingResAPI(oLogger);

                oLogger.LogDebugMessage("responseJSON read from harcoded path" + responseJSON);

                // The procedure takes the raw JSON and the request details and returns a row whose
                // columns include the four document links read below; responseTemplateContent is
                // only logged by the parser and is not sent to the procedure.
                DataTable dt = obj_Db.Db_ParseResponseJson(responseJSON, DealRef, Product_Code, Template_Code, Event_Code, UCP_Template_Id, App_UID, Entity_Id, UCPTokenId, UCPButtonId, responseTemplateContent);
             
                if (dt != null)
                {
                    // Only the first row is used; any further rows are ignored.
                    if (dt.Rows.Count > 0)
                    {
                        oLogger.LogDebugMessage("Fileresult" + dt.Rows[0]["fileresult"]?.ToString());
                        oLogger.LogDebugMessage("fileresultPdf" + dt.Rows[0]["fileresultPdf"]?.ToString());
                        oLogger.LogDebugMessage("linkTermsheet" + dt.Rows[0]["linkTermsheet"]?.ToString());
                        oLogger.LogDebugMessage("linkTermsheetPdf" + dt.Rows[0]["linkTermsheetPdf"]?.ToString());
                        oLogger.LogDebugMessage("linkFinalTerms" + dt.Rows[0]["linkFinalTerms"]?.ToString());
                        oLogger.LogDebugMessage("linkFinalTermsPdf" + dt.Rows[0]["linkFinalTermsPdf"]?.ToString());

                        // Entity_Id must parse as a 64-bit integer, or Convert.ToInt64 throws
                        // FormatException, which the outer catch wraps; a null Entity_Id converts
                        // to 0.
                        oConfig_Data.CONFIG_ClientReporting_Response = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_ClientReporting_Response, Convert.ToInt64(Entity_Id), ""));
                        oLogger.LogInformationMessage(" Config client reporting response path" + oConfig_Data.CONFIG_ClientReporting_Response);

                        oConfig_Data.CONFIG_ClientReporting_Response_Link = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_ClientReporting_Response_Link, Convert.ToInt64(Entity_Id), ""));
                        oLogger.LogInformationMessage("Config client reporting response link" + oConfig_Data.CONFIG_ClientReporting_Response_Link);

                        string Indicative_Or_FinalTerms = "Indicative";
                        // Event_Code is the lookup value; the branches below compare the result
                        // case-sensitively against exactly 'Indicative' and 'Final'.
                        Indicative_Or_FinalTerms = obj_Db.Db_ReadCommonData("SOLAR_Indicative_Final", Event_Code);
                        // An empty result means no common-data row matched this event, so nothing
                        // is downloaded and the method returns an empty string.
                        if (Indicative_Or_FinalTerms=="")
                        {
                            oLogger.LogErrorMessage("Common_Data 'SOLAR_Indicative_Final' to differentiate between 'Indicative' and 'Final' not found.");
                        }
                        else
                        {
                            // A DBNull cell becomes an empty string here, so the checks below
                            // treat an absent link like a blank one; a column absent from the
                            // result table throws ArgumentException instead.
                            linkTermsheet = dt.Rows[0]["linkTermsheet"].ToString();
                            linkTermsheetPdf = dt.Rows[0]["linkTermsheetPdf"].ToString();
                            linkFinalTerms = dt.Rows[0]["linkFinalTerms"].ToString();
                            linkFinalTermsPdf = dt.Rows[0]["linkFinalTermsPdf"].ToString();
                            // Indicative events use the term-sheet links and Final events use the
                            // final-terms links; in each branch the Word file is handled before
                            // the PDF, and each runs whether or not the other link was present.
                            if (Indicative_Or_FinalTerms == "Indicative")
                            {
                                if (linkTermsheet != null && linkTermsheet != "")
                                {
                                    // The download happens before the name and path are built, so
                                    // a failed fetch leaves no file and no tracking row.
                                    Byte[] downloadByte = DownloadDocument(linkTermsheet);
                                    // The name is the Base64 of the UTF-8 text
                                    // Event_Code_DealRef_timestamp. With Event_Code 'E1', DealRef
                                    // 'D9' and the 15-digit ddMMyyHHmmssfff stamp, the 21 input
                                    // bytes give a 28-character name.
                                    string fileNameEncrypted = Convert.ToBase64String(Encoding.UTF8.GetBytes(Event_Code + "_" + DealRef + "_" + DateTime.Now.ToString("ddMMyyHHmmssfff")));
                                    oLogger.LogDebugMessage(" fileNameEncrypted-linkTermsheet" + fileNameEncrypted);
                                    // The disk path is folder\type\name.docx; a configured folder
                                    // C:\Out gives C:\Out\Indicative\<name>.docx. The type
                                    // subfolder must already exist, or WriteAllBytes throws
                                    // DirectoryNotFoundException.
                                    tempFilePath =oConfig_Data.CONFIG_ClientReporting_Response+@"\"+ Indicative_Or_FinalTerms+@"\" + fileNameEncrypted + ".docx";
                                    oLogger.LogDebugMessage(" tempFilePath-linkTermsheet" + tempFilePath);
                                    // The name is appended straight to the configured prefix,
                                    // followed by a TSType query value; a prefix ending in '?f='
                                    // yields '?f=<name>.docx&TSType=Indicative'.
                                    tempFilePathLink = oConfig_Data.CONFIG_ClientReporting_Response_Link+fileNameEncrypted + ".docx"+ "&TSType="+ Indicative_Or_FinalTerms;
                                    oLogger.LogDebugMessage("tempFilePathLink-FileResultPDF(final)" + tempFilePathLink);
                                    // The file is written before the insert, so a database failure
                                    // leaves the file on disk with no tracking row.
                                    File.WriteAllBytes(tempFilePath, downloadByte);
                                    //INSERT command
                                    finalInsertmsg = Insert_IntoDocgenTrackingTables(linkTermsheet, Event_Code, downloadByte, "DOCX", DealRef, tempFilePathLink);
                                    oLogger.LogDebugMessage("successMsg for LinkTermsheetDoc" + finalInsertmsg);
                                }
                                else
                                {
                                    oLogger.LogErrorMessage("linkTermsheetDoc is NULL");
                                }

                                // This block also overwrites finalInsertmsg, so when both links
                                // are present the PDF's result is what the method returns.
                                if (linkTermsheetPdf != null && linkTermsheetPdf != "")
                                {
                                    // Same steps as the Word file; the timestamp is read again
                                    // here, so the PDF name is built independently of the Word
                                    // name.
                                    Byte[] downloadByte = DownloadDocument(linkTermsheetPdf);
                                    string fileNameEncrypted = Convert.ToBase64String(Encoding.UTF8.GetBytes(Event_Code + "_" + DealRef + "_" + DateTime.Now.ToString("ddMMyyHHmmssfff")));
                                    oLogger.LogDebugMessage("fileNameEncrypted-linkTermsheetPdf" + fileNameEncrypted);
                                    tempFilePath = oConfig_Data.CONFIG_ClientReporting_Response +@"\"+ Indicative_Or_FinalTerms+@"\"+ fileNameEncrypted + ".pdf";
                                    oLogger.LogDebugMessage(" tempFilePath-linkTermsheetPdf" + tempFilePath);
                                    tempFilePathLink = oConfig_Data.CONFIG_ClientReporting_Response_Link + fileNameEncrypted + ".pdf" + "&TSType=" + Indicative_Or_FinalTerms;
                                    oLogger.LogDebugMessage("tempFilePathLink-FileResultPDF(final)" + tempFilePathLink);
                                    File.WriteAllBytes(tempFilePath, downloadByte);
                                    //INSERT command
                                    finalInsertmsg = Insert_IntoDocgenTrackingTables(linkTermsheetPdf, Event_Code, downloadByte, "PDF", DealRef, tempFilePathLink);
                                    oLogger.LogDebugMessage("successMsg for LinkTermsheetPDF" + finalInsertmsg);
                                }
                                else
                                {
                                    oLogger.LogErrorMessage("LinkTermsheetPDF is NULL");
                                }
                            }
                            else if (Indicative_Or_FinalTerms == "Final")
                            {
                                if (linkFinalTerms != null && linkFinalTerms != "")
                                {
                                    Byte[] downloadByte = DownloadDocument(linkFinalTerms);
                                    string fileNameEncrypted = Convert.ToBase64String(Encoding.UTF8.GetBytes(Event_Code + "_" + DealRef + "_" + DateTime.Now.ToString("ddMMyyHHmmssfff")));
                                    oLogger.LogDebugMessage(" fileNameEncrypted-linkFinalTerms" + fileNameEncrypted);
                                    tempFilePath = oConfig_Data.CONFIG_ClientReporting_Response + @"\" + Indicative_Or_FinalTerms + @"\" + fileNameEncrypted + ".docx";
                                    oLogger.LogDebugMessage(" tempFilePath-linkFinalTerms" + tempFilePath);
                                    tempFilePathLink =oConfig_Data.CONFIG_ClientReporting_Response_Link+ fileNameEncrypted + ".docx" + "&TSType=" + Indicative_Or_FinalTerms;
                                    oLogger.LogDebugMessage("tempFilePathLink-FileResultPDF(final)" + tempFilePathLink);
                                    File.WriteAllBytes(tempFilePath, downloadByte);
                                    //INSERT command
                                    finalInsertmsg = Insert_IntoDocgenTrackingTables(linkFinalTerms, Event_Code, downloadByte, "DOCX", DealRef, tempFilePathLink);
                                    oLogger.LogInformationMessage("successMsg for LinkFinalTermsDoc" + finalInsertmsg);
                                }
                                else
                                {
                                    oLogger.LogErrorMessage("linkFinalTermsDoc is NULL");
                                }

                                if (linkFinalTermsPdf != null && linkFinalTermsPdf != "")
                                {
                                    Byte[] downloadByte = DownloadDocument(linkFinalTermsPdf);
                                    string fileNameEncrypted = Convert.ToBase64String(Encoding.UTF8.GetBytes(Event_Code + "_" + DealRef + "_" + DateTime.Now.ToString("ddMMyyHHmmssfff")));
                                    oLogger.LogDebugMessage("fileNameEncrypted-linkFinalTermsPdf" + fileNameEncrypted);
                                    tempFilePath = oConfig_Data.CONFIG_ClientReporting_Response + @"\" + Indicative_Or_FinalTerms + @"\" + fileNameEncrypted + ".pdf";
                                    oLogger.LogDebugMessage(" tempFilePath-linkFinalTermsPdf" + tempFilePath);
                                    tempFilePathLink = oConfig_Data.CONFIG_ClientReporting_Response_Link + fileNameEncrypted + ".pdf" + "&TSType=" + Indicative_Or_FinalTerms;
                                    oLogger.LogDebugMessage("tempFilePathLink-FileResultPDF(final)" + tempFilePathLink);
                                    File.WriteAllBytes(tempFilePath, downloadByte);

                                    //INSERT command
                                    finalInsertmsg = Insert_IntoDocgenTrackingTables(linkFinalTermsPdf, Event_Code, downloadByte, "PDF", DealRef, tempFilePathLink);
                                    oLogger.LogInformationMessage("successMsg for LinkFinalTermsPDF" + finalInsertmsg);
                                }
                                else
                                {
                                    oLogger.LogErrorMessage("linkFinalTermsPdf is NULL");
                                }
                            }
                            else
                            {
                                // Reached when the lookup returns a value other than the two
                                // handled ones; nothing is downloaded or recorded.
                                oLogger.LogErrorMessage("EventCode Mismatch!");
                            }
                        }
                        Indicative_Or_FinalTerms = ""; //clearing memory
                    }
                    else
                    {
                        oLogger.LogErrorMessage("no data found ");
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("dt is NULL ");
                }

                // Stays empty unless at least one insert ran.
                return finalInsertmsg;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                // Wraps the exception with the method name for the caller; the finally block still
                // logs the function end.
                throw new PelroRioServiceException(ex, "Get_ClientReporting_Response()");
            }
            finally
            {
                obj_Db = null;
                oLogger.LogInformationMessage("Get_ClientReporting_Response() : function end.");
            }
        }

        /// <summary>
        /// Accepts only absolute http or https links. A relative or malformed link throws
        /// UriFormatException from the Uri constructor, and any other scheme throws
        /// ArgumentException before a request is made. The whole body is read into memory, and the
        /// WebClient is disposed after the call.
        /// </summary>
        private static Byte[] DownloadDocument(String link)
        {
            Uri uri = new Uri(link, UriKind.Absolute);
            if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
            {
                throw new ArgumentException("Unsupported document link scheme: " + uri.Scheme);
            }
            using (WebClient client = new WebClient())
            {
                return client.DownloadData(uri);
            }
        }

        private String Insert_IntoDocgenTrackingTables(String FileName, String tempEventCodeDocGen, Byte[] fileToBeInserted, String DocType, string id, string FolderPath)
        {
            IDbDataParameter[] i_parameters = null;
            IFINIQDBAccess obj_db = null;
            string msgResult = "";

            try
            {
                // Seven slots, one per procedure parameter, all filled below before the call.
                i_parameters = new IDbDataParameter[7];
                oLogger.LogInformationMessage("Insert_IntoDocgenTrackingTables : function start.");
                oLogger.LogInformationMessage("FileName" + FileName);
                oLogger.LogInformationMessage("tempEventCodeDocGen" + tempEventCodeDocGen);
                // Concatenating a byte array logs its type name, not its content.
                oLogger.LogInformationMessage("fileToBeInserted" + fileToBeInserted);
                oLogger.LogInformationMessage("DocType" + DocType);
                oLogger.LogInformationMessage("id" + id);
                oLogger.LogInformationMessage("FolderPath" + FolderPath);

                // Uses the same common database that the parser and the lookup use.
                obj_db = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                i_parameters[0] = obj_db.GetINParameter("@fileName", FileName, DbType.String);
                i_parameters[1] = obj_db.GetINParameter("@idForUpdate", id, DbType.String);
                i_parameters[2] = obj_db.GetINParameter("@Event_Code", tempEventCodeDocGen, DbType.String);
                // ISIN is always sent empty from this method.
                i_parameters[3] = obj_db.GetINParameter("@ISIN", "", DbType.String);
                // The downloaded bytes are passed as a binary object parameter.
                i_parameters[4] = obj_db.GetINObjectParameter("@DGI_Image", fileToBeInserted, DbType.Binary);
                i_parameters[5] = obj_db.GetINParameter("@DOC_TYPE", DocType, DbType.String);
                i_parameters[6] = obj_db.GetINParameter("@FolderPath", FolderPath, DbType.String);

                // The procedure decides between insert and update, and the first cell of its
                // result reports which one it did.
                DataTable dt = obj_db.GetDataTableFromStProc("USP_Insert_Update_ClientReporting_Into_DocGenTracking", i_parameters);
                
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {

                        oLogger.LogInformationMessage(" response received after executing-USP_Insert_Update_ClientReporting_Into_DocGenTracking " + dt.Rows[0][0]?.ToString());
                        // Any first-cell value other than INSERTED counts as an update, including
                        // an empty one.
                        if (dt.Rows[0][0].ToString().ToUpper().Trim() == "INSERTED")
                        {
                            msgResult = "Created new record";
                            oLogger.LogDebugMessage("DATA INSERTED SUCCESSFULLY.");
                        }
                        else
                        {
                            msgResult = "Record Updated";
                            oLogger.LogDebugMessage(" RECORD UPDATED.");
                        }
                    }
                    else
                    {
                        oLogger.LogErrorMessage("No data found ");
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("dt is NULL ");
                }
                return msgResult;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "Insert_IntoDocgenTrackingTables()");
            }
            finally
            {
                oLogger.LogInformationMessage("Insert_IntoDocgenTrackingTables() : function end.");
            }
        }

    }
}
