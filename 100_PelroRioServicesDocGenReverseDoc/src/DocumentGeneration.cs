using System;

namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// Stand-in for 094's DocumentGeneration service class, which is not in the build (it rests on Aspose.Words'
    /// document model and System.Web.UI.DataVisualization, see the README): the confirmation that 100 asks for after
    /// a save cannot be generated here, so the call fails and 100 logs it, as it does any failure of 094.
    /// Its request type is 094's own (DocumentGenerationRequestResponse.cs, compiled in from 094's folder).
    /// Remove this file and reference 094 once 094 builds.
    /// </summary>
    public class DocumentGeneration
    {
        public DocGenResponse[] GenerateDocument(DocGenRequest ObjDocGenRequest)
        {
            throw new NotSupportedException("Document generation (094) is not in the build: no document for transaction " + ObjDocGenRequest.BulkTransactionNumber + ".");
        }
    }
}
