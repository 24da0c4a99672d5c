/*
 * WCF contract with two one-way import operations, whose callers get no reply or fault back, and
 * one request-reply call that returns the INI-derived log settings.
 */
using PelroRio.DataContracts.Profiling;
using System.ServiceModel;

namespace PelroRio.Services.Profiling
{
    [ServiceContract(Namespace = "http://PelroRio/Services/SOLAR/09/MAR/2022/ISOLARCESProfilingService/")]

    public interface ISOLARCESProfilingService
    {
        #region MDC

            [OperationContract(IsOneWay = true)]
            void ImportMDCData(MDCDataImportRequest Request);                    

        #endregion MDC

        #region MDA

            [OperationContract(IsOneWay = true)]
            void ImportMDAData(MDADataImportRequest Request);



        #endregion MDA

        #region Common

            [OperationContract]
            INIParameters GetINIParams();

        #endregion Common

    }
}
