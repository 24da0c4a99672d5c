/*
 * Declares the WCF service contract for SSI verification. Every member is an operation that
 * clients can call: most return arrays of data-contract records for lookups, and the two update
 * calls return a Boolean.
 */
using System;
using PelroRio.Services.SSIVerification.Class.DataContract;
using System.ServiceModel;
  

 
namespace PelroRio.Services.SSIVerification
{
    /// <summary>
    /// ServiceContract lets WCF build endpoints from this interface; any member without
    /// OperationContract would not be exposed to clients.
    /// </summary>
    [ServiceContract]

   
    public interface ISSIVerification
    {
        
        
        [OperationContract]
        DC__Get_VerifiedSSI_Cust_Records [] Get_VerifiedSSI_Cust_Records(String I_Cust_Status,String I_EntityID); 
        //params: i_Cust_status , I_EntityID
        
        [OperationContract]
        DC__Get_Asset [] Get_Asset();


        [OperationContract]
        DC__Fill_ProductCode[] Fill_ProductCode();

         
        [OperationContract]
        DC__Fill_AccType  [] DB_Get_Account_Type(String I_Acc_Source,String I_EntityID);// WIth EntityID
       
       
        /// <summary>
        /// WCF names message parts after the parameters, so renaming any of these eight parameters
        /// changes the wire contract for existing clients.
        /// </summary>
        [OperationContract]        
        DC__Get_Verified_Unverified_SSI_Details[] DB_Get_Verified_Unverified_SSI_Details(String  I_CustomerId , String I_Currency , String I_Product , String                                        I_Direction , String I_Active , String I_VerifySI , String I_strVerifyFlag , bool Chk_Rejected);
         
        [OperationContract]
        DC__Get_CustomerName [] DB_Get_CustomerName(String  Customer_ID); 

        [OperationContract]         
        DC__FillSecurities [] Get_Securities(); 
        [OperationContract]
        Boolean Update_SSIVerify(String strID, String strAppUser, String strverify);
        /// <summary>
        /// Unlike Update_SSIVerify, this call also carries a rejected flag and a reason, both as
        /// strings.
        /// </summary>
        [OperationContract]
        Boolean Update_SSIReject(String strID,String strAppUser,String strRejectedYN, String strRejectedReason); 
       
        [OperationContract]
        Get_Customer_Details[] DB_Get_Customer_Details
                        (String I_CustomerID , String I_EntityID); // with EntityID
         
    }

}
