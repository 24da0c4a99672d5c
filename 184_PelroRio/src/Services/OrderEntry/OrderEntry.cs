/*
 * Turns service requests into helper calls and helper DataTables back into contract arrays.
 * Results go through the ToList<T> extension, and inserts go the other way through ToDataTable
 * after columns the helper is not sent are dropped. Several list operations return null instead of
 * an empty array when no rows come back, so clients must check for null. The three helper objects
 * are created once per service instance and reused by every call on it.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Com;
using PelroRio.DataContracts.Enums.Com;
using PelroRio.DataContracts.OrderEntry;
using PelroRio.DataContracts.Common;
using PelroRio.Services.OrderEntry.DB_Helper;

namespace PelroRio.Services.OrderEntry
{
    /// <summary>
    /// Service implementation of IFXOrderEntry. Each operation delegates to a DB_Helper object, and
    /// most rethrow any failure wrapped in PelroRioServiceException, so callers get one fault type.
    /// </summary>
    public class OrderEntry : IFXOrderEntry
    {
        /// <summary>
        /// Order-entry helper, used by the order, cancellation, zone and system-status operations.
        /// </summary>
        private DB_Helper.OrderEntry oDBOrderEntry;
        /// <summary>
        /// Order-watch helper, used by the status update, position, trader pair and
        /// currency-threshold operations.
        /// </summary>
        private DB_Helper.OrderWatch oDBOrderWatch;
        /// <summary>
        /// Audit-trail helper. It nulls its own database accessor after each query, so reusing this
        /// instance across calls is fine.
        /// </summary>
        private DB_Helper.DB_OrderAuditTrail oDBOrderAuditTrail;

        public OrderEntry()
        {
            this.oDBOrderEntry = new DB_Helper.OrderEntry();
            this.oDBOrderWatch = new DB_Helper.OrderWatch();
            this.oDBOrderAuditTrail = new DB_Helper.DB_OrderAuditTrail();
        }

        bool IFXOrderEntry.UpdateCoverRates(string pair, string direction, string bidaskratetype, float rates)
        {
            try
            {
                // The helper's boolean result is returned unchanged.
                return oDBOrderEntry.DB_UpdateCoverRates(pair, direction, bidaskratetype, rates);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        OrderUDT[] IFXOrderEntry.InsertUpdateFXOrder(OrderUDT[] iReq, bool ISRFQ, OrderInsertionModes Mode)
        {
            try
            {
                // ToDataTable builds one column per OrderUDT member.
                // DataColumnCollection.Remove(string) throws ArgumentException for a name that is
                // not present, so every name below must exist on OrderUDT. Otherwise the call
                // fails and the caller gets a PelroRioServiceException.
                var temp = iReq.ToDataTable<OrderUDT>();
                temp.Columns.Remove("Expand");
                temp.Columns.Remove("BCFX_Order_ID");
                temp.Columns.Remove("Bank");
                temp.Columns.Remove("CustomerName");
                temp.Columns.Remove("Order_Pair");
                temp.Columns.Remove("Target_Spot");
                temp.Columns.Remove("Limit_Earmark_Amt");
                temp.Columns.Remove("Limit_Before_Order");
                temp.Columns.Remove("Limit_After_Order");
                temp.Columns.Remove("Trade_ID");
                temp.Columns.Remove("FXType");
                temp.Columns.Remove("FillAmount");
                temp.Columns.Remove("ORFQ_ID");
                temp.Columns.Remove("RowCount");

                // ISRFQ selects the path. False goes to DB_InsertUpdateFXOrder with Mode. True
                // goes to DB_InsertOrderRFQ, and Mode is not used. Either way, the returned rows
                // are mapped back to OrderUDT.
                if (!ISRFQ)
                {
                    return oDBOrderEntry.DB_InsertUpdateFXOrder(temp, Mode).ToList<OrderUDT>().ToArray();
                }
                else
                {
                    return oDBOrderEntry.DB_InsertOrderRFQ(temp).ToList<OrderUDT>().ToArray();
                }


            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        OrderUDT[] IFXOrderEntry.GetOrderData(int Pageno, int RowsperPage, int CustID)
        {
            try
            {
                // Paging values and customer ID are passed through unchanged. Any paging logic
                // lives in the helper.
                return oDBOrderEntry.DB_GetOrderData(Pageno, RowsperPage, CustID).ToList<OrderUDT>().ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public OrderUDT[] GetOrderDetailseForPairAndTarget(string CurrencyPair, double TargetRate, string Direction, string Ready_YN, string OrderType)
        {
            try
            {
                // All five filters are passed through as given, with no validation here.
                return oDBOrderEntry.DB_GetOrderDetailseForPairAndTarget(CurrencyPair, TargetRate, Direction, Ready_YN, OrderType).ToList<OrderUDT>().ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Unlike the other operations, this one faults with only the innermost exception's message
        /// rather than a PelroRioServiceException.
        /// </summary>
        OrderUDT[] IFXOrderEntry.GetOrderLogData(Int32 custId, string ccypair, string Direction, string orderType, string OrderDateFrom, string OrderDateTo, int entityId)
        {
            try
            {
                // This is the only operation here whose failures skip PelroRioServiceException.
                // The original exception type and stack trace do not reach the client.
                return oDBOrderEntry.DB_GetOrderLogData(custId, ccypair, Direction, orderType, OrderDateFrom, OrderDateTo, entityId).ToList<OrderUDT>().ToArray();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
        }

        OrderUDT[] IFXOrderEntry.GetOrderDetails(long OrderID)
        {
            try
            {
                // Returns an array even when only one order is expected. An unknown ID gives
                // whatever rows the helper returns, possibly none.
                return oDBOrderEntry.DB_GetOrderDetails(OrderID).ToList<OrderUDT>().ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        OrderUDT[] IFXOrderEntry.GetChildren(string orderID)
        {
            try
            {
                // Child orders are looked up by the parent ID as a string, unlike GetOrderDetails,
                // which takes a long.
                return oDBOrderEntry.DB_GetChildren(orderID).ToList<OrderUDT>().ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        PushTokenResponse IFXOrderEntry.PushOrderToken(PushTokenRequest Token)
        {
            try
            {
                // The response combines two sources. QueueName comes from the database, and
                // OrderNO echoes the request. A null Token throws NullReferenceException when
                // Token.Order_No is read, which is then wrapped like any other failure.
                PushTokenResponse Resp = new PushTokenResponse();
                // The helper receives the order number as text, together with the login, button
                // name and remark, and returns the queue name the order moved to.
                Resp.QueueName = oDBOrderEntry.DB_PushNextQueue(Token.Order_No.ToString(), Token.LoginID, Token.ButtonName, Token.Remark);
                Resp.OrderNO = Convert.ToInt64(Token.Order_No);

                return Resp;

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        string IFXOrderEntry.GetCustomers_from_Login(string strLoginID)
        {
            try
            {
                // Whatever the helper returns is handed back as its ToString() text.
                return oDBOrderEntry.DB_GetCustomers_from_Login(strLoginID).ToString();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        #region *** OrderWatch Starts ***

        OrderDealUpdateStatus[] IFXOrderEntry.UpdateOrderAndDealStatus(string OrderID, string DealNo, string OrderStatus, double OrderRemaining, string LoginID)
        {
            try
            {
                // The order ID, deal number, status, remaining amount and login are forwarded as
                // given. The helper's rows become OrderDealUpdateStatus contracts.
                return oDBOrderWatch.DB_UpdateOrderAndDealStatus(OrderID, DealNo, OrderStatus, OrderRemaining, LoginID).ToList<OrderDealUpdateStatus>().ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        OrderPosition[] IFXOrderEntry.GetOrderPosition(string LoginID)
        {
            try
            {
                return oDBOrderWatch.DB_GetOrderPosition(LoginID).ToList<OrderPosition>().ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        OrderPairs[] IFXOrderEntry.GetOrderPairForTrader(string LoginID, string UseTraderPairMappingInFXOrderWatch)
        {
            try
            {
                // The mapping switch arrives as a string and is forwarded unchanged. The helper
                // decides how to interpret it.
                return oDBOrderWatch.DB_GetOrderPairForTrader(LoginID, UseTraderPairMappingInFXOrderWatch).ToList<OrderPairs>().ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        #endregion *** OrderWatch Ends ***
        bool IFXOrderEntry.SuspendCancelOrder(long OrderID, string LoginID, string TraderName, string Mode)
        {
            try
            {
                // Mode is forwarded to DB_Suspend_CancelOrder, which decides whether the order is
                // suspended or cancelled.
                return oDBOrderEntry.DB_Suspend_CancelOrder(OrderID, LoginID, TraderName, Mode);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        OrderProximityResp IFXOrderEntry.CheckOrderProximity(OrderProximityReq Req)
        {
            try
            {
                // The request contract is passed whole, and the helper builds the response
                // contract itself.
                return oDBOrderEntry.DB_Check_Order_Proximity(Req);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        OrderSystemResponse[] IFXOrderEntry.checkOrderSystemStatus(long EntityID)
        {
            try
            {
                // Rows for the given entity become OrderSystemResponse contracts.
                var Response = oDBOrderEntry.DB_CheckSystemStatus(EntityID).ToList<OrderSystemResponse>().ToArray();

                if (Response != null)
                    return Response;
                else
                    return null;
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        OrderWatch_Ccy_ThresholdSetupContract[] IFXOrderEntry.GetCCYThresholdSetupData()
        {
            try
            {
                // The helper is called once for this row-count check and a second time to fetch
                // the rows that are converted and returned.
                if (oDBOrderWatch.DB_GetCCYThresholdSetupData().Rows.Count > 0)
                {
                    return oDBOrderWatch.DB_GetCCYThresholdSetupData().ToList<OrderWatch_Ccy_ThresholdSetupContract>().ToArray();
                }
                else
                {
                    // No rows yields null, not an empty array.
                    return null;
                }
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        bool IFXOrderEntry.InsertCCYThresholdSetup(string CCYPair, double NearThreshold, double FarThreshold)
        {
            try
            {
                // The thresholds are stored as given; nothing here checks that near and far are
                // consistent.
                return oDBOrderWatch.DB_InsertCCYThresholdSetup(CCYPair, NearThreshold, FarThreshold);

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        bool IFXOrderEntry.UpdateCCYThresholdSetup(long CCYThresholdID, string CCYPair, double NearThreshold, double FarThreshold)
        {
            try
            {
                // The record to change is identified by CCYThresholdID. The pair and both
                // thresholds are the new values.
                return oDBOrderWatch.DB_UpdateCCYThresholdSetup(CCYThresholdID, CCYPair, NearThreshold, FarThreshold);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        bool IFXOrderEntry.DeleteCCYThresholdSetup(long CCYThresholdID)
        {
            try
            {
                // Deletes by ID only and returns the helper's boolean.
                return oDBOrderWatch.DB_DeleteCCYThresholdSetup(CCYThresholdID);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        bool IFXOrderEntry.Is_Duplicate_OrderWatchThresholdSetup(string Ccy_Pair, string Near_Threshold, string Far_Threshold)
        {
            try
            {
                // The thresholds arrive as strings, unlike insert and update, which take doubles.
                return oDBOrderWatch.Is_Duplicate(Ccy_Pair, Far_Threshold, Near_Threshold);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        DcOrderAuditTrail[] IFXOrderEntry.GetOrderAuditTrailLog(string DealNo)
        {
            try
            {
                DataTable data = null;
                // A failure in the helper arrives as a FaultException carrying only a message. The
                // catch below wraps it again in PelroRioServiceException.
                data = oDBOrderAuditTrail.Db_GetOrderAuditTrail(DealNo);
                if (data.Rows.Count > 0)
                {
                    return data.ToList<DcOrderAuditTrail>().ToArray();
                }
                else
                {
                    // No audit rows yields null, not an empty array.
                    return null;
                }

            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }

        }

        /// <summary>
        /// An empty result is treated as an error. The exception raised here is caught just below
        /// and reaches the caller wrapped in PelroRioServiceException.
        /// </summary>
        public OrderDetailsDTO[] GetOrderDetailsForCancelAndRebook(string OrderId)
        {
            try
            {
                DataTable data = oDBOrderEntry.DB_GetOrderDetailsForCancelAndRebook(OrderId);
                // Covers both a null table and a table with zero rows.
                if (data != null && data.Rows.Count > 0)
                {
                    return data.ToList<OrderDetailsDTO>().ToArray();
                }
                // For OrderId "123" the message reads "Order details not found for Order Id :
                // 123."
                throw new Exception("Order details not found for Order Id : " + OrderId + ".");
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public bool CancelFXOrders(string OrderId, string CancellationReason, string LoginId)
        {
            try
            {
                // Cancellation reason and login are forwarded with the order ID, and the helper's
                // boolean is returned.
                return oDBOrderEntry.DB_CancelFXOrders(OrderId, CancellationReason, LoginId);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public OrderZoneDef[] GetZonesForPair(string PairCode)
        {
            try
            {
                // Zone definitions for one currency pair are mapped to OrderZoneDef.
                return oDBOrderEntry.DB_GetZonesForPair(PairCode).ToList<OrderZoneDef>().ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public PelroRioCommonResponse DeleteZones(OrderZoneDef[] ZonesToDelete)
        {
            try
            {
                // Sums the counts returned by the helper, one call per zone.
                int DeletedZoneCount = 0;
                for (int i = 0; i < ZonesToDelete.Length; i++)
                {
                    // Each zone is deleted in its own helper call with its ID, name, limit and
                    // pair. If a later call throws, earlier deletions are not undone here, and the
                    // caller gets an exception instead of a count.
                    DeletedZoneCount += oDBOrderEntry.DB_DeleteZone(ZonesToDelete[i].ZoneID, ZonesToDelete[i].ZoneName, ZonesToDelete[i].ZoneLimit, ZonesToDelete[i].PairCode);
                }
                // Status is Success even when fewer zones were deleted than requested. For
                // example, 3 zones with helper returns 1, 0 and 1 give "2 of 3 zones deleted
                // successfully!", and an empty array gives "0 of 0".
                return new PelroRioCommonResponse() { Status = PelroRioProcessStatus.Success , ResponseMessage = string.Format("{0} of {1} zones deleted successfully!",DeletedZoneCount,ZonesToDelete.Length)};
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public PelroRioCommonResponse SaveZones(OrderZoneDef[] ModifiedZones, OrderZoneDef[] AddedZones)
        {
            try
            {
                // Both arrays go to one helper call, which applies modifications and additions and
                // builds the response itself.
                return oDBOrderEntry.DB_UpdateZones(ModifiedZones, AddedZones);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public ReadyOrderDTO[] GetReadyOrdersData()
        {
            try
            {
                // Takes no arguments. The rows the helper returns are mapped to ReadyOrderDTO.
                return oDBOrderEntry.DB_GetReadyOrdersData().ToList<ReadyOrderDTO>().ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public OrderCancelDTO[] GetCancellationReason()
        {
            try
            {
                // The cancellation reasons the helper returns are mapped to OrderCancelDTO.
                return oDBOrderEntry.DBGetCancellationReason().ToList<OrderCancelDTO>().ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
    }
}
