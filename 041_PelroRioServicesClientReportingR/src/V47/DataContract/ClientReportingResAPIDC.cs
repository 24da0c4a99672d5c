/*
 * Plain classes shaped like a document-generation JSON response: a root holding result flags,
 * messages, codes and product details, plus a nested block of document links. The four link
 * property names in Documentlinks match the columns that the service reads from the parser
 * procedure's result.
 */
namespace PelroRio.Services.ClientReportingResAPI.V47.DataContract
{
    public class Rootobject
    {
        public string fileresult { get; set; }
        /// <summary>
        /// Typed as object, so any JSON value, including null, can be held.
        /// </summary>
        public object fileresultPdf { get; set; }
        public bool successful { get; set; }
        public string message { get; set; }
        public string responseCode { get; set; }
        public Documentlinks documentLinks { get; set; }
        public string docName { get; set; }
        public string sectionCode { get; set; }
        public string isinCode { get; set; }
        public object cusipCode { get; set; }
        public object valorenCodeAllocation { get; set; }
        public string productName { get; set; }
        public string natProgDate { get; set; }
        public string intProgDate { get; set; }
    }

    /// <summary>
    /// Each document kind has a link, message, result and id, with Word and PDF variants for both
    /// the term sheet and the final terms.
    /// </summary>
    public class Documentlinks
    {
        public string linkTermsheet { get; set; }
        public string linkTermsheetPdf { get; set; }
        public string messageTS { get; set; }
        public string messageTSPdf { get; set; }
        public string resultTS { get; set; }
        public string resultTSPdf { get; set; }
        public string idTS { get; set; }
        public string idTSPdf { get; set; }
        public string linkFinalTerms { get; set; }
        public string linkFinalTermsPdf { get; set; }
        public string messageFT { get; set; }
        public string messageFTPdf { get; set; }
        public string resultFT { get; set; }
        public string resultFTPdf { get; set; }
        public string idFT { get; set; }
        public string idFTPdf { get; set; }
        public object linkDouro { get; set; }
        public object messageDouro { get; set; }
        public object resultDouro { get; set; }
        public object idDouro { get; set; }
    }
}
