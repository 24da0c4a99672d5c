/*
 * Exposes deal action log operations (tranche deal details, a customer's current holdings, product
 * search, and deal accept, reject, validity, remark and insert requests) as IDealsActionLog
 * members. Each call stores a new DB provider in the shared field, forwards its arguments
 * unchanged and returns the provider's result. Array-returning calls first read the provider's
 * whole sequence.
 */
using System;
using System.Linq;

using PelroRio.SVCLib.Core.Com;

using PelroRio.NDLib.Core.ExtendedMethods;

using PelroRio.Service.DealActionLogDetails.DataContract;

namespace PelroRio.Service.DealActionLogDetails
{
    /// <summary>
    /// Service entry point: each operation delegates to the DB provider and rewraps any exception
    /// as a PelroRioServiceException, so callers only ever see that service error type.
    /// </summary>
    public class DealsActionLogService : IDealsActionLog
    {
        /// <summary>
        /// Every operation overwrites this with a new provider before using it, so no call relies
        /// on the instance the constructor creates.
        /// </summary>
        PelroRio.Service.DealActionLogDetails.DB_Provider.DBFunctionDealsActionLog objDB;
        public DealsActionLogService()
        {
            objDB = new DB_Provider.DBFunctionDealsActionLog();
        }

        /// <summary>
        /// These are explicit interface implementations, so each operation is reachable only
        /// through an IDealsActionLog reference, not a DealsActionLogService variable.
        /// </summary>
        DealActionLogDetailsDTO[] IDealsActionLog.DB_Get_TrancheDeals_Details(DealActionLogDetailsFuctionParametersDTO FunctionParamDTO)
        {
            try
            {
                // ToList reads the whole result sequence inside the try, so a failure raised
                // during enumeration is still caught and wrapped; the list then becomes the array
                // the contract returns.
                objDB = new DB_Provider.DBFunctionDealsActionLog(); return objDB.DB_Get_TrancheDeals_Details(FunctionParamDTO).ToList<DealActionLogDetailsDTO>().ToArray();
            }
            catch (Exception ex)
            {
                // Any exception type, including one thrown by the provider constructor, leaves as
                // this single type, built from the caught exception.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Both identifiers reach the provider as given, with no null or empty check here.
        /// </summary>
        DealActionLogCurrentCustHoldingDTO[] IDealsActionLog.DB_Get_Current_Customer_Holding(string I_Cust_ID, string I_strNote_Master_Id)
        {
            try
            {
                objDB = new DB_Provider.DBFunctionDealsActionLog(); 
                return objDB.DB_Get_Current_Customer_Holding(I_Cust_ID, I_strNote_Master_Id).ToList<DealActionLogCurrentCustHoldingDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        DealActionLogProductNamesDTO[] IDealsActionLog.DB_getProducts(string I_txtSearch)
        {
            try
            {
                objDB = new DB_Provider.DBFunctionDealsActionLog();
                return objDB.DB_getProducts(I_txtSearch).ToList<DealActionLogProductNamesDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The flag is the provider's own result, passed through unchanged, as in the other bool
        /// operations.
        /// </summary>
        bool IDealsActionLog.DB_Accept_Deal(string I_strUser, string I_strDealID)
        {
            try
            {

                objDB = new DB_Provider.DBFunctionDealsActionLog();
                return objDB.DB_Accept_Deal(I_strUser, I_strDealID);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        bool IDealsActionLog.DB_Tranche_Reject_Deals(string I_lngTDR_ID)
        {
            try
            {

                objDB = new DB_Provider.DBFunctionDealsActionLog();
                return objDB.DB_Tranche_Reject_Deals(I_lngTDR_ID);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Here the deal ID comes first, but in DB_Update_Remark it is second, so callers must
        /// match each signature.
        /// </summary>
        bool IDealsActionLog.DB_Update_Price_Validity_Time(string strdealid, string I_strRemark, string I_strUserID)
        {
            try
            {

                objDB = new DB_Provider.DBFunctionDealsActionLog();
                return objDB.DB_Update_Price_Validity_Time(strdealid, I_strRemark, I_strUserID);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        bool IDealsActionLog.DB_Update_Remark(string I_strRemark, string I_strDealID, string I_strUserID)
        {
            try
            {

                objDB = new DB_Provider.DBFunctionDealsActionLog();
                return objDB.DB_Update_Remark(I_strRemark, I_strDealID, I_strUserID);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The DTO is passed whole; this layer validates none of its fields.
        /// </summary>
        bool IDealsActionLog.DB_Insert_Tranche_Deals_Request(DealActionLogInsertTrancheDealsDTO DealInsertFnParamDTO)
        {
            try
            {
                objDB = new DB_Provider.DBFunctionDealsActionLog();
                return objDB.DB_Insert_Tranche_Deals_Request(DealInsertFnParamDTO);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
