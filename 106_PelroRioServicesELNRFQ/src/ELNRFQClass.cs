/*
 * Drives the RFQ (request for quote) workflow toward Avaloq and the FIX liquidity-provider side.
 * Each public method creates a fresh DB_ELNRFQ, runs one database routine, and then reads
 * PELRORIO_ENTITY_CONFIG flags to decide whether to call a FIXEQC instance (SendOrderAckToLP,
 * SendSuitabilityRequestToLP, EQCOrderRequest). The flag PerformSuitabilityUsingFIXTOFIX is read
 * for entity 0, so it applies to every entity and gates most outbound sends. Entity-level flags
 * are looked up through DB_GetEntityIDFromRFQID. ProcessExecutionReport hands off to the restate
 * or trade-detail sender, and ProcessRepricedRFQ chains into GenerateNotemasterAndMoveToken, which
 * then calls SendRepricePerformedMsgToAvaloq. State shared across calls is limited to oLogger and
 * the lazily created uploadTermSheets field.
 */
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Data;
using System.Linq;
using System.Threading;

namespace PelroRio.Services.ELNRFQ
{
   public partial class ELNRFQ : IELNRFQ
    {
        #region Methods

        #region sendAvaLoqRequest
        
        /// <summary>
        /// Returns false when the database step fails or when anything throws, because this method
        /// logs and swallows exceptions instead of wrapping them like its neighbours. Otherwise the
        /// result depends on the global FIX flag. When the flag is on, skip-listed groups and
        /// entities whose EQC_SendSuitabilityRequestYN is off succeed after the database step
        /// alone. When the flag is off, the suitability request is always sent and its outcome is
        /// returned.
        /// </summary>
        public bool SendAvaLoqRequest(string RfqID, string NoteMasterID, long HomeEntityID, string UserID, string GroupID)
        {
           
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                // The global flag is read for entity 0, not HomeEntityID, so one setting switches
                // this path for all entities.
                if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformSuitabilityUsingFIXTOFIX", 0))
                {
                    // The whole comma-separated list is trimmed and upper-cased once. Individual
                    // entries are not trimmed, so "GRP1, GRP2" splits into "GRP1" and " GRP2", and
                    // a GroupID of GRP2 matches neither entry.
                    string SkipSpecialGroup
                                                          = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EQC_UserGroupsToSkipSuitability", HomeEntityID, string.Empty).Trim().ToUpper();
                    PelroRio.Services.FIXEQC.FIXEQC objfix = new PelroRio.Services.FIXEQC.FIXEQC();
                    // The database step must succeed before any FIX message is considered. Its
                    // false result stops the flow without contacting the liquidity provider.
                    bool bResult = objDB_ELNRFQ.DB_SendAvaLoqRequest(RfqID, NoteMasterID, UserID);
                    if (!(bResult))
                    {
                        return false;
                    }
                    else
                    {
                        // Matching ignores case only on the GroupID side, which is why the list is
                        // upper-cased above. Example: list "GRP1,GRP2" and GroupID "grp2" give
                        // IndexOf("GRP2") = 1, so the method returns true and sends no suitability
                        // request. A null GroupID throws here and ends in the catch as false.
                        if (SkipSpecialGroup.Split(',').ToList().IndexOf(GroupID.ToUpper()) > -1)
                        {
                            return true;
                        }

                        // This entity-level flag, keyed by HomeEntityID, decides whether the
                        // suitability request goes out. When the flag is off, the successful
                        // database step alone counts as success.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EQC_SendSuitabilityRequestYN", HomeEntityID))
                        {
                            return objfix.SendSuitabilityRequestToLP(RfqID, UserID);
                        }

                        return true;
     
                    }

                }
                else
                {
                    // On this branch there is no skip-group or entity-flag check, so every
                    // successful database step is followed by a suitability request.
                    PelroRio.Services.FIXEQC.FIXEQC objfix = new PelroRio.Services.FIXEQC.FIXEQC();
                    bool bResult = objDB_ELNRFQ.DB_SendAvaLoqRequest(RfqID, NoteMasterID, UserID);
                    if (!(bResult))
                    {
                        return false;
                    }

                    return objfix.SendSuitabilityRequestToLP(RfqID, UserID);
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. Callers cannot tell a thrown error from a failed
                // database step, since both yield false.
                oLogger.LogErrorMessage(ex.Message);
                return false;
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();

            }
        }
        #endregion

