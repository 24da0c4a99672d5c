/*
 * Wraps the calls this service makes to its databases. Every method gets a fresh accessor for one
 * named database from PELRORIO_DB_FACTORY. It then runs either a stored procedure, named in a
 * readonly field and given parameters built by StoredProcedureParameters, or SQL text built by
 * SqlQueries. Reads return a DataTable or a scalar. The order-booking and queue-push procedures
 * instead return a value read from a fixed slot of their parameter array after execution. Some
 * methods write an error entry through the shared LogMessages before rethrowing; others rethrow
 * without logging.
 */
namespace PelroRio.Services.UCP_RFQ
{
    using System;
    using System.Data;
    using PelroRio.SVCLib.Core.DB;

    /// <summary>
    /// Helper class to manages pool data processing.
    /// </summary>
    internal class Database
    {
        /// <summary>
        /// Passed to every StoredProcedureParameters and SqlQueries instance created here, and used
        /// for the error entries written before rethrowing.
        /// </summary>
        private LogMessages OLogMessages;
        /// <summary>
        /// Each procedure name is used by exactly one method below. The insert procedure belongs to
        /// DB_BookNewOrder, and the wrapper to DB_PushNextQueue.
        /// </summary>
        private readonly string SP_Name_GenerateRFQ = "USP_UCP_GenerateRFQ";
        private readonly string SP_Name_GetBuyerIssuerMapping = "USP_UCP_GetBuyerIssuerMapping";
        private readonly string SP_Name_GetProductDetails = "USP_UCP_GetProductDetails";
        private readonly string SP_Name_GetBookingCenterDetails = "USP_UCP_GetBookingCenterDetails";
        private readonly string SP_Name_GetCustomerMappedRMDetails = "USP_UCP_GetCustomerMappedRMDetails";
        private readonly string SP_Name_InsertNoteDealsNoteOrders = "UCP_InsertNoteDealsNoteOrders";
        private readonly string SP_Name_PUSH_NEXT_Wrapper = "USP_PUSH_NEXT_Wrapper";
        private readonly string SP_Name_USP_Update_OrderTypeDetails = "USP_Update_OrderTypeDetails";

        public Database(LogMessages PLogMessages)
        {
            this.OLogMessages = PLogMessages;
        }

        /// <summary>
        /// DB call to get Buyer Issuer mapping.
        /// </summary>
        internal DataTable DB_GetBuyerIssuerMapping(int EntityId, string HomeEntityName, string LoginId, string ProductCode)
        {
            StoredProcedureParameters OStoredProcParams = new StoredProcedureParameters(this.OLogMessages);
            try
            {
                OStoredProcParams = new StoredProcedureParameters(this.OLogMessages);
                // Runs the buyer-issuer mapping procedure on the common database, filtered by
                // entity, home entity name, login and product code. On failure it writes an error
                // entry naming the procedure and rethrows.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTableFromStProc(this.SP_Name_GetBuyerIssuerMapping, OStoredProcParams.InitializeSpParam_GetBuyerIssuerMapping(EntityId, HomeEntityName, LoginId, ProductCode));
            }
            catch (Exception ex)
            {
                this.OLogMessages.ErrorLog("Error While getting BuyerIssuerMapping - " + this.SP_Name_GetBuyerIssuerMapping + ">.", null);
                throw ex;
            }
            finally
            {
                OStoredProcParams = null;
            }
        }

        /// <summary>
        /// Builds the procedure parameters from the whole request object. The error entry quotes
        /// Param5, which the data contract exposes as Note_Master_Id, and then the exception is
        /// rethrown.
        /// </summary>
        internal DataTable GenerateRFQ(UcpRfqRequestParam OUcpRfqRequestParam)
        {
            StoredProcedureParameters OStoredProcParams = null;
            try
            {
                this.OLogMessages.DebugLog(" In GenerateRFQ() function");
                OStoredProcParams = new StoredProcedureParameters(this.OLogMessages);

                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTableFromStProc(this.SP_Name_GenerateRFQ, OStoredProcParams.InitializeSpParam_GenerateRFQ(OUcpRfqRequestParam));
            }
            catch (Exception ex)
            {
                this.OLogMessages.ErrorLog("Error While Generating RFQ's to Pricing For < Note Master id - Stored Procedure >: <" + OUcpRfqRequestParam.Param5 + " - " + this.SP_Name_GenerateRFQ + ">.", null);
                throw ex;
            }
            finally
            {
                OStoredProcParams = null;
            }
        }


        /// <summary>
        /// DB call to get Product details
        /// </summary>
        internal DataTable DB_GetProductDetails(int EntityId, string HomeEntityName, string LoginId, int NoteMasterId)
        {
            StoredProcedureParameters OStoredProcParams = new StoredProcedureParameters(this.OLogMessages);
            try
            {
                OStoredProcParams = new StoredProcedureParameters(this.OLogMessages);
                // PlaceOrder reads the Issuer and Nominal_Amount columns from the first row of
                // this result to build the counterparty leg.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTableFromStProc(this.SP_Name_GetProductDetails, OStoredProcParams.InitializeSpParam_GetProductDetails(EntityId, HomeEntityName, LoginId, NoteMasterId));
            }
            catch (Exception ex)
            {
                this.OLogMessages.ErrorLog("Error While getting ProductDetails - " + this.SP_Name_GetProductDetails + ">.", null);
                throw ex;
            }
            finally
            {
                OStoredProcParams = null;
            }
        }

