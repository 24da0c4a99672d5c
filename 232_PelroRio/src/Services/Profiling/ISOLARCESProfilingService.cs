using PelroRio.DataContracts.Profiling;
using System.ServiceModel;

namespace PelroRio.Services.Profiling
{
    /// <summary>
    /// The profiling service's contract: the MDC and MDA imports and the POS export run one-way (their
    /// outcome is in the interface log); GetINIParams returns the log settings.
    /// </summary>
    [ServiceContract(Namespace = "http://PelroRio/Services/SOLAR/09/MAR/2022/ISOLARCESProfilingService/")]
    public interface ISOLARCESProfilingService
    {
        [OperationContract(IsOneWay = true)]
        void ImportMDCData(MDCDataImportRequest Request);

        [OperationContract(IsOneWay = true)]
        void ImportMDAData(MDADataImportRequest Request);

        [OperationContract(IsOneWay = true)]
        void ExportPOSData(POSDataExportRequest Request);

        [OperationContract]
        INIParameters GetINIParams();
    }
}
