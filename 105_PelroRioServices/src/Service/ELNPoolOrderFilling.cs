/*
 * Exposes order-pool operations for several product families as service methods, each delegating
 * to a single DB_ELNPoolOrderFilling call and reshaping its output for the caller. Results come
 * back in three shapes. Values filled through ref parameters are gathered into a data-contract
 * object (lock, status, limits). Tabular results are mapped into typed arrays through the ToList
 * extension. Scalars (counts, totals, success flags, new pool ids) are returned directly. Insert,
 * update and open/close operations first turn the caller's SendDataToEmailDC array into a
 * DataTable, so the database layer receives email data as a table alongside the XML note or pool
 * action.
 */
using PelroRio.Services.DataContract;
using PelroRio.Services.DBProvider;
using PelroRio.Services.ServiceContract;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data;
using System.ServiceModel;

namespace PelroRio.Services.Service
{
    /// <summary>
    /// WCF service for order pools; each operation builds its own DB_ELNPoolOrderFilling and wraps
    /// any exception in PelroRioServiceException, so callers see a single fault type whatever the
    /// database layer throws.
    /// </summary>
    public class ELNPoolOrderFilling : IELNPoolOrderFilling
    {
        /// <summary>
        /// Every operation assigns a new instance here just before its database call, so no method
        /// relies on an instance created by an earlier call.
        /// </summary>
        DB_ELNPoolOrderFilling objDB;

