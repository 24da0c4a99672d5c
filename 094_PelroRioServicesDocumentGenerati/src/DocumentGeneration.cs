/*
 * Exposes document generation and attachment as a WCF SOAP contract and forwards each call to a
 * new MainFunctions instance. Each operation passes the request along with a fixed caller name:
 * "DocGen", "DocAttach" or "DocAttachWR". Any exception is turned into a PelroRioServiceException
 * aimed at both the disk file and the event log.
 */
using System;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Com;
using System.Net.Mail;
using Aspose.Words;

namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// SOAP contract; each operation wraps failures in PelroRioServiceException.
    /// </summary>
    [ServiceContract]
    public interface IDocumentGeneration
    {        
        [OperationContract]
        DocGenResponse[] GenerateDocument(DocGenRequest ObjDocGenRequest);

        [OperationContract]
        bool AttachDocument(DocGenRequest ObjDocGenRequest);

        [OperationContract]
        DocAttachResponse AttachDocumentWithoutReferenceId(DocGenRequest ObjDocGenRequest);
    }

    public class DocumentGeneration : IDocumentGeneration
    {
        /// <summary>
        /// Calls made through the IDocumentGeneration interface land on this explicit
        /// implementation. The public method below does the same work for callers that hold the
        /// class type.
        /// </summary>
        DocGenResponse[] IDocumentGeneration.GenerateDocument(DocGenRequest ObjDocGenRequest)
        {
            try
            {
                var OMainFunctions = new MainFunctions();

                // Below method called to access GenerateDocument method available in MainFunctions.cs
                return OMainFunctions.GenerateDocument(ObjDocGenRequest, "DocGen");
            }
            catch (Exception ex)
            {
                // The two destinations are combined with bitwise OR, so the wrapped exception is
                // requested for both the disk file and the event log.
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
            }
            finally { }
        }    // End of GenerateDocument

        public DocGenResponse[] GenerateDocument(DocGenRequest ObjDocGenRequest)
        {
            try
            {
                var OMainFunctions = new MainFunctions();

                // Below method called to access GenerateDocument method available in MainFunctions.cs
                return OMainFunctions.GenerateDocument(ObjDocGenRequest, "DocGen");
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
            }
            finally { }
        }    

        bool IDocumentGeneration.AttachDocument(DocGenRequest ObjDocGenRequest)
        {
            try
            {
                var OMainFunctions = new MainFunctions();
                // The tracking id is received only because the out parameter requires a variable;
                // this operation returns just the bool.
                long DocTrackingId;
                // Below method called to access AttachDocument method available in MainFunctions.cs
                return OMainFunctions.AttachDocument(ObjDocGenRequest, out DocTrackingId, "DocAttach");
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
            }
            finally { }
        }    // End of AttachDocument

        DocAttachResponse IDocumentGeneration.AttachDocumentWithoutReferenceId(DocGenRequest ObjDocGenRequest)
        {
            try
            {
                DocAttachResponse ODocAttachResponse;

                var OMainFunctions = new MainFunctions();
                // The bool result of AttachDocument is ignored. Only the tracking id set through
                // the out parameter under the "DocAttachWR" caller name reaches the response.
                long DocTrackingId;

                //Below method called to access AttachDocument method available in MainFunctions.cs
                OMainFunctions.AttachDocument(ObjDocGenRequest, out DocTrackingId, "DocAttachWR");

                ODocAttachResponse = new DocAttachResponse();
                ODocAttachResponse.DocGenTackingId = DocTrackingId;

                return ODocAttachResponse;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE | LogDestination.EVENTLOG);
            }
            finally { }
        }    // End of AttachDocumentWithoutReferenceId
    }
}
