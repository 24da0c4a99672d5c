/*
 * Defines the WCF service contract for trade capture. It offers lookups for dealers, books,
 * products, tenor days, remaining issue size, customer names, customer types and product groups.
 * Two further operations each take an OrderXMLParameters record and return a string. Every
 * operation exchanges only the data contract types or primitives.
 */
using System.ServiceModel;

using PelroRio.Services.TradeCapture.DataContract;

namespace PelroRio.Services.TradeCapture
{
    [ServiceContract]
    public interface ITradeCapture
    {
        [OperationContract]
        DealerDetails[] GetDealerDetails(string I_strEntityID, string I_strUser, string I_strCustomerID);

        [OperationContract]
        BranchDetails[] Get_Branch_Name(string I_strDealerID);

        [OperationContract]
        string Get_Remaining_Issue_Size(string I_strNoteMasterID);

        [OperationContract]
        ProductInfo[] Get_ProductInfo(long I_intTemplateID);

        [OperationContract]
        string Get_Tenor_Days(string I_strNoteMasterID);

        [OperationContract]
        string Get_Customer_Name(string I_strCustomerID);

        [OperationContract]
        GetCustomerType_ProductID[] GET_CUSTOMERTYPE_PRODUCT_ID(string I_strCustomerID, string I_strProductCode);

        [OperationContract]
        string Get_Product_Group(string I_strProductGroupCode);

        [OperationContract]
        string Set_Order_XML(OrderXMLParameters orderxmlparams);

        [OperationContract]
        string Set_Order_XML_For_TrancheOrderEntry(OrderXMLParameters orderxmlparams);
    }
}