        /// <summary>
        /// DB call to get DHR Booking Center.
        /// </summary>
        internal DataTable DB_GetBookingCenterDetails(int EntityId, string HomeEntityName, string LoginId)
        {
            StoredProcedureParameters OStoredProcParams = new StoredProcedureParameters(this.OLogMessages);
            try
            {
                OStoredProcParams = new StoredProcedureParameters(this.OLogMessages);
                // Takes no note id; the procedure receives only the entity, home entity name and
                // login.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTableFromStProc(this.SP_Name_GetBookingCenterDetails, OStoredProcParams.InitializeSpParam_InitializeGetBookingCenterDetails(EntityId, HomeEntityName, LoginId));
            }
            catch (Exception ex)
            {
                this.OLogMessages.ErrorLog("Error While getting BookingCenterDetails - " + this.SP_Name_GetBookingCenterDetails + ">.", null);
                throw ex;
            }
            finally
            {
                OStoredProcParams = null;
            }
        }

        /// <summary>
        /// DB call to get CustomerMapedRmDetails details
        /// </summary>
        internal DataTable DB_GetCustomerMapedRmDetails(int EntityId, string HomeEntityName, string LoginId, string BookingBranch, string CustomerName)
        {
            StoredProcedureParameters OStoredProcParams = new StoredProcedureParameters(this.OLogMessages);
            try
            {
                OStoredProcParams = new StoredProcedureParameters(this.OLogMessages);
                // Adds booking branch and customer name as filters to the entity, home entity name
                // and login.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTableFromStProc(this.SP_Name_GetCustomerMappedRMDetails, OStoredProcParams.InitializeSpParam_GetCustomerDetails(EntityId, HomeEntityName, LoginId, BookingBranch, CustomerName));
            }
            catch (Exception ex)
            {
                this.OLogMessages.ErrorLog("Error While getting CustomerMappedRMDetails - " + this.SP_Name_GetCustomerMappedRMDetails + ">.", null);
                throw ex;
            }
            finally
            {
                OStoredProcParams = null;
            }
        }

        /// <summary>
        /// DB call to fetch pool data for issuer and buyers.
        /// </summary>
        internal DataTable DB_GetNoteMasterDetails(int NoteMasterId)
        {
            SqlQueries OSqlQueries = null;
            try
            {
                OSqlQueries = new SqlQueries(this.OLogMessages);
                // Runs SQL text rather than a procedure, with no error entry on failure.
                // GetNoteMasterDetails reads Currency, Customer_Price, Customer_Yield,
                // Current_Spot and Strike_Price from the first row.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(OSqlQueries.SQL_GetNoteMasterDetails(NoteMasterId));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                OSqlQueries = null;
            }
        }

        #region "DHR Queue - Create Trade"

        internal int DB_GetCustomerId(string CustomerName)
        {
            SqlQueries OSqlQueries = null;
            try
            {
                OSqlQueries = new SqlQueries(this.OLogMessages);
                // Queries the database named CustomerDbName, not the common one, and returns the
                // scalar as an int. BookOrder passes the leg's CifPan as CustomerName.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName).ExecuteIntegerScalar(OSqlQueries.SQL_GetCustomerId(CustomerName));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                OSqlQueries = null;
            }
        }

        internal int DB_GetRMId(string RMName)
        {
            SqlQueries OSqlQueries = null;
            try
            {
                OSqlQueries = new SqlQueries(this.OLogMessages);
                // Queries the database named DCDDBName. The only shown caller, in BookOrder, calls
                // it only with a non-empty RM name.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ExecuteIntegerScalar(OSqlQueries.SQL_GetRMId(RMName));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                OSqlQueries = null;
            }
        }

        internal string DB_GetLatestReferenceNumber(int NoteMasterId)
        {
            SqlQueries OSqlQueries = null;
            string value = string.Empty;
            try
            {
                OSqlQueries = new SqlQueries(this.OLogMessages);
                // Convert.ToString turns a null or DBNull result into an empty string, which
                // GetNoteMasterDetails treats as no reference number, leaving LegCount unset.
                value = Convert.ToString(PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).ExecuteScalar(OSqlQueries.SQL_GetLatestReferenceNumber(NoteMasterId), value));
                return value;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                OSqlQueries = null;
            }
        }

