/*
 * Write RFQ data, order history, default settings and user email settings to the database, and
 * read them back, for snowball, DRA swap without autocall and several bulk-quoted products. Each
 * public method creates its own DB_ELNRFQ and passes its arguments straight to one DB_ method.
 * Where a DataTable comes back, the rows are mapped onto data-contract objects with ToList and
 * returned as an array. Each method writes a begin and an end debug marker around its work and
 * turns failures into PelroRioServiceException. The six bulk insert methods write the rows and
 * then, when the PerformEQCUsingFIXTOFIX entity flag is set, start a thread. That thread passes
 * the returned quote request IDs and PP IDs to FIXEQC through SendRFQIDToFIX, and the caller gets
 * its result without waiting for it.
 */
using System;
using System.Collections.Generic;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Linq;
using System.Data.SqlTypes;
using System.Threading;
using PelroRio.Services.DataContracts;

namespace PelroRio.Services.ELNRFQ
{
    public partial class ELNRFQ : IELNRFQ
    {
        /// <summary>
        /// Passes the login, entity and user-group filters unchanged to Db_GetUserEmailIDs. The
        /// returned rows become GetUserEmailIDsDC objects through ToList and are copied into an
        /// array, which is the shape callers receive.
        /// </summary>
        public GetUserEmailIDsDC[] GetUserEmailIDs(string strLogin, string strEntity, string strUserGroup)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                // The begin marker is written as the first step inside try and the end marker in
                // finally. The two are therefore paired on both the success path and the failure
                // path.
                oLogger.WriteMethodBeginDebugSymbol();
                // A fresh DB_ELNRFQ is created on every call, so nothing from an earlier request
                // is reused by this method.
                oDB = new DB_ELNRFQ();
                return oDB.Db_GetUserEmailIDs(strLogin, strEntity, strUserGroup).ToList<GetUserEmailIDsDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                // Every public method wraps failures in PelroRioServiceException after logging the
                // message. Callers only ever see that type for errors raised in this class.
                throw new PelroRioServiceException(oEx, "Error occurred at GetUserEmailIDs : " + oEx.Message);
            }
            finally
            {
                // Setting oDB to null only drops the local reference. No Dispose or Close is
                // called on the DB object here.
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Both the contract object and Mode go to DB_Update_UserEmailIDs unchanged, and Mode is
        /// not checked here. The bool result is whatever the DB layer returns.
        /// </summary>
        public bool Update_UserEmailIDs(GetUserEmailIDsDC objGetUserEmailIDsDC, string Mode)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                return oDB.DB_Update_UserEmailIDs(objGetUserEmailIDsDC, Mode);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, "Error occurred at Update_UserEmailIDs : " + oEx.Message);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// The contract array goes directly to the DB layer. Insert_Dt_DRASwap_WOAutocall_RFQ
        /// instead converts its array to a DataTable first.
        /// </summary>
        public string Insert_Dt_Snowball_RFQ(SNOWBALLRFQDC[] dtRFQData)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                return oDB.DB_Insert_dt_SnowballRFQ(dtRFQData);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                // This message text does not include oEx.Message. The caught exception is still
                // passed as the first argument, so it remains the place to look for the detail.
                throw new PelroRioServiceException(oEx, @"Error occurred at Insert_Dt_Snowball_RFQ() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// The defaults travel as one XML string, scoped by entity, login, application and setting
        /// type. The string is passed on without being parsed or checked here.
        /// </summary>
        public bool Insert_Snowball_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                return oDB.DB_Insert_Snowball_DefaultSettings(o_strXMLNote_DefaultValues, Entity_ID, Login_Id, Application_ID, Setting_Type, Created_By);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, @"Error occurred at Insert_Snowball_DefaultSettings() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Takes no filters. The single DataTable from DB_GetFundingFloatingDetails is mapped onto
        /// DC_FundingFloatingDetails objects.
        /// </summary>
        public DC_FundingFloatingDetails[] GetFundingFloatingDetails()
        {
            DB_ELNRFQ oDB = null;
            DataTable oDT = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                oDT = oDB.DB_GetFundingFloatingDetails();
                // The return expression is fully evaluated, building the array, before finally
                // runs. The disposal of oDT below therefore happens after the mapping is done.
                return oDT.ToList<DC_FundingFloatingDetails>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, @"Error occurred at GetFundingFloatingDetails()");
            }
            finally
            {
                oDB = null;
                // oDT stays null when the DB call throws before assignment, and this check keeps
                // finally from failing in that case.
                if (oDT != null)
                    oDT.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// The optional filters default to empty strings, so callers may send only the first six.
        /// The DB call takes strPrdCode as its second argument, not in this signature's order, so
        /// both argument lists must be kept aligned by position when either one changes.
        /// </summary>
        public SnowballOrderHistoryDC[] GetSnowballOrderHistory(string branch_entity, string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode = "", string LoginHostName = "", string RFQID = "", String strOrderMode = "")
        {
            DB_ELNRFQ oDB = null;
            DataTable oDT = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                oDT = oDB.DB_SnowballOrderHistoryDC(branch_entity, strPrdCode, strSchemeName, strUserName, strTradeDate, strRowCount, strMode, LoginHostName, RFQID, strOrderMode);
                return oDT.ToList<SnowballOrderHistoryDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                // The logged text names SnowballOrderHistoryDC(), so a log search for this
                // method's failures has to use that string.
                throw new PelroRioServiceException(oEx, @"Error occurred at SnowballOrderHistoryDC()");
            }
            finally
            {
                oDB = null;
                if (oDT != null)
                    oDT.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// In the DB call, strExapandAll is placed ahead of strLoginHostName and strRFQID, while
        /// here it comes last and defaults to an empty string. Keep that positional mapping when
        /// editing either side.
        /// </summary>
        public ProductBasedSnowBallRFQDC[] Get_ProductBased_Snowball_RFQ(string branch_entity, string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, string strLoginHostName, string strRFQID, string strExapandAll = "")
        {
            DataTable oDT = null;
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                oDT = oDB.DB_Get_ProductBased_Snowball_RFQ(branch_entity, strTemplateName, strUserName, strTradeDate, strRowCount, strMode, strPrdCode, strExapandAll, strLoginHostName, strRFQID);
                return oDT.ToList<ProductBasedSnowBallRFQDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, @"Error occurred at Get_ProductBased_Snowball_RFQ() ");
            }
            finally
            {
                if (oDT != null)
                    oDT.Dispose();
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the UI validation rows for one product and user group, mapped onto
        /// UIValidationDC. An empty table gives an empty array.
        /// </summary>
        public UIValidationDC[] Get_UserGroupBased_UI_Validation_For_Product(string product, string Usergroup)
        {
            DataTable dt = null;
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                dt = oDB.DB_Get_UserGroupBased_UI_Validation_For_Product(product, Usergroup);
                return dt.ToList<UIValidationDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, @"Error occurred at Get_UserGroupBased_UI_Validation_For_Product() ");
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }





        /// <summary>
        /// All twenty arguments go to DB_PlaceIndicativeOrder in signature order, and the trailing
        /// fourteen default to empty strings. Quantity, limit prices, margin and client price or
        /// yield arrive as strings and are not parsed or range-checked here.
        /// </summary>
        public bool PlaceIndicativeOrder(string orderQuantity, string strOrderType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string sPoolID, string sRedirectOrderID, string sUser, string sOrderComment = "", string strMargin = "", string strClientPrice = "", string strClientYield = "", string strBookingBranch = "", string strRMNameforOrderConfirm = "", string strRMEmailIdforOrderConfirm = "", string strConfirmReason = "", string strPreTradeXml = "", string strAdvisoryReason = "")
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                return oDB.DB_PlaceIndicativeOrder(orderQuantity, strOrderType, strLimitPrice1, strLimitPrice2, strLimitPrice3, strLimitPrice4, ER_QuoteRequestId, sPoolID, sRedirectOrderID, sUser, sOrderComment, strMargin, strClientPrice, strClientYield, strBookingBranch, strRMNameforOrderConfirm, strRMEmailIdforOrderConfirm, strConfirmReason, strPreTradeXml, strAdvisoryReason);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, @"Error occurred at PlaceIndicativeOrder() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// RFQID, LoginID and the PoolYN flag go to the DB layer as strings. The tranche number
        /// comes back exactly as the DB layer returns it.
        /// </summary>
        public string GetTranchNumber(string RFQID, string LoginID, string PoolYN)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                return oDB.DB_GetTranchNumber(RFQID, LoginID, PoolYN);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, @"Error occurred at GetTranchNumber() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// This mirrors Get_ProductBased_Snowball_RFQ, including moving strExapandAll ahead of
        /// strLoginHostName in the DB call. The rows map onto ProductBasedDRA_WOAutocallDC.
        /// </summary>
        public ProductBasedDRA_WOAutocallDC[] Get_ProductBased_DRASwap_WOAutocall_RFQ(string branch_entity, string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, string strLoginHostName, string strRFQID, string strExapandAll = "")
        {
            DataTable oDT = null;
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                oDT = oDB.DB_Get_ProductBased_DRASwap_WOAutocall_RFQ(branch_entity, strTemplateName, strUserName, strTradeDate, strRowCount, strMode, strPrdCode, strExapandAll,strLoginHostName, strRFQID);
                return oDT.ToList<ProductBasedDRA_WOAutocallDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                // The logged text names ProductBasedDRA_WOAutocallDC(), not this method.
                throw new PelroRioServiceException(oEx, @"Error occurred at ProductBasedDRA_WOAutocallDC() ");
            }
            finally
            {
                if (oDT != null)
                    oDT.Dispose();
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns every DRA swap row linked to one common RFQ ID. The DB result is mapped in
        /// place, with no local DataTable kept.
        /// </summary>
        public ProductBasedDRA_WOAutocallDC[] Get_RFQDRASwap_WOAutocall_CommonRFQID(string CommonRFQID)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                return oDB.DB_Get_RFQDRASwap_WOAutocall_CommonRFQID(CommonRFQID).ToList<ProductBasedDRA_WOAutocallDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, @"Error occurred at Get_RFQDRASwap_WOAutocall_CommonRFQID() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// The contracts are turned into a DataTable with ToDataTable before the DB call, so a
        /// conversion failure is reported by the same catch as a DB failure. The string returned is
        /// whatever the DB layer produces for the inserted RFQs.
        /// </summary>
        public String Insert_Dt_DRASwap_WOAutocall_RFQ(DRASwapWOAutocallRFQDC[] dtRFQDataDC)
        {
            DB_ELNRFQ oDB = null;
            // strRFQIDS is only returned after the DB call assigns it. On failure the catch throws
            // instead, so the empty starting value is never returned.
            String strRFQIDS = String.Empty;

            DataTable dtBulk = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                dtBulk = dtRFQDataDC.ToDataTable<DRASwapWOAutocallRFQDC>();
                strRFQIDS = oDB.DB_Insert_Dt_DRASwap_WOAutocall_RFQ(dtBulk);
                return strRFQIDS;
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, @"Error occurred at Insert_Dt_DRASwap_WOAutocall_RFQ() ");
            }
            finally
            {
                // dtBulk is null here if ToDataTable threw, and the check covers that.
                if (dtBulk != null)
                    dtBulk.Dispose();
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }


        }

