/*
 * Declares a WCF contract with three array-returning reads plus a save and a delete. The save
 * takes a PurposeCode_Data array with the user id, while the delete takes a single list string.
 */
namespace PelroRio.Services.PurposeCode_Setup
{
    using PelroRio.DataContracts.PurposeCode;
    using System.ServiceModel;

    [ServiceContract]
    public interface IFX_PurposeCode_Setup
    {
        [OperationContract(Name = "Get_LimitPurpose")]
        LimitPurpose_Data[] Get_LimitPurpose();

        [OperationContract(Name="Get_PurposeCodeData")]
        PurposeCode_Data[] Get_PurposeCodeData();

        [OperationContract(Name="Save_PuposeCodeDetails")]
        bool Save_PuposeCodeDetails(PurposeCode_Data[] objSavedata,string UserID);

        [OperationContract(Name="Delete_PurposeCodeDetails")]
        bool Delete_PurposeCodeDetails(string oDeletelist);

        [OperationContract(Name = "Get_TakeupTemplate")]
        TakeupTemplate_Data[] Get_TakeupTemplate();
    }
}