        internal string DB_BookNewOrder(int EntityId, string LoginId, int NoteMasterId, string AdvRsn, string NonBestPriceRsn, string NonBestPriceOtherRsn, ProductLegDetails[] oProductLegDetails)
        {
            IFINIQDBAccess accessor = null;
            IDbDataParameter[] parms = null;
            try
            {
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StoredProcedureParameters OStoredProcParams = new StoredProcedureParameters(this.OLogMessages);

                // The parameter array is built against this accessor, which then runs the insert
                // procedure with it.
                parms = OStoredProcParams.InitializeSpParam_BookNewOrder(accessor, EntityId, LoginId, NoteMasterId, AdvRsn, NonBestPriceRsn, NonBestPriceOtherRsn, oProductLegDetails);
                accessor.ExecuteStoredProc(this.SP_Name_InsertNoteDealsNoteOrders, parms);
                // Slot 20 of the array is read after execution and becomes the leg identifier that
                // PlaceOrder collects. A null value there makes ToString throw, which is logged
                // and rethrown like any procedure failure.
                return parms[20].Value.ToString();
            }
            catch (Exception ex)
            {
                this.OLogMessages.ErrorLog("Error While adding customer For < Note Master id - Stored Procedure >: <" + Convert.ToString(NoteMasterId) + " - " + this.SP_Name_InsertNoteDealsNoteOrders + ">.", null);
                throw ex;
            }
            finally
            {
                accessor = null;
            }
        }

        #endregion

        #region "Push next"

        internal string DB_PushNextQueue(string LoginId, int TokenId, int ButtonId, int NoteMasterId)
        {
            IFINIQDBAccess accessor = null;
            IDbDataParameter[] parms = null;
            try
            {
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StoredProcedureParameters OStoredProcParams = new StoredProcedureParameters(this.OLogMessages);
                // Only LoginId, TokenId and ButtonId go into the parameters; NoteMasterId appears
                // only in the error entry.
                parms = OStoredProcParams.InitializeSpParam_PushNextQueue(accessor, LoginId, TokenId, ButtonId);
                accessor.ExecuteStoredProc(this.SP_Name_PUSH_NEXT_Wrapper, parms);
                // Slot 4 of the parameter array is read back after the wrapper procedure runs;
                // PushIntoNextQueue ignores the result.
                return parms[4].Value.ToString();
            }
            catch (Exception ex)
            {
                this.OLogMessages.ErrorLog("Error While adding customer For < Note Master id : Token Id: Button Id - Stored Procedure >: <" + Convert.ToString(NoteMasterId) + ": " + Convert.ToString(TokenId) + ":" + Convert.ToString(ButtonId) + " - " + this.SP_Name_PUSH_NEXT_Wrapper + ">.", null);
                throw ex;
            }
            finally
            {
                accessor = null;
            }
        }

        /// <summary>
        /// DB call to update the trade process flag.
        /// </summary>
        internal bool DB_UpdateTradeProcessFlag(int NoteMasterId)
        {
            SqlQueries OSqlQueries = null;
            try
            {
                OSqlQueries = new SqlQueries(this.OLogMessages);
                // Returns the accessor's ExecuteSQL result. PlaceOrder only logs a false value and
                // does not retry.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).ExecuteSQL(OSqlQueries.SQL_UpdateTradeProcessFalg(NoteMasterId));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                OSqlQueries = null;
            }
        }

        internal DataTable DB_GetBookingCenterInfo(int EntityId, string HomeEntityName, string LoginId, int Note_Master_ID)
        {
            SqlQueries OSqlQueries = null;
            try
            {
                OSqlQueries = new SqlQueries(this.OLogMessages);
                // Of the four arguments, only LoginId reaches the SQL text.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(OSqlQueries.SQL_BookingCenterInfo(LoginId));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                OSqlQueries = null;
            }
        }

        internal DataTable DB_GetTransactionShareInfo(int EntityId, string HomeEntityName, string LoginId, int Note_Master_ID)
        {
            SqlQueries OSqlQueries = null;
            try
            {
                OSqlQueries = new SqlQueries(this.OLogMessages);
                // Of the four arguments, only Note_Master_ID reaches the SQL text.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(OSqlQueries.SQL_TransactionShareInfo(Note_Master_ID));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                OSqlQueries = null;
            }
        }

        internal DataTable DB_GetOrderType(int EntityId, string HomeEntityName, string LoginId, int Note_Master_ID)
        {
            SqlQueries OSqlQueries = null;
            try
            {
                OSqlQueries = new SqlQueries(OLogMessages);
                // None of the arguments reach the SQL text.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(OSqlQueries.SQL_OrderType());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                OSqlQueries = null;
            }
        }

        internal bool DB_UpdateOrderType(int EntityId, string HomeEntityName, string LoginId, int NoteMasterId, string OrderType, string Share, string OrderTypeAmount)
        {
            IFINIQDBAccess accessor = null;
            IDbDataParameter[] parms = null;
            try
            {
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StoredProcedureParameters OStoredProcParams = new StoredProcedureParameters(this.OLogMessages);
                parms = OStoredProcParams.InitializeSpParam_OrderType(accessor, EntityId, HomeEntityName, LoginId, NoteMasterId, OrderType, Share, OrderTypeAmount);
                // Returns the success flag from the order-type procedure. Unlike the booking and
                // push calls, this method reads nothing back from the parameters and writes no
                // error entry before rethrowing.
                return accessor.ExecuteStoredProc(this.SP_Name_USP_Update_OrderTypeDetails, parms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                accessor = null;
                parms = null;
            }
        }
        #endregion
    }
}
