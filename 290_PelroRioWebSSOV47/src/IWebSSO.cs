/*
 * Declares the members a web sign-on component must supply: making a unique ID, building and
 * signing an authentication request, finding a certificate, reading a response, checking it
 * against metadata, and logging.
 */
using System.Web;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography.X509Certificates;

namespace PelroRio.WebSSO.V47
{
    public interface IWebSSO
    {
        //Functional Methods
        string CreateUniqueGUID();
        string PrepareAuthNRequest(string uniqueID);
        X509Certificate2 GetCertificateFromStoreBySubject(string subject);
        string SignTheXMLEnveloped(string SamlReq, X509Certificate2 cert, string id);
        string GetIDFromResponse(string decodedMessage);
        string GetValuesFromXML(string decodedMessage);
        /// <summary>
        /// Both arguments are plain strings, so the compiler cannot catch them being swapped;
        /// callers must pass the metadata first and the response second.
        /// </summary>
        bool VerifyXmlFile(string metadata, string AuthNResponse);
        void LogMessage(string PageName,string MethodName,string MessageText);
    }
}
