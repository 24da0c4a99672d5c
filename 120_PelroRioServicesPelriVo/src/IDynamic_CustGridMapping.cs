/*
 * Declares a two-operation WCF contract: read the customer counterparty grid mapping for a
 * template, and insert one mapping record.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System.ServiceModel;

namespace PelroRio.Services.PelriVo
{
    [ServiceContract]
    interface IDynamic_CustGridMapping
    {
        [OperationContract]
        UCP_Customer_Grid_Mapping[] Get_customerCptyGridMapping(string TemplateID);

        [OperationContract]
        bool Insert_Customer_GridCpty_Mapping(UCP_Customer_Grid_Mapping oCustomerGridMapping);
    }
}
