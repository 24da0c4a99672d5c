/*
 * Declares a WCF contract whose operation names match the methods of DB_UCPCollateralBridge. Those
 * methods read and write the common database's scheme, template, note and exposure mapping tables.
 */
using PelroRio.Services.UCPCollateralBridge.DataContract;
using System;
using System.ServiceModel;

namespace PelroRio.Services.UCPCollateralBridge
{
    /// <summary>
    /// The contract of UCPCollateralBridgeService (no part held it): its operations, as the service implements them.
    /// </summary>
    [ServiceContract]
    public interface IUCPCollateralBridgeService
    {
        [OperationContract]
        DC_SchemeCodes[] DB_Get_SchemaDetails();

        [OperationContract]
        DC_TemplateDetails[] DB_Get_TemplateDetails();

        [OperationContract]
        DC_NoteMaster[] DB_Get_NoteMaster();

        [OperationContract]
        DC_NoteDeals[] DB_Get_NoteDeals();

        [OperationContract]
        DC_UCPTOExposureMapping[] DB_Get_UCPCollBridge();

        /// <summary>
        /// The DB_UCPCollateralBridge method of the same name returns true only when the insert of
        /// every mapping in the array succeeds.
        /// </summary>
        [OperationContract]
        Boolean DB_INSERT_UCPCollBridge(DC_UCPTOExposureMapping[] DC_UCPTOExposureMapping);

        [OperationContract]
        Boolean DB_Update_UCPCollBridge(DC_UCPTOExposureMapping[] DC_UCPTOExposureMapping);

        /// <summary>
        /// Takes UEM_ID values. The matching data method deletes one mapping row per id.
        /// </summary>
        [OperationContract]
        Boolean DB_Delete_UCPCollBridge(long[] id);

        /// <summary>
        /// Returns a String, while DB_GetAppTableDatainXMLFormat returns a DataTable holding the
        /// row whose SR_No equals iTemplateSrNo.
        /// </summary>
        [OperationContract]
        String GetAppTableDatainXMLFormat(int iTemplateSrNo, String sTemplateCode, String AppCode);
    }
}
