/*
 * Supports the CRR calculation service with three steps, each returning a CRRErrorCode.
 * verifyToken checks an RSA signature over the request id against a certificate set per entity.
 * ComputeCRRViaUCP saves the request through the generic UCP product save and outputs the
 * generated NoteMaster id, which GetComputedCRR takes to read the stored CRR. Expected failures
 * come back as error codes, while exceptions are rethrown. Two JSON helpers serialize
 * data-contract objects and return an empty string on failure.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Security;
using System.IO.Compression;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.Serialization.Json;
using PelroRio.Services.UCPCTL;
using PelroRio.DataContracts.UCPCTL;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    /// <summary>
    /// Holds no state; every member is static and receives its logger and entity id as arguments,
    /// and its own logging calls check for a null logger.
    /// </summary>
    internal static class SuitabilityCRR
    {
        /// <summary>
        /// Returns Success only when the base64 token is a valid signature of the UTF-8 bytes of
        /// requestID under the configured public key. For example, a token signed over "REQ1"
        /// verifies only when requestID is exactly "REQ1".
        /// </summary>
        internal static CRRErrorCode verifyToken(string token, long entityID, string requestID, Logger oLogger)
        {
            try
            {
                if (oLogger != null) oLogger.LogDebugMessage("Begin - verifyToken");

                if (string.IsNullOrEmpty(token))
                {
                    if (oLogger != null) oLogger.LogErrorMessage("[Token] in request header is null/empty");
                    return CRRErrorCode.No_authentication_token_found;
                }

                // The hash name comes from entity config and falls back to SHA256 when unset; it
                // is passed to VerifyData as a string, so it must be a name the framework maps to
                // a hash algorithm.
                string strSignatureAlgo = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CRRCalculation_SignatureAlgo", entityID, "");
                if (string.IsNullOrEmpty(strSignatureAlgo))
                {
                    strSignatureAlgo = "SHA256";
                    if (oLogger != null) oLogger.LogDebugMessage("[CRRCalculation_SignatureAlgo] config not defined. Using default signature algorithm " + strSignatureAlgo);
                }
                else
                {
                    if (oLogger != null) oLogger.LogDebugMessage("SIGNATURE_ALGORITHM:" + strSignatureAlgo);
                }

                string strPublicKeyFilePath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CRRCalculation_PublicKeyPath", entityID, "");
                if (!string.IsNullOrEmpty(strPublicKeyFilePath))
                {
                    if (oLogger != null) oLogger.LogDebugMessage("PublicKeyFilePath: " + strPublicKeyFilePath);
                }

                // An empty path and a nonexistent file are not separate cases: File.Exists returns
                // false for both, so the method reports Invalid_Token rather than a configuration
                // error.
                if (!System.IO.File.Exists(strPublicKeyFilePath))
                {
                    if (oLogger != null) oLogger.LogErrorMessage("Path defined for the config [CRRCalculation_PublicKeyPath] is invalid!");
                    return CRRErrorCode.Invalid_Token;
                }

                // A token that is not valid base64 makes FromBase64String throw a FormatException,
                // which reaches the caller through the catch block instead of becoming an error
                // code.
                Byte[] data0 = Convert.FromBase64String(token);
                System.Security.Cryptography.X509Certificates.X509Certificate2 certificate = new X509Certificate2();
                certificate.Import(strPublicKeyFilePath);

                Boolean output;
                // The cast requires the certificate key to be exposed as RSACryptoServiceProvider,
                // and a key of another type throws InvalidCastException. The provider is disposed
                // once the check ends.
                using (RSACryptoServiceProvider provider = (RSACryptoServiceProvider)certificate.PublicKey.Key)
                {
                    output = provider.VerifyData(Encoding.UTF8.GetBytes(requestID), strSignatureAlgo, data0);
                }

                return (output == true) ? CRRErrorCode.Success : CRRErrorCode.Invalid_Token;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (oLogger != null) oLogger.LogDebugMessage("End - verifyToken");
            }
        }

        /// <summary>
        /// Saves the request XML under the entity's CRR template through SaveGenericUCP and returns
        /// the NoteMaster id of the first response element, the id that GetComputedCRR reads the
        /// result by.
        /// </summary>
        internal static CRRErrorCode ComputeCRRViaUCP(string RequestXML, string LoginID, int EntityID, Logger oLogger, out int NoteMasterId)
        {
            try
            {
                if (oLogger != null) oLogger.LogDebugMessage("Begin - ComputeCRRViaUCP");

                // Assigned before any return, so the out value is 0 on every error-code path,
                // including a missing template.
                NoteMasterId = 0;

                // EntityID is widened to long because the config lookup takes a long entity id, as
                // in verifyToken.
                string TemplateCode = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CRRCalculation_TemplateCode", Convert.ToInt64(EntityID), "");
                if (string.IsNullOrEmpty(TemplateCode))
                {
                    if (oLogger != null) oLogger.LogErrorMessage("Template code found blank! Please define configuration setting [CRRCalculation_TemplateCode]");
                    return CRRErrorCode.Template_code_found_blank_please_check_config;
                }

                if (oLogger != null) oLogger.LogDebugMessage("Template Code found is [" + TemplateCode + "]");

                ProductDetailsResponse[] objResponse = new UCP_UCPCTL().SaveGenericUCP(RequestXML, TemplateCode, "", "Product", LoginID, EntityID.ToString());

                if (objResponse == null || objResponse.Length == 0)
                {
                    if (oLogger != null) oLogger.LogErrorMessage("Save generic UCP response is null/length=0");
                    return CRRErrorCode.Error_in_Notemaster_Generation;
                }

                // A NoteMasterID of 0 means nothing was generated, distinct from a null or empty
                // response, which maps to Error_in_Notemaster_Generation.
                if (objResponse[0].NoteMasterID == 0)
                {
                    if (oLogger != null) oLogger.LogErrorMessage("Save generic UCP response gives NoteMasterID = 0");
                    return CRRErrorCode.No_data_returned_during_Notemaster_Generation;
                }

                if (oLogger != null) oLogger.LogInformationMessage(string.Format("Save generic UCP response message is [{0}]", objResponse[0].SavingMessage));
                NoteMasterId = objResponse[0].NoteMasterID;

                return CRRErrorCode.Success;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (oLogger != null) oLogger.LogDebugMessage("End - ComputeCRRViaUCP");
            }
        }

        /// <summary>
        /// Reads the CRR stored for the NoteMaster id through DB_SuitabilityCRR. A false return
        /// from the fetch maps to No_data_found_in_Fetch_CRR_Result, and a successful fetch that
        /// yields an empty string maps to CRR_calculation_result_in_blank_value.
        /// </summary>
        internal static CRRErrorCode GetComputedCRR(Logger oLogger, int NoteMasterID, out string CRR)
        {
            DB_SuitabilityCRR oObj_CRR = new DB_SuitabilityCRR(oLogger);
            try
            {
                if (oLogger != null) oLogger.LogDebugMessage("Begin - GetComputedCRR");

                if (!oObj_CRR.DB_fetchCRRResult(NoteMasterID.ToString(), out CRR))
                {
                    if (oLogger != null) oLogger.LogErrorMessage("No data found while fetching calculated CRR Result");
                    return CRRErrorCode.No_data_found_in_Fetch_CRR_Result;
                }

                if (string.IsNullOrEmpty(CRR))
                {
                    if (oLogger != null) oLogger.LogErrorMessage("Calculated & saved CRR is null/empty");
                    return CRRErrorCode.CRR_calculation_result_in_blank_value;
                }

                if (oLogger != null) oLogger.LogDebugMessage(string.Format("CRR is {0} for NMID = {1}", CRR, NoteMasterID));

                return CRRErrorCode.Success;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oObj_CRR = null;
                if (oLogger != null) oLogger.LogDebugMessage("End - GetComputedCRR");
            }
        }

        /// <summary>
        /// Serializes a DataContract Section to a JSON string
        /// Currently used in Suitability CRR
        /// </summary>
        internal static string ToJSONString<T>(T request)
        {
            // Any exception is swallowed and yields an empty string with no logging.
            try
            {
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
                using (var ms = new MemoryStream())
                {
                    ser.WriteObject(ms, request);
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Serializes a DataContract req/res section to a JSON string
        /// </summary>
        internal static string ToJSON<T>(this T JSONSerializableObject, Logger MsgLogger)
        {
            // As an extension method it can be called as obj.ToJSON(logger). Null input, a
            // non-serializable type and a thrown exception all return string.Empty, so an empty
            // result is the only sign of failure.
            try
            {
                if (MsgLogger != null)
                    MsgLogger.WriteMethodBeginDebugSymbol();
                // For a non-nullable value type T this comparison is always false, so the null
                // branch applies only to reference types and nullable values.
                if (JSONSerializableObject == null)
                {
                    if (MsgLogger != null)
                        MsgLogger.LogErrorMessage("Object used for serialzing to JSON is null");
                    return string.Empty;
                }
                // IsSerializable reflects the Serializable attribute; a type marked only with
                // DataContract is accepted as well, since the serializer below can write it.
                if (!JSONSerializableObject.GetType().IsSerializable
                    && !Attribute.IsDefined(JSONSerializableObject.GetType(), typeof(System.Runtime.Serialization.DataContractAttribute)))
                {
                    if (MsgLogger != null)
                        MsgLogger.LogErrorMessage("Type of the object used is not serializable");
                    return string.Empty;
                }
                using (MemoryStream jsonMemStream = new MemoryStream())
                {
                    if (MsgLogger != null)
                        MsgLogger.LogDebugMessage("Memory stream created to hold the serialized JSON");
                    // The serializer is built for the static type T, so an object of a derived
                    // type must be registered as a known type; otherwise WriteObject throws and
                    // the catch below returns an empty string.
                    DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(T));
                    if (MsgLogger != null)
                        MsgLogger.LogDebugMessage("DataContractJsonSerializer object is created for (JSON) serializing the object of type " + typeof(T).ToString());
                    jsonSerializer.WriteObject(jsonMemStream, JSONSerializableObject);
                    if (MsgLogger != null)
                        MsgLogger.LogDebugMessage("Object is serialized to JSON string");
                    return System.Text.Encoding.UTF8.GetString(jsonMemStream.ToArray());
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with their full text and turned into an empty result,
                // never rethrown, unlike the three CRR steps above.
                if (MsgLogger != null)
                    MsgLogger.LogErrorMessage("Error occurred during (JSON) serializing object of type " + typeof(T).ToString());
                if (MsgLogger != null)
                    MsgLogger.LogErrorMessage(ex.ToString());
                return string.Empty;
            }
            finally
            {
                if (MsgLogger != null)
                    MsgLogger.WriteMethodEndDebugSymbol();
            }
        }

    }
}
