using System.ServiceModel;

namespace PelroRio.Services.MXFixingInterface.V47.ServiceContract
{
    /// <summary>
    /// IMXFixingInterface interface implemented by MXFixingInterface class
    /// </summary>
    [ServiceContract]
    public interface IMXFixingInterface
    {
        /// <summary>
        /// Method to get Mutation Data
        /// </summary>
        [OperationContract]
        DataContracts.MXFixingInterface.MutatingSchedule[] GetMutationData();

        /// <summary>
        /// Method to insert MXFixing
        /// </summary>
        [OperationContract]
        bool Insert_MX_Fixing(DataContracts.MXFixingInterface.MXFixingData[] dtMXFixing);

        /// <summary>
        /// This returns true or false as the outcome of importing the MDC data described by the
        /// request.
        /// </summary>
        [OperationContract]
        bool ImportMDCData(DataContracts.MXFixingInterface.MDCDataImportRequest Request);

        /// <summary>
        /// This uses the same request type as ImportMDCData to select the data to report on.
        /// </summary>
        [OperationContract]
        DataContracts.MXFixingInterface.ExeParam[] GetFixingReportData(DataContracts.MXFixingInterface.MDCDataImportRequest Request);
    }
}
