/*
 * Holds the values that SIBS.ReadXmlNodes reads from one SIBS response, which SibsResonseAudit
 * passes to the database existence check and save; fields left unread stay null.
 */
namespace PelroRio.Services.InterfaceImport
{
    class XmlResponseDetails
    {
        internal string strIFX_RqUID;
        internal string strAsyncRqUID;
        internal string strIFXStatusCode;
        internal string strSeverity;
        internal string strIFXStatusDesc;
        internal string strAdditionalStatusCode;
        internal string strAdditionalStatusDesc;
        internal string strRENNOTIA_TransactionCode;
        internal string strRENNOTIA_HostStatusDesc1;
        internal string strRENNOTIA_ReversalInd;
        internal string RENNOTIA_AcctType;
    }
}
