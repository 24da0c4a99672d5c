/*
 * Loads interface mapping setups for a template, event, product and entity from the database and
 * turns each row into an INTMAP_Settings with MQ Series queue and SSL settings. Valid setups are
 * kept in a static cache that all instances share. ReadIntMapSetting is the entry point: it
 * filters the cache and, when the cache is empty or has no match, calls Get_INTMAP_Settings, which
 * runs Initialize_INTMAP_Settings once per ':'-separated product code. Each row is mapped field by
 * field and checked by Validate_INTMAP_Setting, and it is appended to the cache only when valid.
 * Most failures are wrapped in PelroRioServiceException, but decryption failures return an empty
 * string and validation failures return false.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Cryptography;

using PelroRio.Services.Interface.DataContracts;
using PelroRio.Services.InterfaceImport.DataContract;
using PelroRio.Services.InterfaceImport.DatabaseHelper;
#endregion

namespace PelroRio.Services.InterfaceImport
{
    #region Internal Class : IntMapSetting

    internal class IntMapSetttings
    {
        #region variable declaration

        /// <summary>
        /// Passed on to each Database helper created while loading, and used for all logging in
        /// this instance.
        /// </summary>
        Logger oLogger;
        /// <summary>
        /// Static, so one cache serves every instance; it is filled lazily and cleared before a
        /// reload on a miss, with no locking.
        /// </summary>
        static List<INTMAP_Settings> oLstIntMap_Settings;
        /// <summary>
        /// Written into MQCommunicationWay for two-way delivery rows; no other value is assigned to
        /// that property here.
        /// </summary>
        private const string MQ_Communication_Way_REQUESTSYNC = "REQUEST_SYNC";
        #endregion

        #region Constructor
        public
        IntMapSetttings(Logger pLogger)
        {
            oLogger = pLogger;
        }
        #endregion


        #region Methods
        /// <summary>
        /// Returns the cached setups matching template, event, product and entity, reloading from
        /// the database when the cache is empty or has no match. Throws PelroRioServiceException
        /// when nothing matches, so callers never see an empty list.
        /// </summary>
        internal List<INTMAP_Settings> ReadIntMapSetting(RequestParameters RequestPrameter)
        {

            // Every branch below assigns the filter result before the final count check, so this
            // null survives only if an exception is thrown first.
            List<INTMAP_Settings> lstIntMapSettings = null;
            try
            {
                if (oLstIntMap_Settings == null)
                {

                    oLstIntMap_Settings = new List<INTMAP_Settings>();
                    // The return value is not used, because Get_INTMAP_Settings returns this same
                    // static list, which the filter below reads directly.
                    Get_INTMAP_Settings(RequestPrameter);
                    // The filter matches Product_Code against each ':'-separated code, as loading
                    // splits it on ':'. A request such as "FX:MM" loads and matches rows for "FX"
                    // and "MM".
                    lstIntMapSettings = oLstIntMap_Settings.Where(item => item.Template_Code == RequestPrameter.TemplateCode && item.Event_Code == RequestPrameter.EvenCode && RequestPrameter.ProductCode.Split(':').Contains(item.Product_Code) && item.Entity_Id==RequestPrameter.EntityId).ToList();

                }//if (oLstIntMap_Settings == null)
                else if (oLstIntMap_Settings.Count == 0)
                {
                    // The list is empty here when an earlier load found no valid rows, or when a
                    // clear was followed by a failed load. It is reloaded without clearing because
                    // there is nothing to duplicate.
                    Get_INTMAP_Settings(RequestPrameter);
                    lstIntMapSettings = oLstIntMap_Settings.Where(item => item.Template_Code == RequestPrameter.TemplateCode && item.Event_Code == RequestPrameter.EvenCode && RequestPrameter.ProductCode.Split(':').Contains(item.Product_Code) && item.Entity_Id == RequestPrameter.EntityId).ToList();
                   

                }
                else
                {
                    // A cache hit for one key does not cover other keys, so a miss here triggers
                    // another load that replaces the shared list.
                    lstIntMapSettings = oLstIntMap_Settings.Where(item => item.Template_Code == RequestPrameter.TemplateCode && item.Event_Code == RequestPrameter.EvenCode && RequestPrameter.ProductCode.Split(':').Contains(item.Product_Code) && item.Entity_Id == RequestPrameter.EntityId).ToList();
                    // For example, if the cache holds rows for template T1 and the request is for
                    // T2, the filter returns none. The list is then cleared and only T2's rows are
                    // loaded, so a later T1 request misses and reloads again.
                    if (lstIntMapSettings.Count == 0)
                    {
                        // The cache is cleared before the reload, so rows are not duplicated;
                        // other keys are loaded again on their own miss.
                        oLstIntMap_Settings.Clear();
                        Get_INTMAP_Settings(RequestPrameter);
                        lstIntMapSettings = oLstIntMap_Settings.Where(item => item.Template_Code == RequestPrameter.TemplateCode && item.Event_Code == RequestPrameter.EvenCode && RequestPrameter.ProductCode.Split(':').Contains(item.Product_Code) && item.Entity_Id == RequestPrameter.EntityId).ToList();
                       
                    }
                }//else 
                       // Entity_Id is compared with EntityId even when IsAllEntityFlag is "Y".
                       // Rows loaded for the other entities in CSVMappedEntity stay in the cache
                       // but are not returned, and if none belong to EntityId the request fails
                       // here.
                       if (lstIntMapSettings.Count == 0)
                {
                    oLogger.LogDebugMessage("mqSettings.Count == 0...");
                    // Thrown as a plain Exception so that the catch below wraps it like any other
                    // failure; the message names the template, event and product but not the
                    // entity.
                    throw new Exception("INTMAP setup not defined for <TemplateCode : " + RequestPrameter.TemplateCode + ">:<Event : " + RequestPrameter.EvenCode + ">:<Product : " + RequestPrameter.ProductCode + ">.");
                }
                return lstIntMapSettings;
            }
            catch (Exception exe)
            {
                // Every failure, including the not-defined case above, reaches the caller wrapped
                // in PelroRioServiceException.
                throw new PelroRioServiceException(exe);
            }

        }

        /// <summary>
        /// Runs one database load per ':'-separated product code, appends the results to the static
        /// list and returns that list. It neither creates nor clears the list, so the caller must
        /// do so first: if the list is still null, the first append throws and the error comes back
        /// wrapped.
        /// </summary>
        private List<INTMAP_Settings> Get_INTMAP_Settings(RequestParameters RequestPrameter)
        {


            try
            {
                this.oLogger.LogDebugMessage("INTMAP setting reading started..");
                // A null ProductCode throws here and the error is wrapped. "FX:MM" gives two
                // loads, and "FX" gives one.
                string[] arrProductCode = RequestPrameter.ProductCode.Split(':');

                foreach (string sProductCode in arrProductCode)
                {
                    // The entity argument is CSVMappedEntity only when IsAllEntityFlag is exactly
                    // "Y", compared case-sensitively. Otherwise it is EntityId as text, so 42
                    // becomes "42".
                    Initialize_INTMAP_Settings((RequestPrameter.IsAllEntityFlag == "Y") ? RequestPrameter.CSVMappedEntity : RequestPrameter.EntityId.ToString(), sProductCode, RequestPrameter.TemplateCode, RequestPrameter.EvenCode, RequestPrameter.UCPTemplateCode);

                }
                this.oLogger.LogDebugMessage("INTMAP setting reading done.");
                return oLstIntMap_Settings;
            }
            catch (Exception exe)
            {
                throw new PelroRioServiceException(exe);
            }
        }
        /// <summary>
        /// Queries one product's setup rows, maps each row into INTMAP_Settings, and appends the
        /// rows that pass validation to the static cache. Nothing is returned; appending to the
        /// shared list is the method's only output.
        /// </summary>
        private void Initialize_INTMAP_Settings(string Home_Entity_ID, string Product_Code, string Template_Code, string EventCode, string UCPTemplateCode)
        {
            DataTable dtINTMAPSetting = new DataTable();
            INTMAP_Settings oINTMAP_Settings;
            string sTemplateId = "";
            try
            {
                Database dbHelper = new Database(oLogger);

                // The UCP template code is first resolved to a template ID. The settings query
                // then takes that ID together with the entity, product, template and event codes.
                sTemplateId = dbHelper.DB_GetUCPTemplateID(UCPTemplateCode);
                dtINTMAPSetting = dbHelper.GetINTMAPSettings(Home_Entity_ID.ToString(), Product_Code, Template_Code, EventCode, sTemplateId);
                if (dtINTMAPSetting != null & dtINTMAPSetting.Rows.Count > 0)
                {

                    // An exception on any row stops the loop. Rows already appended stay in the
                    // cache, and the error reaches the caller wrapped twice, once by the row catch
                    // and once by the outer catch.
                    foreach (DataRow dr in dtINTMAPSetting.Rows)
                    {

                        try
                        {
                            oINTMAP_Settings = new INTMAP_Settings();
                            // Integer columns go through Get_Int_Record_Value, so a blank or
                            // non-numeric value becomes 0 rather than failing the row.
                            oINTMAP_Settings.FTDP_Id = Get_Int_Record_Value(dr, "FTDP_Id");
                            oINTMAP_Settings.Template_Id = Get_Int_Record_Value(dr, "Template_Id");
                            oINTMAP_Settings.Template_Code = DB_Com_Methods.Get_Record_Value(dr, "Template_Code");
                            oINTMAP_Settings.Template_Name = DB_Com_Methods.Get_Record_Value(dr, "Template_Name");
                            oINTMAP_Settings.Product_Code = DB_Com_Methods.Get_Record_Value(dr, "Product_Code");
                            oINTMAP_Settings.Product_Id = Get_Int_Record_Value(dr, "Product_Id");
                            oINTMAP_Settings.Product_Name = DB_Com_Methods.Get_Record_Value(dr, "Product_Name");
                            oINTMAP_Settings.Entity_Code = DB_Com_Methods.Get_Record_Value(dr, "Entity_Code");
                            oINTMAP_Settings.Entity_Id = Get_Int_Record_Value(dr, "Entity_Id");
                            oINTMAP_Settings.Entity_Name = DB_Com_Methods.Get_Record_Value(dr, "Entity_Name");
                            oINTMAP_Settings.Event_Code = DB_Com_Methods.Get_Record_Value(dr, "Event_Code");
                            oINTMAP_Settings.Event_Id = Get_Int_Record_Value(dr, "Event_Id");
                            oINTMAP_Settings.Event_Name = DB_Com_Methods.Get_Record_Value(dr, "Event_Name");
                            oINTMAP_Settings.Product_Event_Description = DB_Com_Methods.Get_Record_Value(dr, "Product_Event_Description");
                            oINTMAP_Settings.Export_Channel_Id = DB_Com_Methods.Get_Record_Value(dr, "Export_Channel_Id");
                            oINTMAP_Settings.Export_Trade_Id = DB_Com_Methods.Get_Record_Value(dr, "Export_Trade_Id_Format");
                            oINTMAP_Settings.Interface_MessageType = DB_Com_Methods.Get_Record_Value(dr, "Interface_MessageType");
                            // Both tests must hold, so the default "FREE TEXT" applies only to a
                            // null or empty value; a value made only of spaces is kept as it is.
                            if (String.IsNullOrEmpty(oINTMAP_Settings.Interface_MessageType) && String.IsNullOrWhiteSpace(oINTMAP_Settings.Interface_MessageType))
                            {
                                oINTMAP_Settings.Interface_MessageType = "FREE TEXT";
                            }
                            oINTMAP_Settings.Archive_Path = DB_Com_Methods.Get_Record_Value(dr, "Archive_Path");
                            oINTMAP_Settings.Auto_Export_YN = DB_Com_Methods.Get_Record_Value(dr, "Auto_Export_YN");
                            oINTMAP_Settings.Active_YN = DB_Com_Methods.Get_Record_Value(dr, "Active_YN");
                            oINTMAP_Settings.File_Sent_By = DB_Com_Methods.Get_Record_Value(dr, "File_Sent_By");
                            oINTMAP_Settings.File_Sent_To = DB_Com_Methods.Get_Record_Value(dr, "File_Sent_To");
                            oINTMAP_Settings.Local_File_Name = DB_Com_Methods.Get_Record_Value(dr, "Local_File_Name");
                            oINTMAP_Settings.Local_Folder_Name = DB_Com_Methods.Get_Record_Value(dr, "Local_Folder_Name");
                            oINTMAP_Settings.File_Generation_Method = DB_Com_Methods.Get_Record_Value(dr, "File_Generation_Method");
                            #region PelroRio MQ Setting

                            // Only MQSERIES rows get queue settings. Other channels leave
                            // PelroRio_MQSeries_Settings unset, and validation then rejects them.
                            if (DB_Com_Methods.Get_Record_Value(dr, "Export_Channel_Id").ToUpper() == "MQSERIES")
                            {
                                PelroRio_MQSeries_Settings objMQSeries_Settings = new PelroRio_MQSeries_Settings();
                                // When the column is blank, Export_Port_Number keeps the default
                                // of PelroRio_MQSeries_Settings.
                                if (!string.IsNullOrWhiteSpace(DB_Com_Methods.Get_Record_Value(dr, "Export_Port_Number")))
                                {
                                    objMQSeries_Settings.Export_Port_Number = DB_Com_Methods.Get_Record_Value(dr, "Export_Port_Number");

                                }

                                objMQSeries_Settings.Export_Queue_Channel_Name = DB_Com_Methods.Get_Record_Value(dr, "Export_Channel_Name");
                                objMQSeries_Settings.Export_Queue_Manager = DB_Com_Methods.Get_Record_Value(dr, "Export_Queue_Manager");
                                objMQSeries_Settings.Export_Queue_Name = DB_Com_Methods.Get_Record_Value(dr, "Export_Queue_Name");
                                objMQSeries_Settings.Import_Port_Number = DB_Com_Methods.Get_Record_Value(dr, "Import_Port_Number");
                                objMQSeries_Settings.Import_Queue_Channel_Name = DB_Com_Methods.Get_Record_Value(dr, "Import_Channel_Name");
                                objMQSeries_Settings.Import_Queue_Manager = DB_Com_Methods.Get_Record_Value(dr, "Import_Queue_Manager");
                                objMQSeries_Settings.Import_Queue_Name = DB_Com_Methods.Get_Record_Value(dr, "Import_Queue_Name");
                                // SSL_Enabled is read twice: here as a boolean for the settings
                                // object, and below as text to decide which SSL configuration to
                                // build.
                                objMQSeries_Settings.SSL_Enabled = DB_Com_Methods.Get_Bool_Record_Value(dr, "SSL_Enabled");

                                // Only "TWO WAY" delivery sets request/sync mode and a correlation
                                // method. Other modes leave these at the defaults of
                                // PelroRio_MQSeries_Settings.
                                if (DB_Com_Methods.Get_Record_Value(dr, "DeleveryMode").ToString().ToUpper() == "TWO WAY")
                                {
                                    objMQSeries_Settings.MQCommunicationWay = MQ_Communication_Way_REQUESTSYNC;
                                    objMQSeries_Settings.IBMMessageType = PelroRio.NDLib.MQService.DataContracts.IBMMessageType.REQUEST;
                                    // The Destination match ignores case. Any other value,
                                    // including a blank one, selects CorrelationIDToCorrelationID.
                                    if (DB_Com_Methods.Get_Record_Value(dr, "Destination").ToString().ToUpper() == "MessageID_To_CorrelationID".ToUpper())
                                    {
                                        objMQSeries_Settings.IBMMQCorrelationMethod = PelroRio.NDLib.MQService.DataContracts.MQCorrelationMethod.MessageIDToCorrelationID;
                                    }
                                    else
                                    {
                                        objMQSeries_Settings.IBMMQCorrelationMethod = PelroRio.NDLib.MQService.DataContracts.MQCorrelationMethod.CorrelationIDToCorrelationID;
                                    }
                                }
                                objMQSeries_Settings.ServerName = DB_Com_Methods.Get_Record_Value(dr, "MQ_SERVER_IP");

                                objMQSeries_Settings.Notification_ServerIP = DB_Com_Methods.Get_Record_Value(dr, "Notification_ServerIP");
                                objMQSeries_Settings.Notification_PortNo = DB_Com_Methods.Get_Record_Value(dr, "Notification_PortNo");
                                objMQSeries_Settings.Notification_Queue_Manager = DB_Com_Methods.Get_Record_Value(dr, "Notification_Queue_Manager");
                                objMQSeries_Settings.Notification_Queue_Name = DB_Com_Methods.Get_Record_Value(dr, "Notification_Queue_Name");
                                objMQSeries_Settings.Notification_Queue_Channel_Name = DB_Com_Methods.Get_Record_Value(dr, "Notification_Queue_Channel_Name");

                                // Every MQSERIES row gets an SSL configuration. Only the text "1"
                                // or "True", compared case-sensitively, yields the populated one;
                                // a blank value, "true", "0" or anything else yields an empty one
                                // that still carries IsTransportClient.
                                if (!string.IsNullOrWhiteSpace(DB_Com_Methods.Get_Record_Value(dr, "SSL_Enabled")))
                                {
                                    if (DB_Com_Methods.Get_Record_Value(dr, "SSL_Enabled") == "1" || DB_Com_Methods.Get_Record_Value(dr, "SSL_Enabled") == "True")
                                    {
                                        // This branch is entered only when the IsSSL condition
                                        // already holds, so IsSSL is true. UserKeyValue is
                                        // decrypted from the FTDP_Misc17 key and the FTDP_Misc18
                                        // value, and a blank or failed decryption gives an empty
                                        // string rather than stopping the row.
                                        var oIBMSSLConfiguration = new MQSSLConfiguration
                                        {
                                            CertificateLableName = DB_Com_Methods.Get_Record_Value(dr, "FTDP_Misc20"),
                                            FipsRequired = DB_Com_Methods.Get_Record_Value(dr, "FIPSRequired"),
                                            CipherSpec = DB_Com_Methods.Get_Record_Value(dr, "FTDP_Misc15"),
                                            CipherSuite = DB_Com_Methods.Get_Record_Value(dr, "FTDP_CipherSuites"),
                                            IsSSL = DB_Com_Methods.Get_Record_Value(dr, "SSL_Enabled") == "1" || DB_Com_Methods.Get_Record_Value(dr, "SSL_Enabled") == "True" ? true : false,
                                            IsTransportClient = DB_Com_Methods.Get_Record_Value(dr, "FTDP_Misc19") == "1" ? true : false,
                                            SslKeyRepository = DB_Com_Methods.Get_Record_Value(dr, "ClientPrivateKeyFile"),
                                            SslPeerName = DB_Com_Methods.Get_Record_Value(dr, "SSLpeername"),
                                            UserKey = DB_Com_Methods.Get_Record_Value(dr, "FTDP_Misc17"),
                                            UserKeyValue = GetDescryptValue(oLogger, DB_Com_Methods.Get_Record_Value(dr, "FTDP_Misc17"), DB_Com_Methods.Get_Record_Value(dr, "FTDP_Misc18")),
                                            SSLCertStorePath = DB_Com_Methods.Get_Record_Value(dr, "ClientCertificateFile")
                                        };
                                        objMQSeries_Settings.IBMMQSSLConfiguration = oIBMSSLConfiguration;
                                    }
                                    else
                                    {
                                        // Unlike the populated configuration, this one leaves
                                        // SSLCertStorePath unset.
                                        var oIBMSSLConfiguration = new MQSSLConfiguration
                                        {
                                            CertificateLableName = "",
                                            FipsRequired = "",
                                            CipherSpec = "",
                                            CipherSuite = "",
                                            IsSSL = false,
                                            IsTransportClient = DB_Com_Methods.Get_Record_Value(dr, "FTDP_Misc19") == "1" ? true : false,
                                            SslKeyRepository = "",
                                            SslPeerName = "",
                                            UserKey = "",
                                            UserKeyValue = ""
                                        };
                                        objMQSeries_Settings.IBMMQSSLConfiguration = oIBMSSLConfiguration;
                                    }
                                }
                                else
                                {
                                    // The same empty configuration as above, used when the
                                    // SSL_Enabled column is blank.
                                    var oIBMSSLConfiguration = new MQSSLConfiguration
                                    {
                                        CertificateLableName = "",
                                        FipsRequired = "",
                                        CipherSpec = "",
                                        CipherSuite = "",
                                        IsSSL = false,
                                        IsTransportClient = DB_Com_Methods.Get_Record_Value(dr, "FTDP_Misc19") == "1" ? true : false,
                                        SslKeyRepository = "",
                                        SslPeerName = "",
                                        UserKey = "",
                                        UserKeyValue = ""
                                    };
                                    objMQSeries_Settings.IBMMQSSLConfiguration = oIBMSSLConfiguration;
                                }
                                oINTMAP_Settings.PelroRio_MQSeries_Settings = objMQSeries_Settings;
                            }

                            #endregion
                            oINTMAP_Settings.Condition_Type = DB_Com_Methods.Get_Record_Value(dr, "Condition_Type");
                            oINTMAP_Settings.Condition_Value = DB_Com_Methods.Get_Record_Value(dr, "Condition_Value");
                            oINTMAP_Settings.Condition_YN = DB_Com_Methods.Get_Record_Value(dr, "Condition_YN");
                            oINTMAP_Settings.Condition_Type2 = DB_Com_Methods.Get_Record_Value(dr, "Condition_Type2");
                            oINTMAP_Settings.Condition_Value2 = DB_Com_Methods.Get_Record_Value(dr, "Condition_Value2");
                            oINTMAP_Settings.Condition_YN2 = DB_Com_Methods.Get_Record_Value(dr, "Condition_YN2");
                            oINTMAP_Settings.Condition_Type3 = DB_Com_Methods.Get_Record_Value(dr, "Condition_Type3");
                            oINTMAP_Settings.Condition_Value3 = DB_Com_Methods.Get_Record_Value(dr, "Condition_Value3");
                            oINTMAP_Settings.Condition_YN3 = DB_Com_Methods.Get_Record_Value(dr, "Condition_YN3");
                            oINTMAP_Settings.Condition_Type4 = DB_Com_Methods.Get_Record_Value(dr, "Condition_Type4");
                            oINTMAP_Settings.Condition_Value4 = DB_Com_Methods.Get_Record_Value(dr, "Condition_Value4");
                            oINTMAP_Settings.Condition_YN4 = DB_Com_Methods.Get_Record_Value(dr, "Condition_YN4");
                            oINTMAP_Settings.Debug_Flag_YN = DB_Com_Methods.Get_Record_Value(dr, "Debug_Flag_YN");
                            // Only an exact empty string is replaced by "N"; any other value, such
                            // as "y", is kept as read.
                            if (oINTMAP_Settings.Debug_Flag_YN == "")
                            {
                                oINTMAP_Settings.Debug_Flag_YN = "N";
                            }
                            oINTMAP_Settings.GUI_YN = DB_Com_Methods.Get_Record_Value(dr, "GUI_YN");
                            oINTMAP_Settings.Heart_Beat_App_YN = DB_Com_Methods.Get_Record_Value(dr, "Heart_Beat_App_YN");
                            oINTMAP_Settings.Heart_Beat_Source_File_Path = DB_Com_Methods.Get_Record_Value(dr, "Heart_Beat_Source_File_Path");
                            // Set to false first, so the object is marked valid only by the result
                            // of Validate_INTMAP_Setting once all its fields are mapped.
                            oINTMAP_Settings.IsValid = false;
                            oINTMAP_Settings.Log_File_Path = DB_Com_Methods.Get_Record_Value(dr, "Log_File_Path");
                            oINTMAP_Settings.Output_Directory_Path = DB_Com_Methods.Get_Record_Value(dr, "Output_Directory_Path");
                            oINTMAP_Settings.Output_File_Extension = DB_Com_Methods.Get_Record_Value(dr, "Output_File_Extension");
                            oINTMAP_Settings.Source_File_Extension = DB_Com_Methods.Get_Record_Value(dr, "Source_File_Extension");
                            oINTMAP_Settings.Source_File_Path = DB_Com_Methods.Get_Record_Value(dr, "Source_File_Path");

                            
                            oLogger.LogDebugMessage("Interface template mapping validation.");

                            oINTMAP_Settings.IsValid = Validate_INTMAP_Setting(oINTMAP_Settings);
                            oLogger.LogDebugMessage("Interface template mapping validation.");
                            // Rejected rows are logged and skipped instead of thrown, so one bad
                            // setup does not stop the remaining rows of the table from loading.
                            if (oINTMAP_Settings.IsValid == false)
                            {
                                oLogger.LogCriticalMessage("Interface template mapping validation failed.");
                                continue;
                            }
                            

                            oLstIntMap_Settings.Add(oINTMAP_Settings);


                        }

                        catch (Exception exe)
                        {
                            throw new PelroRioServiceException(exe);
                        }


                    }
                }
            }
            catch (Exception exe)
            {
                throw new PelroRioServiceException(exe);
            }
            finally
            {
                dtINTMAPSetting = null;
            }
        }

        /// <summary>
        /// Returns the decrypted value for a key and stored-value pair. It returns an empty string
        /// when either input is blank after trimming or when anything fails, including a null
        /// argument whose Trim throws. Errors are logged, not thrown.
        /// </summary>
        internal string GetDescryptValue(Logger logger, string I_key, string I_PlainText)
        {
            string valReturn = string.Empty;
            try
            {
                logger.WriteMethodBeginDebugSymbol();
                if (I_key.Trim() != "" && I_PlainText.Trim() != "")
                {

                    // Every value decrypted through this method uses the Other context.
                    const PelroRioCyptoContext enumContext = PelroRioCyptoContext.Other;
                    var tokenParam = PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(I_key, I_PlainText, enumContext);
                    var tokenProcessor = new PELRORIO_ED_PROCESSOR(tokenParam);
                    valReturn = tokenProcessor.Get_Decrypted_Val();
                }
                return valReturn;
            }
            catch (Exception exe)
            {
                string strErrorMessage = exe.ToString();
                logger.LogErrorMessage("Error while Descrypt " + strErrorMessage);
                return "";
            }
            finally
            {
                // Runs on every path, so the end marker is written after blank-input returns and
                // error returns alike.
                logger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns 0 for a null row, a row with no columns, or a value that int.TryParse rejects.
        /// For example, "25" gives 25, while "", "abc" and "2.5" each give 0.
        /// </summary>
        private int Get_Int_Record_Value(DataRow dr, string fieldname)
        {

            int iVal = 0;

            if (dr != null && dr.ItemArray.Length > 0)
            {

                int.TryParse(dr[fieldname].ToString(), out iVal);
            }

            return iVal;
        }
        /// <summary>
        /// Works like the name-based overload, but looks the column up by its position.
        /// </summary>
        private int Get_Int_Record_Value(DataRow dr, int index)
        {
            int iVal = 0;

            if (dr != null && dr.ItemArray.Length > 0)
            {
                int.TryParse(dr[index].ToString(), out iVal);
            }
            return iVal;
        }


        /// <summary>
        /// Returns true only for MQSERIES rows whose export port, import channel name, import queue
        /// manager and import queue name are all non-empty. Any other channel returns false, and so
        /// does any exception, such as one caused by a null field or a missing MQ settings object.
        /// </summary>
        private bool Validate_INTMAP_Setting(INTMAP_Settings oIntmapSettings)
        {
            try
            {
                if (oIntmapSettings.Export_Channel_Id.ToUpper() == "MQSERIES")
                {
                    // ToString is called on each value, so a null value throws and lands in the
                    // catch. The row is then reported as invalid and skipped instead of failing
                    // the whole load.
                    if(oIntmapSettings.PelroRio_MQSeries_Settings.Export_Port_Number.ToString()=="")
                    {
                        return false;
                    }

                    if (oIntmapSettings.PelroRio_MQSeries_Settings.Import_Queue_Channel_Name.ToString() == "")
                    {
                        return false;
                    }
                    if (oIntmapSettings.PelroRio_MQSeries_Settings.Import_Queue_Manager.ToString() == "")
                    {
                        return false;
                    }
                    if (oIntmapSettings.PelroRio_MQSeries_Settings.Import_Queue_Name.ToString() == "")
                    {
                        return false;
                    }
                }
                else
                {

                    return false;
                }

                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }
        #endregion

    }

    #endregion
}