        /// <summary>
        /// This mirrors Insert_Snowball_DefaultSettings for the DRA swap product. The XML string
        /// and its scope values go to the DB layer unchanged.
        /// </summary>
        public bool Insert_DRASwap_WOAutocall_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                return oDB.DB_Insert_DRASwap_WOAutocall_DefaultSettings(o_strXMLNote_DefaultValues, Entity_ID, Login_Id, Application_ID, Setting_Type, Created_By);
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, @"Error occurred at Insert_DRASwap_WOAutocall_DefaultSettings() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Unlike the product-based query, this one takes no branch entity, product code, host name
        /// or RFQ ID.
        /// </summary>
        public DRASwap_WOAutocallDC[] Get_DRASwap_WOAutocall(string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode)
        {
            DataTable oDT = null;
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                oDT = oDB.DB_DRASwap_WOAutocall(strTemplateName, strUserName, strTradeDate, strRowCount, strMode);
                return oDT.ToList<DRASwap_WOAutocallDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, @"Error occurred at DRASwap_WOAutocall() ");
            }
            finally
            {
                if (oDT != null)
                    oDT.Dispose();
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// branch_entity sits after strMode in this signature but is the seventh argument of the DB
        /// call, and strPrdCode moves to first. Keep that mapping when editing either side.
        /// </summary>
        public SwapProductBasedOrderHistoryDC[] Get_ELN_Grid_Order_History_DRASwap_WOAutocall(string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode, string branch_entity,string strPrdCode = "", string LoginHostName = "", string RFQID = "")
        {
            DB_ELNRFQ oDB = null;
            DataTable oDT = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                oDT = oDB.DB_Get_ELN_Grid_Order_History_DRASwap_WOAutocall(strPrdCode, strSchemeName, strUserName, strTradeDate, strRowCount, strMode, branch_entity, LoginHostName, RFQID);
                return oDT.ToList<SwapProductBasedOrderHistoryDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, @"Error occurred at Get_ELN_Grid_Order_History_DRASwap_WOAutocall() ");
            }
            finally
            {
                if (oDT != null)
                    oDT.Dispose();
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the column schema of the named UDT for the DRA swap product, one
        /// UDTSchemaDC_DRASwap_WOAutocall per row.
        /// </summary>
        public UDTSchemaDC_DRASwap_WOAutocall[] GetUDTSchema_DRASwap_WOAutocall(string I_sUDTName)
        {
            DataTable oDT = null;
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                oDT = oDB.DB_GetUDTSchema_DRASwap_WOAutocall(I_sUDTName);
                return oDT.ToList<UDTSchemaDC_DRASwap_WOAutocall>().ToArray();

            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, @"Error occurred at GetUDTSchema_DRASwap_WOAutocall()");
            }
            finally
            {
                oDB = null;
                if (oDT != null)
                    oDT.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns every snowball row linked to one common RFQ ID, mapped onto
        /// ProductBasedSnowBallRFQDC.
        /// </summary>
        public ProductBasedSnowBallRFQDC[] Get_RFQSnowball_CommonRFQID(string CommonRFQID)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                return oDB.DB_Get_RFQSnowball_CommonRFQID(CommonRFQID).ToList<ProductBasedSnowBallRFQDC>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                // The logged text names Get_RFQPHX_CommonRFQID, so a log search for this method's
                // failures has to use that string.
                throw new PelroRioServiceException(oEx, @"Error occurred at Get_RFQPHX_CommonRFQID() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the column schema of the named UDT for the snowball product. An unknown name
        /// simply yields whatever rows the DB layer returns.
        /// </summary>
        public UDTSchemaDC_Snowball[] GetUDTSchema_Snowball(string I_sUDTName)
        {
            DataTable oDT = null;
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                oDT = oDB.DB_GetUDTSchema_Snowball(I_sUDTName);
                return oDT.ToList<UDTSchemaDC_Snowball>().ToArray();

            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, @"Error occurred at GetUDTSchema_Snowball()");
            }
            finally
            {
                oDB = null;
                if (oDT != null)
                    oDT.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// The contracts are written as one DataTable together with strAllPPID. The DataTable
        /// returned by the DB layer then feeds both the optional FIX send and the BulkRFQReturn
        /// array given to the caller.
        /// </summary>
        public BulkRFQReturn[] Insert_Dt_AccDec_Bulk_RFQ(AccDecRFQDC[] dtRFQDataDC, String strAllPPID)
        {
            DB_ELNRFQ oDB = null;
            // This empty table is replaced by the DB result before it is read anywhere.
            DataTable dtBulk = new DataTable();
            // The thread is started and never joined, so this method's result does not depend on
            // the FIX send finishing or succeeding.
            Thread calcThread;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                // The table that comes back must carry ER_QuoteRequestId and PP_ID columns for
                // SendRFQIDToFIX to build its requests.
                dtBulk = oDB.DB_Insert_dt_AccDecRFQ_Bulk(dtRFQDataDC.ToDataTable<AccDecRFQDC>(), strAllPPID);
                try
                {
                    // Added IF condition to call FIX Service with arguments for FIX TO FIX through Thread
                    if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformEQCUsingFIXTOFIX", 0))
                    {
                        // The lambda captures the local dtBulk, which is not reassigned after the
                        // DB call. The new thread therefore reads the same table that ToList reads
                        // on the request thread below, possibly at the same time.
                        calcThread = new Thread(() => SendRFQIDToFIX(dtBulk, "", "ACCDECC"));
                        // Start returns at once. A Thread created this way is a foreground thread,
                        // so it can keep running after this request has been answered.
                        calcThread.Start();
                    }
                }
                catch (Exception oEx)
                {
                    // This catch sees only errors from reading the config flag or from creating
                    // and starting the thread. Errors inside SendRFQIDToFIX occur on the new
                    // thread and are handled there. The rethrown text is wrapped again by the
                    // outer catch, so the logged message carries both prefixes.
                    throw new Exception("Error occurred While calling EQC FIX Service from RequestQuoteFIX for ACCDECC " + oEx.Message, oEx);
                }
                // Each returned row becomes one BulkRFQReturn. For example, three inserted RFQs
                // give three entries, provided the DB layer returns one row for each.
                return dtBulk.ToList<BulkRFQReturn>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, @"Error occurred at Insert_Dt_AccDec_Bulk_RFQ : " + oEx.Message);
            }
            finally
            {
                // dtBulk is left undisposed here. The started thread may still be walking its rows
                // after this method returns.
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Same flow as the AccDec bulk insert, using ELNRFQDC rows and the product code ELN.
        /// </summary>
        public BulkRFQReturn[] Insert_Dt_ELN_Bulk_RFQ(ELNRFQDC[] dtRFQDataDC, String strAllPPID)
        {
            DB_ELNRFQ oDB = null;
            DataTable dtBulk = new DataTable();
            Thread calcThread;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                dtBulk = oDB.DB_Insert_dt_ELNRFQ_Bulk(dtRFQDataDC.ToDataTable<ELNRFQDC>(), strAllPPID);
                try
                {
                    // Added IF condition to call FIX Service with arguments for FIX TO FIX through Thread
                    if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformEQCUsingFIXTOFIX", 0))
                    {
                        calcThread = new Thread(() => SendRFQIDToFIX(dtBulk, "", "ELN"));
                        calcThread.Start();
                    }
                    // Here the return sits inside the inner try. A failure while mapping to
                    // BulkRFQReturn is therefore also rethrown with the EQC FIX Service prefix,
                    // which it does not get in the other bulk methods.
                    return dtBulk.ToList<BulkRFQReturn>().ToArray();
                }
                catch (Exception oEx)
                {
                    throw new Exception("Error occurred While calling EQC FIX Service from RequestQuoteFIX for ELN " + oEx.Message, oEx);
                }
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, @"Error occurred at Insert_Dt_ELN_Bulk_RFQ : " + oEx.Message);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Builds EQCBulkRFQRequest entries, either one for each row of dtBulk or a single entry
        /// from strRFQID and strPP_ID, and sends them to FIXEQC in one EQCRFQRequest call tagged
        /// with strProduct. It runs on the thread started by the bulk insert methods, and every
        /// caller in this class passes a table plus an empty strPP_ID.
        /// </summary>
        private void SendRFQIDToFIX(DataTable dtBulk, String strPP_ID, String strProduct, string strRFQID = "")
        {
            FIXEQC.FIXEQC oFIXEQC = null;
            try
            {
                // A new FIXEQC client is created for each send and dropped in finally. No Dispose
                // is called on it here.
                oFIXEQC = new FIXEQC.FIXEQC();
                if (dtBulk != null)
                {
                    List<EQCBulkRFQRequest> lstEQCBulkRFQRequest = new List<EQCBulkRFQRequest>();
                    // Each row contributes one request whose fields come from the
                    // ER_QuoteRequestId and PP_ID columns. If a column is missing, the indexer
                    // throws an ArgumentException that the catch below logs, and nothing is sent.
                    // A DBNull value becomes an empty string through ToString.
                    foreach (DataRow dr in dtBulk.Rows)
                    {
                        lstEQCBulkRFQRequest.Add(new EQCBulkRFQRequest()
                        {
                            RFQIDS = dr["ER_QuoteRequestId"].ToString(),
                            PPIDS = dr["PP_ID"].ToString()
                        });
                    }
                    // The whole list goes in a single call, so a table with 3 rows produces one
                    // EQCRFQRequest carrying 3 entries. An empty table still makes the call, with
                    // an empty list.
                    oFIXEQC.EQCRFQRequest(lstEQCBulkRFQRequest, strProduct);
                }
                else
                {
                    // The single-request path uses the optional strRFQID, which defaults to an
                    // empty string when omitted.
                    List<EQCBulkRFQRequest> lstEQCBulkRFQRequest = new List<EQCBulkRFQRequest>() {new EQCBulkRFQRequest()
                    {
                         RFQIDS = strRFQID,
                         PPIDS = strPP_ID
                    } };
                    oFIXEQC.EQCRFQRequest(lstEQCBulkRFQRequest, strProduct);
                }
            }
            catch (Exception oEx)
            {
                // Errors are logged and not rethrown. In .NET an exception escaping a thread's
                // start method ends the process, and no caller is waiting on this thread to
                // receive it.
                oLogger.LogErrorMessage(@"Error occurred at SendRFQIDToFIX : " + oEx.Message);
            }
            finally
            {
                oFIXEQC = null;
            }

        }
        /// <summary>
        /// Same flow as the AccDec bulk insert, using DRAFCNRFQDC rows and the product code DRAFCN.
        /// </summary>
        public BulkRFQReturn[] Insert_Dt_DRAFCN_Bulk_RFQ(DRAFCNRFQDC[] dtRFQDataDC, String strAllPPID)
        {
            DB_ELNRFQ oDB = null;
            DataTable dtBulk = new DataTable();
            Thread calcThread;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                dtBulk = oDB.DB_Insert_dt_DRAFCNRFQ_Bulk(dtRFQDataDC.ToDataTable<DRAFCNRFQDC>(), strAllPPID);
                try
                {
                    // Added IF condition to call FIX Service with arguments for FIX TO FIX through Thread
                    if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformEQCUsingFIXTOFIX", 0))
                    {
                        calcThread = new Thread(() => SendRFQIDToFIX(dtBulk, "", "DRAFCN"));
                        calcThread.Start();
                    }
                }
                catch (Exception oEx)
                {
                    throw new Exception("Error occurred While calling EQC FIX Service from RequestQuoteFIX for DRAFCN " + oEx.Message, oEx);
                }
                return dtBulk.ToList<BulkRFQReturn>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, @"Error occurred at Insert_Dt_DRAFCN_Bulk_RFQ : " + oEx.Message);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same flow as the AccDec bulk insert, using UDT_EQORFQ_DC rows written through
        /// DB_Insert_dt_OTPRFQ_Bulk. The FIX product code passed is EQO, while the error text says
        /// OPT.
        /// </summary>
        public BulkRFQReturn[] Insert_Dt_OPT_Bulk_RFQ(UDT_EQORFQ_DC[] dtRFQDataDC, String strAllPPID)
        {
            DB_ELNRFQ oDB = null;
            DataTable dtBulk = new DataTable();
            Thread calcThread;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                dtBulk = oDB.DB_Insert_dt_OTPRFQ_Bulk(dtRFQDataDC.ToDataTable<UDT_EQORFQ_DC>(), strAllPPID);
                try
                {
                    // Added IF condition to call FIX Service with arguments for FIX TO FIX through Thread
                    if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformEQCUsingFIXTOFIX", 0))
                    {
                        calcThread = new Thread(() => SendRFQIDToFIX(dtBulk, "", "EQO"));
                        calcThread.Start();
                    }
                }
                catch (Exception oEx)
                {
                    throw new Exception("Error occurred While calling EQC FIX Service from RequestQuoteFIX for OPT " + oEx.Message, oEx);
                }
                return dtBulk.ToList<BulkRFQReturn>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, @"Error occurred at Insert_Dt_OPT_Bulk_RFQ : " + oEx.Message);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same flow as the AccDec bulk insert, using BENRFQDC rows and the product code BEN.
        /// </summary>
        public BulkRFQReturn[] Insert_Dt_BEN_Bulk_RFQ(BENRFQDC[] dtRFQDataDC, String strAllPPID)
        {
            DB_ELNRFQ oDB = null;
            DataTable dtBulk = new DataTable();
            Thread calcThread;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                dtBulk = oDB.DB_Insert_dt_BENRFQ_Bulk(dtRFQDataDC.ToDataTable<BENRFQDC>(), strAllPPID);
                try
                {
                    // Added IF condition to call FIX Service with arguments for FIX TO FIX through Thread
                    if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformEQCUsingFIXTOFIX", 0))
                    {
                        calcThread = new Thread(() => SendRFQIDToFIX(dtBulk, "", "BEN"));
                        calcThread.Start();
                    }
                }
                catch (Exception oEx)
                {
                    throw new Exception("Error occurred While calling EQC FIX Service from RequestQuoteFIX for BEN " + oEx.Message, oEx);
                }
                return dtBulk.ToList<BulkRFQReturn>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, @"Error occurred at Insert_Dt_BEN_Bulk_RFQ : " + oEx.Message);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same flow as the AccDec bulk insert, using PHXRFQDC rows. The FIX product code passed is
        /// PHNX.
        /// </summary>
        public BulkRFQReturn[] Insert_Dt_PHX_Bulk_RFQ(PHXRFQDC[] dtRFQDataDC, String strAllPPID)
        {
            DB_ELNRFQ oDB = null;
            DataTable dtBulk = new DataTable();
            Thread calcThread;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                dtBulk = oDB.DB_Insert_dt_PHXRFQ_Bulk(dtRFQDataDC.ToDataTable<PHXRFQDC>(), strAllPPID);
                try
                {
                    // Added IF condition to call FIX Service with arguments for FIX TO FIX through Thread
                    if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformEQCUsingFIXTOFIX", 0))
                    {
                        calcThread = new Thread(() => SendRFQIDToFIX(dtBulk, "", "PHNX"));
                        calcThread.Start();
                    }
                }
                catch (Exception oEx)
                {
                    throw new Exception("Error occurred While calling EQC FIX Service from RequestQuoteFIX for PHNX " + oEx.Message, oEx);
                }
                return dtBulk.ToList<BulkRFQReturn>().ToArray();
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage(oEx.Message);
                throw new PelroRioServiceException(oEx, @"Error occurred at Insert_Dt_PHX_Bulk_RFQ : " + oEx.Message);
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }



    }
}