        /// <summary>
        /// Returns the lock outcome for the object identified by type, code and id, together with
        /// who currently holds the lock, both as reported back by the database layer.
        /// </summary>
        public LockMaintenanceDC SetLockMaintenance(string sObjectType, string sObjectCode, string sObjectID, string sLockedBy, string sLockedIP, string sLockOperation)
        {
            try
            {
                // Both start as null and reach the caller unchanged if the database call does not
                // assign them.
                string sLockStatus = null;
                string sCurrentLockBy = null;

                objDB = new DB_ELNPoolOrderFilling();
                // The last two ref arguments are outputs; their order (status, then current
                // holder) must match the mapping into LockMaintenanceDC below.
                objDB.DB_SetLockMaintenance(sObjectType, sObjectCode, sObjectID, sLockedBy, sLockedIP, sLockOperation, ref sLockStatus, ref sCurrentLockBy);

                return new LockMaintenanceDC() { LockStatus = sLockStatus, CurrentLockBy = sCurrentLockBy };
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Filter values, including the from/to dates and the date mode, are passed through as
        /// strings without any parsing here; how they are interpreted is left to the database
        /// layer.
        /// </summary>
        public PoolDetailsDC[] Get_All_Pool(string strEopType, string strCreatedBy, string strFilterMode, string strFromDate, string strToDate, string strDateMode)
        {
            try
            {
                DataTable dt = new DataTable();
                objDB = new DB_ELNPoolOrderFilling();
                // The raw result is mapped into PoolDetailsDC objects by the ToList extension and
                // then copied to an array, because the contract returns an array.
                return objDB.DB_Get_All_Pool(strEopType, strCreatedBy, strFilterMode, strFromDate, strToDate, strDateMode).ToList<PoolDetailsDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Reports the pool status, hedge status, manual hedge status and expiry of one pool, as
        /// four strings filled in by the database call.
        /// </summary>
        public OrderPoolStatusDC Check_OrderPool_Status(string orderPoolID)
        {
            try
            {
                string sPoolStatus = null;
                string hedgeStatus = null;
                string manualHedgeStatus = null;
                // The expiry is kept as a string and is not parsed into a DateTime, so its format
                // is whatever the database layer returns.
                String sPoolExpiryDateTime = null;
                DataTable dt = new DataTable();
                objDB = new DB_ELNPoolOrderFilling();
                // The ref order here is pool status, manual hedge status, hedge status, expiry,
                // which differs from the declaration order above; the object initializer below
                // assigns each field by name, so swapping arguments here would silently swap the
                // two hedge fields.
                objDB.DB_Check_OrderPool_Status(orderPoolID, ref sPoolStatus, ref manualHedgeStatus, ref hedgeStatus, ref sPoolExpiryDateTime);
                return new OrderPoolStatusDC() { poolStatus = sPoolStatus, hedgeStatus = hedgeStatus, manualHedgeStatus = manualHedgeStatus, PoolExpiryDateTime = sPoolExpiryDateTime };
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the length bounds, increment, pool size, order count and total order amount of
        /// one pool in a single contract object.
        /// </summary>
        public OrderPoolLimitsDC Get_OrderPool_Limits(string orderPoolID)
        {
            // Declared and zeroed outside the try block; any value the database call does not
            // assign is returned as 0.
            double minLength = 0, maxLength = 0, incrementAmt = 0, orderPoolSize = 0;
            int orderCount = 0;
            double totalOrderAmount = 0;
            try
            {
                objDB = new DB_ELNPoolOrderFilling();
                // Six ref outputs are filled positionally; the initializer below copies each one
                // to the field with the same name.
                objDB.DB_get_OrderPool_Limits(orderPoolID, ref minLength, ref maxLength, ref incrementAmt, ref orderPoolSize, ref orderCount, ref totalOrderAmount);
                return new OrderPoolLimitsDC() { minLength = minLength, maxLength = maxLength, incrementAmt = incrementAmt, orderPoolSize = orderPoolSize, orderCount = orderCount, totalOrderAmount = totalOrderAmount };
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the RFQ detail rows for the given RFQ id, mapped into ACCDCCPoolRFQDetailsDC
        /// objects.
        /// </summary>
        public ACCDCCPoolRFQDetailsDC[] Get_ACCDCC_Pool_RFQ_Details(string RFQ_ID)
        {
            try
            {
                DataTable dt = new DataTable();
                objDB = new DB_ELNPoolOrderFilling();
                return objDB.DB_Get_ACCDCC_Pool_RFQ_Details(RFQ_ID).ToList<ACCDCCPoolRFQDetailsDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Passes three share execution prices as strings, plus the pool id and the user doing the
        /// hedge, and returns the database layer's boolean result unchanged.
        /// </summary>
        public bool ManualHedge_ELN_Order_Pool(string strShare1ExecPrc, string strShare2ExecPrc, string strShare3ExecPrc, string PoolID, string sHedgeBy)
        {
            try
            {
                DataTable dt = new DataTable();
                objDB = new DB_ELNPoolOrderFilling();
                return objDB.DB_ManualHedge_ELN_Order_Pool(strShare1ExecPrc, strShare2ExecPrc, strShare3ExecPrc, PoolID, sHedgeBy);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns the filled-order rows of one pool, mapped into PoolOrderFilledDetailsDC objects.
        /// </summary>
        public PoolOrderFilledDetailsDC[] Get_Pool_OrderFilledDetails(string PoolId)
        {
            try
            {
                DataTable dt = new DataTable();
                objDB = new DB_ELNPoolOrderFilling();
                return objDB.DB_Get_Pool_OrderFilledDetails(PoolId).ToList<PoolOrderFilledDetailsDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Creates an ACCDEC pool from an XML note and the email data, and returns the id the
        /// database layer assigns to the new pool.
        /// </summary>
        public string Insert_ACCDEC_Order_Pool(string strXMLNote_RFQ, SendDataToEmailDC[] objSendDataToEmail)
        {
            try
            {
                DataTable dtSendDataToEmail = new DataTable();
                // The email contract array is converted into a DataTable with the ToDataTable
                // extension before the database call, which takes a table rather than the array.
                dtSendDataToEmail = objSendDataToEmail.ToDataTable<SendDataToEmailDC>();

                // Stays null, and is returned as null, unless the database call writes the new
                // pool id back through the ref parameter.
                string retPoolId = null;
                objDB = new DB_ELNPoolOrderFilling();
                objDB.DB_Insert_ACCDEC_Order_Pool(strXMLNote_RFQ,ref retPoolId, dtSendDataToEmail);
                return retPoolId;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Lists ACCDEC pool data filtered by type, creator and a from/to date range, all passed as
        /// strings.
        /// </summary>
        public OrderPoolDataDC[] Get_OrderPoolData_ACCDEC(string strEOPType, string strCreatedBy, string strFromDate, string strToDate)
        {
            try
            {
                DataTable dt = new DataTable();
                objDB = new DB_ELNPoolOrderFilling();
                return objDB.DB_Get_OrderPoolData_ACCDEC(strEOPType, strCreatedBy, strFromDate, strToDate).ToList<OrderPoolDataDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Opens or closes a pool according to strPoolAction, which is passed through unvalidated,
        /// and hands the email data to the database layer as a table.
        /// </summary>
        public bool Update_Order_Pool_OpenClose(string strPoolAction, string strPoolID, string sLoginId, SendDataToEmailDC[] objSendDataToEmail)
        {
            try
            {
                DataTable dtSendDataToEmail = new DataTable();
                dtSendDataToEmail = objSendDataToEmail.ToDataTable<SendDataToEmailDC>();

                objDB = new DB_ELNPoolOrderFilling();
                return objDB.DB_Update_Order_Pool_OpenClose(strPoolAction, strPoolID, sLoginId, dtSendDataToEmail);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the order count of one pool as an int, straight from the database layer.
        /// </summary>
        public int Get_OrderCount(string orderPoolID)
        {
            try
            {
                objDB = new DB_ELNPoolOrderFilling();
                return objDB.DB_get_OrderCount(orderPoolID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Updates an existing ACCDEC pool from a new XML note, identified by PoolID, and reports
        /// success as a boolean.
        /// </summary>
        public bool Update_ACCDEC_Pool(string strXMLNote_RFQ, string PoolID, SendDataToEmailDC[] objSendDataToEmail)
        {
            try
            {
                objDB = new DB_ELNPoolOrderFilling();
                DataTable dtSendDataToEmail = new DataTable();
                dtSendDataToEmail = objSendDataToEmail.ToDataTable<SendDataToEmailDC>();

                objDB = new DB_ELNPoolOrderFilling();
                return objDB.DB_Update_ACCDEC_Pool(strXMLNote_RFQ, PoolID, dtSendDataToEmail);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Reads the ELN order log for a scheme, a trade-date range, a user, an RM name and a mode,
        /// and maps the rows into ELNOrderLogDC objects.
        /// </summary>
        public ELNOrderLogDC[] Fill_ELNORDER_LOG_Redirected(string scheme_name, string From_TradeDate, string To_TradeDate, string username, string RMName, string strMode)
        {
            try
            {
                DataTable dt = new DataTable();
                objDB = new DB_ELNPoolOrderFilling();
                return objDB.DB_Fill_ELNORDER_LOG_Redirected(scheme_name, From_TradeDate, To_TradeDate, username, RMName, strMode).ToList<ELNOrderLogDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Unlike most operations here, the pool order is identified by an int, and the user id is
        /// passed along with it.
        /// </summary>
        public bool DeactivatePoolOrder(int iPoolOrderId, string sUserId)
        {
            try
            {
                objDB = new DB_ELNPoolOrderFilling();
                return objDB.DB_DeactivatePoolOrder(iPoolOrderId, sUserId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the pool's order total as a double, straight from the database layer.
        /// </summary>
        public double Get_OrderTotal(string orderPoolID)
        {
            try
            {
                objDB = new DB_ELNPoolOrderFilling();
                return objDB.DB_get_OrderTotal(orderPoolID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the ELN RFQ detail rows for the given RFQ id, mapped into ELNPoolRFQDetailsDC
        /// objects.
        /// </summary>
        public ELNPoolRFQDetailsDC[] Get_ELN_Pool_RFQ_Details(string RFQ_ID)
        {
            try
            {
                DataTable dt = new DataTable();
                objDB = new DB_ELNPoolOrderFilling();
                return objDB.DB_Get_ELN_Pool_RFQ_Details(RFQ_ID).ToList<ELNPoolRFQDetailsDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the DRAFCN RFQ detail rows for the given RFQ id, mapped into
        /// DRAFCN_PoolRFQDetailsDC objects.
        /// </summary>
        public DRAFCN_PoolRFQDetailsDC[] Get_DRAFCN_Pool_RFQ_Details(string RFQ_ID)
        {
            try
            {
                DataTable dt = new DataTable();
                objDB = new DB_ELNPoolOrderFilling();
                return objDB.DB_Get_DRAFCN_Pool_RFQ_Details(RFQ_ID).ToList<DRAFCN_PoolRFQDetailsDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Takes the same filters as Get_All_Pool except the date mode, and maps the rows into
        /// ELNPoolDC objects.
        /// </summary>
        public ELNPoolDC[] Get_ELN_Pool(string strEopType, string strCreatedBy, string strFilterMode, string strFromDate, string strToDate)
        {
            try
            {
                DataTable dt = new DataTable();
                objDB = new DB_ELNPoolOrderFilling();
                return objDB.DB_Get_ELN_Pool(strEopType, strCreatedBy, strFilterMode, strFromDate, strToDate).ToList<ELNPoolDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        
        /// <summary>
        /// Creates an ELN pool the same way Insert_ACCDEC_Order_Pool does: email data goes in as a
        /// table, and the new pool id comes back through a ref parameter.
        /// </summary>
        public string Insert_ELN_Order_Pool(string strXMLNote_RFQ, SendDataToEmailDC[] objSendDataToEmail)
        {
            try
            {
                string retPoolId = null;
                DataTable dtSendDataToEmail = new DataTable();
                dtSendDataToEmail = objSendDataToEmail.ToDataTable<SendDataToEmailDC>();
                objDB = new DB_ELNPoolOrderFilling();
                objDB.DB_Insert_ELN_Order_Pool(strXMLNote_RFQ,ref retPoolId, dtSendDataToEmail);
                return retPoolId;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Updates an ELN pool from a new XML note and email table, and reports success as a
        /// boolean.
        /// </summary>
        public bool Update_ELN_Order_Pool(string strXMLNote_RFQ, string PoolID, SendDataToEmailDC[] objSendDataToEmail)
        {
            try
            {
                DataTable dtSendDataToEmail = new DataTable();
                dtSendDataToEmail = objSendDataToEmail.ToDataTable<SendDataToEmailDC>();
                objDB = new DB_ELNPoolOrderFilling();
                return objDB.DB_Update_ELN_Order_Pool(strXMLNote_RFQ, PoolID, dtSendDataToEmail);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Creates a DRAFCN pool; the returned id is null unless the database call assigns one.
        /// </summary>
        public string Insert_DRAFCN_Order_Pool(string strXMLNote_RFQ, SendDataToEmailDC[] objSendDataToEmail)
        {
            try
            {
                string retPoolId = null;
                DataTable dtSendDataToEmail = new DataTable();
                dtSendDataToEmail = objSendDataToEmail.ToDataTable<SendDataToEmailDC>();
                objDB = new DB_ELNPoolOrderFilling();
                objDB.DB_Insert_DRAFCN_Order_Pool(strXMLNote_RFQ, ref retPoolId, dtSendDataToEmail);
                return retPoolId;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Updates a DRAFCN pool; here the database object is created before the email table is
        /// built, but the order has no effect because the call below uses both.
        /// </summary>
        public bool Update_DRAFCN_Pool(string strXMLNote_RFQ, string PoolID, SendDataToEmailDC[] objSendDataToEmail)
        {
            try
            {
                objDB = new DB_ELNPoolOrderFilling();
                DataTable dtSendDataToEmail = new DataTable();
                dtSendDataToEmail = objSendDataToEmail.ToDataTable<SendDataToEmailDC>();
                return objDB.DB_Update_DRAFCN_Pool(strXMLNote_RFQ, PoolID, dtSendDataToEmail);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Lists DRAFCN pool data for a type, creator and from/to date range, mapped into
        /// OrderPool_DRAFCNDC objects.
        /// </summary>
        public OrderPool_DRAFCNDC[] Get_OrderPoolData_DRAFCN(string strEopType, string strCreatedBy, string strFromDate, string strToDate)
        {
            try
            {
                DataTable dt = new DataTable();
                objDB = new DB_ELNPoolOrderFilling();
                return objDB.DB_Get_OrderPoolData_DRAFCN(strEopType, strCreatedBy, strFromDate, strToDate).ToList<OrderPool_DRAFCNDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
