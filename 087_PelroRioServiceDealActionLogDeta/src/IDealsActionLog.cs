/*
 * Declares the WCF service contract for tranche deals. One operation queries deal details through
 * a parameter DTO. Others look up customer holdings and product names. The rest accept, insert,
 * reject or update deals, each returning a Boolean result.
 */
using System;
using System.ServiceModel;

using PelroRio.Service.DealActionLogDetails.DataContract;

namespace PelroRio.Service.DealActionLogDetails
{
    [ServiceContract]
    interface IDealsActionLog
    {
       

        [OperationContract]
        DealActionLogDetailsDTO[] DB_Get_TrancheDeals_Details(DealActionLogDetailsFuctionParametersDTO FunctionParamDTO);

        [OperationContract()]
        DealActionLogCurrentCustHoldingDTO[] DB_Get_Current_Customer_Holding(string I_Cust_ID, string I_strNote_Master_Id);
      
        [OperationContract()]
        DealActionLogProductNamesDTO[] DB_getProducts(string I_txtSearch);

        /// <summary>
        /// The user comes first and the deal id second.
        /// </summary>
        [OperationContract()]
        Boolean DB_Accept_Deal(string I_strUser, string I_strDealID);

        /// <summary>
        /// All insert arguments travel in a single DTO instead of separate parameters.
        /// </summary>
        [OperationContract()]
        Boolean DB_Insert_Tranche_Deals_Request(DealActionLogInsertTrancheDealsDTO DealInsertFnParamDTO);
        

        /// <summary>
        /// The deal request id is passed as a string.
        /// </summary>
        [OperationContract()]
        bool DB_Tranche_Reject_Deals(string I_lngTDR_ID);

        [OperationContract()]
        Boolean DB_Update_Remark(string I_strRemark, string I_strDealID, string I_strUserID);

        /// <summary>
        /// The argument order differs from DB_Update_Remark: here the deal id comes first and the
        /// remark second, so callers must not swap them.
        /// </summary>
        [OperationContract()]
        Boolean DB_Update_Price_Validity_Time(string strdealid, string I_strRemark, string I_strUserID);


    }
}
