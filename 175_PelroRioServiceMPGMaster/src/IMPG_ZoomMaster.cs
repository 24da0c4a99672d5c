using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// Public WCF contract for zoom configuration. It has no WebInvoke attributes, so its
    /// operations are reachable only through SOAP-style bindings.
    /// </summary>
    [ServiceContract]
    public interface IMPG_ZoomMaster
    {
        /// <summary>
        /// Fetch Zoom Master details
        /// </summary>
        /// <returns>DC_MPGZoomMasterDetails</returns>      
        [OperationContract]
        DC_MPGZoomMasterDetails[] GetMPGZoomMasterDetails(string blotterLeft, string blotterRight, string Button_Caption);

        /// <summary>
        /// Fetch all the ZoomButton IDs
        /// </summary>
        /// <returns>DC_MPGButtonIds</returns>
        [OperationContract]
        DC_MPGButtonIds[] GetZoomBtnId();

        /// <summary>
        /// Fetch all the Blotter BCM IDs
        /// </summary>
        /// <returns>DC_BlotterBCMIds[]</returns>
        [OperationContract]
        DC_BlotterBCMIds[] GetBlotterBCMId();

        /// <summary>
        /// To get all the blotter colums based on the Blotter BCM Id
        /// </summary>
        /// <param name="BCM_Id"></param>
        /// <returns>DC_BlotterColumns[]</returns>
        [OperationContract]
        DC_BlotterColumns[] GetBlotterColumnFromBCMId(string BCM_Id);

        /// <summary>
        /// To Save the zoom master details
        /// </summary>
        /// <param name="MPGZoomMasterDetails"></param>
        /// <returns>true</returns>
        [OperationContract]
        bool SaveMPGZoomMasterDetails(DC_MPGZoomMasterDetails[] MPGZoomMasterDetails);
        /// <summary>
        /// Takes the same array type as SaveMPGZoomMasterDetails. Callers tell insert from update
        /// by which operation they call, not by the payload.
        /// </summary>
        [OperationContract]
        bool UpdateMPGZoomMasterDetails(DC_MPGZoomMasterDetails[] MPGZoomMasterDetails);

        /// <summary>
        /// To delete a single row in a ZoomMasterDetails
        /// </summary>
        /// <param name="zoomIDs"></param>
        /// <param name="zoomBtnID"></param>
        /// <returns>True if success</returns>
        [OperationContract]
        bool DeleteMPGZoomMasterDetails(string zoomIDs, string zoomBtnID);
        /// <summary>
        /// The template code is the only input. The operation name and return type are part of the
        /// wire contract and must stay as they are.
        /// </summary>
        [OperationContract]
        Read_Common_Data[] BOProcessing_CommonData(string template_code);

    }

}
