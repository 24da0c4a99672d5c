/*
 * Declares a WCF service for credit officers: batch insert and update of detail arrays, a full
 * listing, delete and a code check by officer code, and compliance exceptions per entity.
 */
using PelroRio.DataContract.CreditOfficer;
using System.ServiceModel;

namespace PelroRio.Service.CreditOfficer
{
    [ServiceContract]
    public interface ICreditOfficer
    {
        [OperationContract]
        bool InsertCreditOfficer(CreditOfficerDetail[] strAddQueue);

        [OperationContract]
        bool UpdateCreditOfficer(CreditOfficerDetail[] strAddQueue);

        [OperationContract]
        CreditOfficerDetail[] DisplayCreditOfficer();

        /// <summary>
        /// The officer is identified by its code string, not by a detail object.
        /// </summary>
        [OperationContract]
        bool DeleteCreditOfficer(string officer_code);

        [OperationContract]
        bool CheckOfficerCode(string ofcrid);

        [OperationContract]
        ComplianceException[] GetComplianceException(string EntityID);
    }
}
