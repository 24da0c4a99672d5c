/*
 * Internal result of a JSON validity check: whether the input passed, whether the string held XML
 * content, and the error text to report.
 */
namespace PelroRio.Services.Interface.DataContracts
{
    #region "JSON Validation Response"

    namespace Json
    {
        internal class JsonValidationResponseType
        {
            internal bool IsValid { get; set; }
            internal bool IsStringXMLContent { get; set; }
            internal string ErrorMsg { get; set; }
        }
    }
    #endregion "JSON Validation Response"
}
