/*
 * Internal result of an XML validity check, with the same shape as the JSON one: validity flag,
 * XML-content flag and error text.
 */
namespace PelroRio.Services.Interface.DataContracts
{
    namespace XML
    {
        #region "XML Validation Response"

        internal class XMLValidationResponseType
        {
            internal bool IsValid { get; set; }
            internal bool IsStringXMLContent { get; set; }
            internal string ErrorMsg { get; set; }
        }

        #endregion "XML Validation Response"
    }
}
