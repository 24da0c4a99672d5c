/*
 * Declares the WCF service contract for FX order entry: each method tagged OperationContract is
 * exposed to clients and exchanges the order-entry data contracts along with shared common types.
 * The operations cover inserting, amending and cancelling orders, order and log queries, position
 * and ready-order views, proximity checks, upkeep of currency thresholds and zones, and status
 * updates. The interface holds no state, and its operation names and parameter names form the
 * contract that clients bind to.
 */
using System;
using System.ServiceModel;
using PelroRio.DataContracts.OrderEntry;
using PelroRio.DataContracts.Common;

namespace PelroRio.Services.OrderEntry
{
    [ServiceContract]
    public interface IFXOrderEntry
    {
        [OperationContract]
        bool UpdateCoverRates(string pair, string direction, string bidaskratetype, float rates);

        /// <summary>
        /// A single Mode applies to the whole array of orders in the call, and the result comes
        /// back as OrderUDT rows; ISRFQ is passed through as given.
        /// </summary>
        [OperationContract]
        OrderUDT[] InsertUpdateFXOrder(OrderUDT[] iReq, bool ISRFQ, OrderInsertionModes Mode);

        /// <summary>
        /// Pages through the orders of one customer ID by page number and rows per page.
        /// </summary>
        [OperationContract]
        OrderUDT[] GetOrderData(int Pageno, int RowsperPage, int CustID);

        /// <summary>
        /// The order date range is passed as strings, so the implementation, not the contract,
        /// decides their format.
        /// </summary>
        [OperationContract]
        OrderUDT[] GetOrderLogData(int custId, string ccypair, string Direction, string orderType, string OrderDateFrom, string OrderDateTo, int entityId);

        [OperationContract]
        OrderUDT[] GetChildren(string OrderID);

        [OperationContract]
        PushTokenResponse PushOrderToken(PushTokenRequest Token);

        [OperationContract]
        string GetCustomers_from_Login(string strLoginID);

        [OperationContract]
        OrderProximityResp CheckOrderProximity(OrderProximityReq Req);

        [OperationContract]
        OrderUDT[] GetOrderDetails(long OrderID);

        [OperationContract]
        OrderSystemResponse[] checkOrderSystemStatus(long EntityID);

        [OperationContract]
        OrderDealUpdateStatus[] UpdateOrderAndDealStatus(string OrderID, string DealNo, string OrderStatus, double OrderRemaining, string LoginID);

        [OperationContract]
        OrderPosition[] GetOrderPosition(string LoginID);

        [OperationContract]
        OrderPairs[] GetOrderPairForTrader(string LoginID, string UseTraderPairMappingInFXOrderWatch);

        /// <summary>
        /// Mode here is a free string and is not limited to the values of OrderInsertionModes.
        /// </summary>
        [OperationContract]
        bool SuspendCancelOrder(Int64 OrderID, string LoginID, string TraderName, string Mode);

        [OperationContract]
        OrderWatch_Ccy_ThresholdSetupContract[] GetCCYThresholdSetupData();

        [OperationContract]
        bool InsertCCYThresholdSetup(string CCYPair, double NearThreshold, double FarThreshold);

        [OperationContract]
        bool UpdateCCYThresholdSetup(Int64 CCYThresholdID, string CCYPair, double NearThreshold, double FarThreshold);

        [OperationContract]
        bool DeleteCCYThresholdSetup(Int64 CCYThresholdID);

        /// <summary>
        /// The duplicate check takes the thresholds as strings, while the insert and update
        /// operations above take them as doubles.
        /// </summary>
        [OperationContract]
        bool Is_Duplicate_OrderWatchThresholdSetup(string Ccy_Pair, string Near_Threshold, string Far_Threshold);

        [OperationContract]
        DcOrderAuditTrail[] GetOrderAuditTrailLog(string DealNo);

        [OperationContract]
        OrderDetailsDTO[] GetOrderDetailsForCancelAndRebook(string OrderId);

        [OperationContract]
        bool CancelFXOrders(string OrderId, string CancellationReason, string LoginId);

        [OperationContract]
        OrderZoneDef[] GetZonesForPair(string PairCode);

        [OperationContract]
        PelroRioCommonResponse DeleteZones(OrderZoneDef[] ZonesToDelete);

        /// <summary>
        /// Modified zones and added zones arrive as separate arrays in one call, and the result is
        /// a shared common response.
        /// </summary>
        [OperationContract]
        PelroRioCommonResponse SaveZones(OrderZoneDef[] ModifiedZones, OrderZoneDef[] AddedZones);

        [OperationContract]
        ReadyOrderDTO[] GetReadyOrdersData();

        [OperationContract]
        OrderCancelDTO[] GetCancellationReason();

        [OperationContract]
        OrderUDT[] GetOrderDetailseForPairAndTarget(string CurrencyPair, double TargetRate, string Direction, string Ready_YN, string OrderType);
    }
}
