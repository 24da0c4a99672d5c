/*
 * Exposes the document-generation service contract by passing each request to a new MainFunctions
 * instance, with a tag that names the calling operation. Any exception from that work is wrapped
 * in PelroRioServiceException before it reaches the caller.
 */
using PelroRio.SVCLib.Core.Com;
using System;
using System.Web;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;


namespace PelroRio.Services.DocumentGeneration
{
    public class DocumentGenerationAPI : IDocumentGenerationAPI
    {
        /// <summary>
        /// The service boundary: any failure is wrapped in PelroRioServiceException before it is
        /// passed to the caller. "DocGenAPI" tags the call source for MainFunctions.
        /// </summary>
        DocGenResponse[] IDocumentGenerationAPI.GenerateDocument(DocGenRequest ObjDocGenRequest)
        {
            try
            {
                MainFunctions objMainFunctions = new MainFunctions();
                return objMainFunctions.GenerateDocument(ObjDocGenRequest , "DocGenAPI");
            }            
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);     
            }
            finally
            {      
            }           
        }

        /// <summary>
        /// Attaches generated documents for a request and returns MainFunctions' success flag. The
        /// error id produced through the out parameter is not returned to the caller.
        /// </summary>
        bool IDocumentGenerationAPI.AttachDocument(DocGenRequest ObjDocGenRequest)
        {
            try
            {
                MainFunctions objMainFunctions = new MainFunctions();
                long iDocumentAttachmentErrorId;
                // "DocAttachAPI" tags this call source for MainFunctions, in the same way
                // "DocGenAPI" does for generation.
                return objMainFunctions.AttachDocument(ObjDocGenRequest, out iDocumentAttachmentErrorId, "DocAttachAPI");
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
            }
        }
    }
}
