/*
 * Provides service operations on the ELNRFQ partial class. Most of them log a begin marker, create
 * a fresh DB_ELNRFQ, pass their arguments to one data-layer method, and turn a returned DataTable
 * into a contract array through ToList<T>().ToArray(). Failures are logged and mostly wrapped in
 * PelroRioServiceException, although a few operations rethrow the caught exception unchanged.
 * Apart from oLogger, no state is shared between calls, so the operations can be called in any
 * order. A few do more than delegate: the redirected-order update that then notifies the dealer
 * desk, the OTP notification, the client yield formula, and the trade-proceed update with its
 * conditional FIX EQC forwarding.
 */
using System.Data;
using System.Linq;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.ELNRFQ.DB_Provider;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Web;
using Telerik.Web.UI;
using System.Runtime.Serialization.Json;

namespace PelroRio.Services.ELNRFQ
{
    public partial class ELNRFQ : IELNRFQ
    {
        /// <summary>
        /// All eleven strings are passed unchanged and in the same order to DB_InsertRetailOC,
        /// whose bool is returned as is. Nothing is validated here, so null or empty values reach
        /// the data layer exactly as the caller sent them.
        /// </summary>
        public bool InsertRetailOC(string strRelID, string strCustomerName, string strRMName, string strPWID, string strSegment, string strTSO, string strDebiting, string strISA, string strStraussSXA, string strPhone, string strNotAI)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                return oDB.DB_InsertRetailOC(strRelID, strCustomerName, strRMName, strPWID, strSegment, strTSO, strDebiting, strISA, strStraussSXA, strPhone, strNotAI);
            }
            catch (Exception exp)
            {
                // Only the message text goes to the log; the caught exception itself is handed to
                // PelroRioServiceException along with a note naming this operation, which is how
                // callers and logs tell the operations apart.
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at InsertRetailOC() ");
            }
            finally
            {
                // Clearing the local only drops the reference; nothing here disposes the DB_ELNRFQ
                // instance.
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DataValue[] Get_RetailSegddl()
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                // ToList<DataValue>() comes from the imported ExtendedMethods library and converts
                // the data-layer result into DataValue items; ToArray then builds the array the
                // contract returns.
                return oDB.DB_Get_RetailSegddl().ToList<DataValue>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at Get_RetailSegddl() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// The XML arrives as a plain string and is handed over without parsing, so a malformed
        /// document only fails inside the data layer.
        /// </summary>
        public bool InsertRetailXml(string xmlParam)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                return oDB.DB_InsertRetailXml(xmlParam);
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at InsertRetailXml() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// M_id and E_id are forwarded in this order; the result reports whatever
        /// DB_InsertEntityMember returns, including for a duplicate pair.
        /// </summary>
        public bool InsertEntityMember(string M_id, string E_id)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                return oDB.DB_InsertEntityMember(M_id, E_id);
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at InsertEntityMember() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// The first key here is L_id, not M_id as in the insert above; both keys go straight to
        /// DB_DeleteEntityMember.
        /// </summary>
        public bool DeleteEntityMember(string L_id, string E_id)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                return oDB.DB_DeleteEntityMember(L_id, E_id);
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at DeleteEntityMember() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public RMListWithBookDC[] Get_RMListCrossBorder(string strEntityID, string strLoginID, string strBranch)
        {
            DataTable dtMaster = null;
            // There is no initializer, which is fine because the variable is assigned before its
            // first read inside the try.
            DB_ELNRFQ oDB;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                // The entity, login and branch filters are passed positionally, so they must stay
                // in the order DB_Get_RMListCrossBorder expects.
                dtMaster = oDB.DB_Get_RMListCrossBorder(strEntityID, strLoginID, strBranch);
                return dtMaster.ToList<RMListWithBookDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at Get_RMListCrossBorder() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public int Get_NoOfEntityMapped(string user)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The starting zero is always overwritten by the data-layer count before it is
                // returned.
                int intno = 0;
                oDB = new DB_ELNRFQ();
                intno = oDB.DB_Get_NoOfEntityMapped(user);
                return intno;
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at Get_NoOfEntityMapped() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public PHXPoolRecordDataDC[] GetPHXPoolRecordData(string strPoolId)
        {
            DB_ELNRFQ oDB = null;
            DataTable dtMaster = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                dtMaster = oDB.DB_GetPHXPoolRecordData(strPoolId);
                return dtMaster.ToList<PHXPoolRecordDataDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at GetPHXPoolRecordData() ");
            }
            finally
            {
                // A finally block runs only after the return expression has been evaluated, so the
                // array is fully built before the table is disposed, and the returned objects do
                // not depend on it.
                if (dtMaster != null)
                    dtMaster.Dispose();
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// A caller that omits entityId sends an empty string, not null, to
        /// Db_GetCustBookingBranch.
        /// </summary>
        public CDECustBookBranch[] GetCustBookingBranch(string entityId = "")
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                return oDB.Db_GetCustBookingBranch(entityId).ToList<CDECustBookBranch>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at GetCustBookingBranch() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public bool Insert_PHX_DefaultSettings(string o_strXMLNote_DefaultValues, string Entity_ID, string Login_Id, string Application_ID, string Setting_Type, string Created_By)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                // The default-values XML and the five key strings are forwarded unchanged; the
                // bool reports the data layer's result.
                return oDB.DB_Insert_PHX_DefaultSettings(o_strXMLNote_DefaultValues, Entity_ID, Login_Id, Application_ID, Setting_Type, Created_By);
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at Insert_PHX_DefaultSettings() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public QuoteOrderPlacedStatus[] GetOrderPlacingEligibilityForOldRFQsForPhoenix(string RFQID)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                // This calls the same Db_GetOrderPlacingEligibilityForOldRFQsForPhx method as
                // GetOrderPlacingEligibilityForOldRFQsForPhx below, so both operations return the
                // same rows for the same RFQ ID.
                return oDB.Db_GetOrderPlacingEligibilityForOldRFQsForPhx(RFQID).ToList<QuoteOrderPlacedStatus>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at GetOrderPlacingEligibilityForOldRFQsForPhoenix() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public MinMaxLimit[] GetMinMaxLimitforRFQ(string RFQID)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                // Each row of the limit data for the RFQ becomes one MinMaxLimit; an RFQ with no
                // rows gives an empty array, not null, provided the conversion behaves that way
                // for empty tables.
                return oDB.DB_GetMinMaxLimitforRFQ(RFQID).ToList<MinMaxLimit>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at GetMinMaxLimitforRFQ() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public QuoteOrderPlacedStatus[] GetOrderPlacingEligibilityForOldRFQs(string RFQID)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                // Unlike the two Phoenix variants, this uses the plain
                // Db_GetOrderPlacingEligibilityForOldRFQs query.
                return oDB.Db_GetOrderPlacingEligibilityForOldRFQs(RFQID).ToList<QuoteOrderPlacedStatus>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at GetOrderPlacingEligibilityForOldRFQs() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public PHXSubmitOrderDetailsDC[] Get_PHX_Submit_Order_Details(string RFQID)
        {
            DB_ELNRFQ oDB = null;
            DataTable dtMaster = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                dtMaster = oDB.DB_Get_PHX_Submit_Order_Details(RFQID);
                return dtMaster.ToList<PHXSubmitOrderDetailsDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at Get_PHX_Submit_Order_Details() ");
            }
            finally
            {
                // The table is disposed after the array has been built from it, which is safe for
                // the same reason as in GetPHXPoolRecordData.
                if (dtMaster != null)
                    dtMaster.Dispose();
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public QuoteOrderPlacedStatus[] GetOrderPlacingEligibilityForOldRFQsForPhx(string RFQID)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                // This gives the same result as GetOrderPlacingEligibilityForOldRFQsForPhoenix
                // because both wrap the identical data-layer call.
                return oDB.Db_GetOrderPlacingEligibilityForOldRFQsForPhx(RFQID).ToList<QuoteOrderPlacedStatus>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at GetOrderPlacingEligibilityForOldRFQsForPhx() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public PHXDetailsDC[] Get_PHX_Redirected_Order_Details(string Order_ID)
        {
            DB_ELNRFQ oDB = null;
            DataTable dtPHX_Details = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                dtPHX_Details = oDB.DB_Get_PHX_Redirected_Order_Details(Order_ID);
                return dtPHX_Details.ToList<PHXDetailsDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at Get_PHX_Redirected_Order_Details() ");
            }
            finally
            {
                oDB = null;
                // The order of the two cleanup steps does not matter; the returned array was
                // completed before this block ran.
                if (dtPHX_Details != null)
                    dtPHX_Details.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Every optional parameter defaults to an empty string, so callers may omit the trailing
        /// pricing, RM, reason and XML values. ReturnMsg is passed by value, so any text the data
        /// layer produces for it cannot reach the caller; only the bool comes back.
        /// </summary>
        public bool Get_orderPlaced_with_Margin_Price_Yield_Phx(string orderQuantity, string strOrderType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string sPoolID, string sRedirectOrderID, string sUser, string sOrderComment = "", string strMargin = "", string strClientPrice = "", string strClientYield = "", string strBookingBranch = "", string strRMNameforOrderConfirm = "", string strRMEmailIdforOrderConfirm = "", string strConfirmReason = "", string strPreTradeXml = "", string strAdvisoryReason = "", string ReturnMsg = "")
        {
            DB_ELNRFQ oDB;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                return oDB.DB_Get_orderPlaced_with_Margin_Price_Yield_WithOptionalParameter_Phx(orderQuantity, strOrderType, strLimitPrice1, strLimitPrice2, strLimitPrice3, strLimitPrice4, ER_QuoteRequestId, sPoolID, sRedirectOrderID, sUser, sOrderComment, strMargin, strClientPrice, strClientYield, strBookingBranch, strRMNameforOrderConfirm, strRMEmailIdforOrderConfirm, strConfirmReason, strPreTradeXml, strAdvisoryReason, ReturnMsg);
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at Get_orderPlaced_with_Margin_Price_Yield_Phx() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public bool Update_RedirectedOrders_with_Margin_Price_Yield_For_DB_Phx(string strEntityID, string orderQuantity, string strType, string strLimitPrice1, string strLimitPrice2, string strLimitPrice3, string strLimitPrice4, string ER_QuoteRequestId, string LoginUser, string strMargin, string strClientPrice, string strClientYield, string strBookingBranch, string strRMNameforOrderConfirm, string strRMEmailIdforOrderConfirm, string strOrderComment, string strConfirmReason, string strAdvisoryReason, string strPreTradeXml)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // This placeholder is replaced by the mail-details query whenever the update
                // succeeds, and it is not read on the failure path.
                DataTable dtMailDetails = new DataTable("EmailDetails");
                oDB = new DB_ELNRFQ();
                MailImageDetailsDC oMail = new MailImageDetailsDC();
                oMail.ErrMsg = "";
                ErrorDetailsDC oErrordesc = new ErrorDetailsDC();
                // Every argument except strEntityID goes to the update. The entity is used only
                // later, for the dealer-desk notification.
                if (oDB.DB_Update_RedirectedOrders_with_Margin_Price_Yield_For_DB_Phx(orderQuantity, strType, strLimitPrice1, strLimitPrice2, strLimitPrice3, strLimitPrice4, ER_QuoteRequestId, LoginUser, strMargin, strClientPrice, strClientYield, strBookingBranch, strRMNameforOrderConfirm, strRMEmailIdforOrderConfirm, strOrderComment, strConfirmReason, strAdvisoryReason, strPreTradeXml))
                {
                    // The mail details are fetched only after a successful update, so no
                    // notification is built for an order that failed to update.
                    dtMailDetails = oDB.DB_Send_RedirectionMail(ER_QuoteRequestId, "0", "Pool Pending");
                    // This needs at least one row; an empty result raises
                    // IndexOutOfRangeException, which the catch wraps. The first row supplies the
                    // recipient address, the HTML body and the subject, read by column name.
                    oErrordesc = Notify_ToDealerDeskGroupEmailID(strEntityID, LoginUser, dtMailDetails.Rows[0]["BuyerEmailID"].ToString(), dtMailDetails.Rows[0]["BuyerHTML"].ToString(), dtMailDetails.Rows[0]["BuyerEmailSubject"].ToString());
                    // False here means the update succeeded but the notification did not report
                    // SUCCESSFUL. The database change stays in place because nothing in this
                    // method undoes it.
                    if (oErrordesc.oErrorResponse == ErrorResponse.SUCCESSFUL)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at Update_RedirectedOrders_with_Margin_Price_Yield_For_DB_Phx()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public UDTSchemaDC_Phx[] GetUDTSchema_Phx(string I_sUDTName)
        {
            DataTable dtMaster = null;
            DB_ELNRFQ oDB = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();

                // The UDT name goes through unchanged; each returned row becomes one
                // UDTSchemaDC_Phx.
                dtMaster = oDB.DB_GetUDTSchema_Phx(I_sUDTName);

                return dtMaster.ToList<UDTSchemaDC_Phx>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at GetUDTSchema_Phx()");
            }
            finally
            {
                oDB = null;
                if (dtMaster != null)
                    dtMaster.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }

        }


        public PHXOrderHistoryDC[] GetPHXOrderHistory(string branch_entity, string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode = "", string LoginHostName = "", string RFQID = "", string strOrderMode = "")
        {
            DataTable dtMaster = null;
            DB_ELNRFQ oDB = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();

                // The data-layer signature takes the product code second, while this method takes
                // it seventh. When either signature changes, the positional mapping must be kept
                // in step.
                dtMaster = oDB.DB_Get_PHX_Order_History(branch_entity, strPrdCode, strSchemeName, strUserName, strTradeDate, strRowCount, strMode, LoginHostName, RFQID, strOrderMode);
                return dtMaster.ToList<PHXOrderHistoryDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at GetPHXOrderHistory()");
            }
            finally
            {
                oDB = null;
                if (dtMaster != null)
                    dtMaster.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public string GetDb_Verify_CouponBEN(string RFQID)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                // Convert.ToString turns whatever Db_Verify_CouponBEN returns into the string the
                // contract exposes.
                return Convert.ToString(oDB.Db_Verify_CouponBEN(RFQID));
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at GetOrderPlacingEligibilityForOldRFQs() ");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// The upfront value arrives as a double despite its str prefix and is passed through
        /// without conversion, together with the whole deal object.
        /// </summary>
        public SpecialSpreadAndExceptionTypeDC[] Get_SpecialSpreadAndExceptionType(QECaptureDC deal, string I_vntEntity_Id, double strUserUpfrontbps)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                // The empty table created here is immediately replaced by the data-layer result.
                DataTable dtTemp = new DataTable();

                dtTemp = oDB.DB_Get_SpecialSpreadAndExceptionType(deal, I_vntEntity_Id, strUserUpfrontbps);

                return dtTemp.ToList<SpecialSpreadAndExceptionTypeDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                // Unlike most operations in this class, this one wraps the exception without a
                // message naming the operation.
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// The upfront value travels as a string here, not the double used by
        /// Get_SpecialSpreadAndExceptionType; any parsing happens in the data layer.
        /// </summary>
        public CheckSpreadExcetionTypeDC[] Get_CheckSpreadExcetionType(string sRFQID, string UserUpfront, string strGroup)
        {

            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                DataTable dtTemp = new DataTable();

                dtTemp = oDB.DB_Get_CheckSpreadExcetionType(sRFQID, UserUpfront, strGroup);

                return dtTemp.ToList<CheckSpreadExcetionTypeDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public NotionalLimitCheckDC[] Get_NotionalLimitCheck(double userNotional, string entityID, string productCode, string noteCcy)
        {

            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                DataTable dtTemp = new DataTable();

                // The notional stays a double all the way down; the entity, product code and note
                // currency narrow which limit rows come back.
                dtTemp = oDB.DB_Get_NotionalLimitCheck(userNotional, entityID, productCode, noteCcy);

                return dtTemp.ToList<NotionalLimitCheckDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public PPDetails_DTO[] Db_Get_Avail_Login_For_PP_IRR(string strLoginName, string strProductCode)
        {
            DB_ELNRFQ oDB = null;
            // This initial empty table is overwritten by the query result before it is ever
            // converted.
            DataTable dt_Login_For_PP = new DataTable();

            // The instance is created before the try, so a failing constructor escapes without
            // being logged, without being wrapped and without the begin or end debug markers.
            oDB = new DB_ELNRFQ();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // This calls Db_Get_Avail_Login_For_PP, the data-layer method without the IRR
                // suffix, passing login name and product code.
                dt_Login_For_PP = oDB.Db_Get_Avail_Login_For_PP(strLoginName, strProductCode);

                return dt_Login_For_PP.ToList<PPDetails_DTO>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at Db_Get_Avail_Login_For_PP : " + exp.Message);
            }
            finally
            {
                oDB = null;
                // Setting the table to null releases the reference only; unlike the Phoenix
                // lookups, the table is not disposed here.
                dt_Login_For_PP = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public IssuerRFQDetails_DTO[] web_Fill_ELN_RFQ_ORDER_LOG_MIS(RequestRFQDetails_DTO oReq)
        {
            DB_ELNRFQ oDB = null;
            DataTable dt_issuer_rfq_details = new DataTable();

            oDB = new DB_ELNRFQ();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The whole request DTO is handed over, and the data layer chooses which of its
                // fields act as filters.
                dt_issuer_rfq_details = oDB.DB_Fill_ELN_RFQ_ORDER_LOG_MIS(oReq);

                return dt_issuer_rfq_details.ToList<IssuerRFQDetails_DTO>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at web_Fill_ELN_RFQ_ORDER_LOG_MIS : " + exp.Message);
            }
            finally
            {
                oDB = null;
                dt_issuer_rfq_details = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// As an explicit interface implementation, this method can be called only through an
        /// IELNRFQ reference, not through an ELNRFQ variable. All dates, counts and currencies
        /// travel as strings, and any parsing happens in Db_GetMaturityDateForEQO.
        /// </summary>
        string IELNRFQ.GetMaturityDateForEQO(string EntityID, string Deposit_Currency, string QuantoCcy, string BankLocalCcy, string Trade_Date, string Settlement_Days, string Expiry_date, string Exchange)
        {
            DB_ELNRFQ DBExternal = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DBExternal = new DB_ELNRFQ();
                return DBExternal.Db_GetMaturityDateForEQO(EntityID, Deposit_Currency, QuantoCcy, BankLocalCcy, Trade_Date, Settlement_Days, Expiry_date, Exchange);
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at GetMaturityDateForEQO : " + exp.Message);
            }
            finally
            {
                DBExternal = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        public string GetDummyCustomer(string strEntityID)
        {
            DB_ELNRFQ Objdb = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                Objdb = new DB_ELNRFQ();
                // The data-layer name is spelled Db_GetDummyCutomer; the returned string goes back
                // unchanged.
                return Objdb.Db_GetDummyCutomer(strEntityID);
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp, "Error occurred at GetDummyCustomer : " + exp.Message);
            }
            finally
            {
                Objdb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public ErrorDetailsDC Notify_OTP(string I_EntityId, string I_LoginId, string I_LSS_OTP_NotificationMethod, string strOTP)
        {

            // The notification service is created outside the try, so a failure in its constructor
            // is neither logged nor wrapped.
            PelroRio.Services.ELNRFQ.DB_Provider.PelroRioApp_NotificationService objNotify = new PelroRio.Services.ELNRFQ.DB_Provider.PelroRioApp_NotificationService();

            ErrorDetailsDC objErrNfy = new ErrorDetailsDC();
            DB_ELNRFQ oDBHelper;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDBHelper = new DB_ELNRFQ();
                DataTable dtLoginDetails;
                string strEmailSubj;

                strEmailSubj = "Your EQ Connect Account";
                // The one-time password is placed directly into the plain-text body, with a CR-LF
                // pair separating it from the second sentence.
                string strBody = "As requested by you, your EQ connect one time password is " + strOTP + ".\r\nIf you did not request this password, please contact the EQ connect administrator immediately.";
                // Contact details are looked up by login ID alone; the entity ID is used only when
                // sending.
                dtLoginDetails = oDBHelper.DB_Get_MailIdAndPhoneNumber(I_LoginId);
                // Only the first row is used. Its Primary_Email_Address column becomes the
                // recipient, and I_LSS_OTP_NotificationMethod is passed through so the service can
                // choose the channel.
                if (dtLoginDetails.Rows.Count > 0)
                {
                    // Notify User
                    objErrNfy = objNotify.SendNotificationToEmailID(I_EntityId, I_LoginId, dtLoginDetails.Rows[0]["Primary_Email_Address"].ToString(), I_LSS_OTP_NotificationMethod, strEmailSubj, strBody);
                }
                else
                {
                    // A login with no contact row produces no exception, only this ErrMsg on an
                    // otherwise default ErrorDetailsDC, so callers must check the message
                    // themselves.
                    objErrNfy.ErrMsg = "EmailId Or Phone Number Not Found!";
                }
                return objErrNfy;
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                // Callers of this operation receive the original exception type, not
                // PelroRioServiceException.
                throw exp;
            }
            finally
            {
                oDBHelper = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Yield is computed as ((100 - price) / price) * 100 * (basis days / days to maturity),
        /// rounded to 2 decimals. For example, price 98 with basis 365 and 182 days gives (2 / 98)
        /// * 100 = 2.0408, times 365 / 182 = 2.0055, which is 4.0929 and is returned as "4.09".
        /// </summary>
        public string get_ELN_ClientYield(string dblClientPrice, string cashCurrency, string EP_SettlmentDate, string EP_MaturityDate)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                double dblDaysCount = 0.0;
                string strBasis = string.Empty;
                string strCurrency = string.Empty;

                strBasis = "FX";
                strCurrency = cashCurrency;
                // The basis comes from GetYearBasisShortTermValues, called with "FX" in both basis
                // arguments and the cash currency, so different currencies can use different year
                // lengths.
                dblDaysCount = GetYearBasisShortTermValues(strBasis, strBasis, strCurrency);
                // The span is taken as an absolute value, so the two dates may be given in either
                // order. TotalDays is turned into text and read back with Int64.Parse, so the
                // dates must be a whole number of days apart; a span such as 182.5 fails that
                // parse with a FormatException.
                Int64 dblNoofDays = Math.Abs(Int64.Parse((DateTime.Parse(EP_SettlmentDate) - DateTime.Parse(EP_MaturityDate)).TotalDays.ToString()));
                // A price of zero or below skips the formula and returns the literal "0.0", which
                // also avoids dividing by the price. Text that does not parse as a number throws
                // before this check. Math.Round uses its default to-even rule at midpoints.
                if (Double.Parse(dblClientPrice) > 0)
                    return Math.Round(((100 - Double.Parse(dblClientPrice)) / Double.Parse(dblClientPrice)) * 100 * (dblDaysCount / dblNoofDays), 2).ToString();
                else
                    return "0.0";
            }
            catch (Exception exp)
            {
                // Rethrowing with "throw exp" resets the stack trace to this method. Unlike most
                // operations in this class, the exception is not wrapped in
                // PelroRioServiceException.
                oLogger.LogErrorMessage(exp.Message);
                throw exp;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public WorkflowOrderDetailsDC[] Get_WorkFlow_EQCOrder_Details(string strRFQID)
        {
            DB_ELNRFQ oDBHelper;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDBHelper = new DB_ELNRFQ();
                // The work-flow rows for the RFQ are converted straight into the contract array
                // without an intermediate variable to dispose.
                return oDBHelper.DB_Get_WorkFlow_EQCOrder_Details(strRFQID).ToList<WorkflowOrderDetailsDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                // As in Notify_OTP, the caught exception is rethrown unwrapped after logging.
                throw exp;
            }
            finally
            {
                oDBHelper = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Marks the trade as proceeding and then, depending on entity config, mode and user group,
        /// forwards the order to the FIX EQC channel. Any failure along the way, FIX errors
        /// included, reaches the caller as PelroRioServiceException.
        /// </summary>
        public bool Update_Trade_Proceed_Status(string ER_QuoteRequestId, string Mode, string sUser, long EntityID)
        {
            DB_ELNRFQ oDB = null;
            bool Success = false;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                DataTable Dt_The = new DataTable();
                // Every later step depends on this flag. When the status update returns false, no
                // FIX request is sent and false is returned.
                Success = oDB.DB_Update_Trade_Proceed_Status(ER_QuoteRequestId);

                if (Success)
                {
                    // The entity setting is upper-cased and compared with "YES". Any other value,
                    // an empty one included, takes the dealer-mode branch.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EQC_SendAvaloqRequestYN", EntityID, "").ToUpper() != "YES")
                    {
                        // The null check comes first so that ToUpper is never called on a null
                        // Mode. Any mode other than DEALER, compared case-insensitively, sends
                        // nothing.
                        if (Mode != null && Mode.ToUpper() == "DEALER")
                        {
                            try
                            {
                                // Even in dealer mode, the order goes to FIX only when the
                                // PerformEQCUsingFIXTOFIX setting is on for the entity; otherwise
                                // the method simply returns true.
                                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformEQCUsingFIXTOFIX", EntityID, ""))
                                {
                                    Services.FIXEQC.FIXEQC objFIXEQC = new Services.FIXEQC.FIXEQC();
                                    objFIXEQC.EQCOrderRequest(ER_QuoteRequestId);
                                }
                            }
                            catch (Exception exp)
                            {
                                // The RFQ ID and FIX message are added here, and the outer catch
                                // then wraps this exception again, so the final message carries
                                // both texts.
                                throw new Exception("Error occurred While calling EQC FIX Service from Order Request for RFQ ID : " + ER_QuoteRequestId + " Exception : " + exp.Message, exp);
                            }
                        }
                    }
                    else
                    {
                        // The skip list is trimmed and upper-cased as a whole, but its individual
                        // entries are not. With "GRP1,GRP2", a user in group grp2 matches, while
                        // with "GRP1, GRP2" the second entry keeps its leading space and never
                        // matches.
                        string strUserGroupsToSkipSuitability = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EQC_UserGroupsToSkipSuitability", EntityID, "").Trim().ToUpper();
                        // Mode is not checked on this branch; only the user's group, as returned
                        // by GetGroupID, decides whether the order goes to FIX.
                        string strUserGroupID = GetGroupID(sUser);
                        // A user with no group ID skips the FIX call, and the method still returns
                        // true.
                        if (!string.IsNullOrEmpty(strUserGroupID))
                        {
                            // IndexOf returns -1 when the group is absent, so any match in the
                            // list qualifies the user for the FIX request.
                            if (strUserGroupsToSkipSuitability.Split(',').ToList().IndexOf(strUserGroupID.ToUpper()) > -1)
                            {
                                try
                                {
                                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("PerformEQCUsingFIXTOFIX", EntityID, ""))
                                    {
                                        Services.FIXEQC.FIXEQC objFIXEQC = new Services.FIXEQC.FIXEQC();
                                        objFIXEQC.EQCOrderRequest(ER_QuoteRequestId);
                                    }
                                }
                                catch (Exception exp)
                                {
                                    throw new Exception("Error occurred While calling EQC FIX Service from Order Request for RFQ ID : " + ER_QuoteRequestId + " Exception : " + exp.Message, exp);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                // Both failures from the status update and the rewrapped FIX errors end up here.
                // Because this throws, the return below runs only after a path that completed
                // without an exception.
                throw new PelroRioServiceException(exp, "Error occurred at Update_Trade_Proceed_Status : " + exp.Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
            // When the update succeeded, this is true whether or not a FIX request was sent.
            return Success;
        }

        public SpecialSpreadAndExceptionTypeDC[] Get_SpecialSpreadAndExceptionType_For_DI(QECaptureDC deal)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DB_ELNRFQ oDB = new DB_ELNRFQ();
                DataTable dtTemp = new DataTable();

                // Unlike Get_SpecialSpreadAndExceptionType, the entity ID and user upfront are
                // read from the deal itself. A null deal therefore fails here with a
                // NullReferenceException, which the catch wraps.
                dtTemp = oDB.DB_Get_SpecialSpreadAndExceptionType_For_DI(deal, deal.EntityID, deal.UserUpfront);

                return dtTemp.ToList<SpecialSpreadAndExceptionTypeDC>().ToArray();
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage(exp.Message);
                throw new PelroRioServiceException(exp);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

    }
}
