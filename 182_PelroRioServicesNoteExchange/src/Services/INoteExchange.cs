using System.ServiceModel;
using PelroRio.Services.NoteExchange.DataContract;
namespace PelroRio.Services.NoteExchange.Services
{
    /// <summary>
    /// INoteExchange
    /// </summary>
    [ServiceContract]
    public interface INoteExchange
    {
        /// <summary>
        /// Returns Assetdef
        /// </summary>
        [OperationContract]
        DC_Read_AssetDef[] Read_AssetDef(string strCompatiblityCfg);

        /// <summary>
        /// Returns Fill_Exchange_SN
        /// </summary>
        [OperationContract]
        DC_Fill_Exchange_SN[] Fill_Exchange_SN(string I_ExName, string I_ExCCy);

        /// <summary>
        /// Returns Insert_Default_Exchange
        /// </summary>
        [OperationContract]
        bool Insert_Default_Exchange();

        /// <summary>
        /// Returns Read_DocTemplate
        /// </summary>
        [OperationContract]
        DC_Fill_Exchange_SN[] Read_DocTemplate(int I_Template_Id);

        /// <summary>
        /// Returns Delete_Exchange
        /// </summary>
        [OperationContract]
        bool Delete_Exchange(DC_Delete_Exchange[] I_DC_Delete_Exchange);

        /// <summary>
        /// Returns Find_Duplicate
        /// </summary>
        [OperationContract]
        DC_Fill_Exchange_SN[] Find_Duplicate(DC_Delete_Exchange[] I_DC_Delete_Exchange);


        /// <summary>
        /// Returns Insert_Update_Note_Exchange
        /// </summary>
        [OperationContract]
        bool Insert_Update_Note_Exchange(DC_Insert_Update_Note_Exchange[] I_DC_Insert_Update_Note_Exchange);

    }
}