        #region GetBusinessTradeDate
        /// <summary>
        /// To get business trade date.
        /// </summary>
        public string GetBusinessTradeDate(string exchange, string Trade_Date, string Input_Date, short GapTime, string Base_Ccy, string Quanto_ccy,   string BankLocalCcy, string DateMode, string EnableDynamicWeekendCheck, string  Home_LocalCcy, string EntityId, string CheckHomeLocalCcyHoliday, string Tenor_Code, string EnableMonthEndConcept)
        {
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();

                // All fourteen arguments pass through unchanged, and the string the database layer
                // returns is handed back as-is. Any error is logged and rethrown wrapped in
                // PelroRioServiceException.
                string strRes = objDB_ELNRFQ.DB_GetBusinessTradeDate(exchange, Trade_Date, Input_Date, GapTime, Base_Ccy, Quanto_ccy, BankLocalCcy, DateMode, EnableDynamicWeekendCheck, Home_LocalCcy, EntityId, CheckHomeLocalCcyHoliday, Tenor_Code, EnableMonthEndConcept);

                return strRes;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "Error occurred at GetBusinessTradeDate() ");
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();

            }
        }
        #endregion

        #region InsertIntoEmailNotification
        /// <summary>
        /// Thin wrapper: the database insert's boolean is returned directly. Failures are logged
        /// and rethrown as PelroRioServiceException rather than turned into false.
        /// </summary>
        public bool InsertIntoEmailNotification(string rfqid, string notemasterID, string EmailSubject,string EmailType, string LoginID  )
        {
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                bool result = objDB_ELNRFQ.DB_InsertIntoEmailNotification(rfqid, notemasterID,EmailSubject, EmailType, LoginID);
               
                    return result;
                
              
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "Error occurred at InsertIntoEmailNotification() ");
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
       

        #endregion

        #region NewOrderSingleResponseToAvaloq

        /// <summary>
        /// Records the new-order response in the database and, if both the global FIX flag and the
        /// entity's EQC_SendAvaloqRequestYN flag are on, returns the outcome of the order
        /// acknowledgement. With either flag off it returns false; on the entity-flag-off path the
        /// database step has still run.
        /// </summary>
        public bool NewOrderSingleResponseToAvaloq(string RfqID)
        {
            DB_ELNRFQ objDB_ELNRFQ = null;
            PelroRio.Services.FIXEQC.FIXEQC objFIXEQC = null;
            try
            {

                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformSuitabilityUsingFIXTOFIX", 0))
                {
                    objFIXEQC = new PelroRio.Services.FIXEQC.FIXEQC();
                    // The result of this database call is not examined, so the acknowledgement
                    // below is attempted regardless of it.
                    objDB_ELNRFQ.DB_NewOrderSingleResponseToAvaloq(RfqID);

                    // The entity is resolved from the RFQ itself, because this method receives no
                    // entity ID.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EQC_SendAvaloqRequestYN", objDB_ELNRFQ.DB_GetEntityIDFromRFQID(RfqID)))
                    {
                        return objFIXEQC.SendOrderAckToLP(RfqID);
                        
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    return false;
                }
                
               
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "Error occurred at NewOrderSingleResponseToAvaloq : " + ex.Message);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region PeformReprice
        /// <summary>
        /// Creates a repriced RFQ through the database and, under the configured flags, hands the
        /// new RFQ to FIX on a background thread. It returns true only when that thread is started,
        /// never when the send finishes. Every path where a flag is off or no new RFQ comes back
        /// returns false.
        /// </summary>
        public bool PerformReprice(string RfqID, string noteMasterID, string createdBy)
       {
           DB_ELNRFQ objDB_ELNRFQ = null;
           string str1 = string.Empty;
           DataTable dt = null;
           

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformSuitabilityUsingFIXTOFIX", 0))
                {
                    PelroRio.Services.FIXEQC.FIXEQC objfix = new PelroRio.Services.FIXEQC.FIXEQC();
                    // An empty or null result means the database produced no repriced RFQ, and the
                    // method returns false. A non-empty value is passed on, together with the
                    // original RfqID, to fetch the new RFQ's details.
                    str1 = objDB_ELNRFQ.DB_PerformReprice(RfqID, noteMasterID, createdBy);
                    if (!string.IsNullOrEmpty(str1))
                    {
                       
                        // Row 0 of this table is read for OldQuoteValidity, PP_ID, Product and
                        // NewRFQID. An empty table makes Rows[0] throw, which the outer catch logs
                        // and rethrows as PelroRioServiceException.
                        dt = objDB_ELNRFQ.DB_Get_New_RFQID_Details(str1, RfqID);

                        if (dt != null)
                        {
                            // There are two entity-level routes. With EQC_SendAvaloqRequestYN on,
                            // an acknowledgement may be sent before the FIX resubmission.
                            // Otherwise, if IsRepriceEnabled is on, the resubmission happens
                            // without any acknowledgement.
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EQC_SendAvaloqRequestYN", objDB_ELNRFQ.DB_GetEntityIDFromRFQID(RfqID)))
                            {

                                // The acknowledgement for the old RFQ is sent only when the old
                                // quote is still reported as valid; the comparison ignores case.
                                // The acknowledgement's own result is ignored.
                                if (dt.Rows[0]["OldQuoteValidity"].ToString().ToUpper() == "QUOTEVALID")
                                {
                                    objfix.SendOrderAckToLP(RfqID);
                                }

                                try
                                {
                                    // The global PerformEQCUsingFIXTOFIX flag, read for entity 0,
                                    // decides whether the new RFQ reaches FIX. When it is off, the
                                    // method returns false even though the repriced RFQ already
                                    // exists in the database.
                                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformEQCUsingFIXTOFIX", 0))
                                    {
                                        // SendRFQIDToFIX runs on a new thread with null as its
                                        // first argument and the PP_ID, Product and NewRFQID from
                                        // row 0. The method therefore returns true without waiting
                                        // for the FIX call. Exceptions thrown on that thread do
                                        // not reach this try block.
                                        Thread t1 = new Thread(() => SendRFQIDToFIX(null, dt.Rows[0]["PP_ID"].ToString(), dt.Rows[0]["Product"].ToString(), dt.Rows[0]["NewRFQID"].ToString()));
                                       
                                        t1.Start();
                                        return true;
                                    }
                                    else
                                    {
                                        return false;
                                    }


                                }
                                catch (Exception ex)
                                {
                                    // The inner wrap adds context, and the outer catch then logs
                                    // it and wraps it once more in PelroRioServiceException.
                                    throw new Exception("Error occurred While calling EQC FIX Service from RequestQuoteFIX for Product DRAFCN " + ex.Message, ex);
                                }
                            }
                            else if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("IsRepriceEnabled", objDB_ELNRFQ.DB_GetEntityIDFromRFQID(RfqID)))
                            {
                                // This route differs from the one above only in skipping the
                                // acknowledgement. The same global PerformEQCUsingFIXTOFIX flag
                                // still governs the thread start and the return value.
                                try
                                {
                                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformEQCUsingFIXTOFIX", 0))
                                    {
                                        Thread t1 = new Thread(() => SendRFQIDToFIX(null, dt.Rows[0]["PP_ID"].ToString(), dt.Rows[0]["Product"].ToString(), dt.Rows[0]["NewRFQID"].ToString()));
                                        t1.Start();
                                        return true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                   
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception("Error occurred While calling EQC FIX Service from RequestQuoteFIX for Product DRAFCN " + ex.Message, ex);
                                }

                            }
                            // Reached when neither EQC_SendAvaloqRequestYN nor IsRepriceEnabled is
                            // on for the entity, so nothing is sent after the reprice.
                            return false;
                        }
                        return false;
                    }
                    return false;
                   
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "Error occurred at PerformReprice : " + ex.Message);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
                // dt is disposed on every exit path, including returns and exceptions.
                if (dt != null)
                    dt.Dispose();
            }
        }
        #endregion

        #region SendRepricePerformedMsgToAvaloq
        /// <summary>
        /// Performs no database write; it only sends the order acknowledgement when both the global
        /// FIX flag and the entity's EQC_SendAvaloqRequestYN flag are on.
        /// GenerateNotemasterAndMoveToken calls it after already checking the entity flag, so that
        /// flag is read twice on that path.
        /// </summary>
        public bool SendRepricePerformedMsgToAvaloq(string RfqID)
        {
            DB_ELNRFQ objDB_ELNRFQ = null;
            PelroRio.Services.FIXEQC.FIXEQC objFIXEQC = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformSuitabilityUsingFIXTOFIX", 0))
                {
                    objFIXEQC = new PelroRio.Services.FIXEQC.FIXEQC();
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EQC_SendAvaloqRequestYN", objDB_ELNRFQ.DB_GetEntityIDFromRFQID(RfqID)))
                    {
                        return objFIXEQC.SendOrderAckToLP(RfqID);

                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    return false;
                }
               
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "Error occurred at SendRepricePerformedMsgToAvaloq : " + ex.Message);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region SendTradeDetailsToAvaloq
        /// <summary>
        /// Reached from ProcessExecutionReport for ExecType "F". It records trade details first and
        /// then, with both flags on, returns the acknowledgement's result; otherwise it returns
        /// false.
        /// </summary>
        public bool SendTradeDetailsToAvaloq(string RfqID)
        {
            DB_ELNRFQ objDB_ELNRFQ = null;
            PelroRio.Services.FIXEQC.FIXEQC objFIXEQC = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformSuitabilityUsingFIXTOFIX", 0))
                {
                    objFIXEQC = new PelroRio.Services.FIXEQC.FIXEQC();
                    // The database write happens before the flag check, so trade details are
                    // stored even when no acknowledgement follows.
                    objDB_ELNRFQ.DB_SendTradeDetailsToAvaloq(RfqID);
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EQC_SendAvaloqRequestYN", objDB_ELNRFQ.DB_GetEntityIDFromRFQID(RfqID)))
                    {
                        return objFIXEQC.SendOrderAckToLP(RfqID);
                                               
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    return false;
                }
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "Error occurred at SendTradeDetailsToAvaloq : " + ex.Message);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();

            }
        }
        #endregion

        #region SendRestateDetailsToAvaloq
        /// <summary>
        /// Runs the restate flow in this order: schedule check, optional term-sheet upload, restate
        /// write, acknowledgement and queue movement. It returns true only when the acknowledgement
        /// succeeds and the queue movement then reports true. The queue is moved on three paths: a
        /// failed schedule check, the entity flag being off, and a successful acknowledgement. It
        /// is not moved when the acknowledgement fails or the global flag is off.
        /// </summary>
        public bool SendRestateDetailsToAvaloq(string RfqID)
        {
            DB_ELNRFQ objDB_ELNRFQ = null;
            PelroRio.Services.FIXEQC.FIXEQC objFIXEQC = null;
            bool bResult;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();


                // A true result is treated as the schedule check passing, as the log text shows;
                // false skips straight to queue movement and returns false.
                if (objDB_ELNRFQ.DB_CheckScheduleMismatch(RfqID))
                {
                    oLogger.LogInformationMessage("Schedule Mismatch check passed: " + RfqID);

                   // The entity ID is fetched once and reused for both entity-level flag lookups
                   // below.
                   long entityId = objDB_ELNRFQ.DB_GetEntityIDFromRFQID(RfqID);

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("Perform_Avaloq_Termsheet_Upload", entityId))
                    {

                        // A false result here is logged as a special-group restate, and the upload
                        // is skipped while the rest of the flow continues.
                        if (objDB_ELNRFQ.DB_Perform_SFTP_YN(RfqID, entityId))
                        {
                            // uploadTermSheets is a field created on first use and reused by later
                            // calls on the same ELNRFQ instance.
                            if(uploadTermSheets == null)
                            {
                                uploadTermSheets = new PelroRio.Services.UploadTermSheets.UploadTermSheets();
                            }

                            // The upload outcome is only logged. A failed upload does not stop the
                            // restate or change the return value.
                            bResult = uploadTermSheets.UploadSFTPFileByWinSCP(RfqID);
                            if (bResult)
                            {
                                oLogger.LogInformationMessage("Termsheet uploaded successfully for RFQID: " + RfqID);

                            }
                            else
                            {
                                oLogger.LogInformationMessage("Termsheet upload failed for RFQID: " + RfqID);
                            }
                        }
                        else
                        {
                            oLogger.LogInformationMessage("Restate call for special group, skipping Termsheet upload for RFQID: " + RfqID);
                        }
                    }

                    if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformSuitabilityUsingFIXTOFIX", 0))
                    {
                        objFIXEQC = new PelroRio.Services.FIXEQC.FIXEQC();
                        // The restate details are written before the flag check, and the write's
                        // result is not examined.
                        objDB_ELNRFQ.DB_SendRestateDetailsToAvaloq(RfqID);
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EQC_SendAvaloqRequestYN", entityId))
                        {
                            if (objFIXEQC.SendOrderAckToLP(RfqID))
                            {
                               // Queue movement happens only after a successful acknowledgement,
                               // and its result becomes the method's result.
                               return objDB_ELNRFQ.DB_RestateQueueMovement(RfqID);
                            }

                            return  false;
                            

                        }
                        else
                        {                            
                            // With the entity flag off, the queue is still moved, but the method
                            // reports false whatever that call returns.
                            objDB_ELNRFQ.DB_RestateQueueMovement(RfqID);
                            return false;
                        }

                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    oLogger.LogInformationMessage("Schedule Mismatch check failed: " + RfqID);
                    // A failed schedule check still moves the queue, so the RFQ does not stay
                    // waiting at this step.
                    objDB_ELNRFQ.DB_RestateQueueMovement(RfqID);
                    return false;
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "Error occurred at SendRestateDetailsToAvaloq : " + ex.Message);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();

            }
        }
        #endregion

        #region InsertSchedule
        /// <summary>
        /// Thin wrapper that returns the database result unchanged and rethrows failures as
        /// PelroRioServiceException.
        /// </summary>
        public bool InsertSchedule(string RfqID, string NoteMasterID)
        {
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                bool result = objDB_ELNRFQ.DB_InsertSchedule(RfqID, NoteMasterID);

                return result;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "Error occurred at InsertSchedule : " + ex.Message);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region getColumnNameToHide

        /// <summary>
        /// Passes the data contract object straight to the database layer and returns the column
        /// name string it produces.
        /// </summary>
        public string getColumnNameToHide(GetHideCoumnNameDC objGetHideCoumnNameDC)
        {
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                string ColumnName = objDB_ELNRFQ.DB_getColumnNameToHide(objGetHideCoumnNameDC);

                return ColumnName;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "Error occurred at getColumnNameToHide : " + ex.Message);
            }
            finally
            {
                objDB_ELNRFQ = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #endregion

        #region PerformOrderRelease
        /// <summary>
        /// RFQID is not given to the database step, which works only from the token, login and
        /// button values; RFQID is used only for the EQC order request afterwards.
        /// </summary>
        public bool PerformOrderRelease(string RFQID, string TokenID, string LoginID, string ButtonName, string ButtonID)
        {
            DB_ELNRFQ objDB_ELNRFQ = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();

                if(objDB_ELNRFQ.DB_PerformOrderRelease(TokenID, LoginID, ButtonName,ButtonID))
                {
                    if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformSuitabilityUsingFIXTOFIX", 0))
                    {
                        PelroRio.Services.FIXEQC.FIXEQC objFIXEQC = new PelroRio.Services.FIXEQC.FIXEQC();
                        // The order request's outcome is not checked, so true means only that the
                        // release succeeded and the request was issued.
                        objFIXEQC.EQCOrderRequest(RFQID);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }                  
                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "Error occurred at PerformOrderRelease : " + ex.Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
                objDB_ELNRFQ = null;
            }
        }

        #endregion

        #region GenerateNotemasterAndMoveToken
        /// <summary>
        /// Generates the note master and moves the token in the database. If the entity's
        /// EQC_SendAvaloqRequestYN flag is on, it then sends the reprice-performed acknowledgement.
        /// Returns true whenever that send is attempted, even if it returned false, and false when
        /// the database step fails or the flag is off.
        /// </summary>
        public bool GenerateNotemasterAndMoveToken(string rfqid)
        {
            DB_ELNRFQ objDB_ELNRFQ = null;
            
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();

                if(objDB_ELNRFQ.DB_GenerateNotemasterAndMoveToken(rfqid))
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EQC_SendAvaloqRequestYN", objDB_ELNRFQ.DB_GetEntityIDFromRFQID(rfqid)))
                    {
                        // The called method also requires the global
                        // PerformSuitabilityUsingFIXTOFIX flag, so with that flag off nothing is
                        // sent, yet true is still returned.
                        SendRepricePerformedMsgToAvaloq(rfqid);
                        return true;

                    }
                    else
                    {
                        return false;
                    }

                }
                return false;
                   
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "Error occurred at GenerateNotemasterAndMoveToken : " + ex.Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
                objDB_ELNRFQ = null;
            }

        }
        #endregion

        #region ProcessExecutionReport
        /// <summary>
        /// Dispatches on exact, case-sensitive strings. Mode "EXECUTION_REPORT_TERMSHEET" goes to
        /// the restate flow without looking at ExecType. For any other Mode, ExecType "F" goes to
        /// the trade-detail flow. Example: Mode "X" with ExecType "0" returns false. A null Mode
        /// throws, and the error is wrapped.
        /// </summary>
        public bool ProcessExecutionReport(string rfqid, string Mode, string ExecType)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                if (Mode.Equals("EXECUTION_REPORT_TERMSHEET"))
                {
                    return SendRestateDetailsToAvaloq(rfqid);
                }
                else
                {
                    if (ExecType.Equals("F"))
                        return SendTradeDetailsToAvaloq(rfqid);                    
                }

                return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                // Exceptions from the called methods are already PelroRioServiceException and get
                // wrapped a second time here.
                throw new PelroRioServiceException(ex, "Error occurred at ProcessExecutionReport : " + ex.Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();

            }
        }
        #endregion

        #region ProcessRepricedRFQ
        public bool ProcessRepricedRFQ(string rfqid)
        {
            string strResult = string.Empty;
            DB_ELNRFQ objDB_ELNRFQ = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                objDB_ELNRFQ = new DB_ELNRFQ();
                
                // Repricing is processed only for entities with IsRepriceEnabled; other entities
                // get false without the repriced check running.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("IsRepriceEnabled", objDB_ELNRFQ.DB_GetEntityIDFromRFQID(rfqid)))
                {
                    objDB_ELNRFQ = new DB_ELNRFQ();
                    strResult = objDB_ELNRFQ.DB_Check_Repriced_RFQ(rfqid);
                    // The check's string is compared to "REPRICED" ignoring case; null or any
                    // other value returns false.
                    if (strResult != null && strResult.ToUpper() == "REPRICED")
                    {
                        // The follow-up's boolean is ignored, so true means only that the RFQ was
                        // found repriced and the follow-up ran without throwing.
                        GenerateNotemasterAndMoveToken(rfqid);
                        return true;
                    }

                    return false;

                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "Error occurred at ProcessRepricedRFQ : " + ex.Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();

            }
        }
        #endregion

        #region GetGroupID
        /// <exception cref="PelroRioServiceException">getting unhandled exception</exception>
        internal string GetGroupID(string LoginID)
        {
            try
            {
                // Only the empty string is rejected here; a null LoginID is passed on to the
                // manager constructor.
                if (LoginID == "")
                    throw new Exception("Login ID is not set internally to get entity ID.");
                PelroRio_Login_Entity_Manager objMgr = new PelroRio_Login_Entity_Manager(LoginID);
                // A null or empty group becomes string.Empty, so callers never receive null.
                if (string.IsNullOrEmpty(objMgr.GroupID))
                    return string.Empty;
                return objMgr.GroupID;

            }
            catch (Exception ex)
            {
                // The empty-login exception thrown above is also caught here and rethrown wrapped
                // in PelroRioServiceException.
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "Error occurred at GetGroupID : " + ex.Message);
            }
        }
        #endregion

        #endregion

    }
}
