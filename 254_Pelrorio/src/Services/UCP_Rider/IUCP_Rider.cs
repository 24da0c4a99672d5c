/*
 * Exposes WCF operations that read a note master's rider records and save an array of them,
 * returning a bool.
 */
using PelroRio.DataContracts.UCP_Rider;
using System.ServiceModel;


namespace PelroRio.Services.UCP_Rider
{
    [ServiceContract]
    public interface IUCP_Rider
    {
        [OperationContract]
         RiderDetails[] DB_GetRiderDetails(int iNoteMasterId);
        [OperationContract]
        bool SaveRiderDetails(RiderDetails[] oRiderDetails, int iNoteMasterId, string sUserId);

    }
}
