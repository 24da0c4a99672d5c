/*
 * Declares the WCF contract for mapping customer groups to industries. It reads group details,
 * reads available and already mapped industries, and inserts or deletes mappings passed as arrays.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.DataContracts.Static.CustomerGroup_Industry_Map;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Static.CustomerGroup_Industry_Map
{
    [ServiceContract]
    public interface ICustomerGroup_Industry_Map
    {

        [OperationContract]
        CustGroupDetails[] Get_CustGroupDetails(string CustGrp_Code);

        /// <summary>
        /// Only this read takes an entity id, as an int; the mapped-industry read takes the same
        /// three string arguments without it.
        /// </summary>
        [OperationContract]
        IndustryDetails[] Get_IndustryDetails(int I_strEntityID, string Group_id, string strCustgrp, string strFndCrt);

        [OperationContract]
        IndustryDetails[] Get_MappedIndustryDetails(string Group_id, string strCustgrp, string strFndCrt);

        [OperationContract]
        bool Insert_CustGroup_Industry_Map(saveIndustry[] saveIndustry);                                                                                 

        [OperationContract]
        bool Delete_CustGroup_Industry_Map(deleteIndustry[] deleteIndustry);
    }
}
