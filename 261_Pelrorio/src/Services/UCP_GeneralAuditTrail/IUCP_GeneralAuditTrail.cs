/*
 * Declares a WCF service contract with one write operation and four reads. The write takes a
 * DB_GeneralAuditTrail record and returns bool. Each read takes fromDate and toDate as strings and
 * returns an array of its own contract type.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.DataContracts.UCPGeneralAuditTrail;
namespace PelroRio.Services.UCP_GeneralAuditTrail
{
    [ServiceContract]
    public interface IUCP_GeneralAuditTrail
    {

        [OperationContract]
        bool InsertData(DB_GeneralAuditTrail data);

        [OperationContract]
        DB_GeneralAuditTrailRetrieveAll[] RetrieveAllData(string fromDate, string toDate);

        [OperationContract]
        DB_GeneralAuditTrailRetrieveFd[] RetrieveFd(string fromDate, string toDate);

        [OperationContract]
        DB_GeneralAuditTrailRetrieveLayout[] RetrieveLayout(string fromDate, string toDate);

        [OperationContract]
        DB_GeneralAuditTrailRetrieveNML[] RetrieveNML(string fromDate, string toDate);
    }
}
