/*
 * Declares the WCF contract for customer grid mapping. It covers template-keyed reads of UDM
 * types, mapping data and header rows, plus a read of field database names by UDM mode. It also
 * has one combined update-or-insert of a single mapping record, taking the template and session
 * user.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.PelriVo
{
    [ServiceContract]
    interface ICustomer_Grid_Mapping
    {


        #region Interface Methods
        [OperationContract]
        UDMType_Details[] Get_UDMType(string Template_ID);

        [OperationContract]
        Customer_Grid_Mapping_Details[] Get_CustomerGridMapping_Data(string Template_ID);

        [OperationContract]
        UDMMode_Details[] GetAllFieldDBNameData(string UDM_Mode);

        [OperationContract]
        Customer_Grid_Mapping_Details[] GetHeaderRows(string Template_ID);

        [OperationContract]
        Boolean UpdateInsert(Customer_Grid_Mapping_Details arr_Customer_Grid_Mapping_Details, string template_id, string SessionUserID);
        #endregion
    }
}
