/*
 * Implements the RFQ and order log service by forwarding each operation to a new DB_RFQLOG object,
 * which does the data access. No state is kept between calls: every method builds its own
 * DB_RFQLOG and passes the caller's arguments through. For list results it turns the returned rows
 * into a list with ToList and then into an array for the reply. Any exception raised on the
 * calling thread is rethrown as a PelroRioServiceException whose message names the operation.
 * Update_ELN_Order_Cancel_Request_YNR alone does more: after a successful update it may start a
 * thread that sends the cancel to the FIX service.
 */
using System;
using System.ServiceModel;
using System.Threading;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.RFQLOG_EQC
{
    /// <summary>
    /// Has no fields; each operation works only with the DB_RFQLOG object it creates for that call.
    /// </summary>
    public class RFQLOG_EQC : IRFQLOG_EQC
    {        
        /// <summary>
        /// Returns DB_checkTTL's bool. The status DB_checkTTL writes through ref lands in this
        /// method's own parameter and is dropped when the method returns.
        /// </summary>
        public bool CheckTTL(string sRFQID, string sTTLStatus)
        {
            try
            {
                DB_RFQLOG t = new DB_RFQLOG();

                return t.DB_checkTTL(sRFQID, ref sTTLStatus);
            }

            catch (Exception WE_CheckTTL)
            {
                // Every catch in this class follows this form: PelroRioServiceException is built
                // from the caught exception and a message starting with the operation name, and it
                // is rethrown in the original's place.
                throw new PelroRioServiceException(WE_CheckTTL, "Error occurred at CheckTTL" + " : " + WE_CheckTTL.Message);

            }

        }

        /// <summary>
        /// Calls the same DB_checkTTL as CheckTTL but hands back the status text and ignores the
        /// bool.
        /// </summary>
        public string CheckTTL1(string sRFQID)
        {
            try
            {
                // Starts as an empty string, so if DB_checkTTL leaves the ref value untouched the
                // caller gets an empty string rather than null.
                string sTTLStatus = "";
                DB_RFQLOG t = new DB_RFQLOG();

                t.DB_checkTTL(sRFQID, ref sTTLStatus);
                return sTTLStatus;
            }

            catch (Exception WE_CheckTTL1)
            {
                throw new PelroRioServiceException(WE_CheckTTL1, "Error occurred at CheckTTL" + " : " + WE_CheckTTL1.Message);

            }

        }
        public EntityDC[] Fill_Entity()
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                // The rows go through ToList<EntityDC>() and then ToArray() because the contract
                // returns an array; every list operation below uses the same pattern.
                return db.DB_Fill_Entity().ToList<EntityDC>().ToArray();
            }

            catch (Exception WE_Fill_Entity)
            {
                throw new PelroRioServiceException(WE_Fill_Entity, "Error occurred at Fill_Entity" + " : " + WE_Fill_Entity.Message);

            }

        }

        public ProviderNameDC[] Fill_ProviderName_Combo()
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Fill_ProviderName_Combo().ToList<ProviderNameDC>().ToArray();
            }

            catch (Exception WE_Fill_ProviderName_Combo)
            {
                throw new PelroRioServiceException(WE_Fill_ProviderName_Combo, "Error occurred at Fill_ProviderName_Combo" + " : " + WE_Fill_ProviderName_Combo.Message);

            }

        }

        public EntityLoginDC[] Get_Entity_for_Login(string strEntiyName)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();
                return db.DB_Get_Entity_for_Login(strEntiyName).ToList<EntityLoginDC>().ToArray();
            }

            catch (Exception WE_Get_Entity_for_Login)
            {
                throw new PelroRioServiceException(WE_Get_Entity_for_Login, "Error occurred at Get_Entity_for_Login" + " : " + WE_Get_Entity_for_Login.Message);

            }
        }
        /// <summary>
        /// The filters pass to DB_Fill_ELNRFQ_LOG in the same order and are not parsed or split
        /// here, so malformed dates or ID lists are not caught by this method.
        /// </summary>
        public ELNRFQ_LOGDC[] Fill_ELNRFQ_LOG(string From_TradeDate, string To_TradeDate, string csvEntity_IDs, string csvProvider_IDs, string ER_Type, string strLoginUser)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Fill_ELNRFQ_LOG(From_TradeDate,To_TradeDate, csvEntity_IDs, csvProvider_IDs, ER_Type,strLoginUser).ToList<ELNRFQ_LOGDC>().ToArray();
            }

            catch (Exception WE_Fill_ELNRFQ_LOG)
            {
                throw new PelroRioServiceException(WE_Fill_ELNRFQ_LOG, "Error occurred at Fill_ELNRFQ_LOG" + " : " + WE_Fill_ELNRFQ_LOG.Message);

            }

        }

        public Avail_Login_For_PPDC[] Get_Avail_Login_For_PP(string strLoginName, string strProductCode, string bookingCenter, string CBCheck)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                // All four strings, including CBCheck, are passed straight through; this method
                // does not interpret any of them.
                return db.Db_Get_Avail_Login_For_PP(strLoginName, strProductCode, bookingCenter, CBCheck).ToList<Avail_Login_For_PPDC>().ToArray();
            }

            catch (Exception WE_Get_Avail_Login_For_PP)
            {
                throw new PelroRioServiceException(WE_Get_Avail_Login_For_PP, "Error occurred at Get_Avail_Login_For_PP" + " : " + WE_Get_Avail_Login_For_PP.Message);

            }

        }
        /// <summary>
        /// Uses the same filters as Fill_ELNRFQ_LOG, but the reply carries only the bool from the
        /// DB call and no rows.
        /// </summary>
        public bool Fill_DRAFCN_LOG(string From_TradeDate, string To_TradeDate, string csvEntity_IDs, string csvProvider_IDs, string ER_Type, string strLoginUser)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Fill_DRAFCN_LOG(From_TradeDate, To_TradeDate, csvEntity_IDs, csvProvider_IDs, ER_Type, strLoginUser);
            }

            catch (Exception WE_Fill_DRAFCN_LOG)
            {
                throw new PelroRioServiceException(WE_Fill_DRAFCN_LOG, "Error occurred at Fill_DRAFCN_LOG" + " : " + WE_Fill_DRAFCN_LOG.Message);

            }

        }

        /// <summary>
        /// Mirrors Fill_DRAFCN_LOG with the same six arguments and calls DB_Fill_DACDECU_LOG
        /// instead.
        /// </summary>
        public bool Fill_DACDECU_LOG(string From_TradeDate, string To_TradeDate, string csvEntity_IDs, string csvProvider_IDs, string ER_Type, string strLoginUser)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Fill_DACDECU_LOG(From_TradeDate, To_TradeDate, csvEntity_IDs, csvProvider_IDs, ER_Type, strLoginUser);
            }

            catch (Exception WE_FDACDECU_FCN_LOG)
            {
                throw new PelroRioServiceException(WE_FDACDECU_FCN_LOG, "Error occurred at Fill_DACDECU_LOG" + " : " + WE_FDACDECU_FCN_LOG.Message);

            }

        }


        /// <summary>
        /// The reply carries only the bool from DB_ELN_LOG_Details for the one RFQ ID, with no
        /// detail rows.
        /// </summary>
        public bool GetELN_LOG_Details(string strRFQId)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_ELN_LOG_Details(strRFQId);
            }

            catch (Exception WE_Get_ELN_LOG_Details)
            {
                throw new PelroRioServiceException(WE_Get_ELN_LOG_Details, "Error occurred at GetELN_LOG_Details" + " : " + WE_Get_ELN_LOG_Details.Message);

            }

        }
        public StatusDC[] Fill_Status()
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Fill_Status().ToList<StatusDC>().ToArray();
            }

            catch (Exception WE_Fill_Status)
            {
                throw new PelroRioServiceException(WE_Fill_Status, "Error occurred at Fill_Status" + " : " + WE_Fill_Status.Message);

            }

        }

        /// <summary>
        /// Seven string filters go to the DB call in declaration order. Swapping two of them would
        /// still compile and would pass the wrong value as a filter.
        /// </summary>
        public ELNORDER_Cancel_LOGDC[] Fill_ELNORDER_Cancel_LOG(string scheme_name,string fromDate,string toDate,string orderstatus,string strLoginName,string strMode,string branch)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Fill_ELNORDER_Cancel_LOG(scheme_name, fromDate, toDate,orderstatus,strLoginName,strMode,branch).ToList<ELNORDER_Cancel_LOGDC>().ToArray();
            }

            catch (Exception WE_Fill_ELNORDER_Cancel_LOG)
            {
                throw new PelroRioServiceException(WE_Fill_ELNORDER_Cancel_LOG, "Error occurred at Fill_ELNORDER_Cancel_LOG" + " : " + WE_Fill_ELNORDER_Cancel_LOG.Message);

            }

        }
        
        /// <summary>
        /// Rows come from DB_Fill_ELN_RFQ_ORDER_LOG and are returned as
        /// ProductBasedDRA_Acum_RFQ_ORDER_LOGDC items.
        /// </summary>
        public ProductBasedDRA_Acum_RFQ_ORDER_LOGDC[] Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG(string scheme_name, string fromDate, string toDate, string strLoginName, string RMName, string strMode)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Fill_ELN_RFQ_ORDER_LOG(scheme_name, fromDate, toDate, strLoginName, RMName, strMode).ToList<ProductBasedDRA_Acum_RFQ_ORDER_LOGDC>().ToArray();
            }

            catch (Exception WE_Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG)
            {
                throw new PelroRioServiceException(WE_Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG, "Error occurred at Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG" + " : " + WE_Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG.Message);

            }

        }

        /// <summary>
        /// Takes the same six filters as the method above but reads them through
        /// DB_Fill_DRA_Acum_RFQ_ORDER_LOG.
        /// </summary>
        public DRA_Acum_RFQ_ORDER_LOGDC[] Fill_DRA_Acum_RFQ_ORDER_LOG(string scheme_name, string fromDate, string toDate, string strLoginName, string RMName, string strMode)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Fill_DRA_Acum_RFQ_ORDER_LOG(scheme_name, fromDate, toDate, strLoginName, RMName, strMode).ToList<DRA_Acum_RFQ_ORDER_LOGDC>().ToArray();
            }

            catch (Exception WE_Fill_DRA_Acum_RFQ_ORDER_LOG)
            {
                throw new PelroRioServiceException(WE_Fill_DRA_Acum_RFQ_ORDER_LOG, "Error occurred at Fill_DRA_Acum_RFQ_ORDER_LOG" + " : " + WE_Fill_DRA_Acum_RFQ_ORDER_LOG.Message);

            }

        }

        /// <summary>
        /// Returns the string from DB_Set_Login_GUI_Display_Settings unchanged. The Get and Reset
        /// settings operations take the same Login_Id, Application_ID, Control_ID and Mode keys.
        /// </summary>
        public string Set_Login_GUI_Display_Settings(string setting, string Login_Id, string Application_ID, string Control_ID, string Mode)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Set_Login_GUI_Display_Settings(setting, Login_Id, Application_ID, Control_ID, Mode);
            }

            catch (Exception WE_Set_Login_GUI_Display_Settings)
            {
                throw new PelroRioServiceException(WE_Set_Login_GUI_Display_Settings, "Error occurred at Set_Login_GUI_Display_Settings" + " : " + WE_Set_Login_GUI_Display_Settings.Message);

            }
        }
        /// <summary>
        /// Takes no filters, so each call asks the DB layer for the whole list.
        /// </summary>
        public PPListDC[] Get_PPList()
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Get_PPList().ToList<PPListDC>().ToArray();
            }

            catch (Exception WE_Get_PPList)
            {
                throw new PelroRioServiceException(WE_Get_PPList, "Error occurred at Get_PPList" + " : " + WE_Get_PPList.Message);

            }
        }

        public UnderlyingListDC[] Get_UnderlyingList()
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();
                return db.DB_Get_UnderlyingList().ToList<UnderlyingListDC>().ToArray();
            }

            catch (Exception WE_Get_UnderlyingList)
            {
                throw new PelroRioServiceException(WE_Get_UnderlyingList, "Error occurred at Get_UnderlyingList" + " : " + WE_Get_UnderlyingList.Message);

            }
        }

        /// <summary>
        /// The operation name ends in _1 while the DB call is DB_Get_SolveFor; clients bind to the
        /// operation name, so renaming this method changes the contract.
        /// </summary>
        public SolveForDC[] Get_SolveFor_1()
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();
                return db.DB_Get_SolveFor().ToList<SolveForDC>().ToArray();
            }

            catch (Exception WE_Get_SolveFor_1)
            {
                throw new PelroRioServiceException(WE_Get_SolveFor_1, "Error occurred at Get_SolveFor_1" + " : " + WE_Get_SolveFor_1.Message);

            }
        }

        public EQO_RFQ_LogDC[] Get_EQO_RFQ_Log(string strTemplateName, string strUserName, string strFromDate, string strToDate, string strProductID, string strMode)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Get_EQO_RFQ_Log(strTemplateName, strUserName, strFromDate, strToDate, strProductID, strMode).ToList<EQO_RFQ_LogDC>().ToArray();
            }

            catch (Exception WE_Get_EQO_RFQ_Log)
            {
                throw new PelroRioServiceException(WE_Get_EQO_RFQ_Log, "Error occurred at Get_EQO_RFQ_Log" + " : " + WE_Get_EQO_RFQ_Log.Message);

            }
        }

        /// <summary>
        /// Updates the cancel request for one RFQ. When that succeeds and the
        /// PerformEQCUsingFIXTOFIX setting is on, it also sends the cancel to the FIX service on a
        /// separate thread. The reply does not wait for the FIX call: true means only that the DB
        /// update returned true.
        /// </summary>
        public bool Update_ELN_Order_Cancel_Request_YNR(string strRFQID, string flag, string sLoginId)
        {
            try
            {
                DB_RFQLOG t = new DB_RFQLOG();

                // Nothing else runs unless the DB update returns true; a false result goes
                // straight back to the caller with no FIX call.
                if (t.DB_Update_ELN_Order_Cancel_Request_YNR(strRFQID, flag, sLoginId))
                {
                    try
                    {
                        // The FIX service object is created before the setting is read, so it is
                        // built even when the setting is off; a failure here is caught by the
                        // inner catch below.
                        PelroRio.Services.FIXEQC.FIXEQC oFIXFXRFS = new PelroRio.Services.FIXEQC.FIXEQC();

                        // Only when this setting returns true is the cancel sent over FIX; when it
                        // is false the method still returns true.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformEQCUsingFIXTOFIX", 0L, ""))
                        {
                            // The lambda captures strRFQID and oFIXFXRFS. Any exception inside it
                            // is only written to the trace, because the catches of this method do
                            // not cover the new thread and an unhandled exception there would end
                            // the process.
                            Thread t1 = new Thread(() =>
                            {
                                try
                                {
                                    oFIXFXRFS.EQCOrderCancelRequest(strRFQID);
                                }
                                catch (Exception WE_OrderCancelThread)
                                {
                                    System.Diagnostics.Trace.TraceError("Error occurred While calling EQC FIX Service for Order cancel request " + strRFQID + " : " + WE_OrderCancelThread.Message);
                                }
                            });
                            // The thread is started and not joined, so the method returns at once.
                            // As a default foreground thread, it keeps the process alive until the
                            // FIX call finishes.
                            t1.Start();
                        }
                    }
                    catch (Exception WE_Orderupdate)
                    {
                        // Covers failures in creating the FIX object or reading the setting; the
                        // outer catch then wraps this exception again. By this point the DB update
                        // has returned true, so the caller sees an error even though that update
                        // call succeeded.
                        throw new Exception("Error occurred While calling EQC FIX Service from RFQLog service for Update_ELN_Order_Cancel_Request_YNR method for Order cancel request " + WE_Orderupdate.Message, WE_Orderupdate);
                    }
                    // Reached whether or not the FIX thread was started.
                    return true;
                }

                else
                { return false; }
            }

            catch (Exception WE_Update_ELN_Order_Cancel_Request_YNR)
            {
                throw new PelroRioServiceException(WE_Update_ELN_Order_Cancel_Request_YNR, "Error occurred at Update_ELN_Order_Cancel_Request_YNR" + " : " + WE_Update_ELN_Order_Cancel_Request_YNR.Message);

            }

        }

        /// <summary>
        /// entityID is an extra key that the Set and Reset settings operations do not take.
        /// </summary>
        public string Get_Login_GUI_Display_Settings(string Login_Id, string Application_ID, string Control_ID, string Mode, string entityID)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Get_Login_GUI_Display_Settings(Login_Id, Application_ID, Control_ID, Mode, entityID);
            }

            catch (Exception WE_Get_Login_GUI_Display_Settings)
            {
                throw new PelroRioServiceException(WE_Get_Login_GUI_Display_Settings, "Error occurred at web_Get_Login_GUI_Display_Settings" + " : " + WE_Get_Login_GUI_Display_Settings.Message);

            }

        }

        public OrderDisplayStatus_DC[] Get_OrderDisplayStatus()
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();
                return db.DB_Get_OrderDisplayStatus().ToList<OrderDisplayStatus_DC>().ToArray();
            }

            catch (Exception WE_Get_OrderDisplayStatus)
            {
                throw new PelroRioServiceException(WE_Get_OrderDisplayStatus, "Error occurred at Web_Get_OrderDisplayStatus" + " : " + WE_Get_OrderDisplayStatus.Message);

            }
        }
         /// <summary>
         /// Calls DB_Get_ALLRMList, while Get_RMList below calls DB_Get_RMList with the same two
         /// arguments; both return RMListDC arrays.
         /// </summary>
         public RMListDC[] Get_AllRMList(string strEntityId, string strLoginName)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Get_ALLRMList(strEntityId, strLoginName).ToList<RMListDC>().ToArray();
            }

            catch (Exception WE_Get_RMList)
            {
                throw new PelroRioServiceException(WE_Get_RMList, "Error occurred at Get_AllRMList" + " : " + WE_Get_RMList.Message);

            }
        }
        /// <summary>
        /// Adds strPrdCode and branch to the six filters of Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG
        /// and returns the ProductBasedDRA_Acum_RFQ_ORDERBest_DC type.
        /// </summary>
        public ProductBasedDRA_Acum_RFQ_ORDERBest_DC[] Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best(string scheme_name, string fromDate, string toDate, string strLoginName, string RMName, string strMode, string strPrdCode, string branch)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best(scheme_name, fromDate, toDate, strLoginName, RMName, strMode, strPrdCode, branch).ToList<ProductBasedDRA_Acum_RFQ_ORDERBest_DC>().ToArray();
            }

            catch (Exception WE_Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best)
            {
                throw new PelroRioServiceException(WE_Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best, "Error occurred at Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best" + " : " + WE_Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best.Message);

            }

        }
        /// <summary>
        /// Takes the ELN filter set plus branch and returns ELN_RFQ_ORDER_DC rows.
        /// </summary>
        public ELN_RFQ_ORDER_DC[] Fill_ELN_RFQ_ORDER_LOG_Best(string scheme_name, string fromDate, string toDate, string strLoginName, string RMName, string strMode, string branch)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Fill_ELN_RFQ_ORDER_LOG_Best(scheme_name, fromDate, toDate, strLoginName, RMName, strMode, branch).ToList<ELN_RFQ_ORDER_DC>().ToArray();
            }

            catch (Exception WE_Fill_ELN_RFQ_ORDER_LOG_Best)
            {
                throw new PelroRioServiceException(WE_Fill_ELN_RFQ_ORDER_LOG_Best, "Error occurred at Fill_ELN_RFQ_ORDER_LOG_Best" + " : " + WE_Fill_ELN_RFQ_ORDER_LOG_Best.Message);

            }

        }

        public RMListDC[] Get_RMList(string strEntityId,string strLoginName)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Get_RMList(strEntityId, strLoginName).ToList<RMListDC>().ToArray();
            }

            catch (Exception WE_Get_RMList)
            {
                throw new PelroRioServiceException(WE_Get_RMList, "Error occurred at Get_RMList" + " : " + WE_Get_RMList.Message);

            }
        }
        /// <summary>
        /// Twelve string filters pass through in declaration order, with UserRole last. The _EQD
        /// variant below replaces UserRole with customer filters and paging.
        /// </summary>
        public ProductBased_EQ_ORDERDC[] Fill_ProductBased_EQ_ORDER_LOG(string scheme_name, string From_TradeDate, string To_TradeDate, string username, string RMName, string strMode, string strPrdCode, string strOrderMode, string strOrderOrExport,string orderStatus,string branch, string UserRole)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Fill_ProductBased_EQ_ORDER_LOG(scheme_name, From_TradeDate, To_TradeDate, username, RMName, strMode, strPrdCode, strOrderMode, strOrderOrExport, orderStatus,branch, UserRole).ToList<ProductBased_EQ_ORDERDC>().ToArray();
            }

            catch (Exception WE_Fill_ProductBased_EQ_ORDER_LOG)
            {
                throw new PelroRioServiceException(WE_Fill_ProductBased_EQ_ORDER_LOG, "Error occurred at Fill_ProductBased_EQ_ORDER_LOG" + " : " + WE_Fill_ProductBased_EQ_ORDER_LOG.Message);

            }

        }

        /// <summary>
        /// NoOfRecords and PageNo are the only non-string arguments. They are passed as given with
        /// no range check, so for example PageNo 0 or a negative NoOfRecords reaches the DB layer
        /// unchanged.
        /// </summary>
        public ProductBased_EQ_ORDERDC[] Fill_ProductBased_EQ_ORDER_LOG_EQD(string scheme_name, string From_TradeDate, string To_TradeDate, string username, string RMName, string strMode, string strPrdCode, string strOrderMode, string strOrderOrExport, string orderStatus, string branch, string CustomerID, string CustPortfolio, string CustSettleAcount, long NoOfRecords, long PageNo, string Underlying)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Fill_ProductBased_EQ_ORDER_LOG_EQD(scheme_name, From_TradeDate, To_TradeDate, username, RMName, strMode, strPrdCode, strOrderMode, strOrderOrExport, orderStatus, branch,CustomerID,CustPortfolio,CustSettleAcount,NoOfRecords,PageNo, Underlying).ToList<ProductBased_EQ_ORDERDC>().ToArray();
            }

            catch (Exception WE_Fill_ProductBased_EQ_ORDER_LOG)
            {
                throw new PelroRioServiceException(WE_Fill_ProductBased_EQ_ORDER_LOG, "Error occurred at Fill_ProductBased_EQ_ORDER_LOG_EQD" + " : " + WE_Fill_ProductBased_EQ_ORDER_LOG.Message);

            }

        }

        /// <summary>
        /// Looks up the fill details for a single OrderId string.
        /// </summary>
        public OrderFilledDetailsDC[] Get_OrderFilledDetails(string OrderId)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Get_OrderFilledDetails(OrderId).ToList<OrderFilledDetailsDC>().ToArray();
            }

            catch (Exception WE_Get_OrderFilledDetails)
            {
                throw new PelroRioServiceException(WE_Get_OrderFilledDetails, "Error occurred at web_Get_OrderFilledDetails" + " : " + WE_Get_OrderFilledDetails.Message);

            }
        }

        /// <summary>
        /// strPageMode is added to the usual ELN log filters and passed through unchanged.
        /// </summary>
        public ELN_DailyRunDC[] Fill_ELN_DailyRun(string scheme_name, string fromDate, string toDate, string strLoginName, string RMName, string strMode, string strPageMode)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Fill_ELN_DailyRun(scheme_name, fromDate, toDate, strLoginName, RMName, strMode, strPageMode).ToList<ELN_DailyRunDC>().ToArray();
            }

            catch (Exception WE_Fill_ELN_DailyRun)
            {
                throw new PelroRioServiceException(WE_Fill_ELN_DailyRun, "Error occurred at Fill_ELN_DailyRun" + " : " + WE_Fill_ELN_DailyRun.Message);

            }

        }

        /// <summary>
        /// Returns the bool from DB_Reset_Login_GUI_Display_Settings as is.
        /// </summary>
        public bool Reset_Login_GUI_Display_Settings(string Login_Id, string Application_ID, string Control_ID, string Mode)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Reset_Login_GUI_Display_Settings(Login_Id, Application_ID, Control_ID, Mode);
            }

            catch (Exception WE_Reset_Login_GUI_Display_Settings)
            {
                throw new PelroRioServiceException(WE_Reset_Login_GUI_Display_Settings, "Error occurred at Reset_Login_GUI_Display_Settings" + " : " + WE_Reset_Login_GUI_Display_Settings.Message);

            }

        }

        /// <summary>
        /// Takes twelve strings with strSchemeName second, unlike Get_EQO_RFQ_Log, so callers must
        /// follow this exact order.
        /// </summary>
        public EQO_OrderDC[] Get_EQO_Order(string strTemplateName, string strSchemeName, string strUserName, string strFromDate, string strToDate, string strProductID, string strMode,string sOrderMode, string strOrderOrExport,string strOrderStatus,string branch,string UserRole)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Get_EQO_Order(strTemplateName, strSchemeName, strUserName, strFromDate, strToDate, strProductID, strMode,sOrderMode,strOrderOrExport,strOrderStatus,branch,UserRole).ToList<EQO_OrderDC>().ToArray();
            }

            catch (Exception WE_Get_EQO_Order)
            {
                throw new PelroRioServiceException(WE_Get_EQO_Order, "Error occurred at Get_EQO_Order" + " : " + WE_Get_EQO_Order.Message);

            }

        }

        /// <summary>
        /// Takes the parameters of Get_EQO_RFQ_Log plus branch but returns EQO_OrderDC items, the
        /// same type as Get_EQO_Order.
        /// </summary>
        public EQO_OrderDC[] Get_EQO_RFQ_Log_Best(string strTemplateName, string strUserName, string strFromDate, string strToDate, string strProductID, string strMode, string branch)
        {
            try
            {
                DB_RFQLOG db = new DB_RFQLOG();

                return db.DB_Get_EQO_RFQ_Log_Best(strTemplateName, strUserName, strFromDate, strToDate, strProductID, strMode,branch).ToList<EQO_OrderDC>().ToArray();
            }

            catch (Exception WE_Get_EQO_RFQ_Log_Best)
            {
                throw new PelroRioServiceException(WE_Get_EQO_RFQ_Log_Best, "Error occurred at Get_EQO_RFQ_Log_Best" + " : " + WE_Get_EQO_RFQ_Log_Best.Message);

            }
        }

        /// <summary>
        /// boolStatus is an int passed as given; this method does not limit it to 0 or 1, so any
        /// int reaches DB_Update_ShareActivation.
        /// </summary>
        public bool Update_ShareActivation(string strCode, int boolStatus, string strEntityID)
        {
            try
            {
                DB_RFQLOG t = new DB_RFQLOG();

                return t.DB_Update_ShareActivation(strCode, boolStatus, strEntityID);
            }

            catch (Exception WE_Update_Share)
            {
                throw new PelroRioServiceException(WE_Update_Share, "Error occurred at Update_ShareActivation" + " : " + WE_Update_Share.Message);

            }

        }
        /// <summary>
        /// Returns the DB call's bool; unlike Update_ShareActivation, no entity ID is passed.
        /// </summary>
        public bool Delete_Share(string strCode, int boolStatus)
        {
            try
            {
                DB_RFQLOG t = new DB_RFQLOG();

                return t.DB_Delete_Share(strCode, boolStatus);
            }

            catch (Exception WE_Delete_Share)
            {
                throw new PelroRioServiceException(WE_Delete_Share, "Error occurred at Delete_Share" + " : " + WE_Delete_Share.Message);

            }

        }
    }
}
