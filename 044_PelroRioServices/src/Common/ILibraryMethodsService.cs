/*
 * WCF contract for server-side helpers: reading the server's date, checking a client date against
 * it, and creating and validating application sessions.
 */
using System;
using System.ServiceModel;
using PelroRio.SVCLib.Core;
using PelroRio.DataContracts.LSS;

namespace PelroRio.Services.Common
{
    [ServiceContract(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
    public interface ILibraryMethodsService
    {
        [OperationContract]
        DateTime GlobalServerDate();

        [OperationContract]
        bool DoesClientAndServerDateMatch(DateTime ClientDate);

        [OperationContract()]
        PelroRioCreateApplicationSessionResponse CreateApplicationSession(PelroRioCreateApplicationSessionRequest Request);

        [OperationContract()]
        ApplicationSessionResponse ValidateApplicationSession(ApplicationSessionRequest Request);

        /// <summary>
        /// Interface sessions are checked through their own request type but answer with the same
        /// ApplicationSessionResponse as ordinary session validation.
        /// </summary>
        [OperationContract()]
        ApplicationSessionResponse ValidateInterfaceApplicationSession(InterfaceApplicationSessionRequest Request);
    }

}
