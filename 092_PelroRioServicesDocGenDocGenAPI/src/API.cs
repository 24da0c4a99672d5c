/*
 * Handles a JSON request that turns product details into a generated document and answers with
 * either the file or an error record. GenerateDocument runs fixed steps in order: it creates a
 * logger for the call, validates the request, saves the product XML through SaveUCP to get a
 * reference id, then passes that id to the document generation service and Base64-encodes the
 * first file returned. Each helper sets the shared errorCode field before it throws.
 * GenerateDocument's catch turns any exception into a FAIL response carrying that code. The
 * helpers log through MsgLogger without null checks, so the logger must exist before any of them
 * runs.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web;
using System.Xml;
using Fin = PelroRio.Services.DocGen.DocGenAPI.DataContracts;

namespace PelroRio.Services.DocGen.DocGenAPI
{
    public class API : IAPI
    {
        #region Variables

        /// <summary>
        /// Code of the step that failed. It is set just before a throw and read when the FAIL
        /// response is built, and PelroRio1111 is used when it is still null.
        /// </summary>
        string errorCode;

        #endregion

        #region Properties
        /// <summary>
        /// Replaced on each GenerateDocument call by a logger writing to a newly named file; the
        /// private helpers use it unchecked, so it must be assigned first.
        /// </summary>
        PelroRio.NDLib.Core.Com.Logger MsgLogger { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Explicit interface implementation, so it is reached through IAPI only. Exceptions are
        /// caught here, so failures come back as a FAIL response object rather than as a service
        /// fault.
        /// </summary>
        Fin.Response.PelroRioResponse IAPI.GenerateDocument(Fin.Request.PelroRioRequest pelroRioRequest)
        {
            int ucpNoteId;
            PelroRio.Services.DocumentGeneration.DocGenResponse[] generatedFile;
            Fin.Response.PelroRioResponse pelroRioResponse;

            try
            {
                // RequestBy becomes the logger's login id. The header is read here before
                // validation runs, so a null request or header throws at this point, before any
                // validation code is set.
                MsgLogger = InitializeLogger("Auto", pelroRioRequest.Header.RequestBy);
                MsgLogger.WriteMethodBeginDebugSymbol();
                MsgLogger.LogDebugMessage("Start : Request paramter validation");
                ValidateRequestParam(pelroRioRequest);
                MsgLogger.LogDebugMessage("End : Request paramter validation");
                MsgLogger.LogDebugMessage("Start : PelroRio Reference Id generation.");
                // The reference id returned by the save feeds the document step as its bulk
                // transaction number and is echoed back as PelroRioReferenceId.
                ucpNoteId = GenerateNoteMasterId(pelroRioRequest);
                MsgLogger.LogDebugMessage("End : PelroRio Reference Id generation.");
                MsgLogger.LogDebugMessage("Start : Document generation for " + ucpNoteId.ToString() + ".");
                // Sends the fixed values ADVICE, PRODUCT and PelroRio together with the caller's
                // entity name and entity id.
                generatedFile = GenerateFile(ucpNoteId, "ADVICE", "PRODUCT", pelroRioRequest.Header.RequestEntityName, "PelroRio", pelroRioRequest.Header.RequestEntityId, pelroRioRequest);
                MsgLogger.LogDebugMessage("End : Document generation for " + ucpNoteId.ToString() + ".");

                // A null or empty result counts as failure with PelroRio0015. Only element 0 is
                // used below; any further files are ignored.
                if (generatedFile == null || generatedFile.Length == 0)
                {
                    errorCode = "PelroRio0015";
                    throw new Exception("Error occured while Document generation");
                }
                MsgLogger.LogDebugMessage("Start : Final success response preparation");
                // On success ErrorDetails stays null. The timestamp is local time, and at
                // 14:07:09.1234 its time part reads 14:07:09 1234, with a space before the four
                // fractional digits. The file bytes are Base64-encoded in full, from offset 0 for
                // their whole length, so they fit the JSON string member Data; a 3-byte file gives
                // 4 characters.
                pelroRioResponse = new Fin.Response.PelroRioResponse()
                {
                    Header = new Fin.Response.PelroRioResponseHeader
                    {
                        ResponseAt = DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss ffff"),
                        ResponseSourceSystem = "PelroRio document generation system"
                    },
                    Body = new Fin.Response.PelroRioResponseBody
                    {
                        DocumentID = generatedFile[0].GeneratedFileId,
                        PelroRioReferenceId = ucpNoteId,
                        Status = "SUCCESS",
                        GeneratedFile = new Fin.Response.PelroRioResponseBodyGeneratedFile
                        {
                            FileData = System.Convert.ToBase64String(generatedFile[0].GeneratedFileBytes, 0, generatedFile[0].GeneratedFileBytes.Length),
                            FileExtension = generatedFile[0].GeneratedFileExtension
                        }
                    }
                };
                MsgLogger.LogDebugMessage("End : Final success response preparation");
            }
            catch (Exception ex)
            {
                // MsgLogger can still be null if creating the logger threw, hence the check before
                // each use in this block.
                if (MsgLogger != null)
                    MsgLogger.LogErrorMessage(ex.ToString());
                if (MsgLogger != null)
                    MsgLogger.LogDebugMessage("Start : Final error response preparation");
                // Failure responses carry zero for both ids and no GeneratedFile. Discription
                // holds ex.ToString(), which is the full exception text with its type and stack
                // trace. The code falls back to PelroRio1111 when no step set errorCode.
                pelroRioResponse = new Fin.Response.PelroRioResponse()
                {
                    Header = new Fin.Response.PelroRioResponseHeader
                    {
                        ResponseAt = DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss ffff"),
                        ResponseSourceSystem = "PelroRio document generation system"
                    },
                    Body = new Fin.Response.PelroRioResponseBody
                    {
                        DocumentID = 0,
                        PelroRioReferenceId = 0,
                        Status = "FAIL",
                        ErrorDetails = new Fin.Response.PelroRioResponseBodyErrorDetails
                        {
                            Code = errorCode ?? "PelroRio1111",
                            Host = "PELRORIO",
                            Discription = ex.ToString()
                        }
                    }
                };
                if (MsgLogger != null)
                    MsgLogger.LogDebugMessage("End : Final error response preparation");
            }
            finally
            {
                if (MsgLogger != null)
                    MsgLogger.WriteMethodEndDebugSymbol();
            }
            return pelroRioResponse;
        }

        /// <summary>
        /// Builds a logger on a new file using the LOG settings from the INI reader. Only the
        /// directory part of ServiceLogPath is used, so D:\Logs\api.log gives D:\Logs. If any part
        /// of this fails, it retries once with fixed settings: DEBUG level, INTERNAL format and a
        /// 2048 KB cap. It throws, wrapped, only when that retry also fails.
        /// </summary>
        private PelroRio.NDLib.Core.Com.Logger InitializeLogger(string EntityName, string LoginId)
        {
            // Declared outside the try so the fallback logger reuses the same file name; it stays
            // empty only if building the name threw.
            string strLogFileWithoutExtn = string.Empty;
            try
            {
                int stringSizeofLogFiles = 0;
                // The name is DocGenAPI_, then the time as HHmmssffff, an underscore and 15 random
                // characters. At 14:07:09.1234 it starts DocGenAPI_1407091234_, and the random
                // suffix separates calls started in the same ten-thousandth of a second.
                strLogFileWithoutExtn = "DocGenAPI_" + DateTime.Now.ToString("HHmmssffff") + "_" + GenerateRandomAlfaNumeric();
                // create a new log file here
                PelroRio.NDLib.Core.Com.Logger Logger = new PelroRio.NDLib.Core.Com.Logger(LoginId, strLogFileWithoutExtn, EntityName, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                              false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                // The cap is read in kilobytes. A value that cannot be parsed throws and moves
                // control to the fallback path, while zero or a negative number becomes 1024.
                stringSizeofLogFiles = Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", ""));
                if (stringSizeofLogFiles <= 0)
                {
                    stringSizeofLogFiles = 1024; ;
                }
                // set the max log file size
                Logger.SetLogSizeControlParams(true, stringSizeofLogFiles);
                return Logger;
            }
            catch (Exception pException) //if there is a error while initializing logger with configured settings, initialize logger with default settings
            {
                try
                {
                    // The fallback still reads ServiceLogPath, so a failure reading that setting
                    // fails here as well and reaches the outer throw.
                    PelroRio.NDLib.Core.Com.Logger Logger = new PelroRio.NDLib.Core.Com.Logger(LoginId, strLogFileWithoutExtn, EntityName, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                             false, "DEBUG", "INTERNAL");
                    Logger.SetLogSizeControlParams(true, 2048);
                    return Logger;
                }
                catch (Exception ex)
                {
                    // No errorCode is set here, so GenerateDocument reports this failure under
                    // PelroRio1111 unless a code was already set.
                    throw new Exception("Some error occured while initializing logger object. ", ex); // throw the error outside
                }
            }
        }

        /// <summary>
        /// Returns 15 characters drawn from digits, letters and underscore. validChars lists the
        /// digits twice, giving 73 entries but only 63 distinct symbols, so each digit is twice as
        /// likely per draw as each letter.
        /// </summary>
        private string GenerateRandomAlfaNumeric()
        {
            string UpperCharacters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string LowerCharacters = "abcdefghijklmnopqrstuvwxyz";
            string Numbers = "1234567890";
            string Generic = "_";
            string validChars = Numbers;
            validChars += UpperCharacters + LowerCharacters + Numbers + Generic;
            int noOfchars = 15;
            string GenerateString = string.Empty;
            int strpos = 0;
            while (strpos < noOfchars)
            {
                Random Rand = new Random();
                int Num = Rand.Next(0, validChars.Length);
                string Char = validChars.ToCharArray()[Num].ToString();
                // A character already in the result is rejected, and strpos advances only on an
                // accepted one, so all 15 characters are distinct.
                if (GenerateString.IndexOf(Char) != -1)
                    continue;
                GenerateString += Char;
                strpos++;
            }
            return GenerateString;
        }

        /// <summary>
        /// Checks the request in a fixed order and throws at the first failure after setting its
        /// code, PelroRio0001 through PelroRio0012. Returning normally means the request passed
        /// every check.
        /// </summary>
        private void ValidateRequestParam(Fin.Request.PelroRioRequest pelroRioRequest)
        {
            try
            {
                MsgLogger.WriteMethodBeginDebugSymbol();
                #region Request Validation

                if (pelroRioRequest == null)
                {
                    errorCode = "PelroRio0001";
                    throw new Exception("PelroRioRequest is empty");
                }

                if (pelroRioRequest.Header == null)
                {
                    errorCode = "PelroRio0002";
                    throw new Exception("Header is empty or not present in request");
                }

                if (pelroRioRequest.Body == null)
                {
                    errorCode = "PelroRio0003";
                    throw new Exception("Body is empty or not present in request");
                }

                // Only zero is rejected; negative ids pass.
                if (pelroRioRequest.Header.RequestEntityId == 0)
                {
                    errorCode = "PelroRio0004";
                    throw new Exception("EntityId is 0. Pass valid entity id.");
                }

                // Null, empty or whitespace-only values are rejected; RequestId, RequestBy and
                // RequestSourceSystem below follow the same rule.
                if (string.IsNullOrEmpty(pelroRioRequest.Header.RequestEntityName) || string.IsNullOrWhiteSpace(pelroRioRequest.Header.RequestEntityName))
                {
                    errorCode = "PelroRio0005";
                    throw new Exception("EntityName is empty or not present in request header");
                }

                if (string.IsNullOrEmpty(pelroRioRequest.Header.RequestId) || string.IsNullOrWhiteSpace(pelroRioRequest.Header.RequestId))
                {
                    errorCode = "PelroRio0006";
                    throw new Exception("RequestId is empty or not present in request header");
                }

                if (string.IsNullOrEmpty(pelroRioRequest.Header.RequestBy) || string.IsNullOrWhiteSpace(pelroRioRequest.Header.RequestBy))
                {
                    errorCode = "PelroRio0007";
                    throw new Exception("RequestBy is empty or not present in request header");
                }

                // RequestAt is only checked for null, so an empty string passes; its text is never
                // parsed.
                if (pelroRioRequest.Header.RequestAt == null)
                {
                    errorCode = "PelroRio0008";
                    throw new Exception("RequestBy is not present in request header");
                }

                if (string.IsNullOrEmpty(pelroRioRequest.Header.RequestSourceSystem) || string.IsNullOrWhiteSpace(pelroRioRequest.Header.RequestSourceSystem))
                {
                    errorCode = "PelroRio0009";
                    throw new Exception("RequestSourceSystem is not present in request header");
                }

                // ProductName and ProductDetailsXml reject only null or empty values, so a
                // whitespace-only ProductName passes. Whitespace-only XML passes here but fails
                // the parse check with PelroRio0012.
                if (string.IsNullOrEmpty(pelroRioRequest.Body.ProductName) || string.IsNullOrEmpty(pelroRioRequest.Body.ProductName))
                {
                    errorCode = "PelroRio0010";
                    throw new Exception("Product is not present in request body");
                }

                if (string.IsNullOrEmpty(pelroRioRequest.Body.ProductDetailsXml) || string.IsNullOrEmpty(pelroRioRequest.Body.ProductDetailsXml))
                {
                    errorCode = "PelroRio0011";
                    throw new Exception("Xml is not present in request body");
                }

                // Tests only that the text is well-formed XML, not what it contains.
                if (!IsValidXML(pelroRioRequest.Body.ProductDetailsXml))
                {
                    errorCode = "PelroRio0012";
                    throw new Exception("Xml is not valid");
                }

                #endregion

            }
            catch (Exception ex) // if some general exception occurs, log the error and throw the same error outside
            {
                // Keeps a code already set by a check above; any other exception gets
                // PelroRio1111.
                if (string.IsNullOrEmpty(errorCode) && string.IsNullOrWhiteSpace(errorCode))
                {
                    errorCode = "PelroRio1111";
                }
                throw ex;
            }
            finally
            {
                MsgLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// True only when the text loads into an XmlDocument. Null or empty text gives false, and
        /// an XmlException gives false. Any other exception type propagates to the caller.
        /// </summary>
        private bool IsValidXML(string xmlStr)
        {
            try
            {
                if (!String.IsNullOrEmpty(xmlStr))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(xmlStr); return true;
                }
                else return false;
            }
            catch (XmlException) { return false; }
        }

        /// <summary>
        /// Inserts the product through UCP_UCPCTL.SaveUCP with action INSERT and source DOCGEN, and
        /// returns the first result's NoteMasterID. A null or empty result array raises
        /// PelroRio0013. So does an id of zero or less, and that exception text includes the
        /// result's WarningMessage.
        /// </summary>
        private int GenerateNoteMasterId(Fin.Request.PelroRioRequest pelroRioRequest)
        {
            try
            {
                MsgLogger.WriteMethodBeginDebugSymbol();
                PelroRio.Services.UCPCTL.UCP_UCPCTL objUcp = new PelroRio.Services.UCPCTL.UCP_UCPCTL();
                MsgLogger.LogDebugMessage("Start :UCPCTL.SaveUCP Function: PelroRio Reference Id generation.");
                PelroRio.DataContracts.UCPCTL.ProductDetailsResponse[] ucpResp = objUcp.SaveUCP(pelroRioRequest.Body.ProductDetailsXml, pelroRioRequest.Header.RequestBy, pelroRioRequest.Body.ProductName, "INSERT", "", "DOCGEN", "");
                MsgLogger.LogDebugMessage("End :UCPCTL.SaveUCP Function: PelroRio Reference Id generation.");
                if (ucpResp != null && ucpResp.Length > 0)
                {

                    if (ucpResp[0].NoteMasterID > 0)
                    {
                        return ucpResp[0].NoteMasterID;
                    }
                    else
                    {
                        errorCode = "PelroRio0013";
                        throw new Exception("Product creation failed via ucp : Error -> " + ucpResp[0].WarningMessage);
                    }
                }
                else
                {
                    errorCode = "PelroRio0013";
                    throw new Exception("Product creation failed via ucp.");
                }
            }
            catch (Exception ex) // if some general exception occurs, log the error and throw the same error outside
            {
                // Same rule as in ValidateRequestParam: an existing code is kept, otherwise
                // PelroRio1111 is used, for example when SaveUCP itself throws.
                if (string.IsNullOrEmpty(errorCode) && string.IsNullOrWhiteSpace(errorCode))
                {
                    errorCode = "PelroRio1111";
                }
                throw ex;
            }
            finally
            {
                MsgLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Builds a DocGenRequest and runs DocumentGeneration through its interface, returning the
        /// result array unchecked; the caller treats null or empty as failure. The reference id
        /// goes into BulkTransactionNumber as a decimal string, so 5012 becomes "5012". The
        /// optional fields are sent as empty strings, and AttchedFileDetails is sent as null.
        /// </summary>
        private PelroRio.Services.DocumentGeneration.DocGenResponse[] GenerateFile(int noteMasterId, string transactionEventCode, string transactionType, string entityName, string entityCode, int entityId, Fin.Request.PelroRioRequest pelroRioRequest)
        {
            try
            {
                MsgLogger.WriteMethodBeginDebugSymbol();
                MsgLogger.LogDebugMessage("Start : Assigning parameters to DocgenRequest object");
                // LoginId reuses the header's RequestBy, the same value given to the logger.
                PelroRio.Services.DocumentGeneration.DocGenRequest docgenReq = new PelroRio.Services.DocumentGeneration.DocGenRequest()
                {
                    TransactionEventCode = transactionEventCode,
                    TransactionType = transactionType,
                    BulkTransactionNumber = Convert.ToString(noteMasterId),
                    DocumentGenerationCallingFrom = "PelroRioDocGenWrapperAPI",
                    DocumentGenerationSourceSystem = "PelroRio",
                    HomeEntityCode = entityCode,
                    HomeEntityId = entityId,
                    HomeEntityName = entityName,
                    LoginId = pelroRioRequest.Header.RequestBy,
                    AttchedFileDetails = null,
                    AttchedFilePath = "",
                    DocumentSavingMode = "",
                    DocGenMode = "",
                    Misc1 = "",
                    Misc2 = "",
                    Misc3 = "",
                    Misc4 = "",
                    Misc5 = "",
                    OutputDirectory = ""                  
            };
                MsgLogger.LogDebugMessage("End : Assigning parameters to DocgenRequest object");
                PelroRio.Services.DocumentGeneration.IDocumentGeneration objDocGen = new PelroRio.Services.DocumentGeneration.DocumentGeneration();
                MsgLogger.LogDebugMessage("Start :DocumentGeneration.GenerateDocument Function: Document generation service calling");
                PelroRio.Services.DocumentGeneration.DocGenResponse[] docGenRes = objDocGen.GenerateDocument(docgenReq);
                MsgLogger.LogDebugMessage("End :DocumentGeneration.GenerateDocument Function: Document generation service calling");
                return docGenRes;
            }
            catch (Exception ex) // if some general exception occurs, log the error and throw the same error outside
            {
                // Any failure in this step, including one raised inside the generation service, is
                // reported as PelroRio0014 and replaces any earlier code.
                errorCode = "PelroRio0014";                
                throw ex;
            }
            finally
            {
                MsgLogger.WriteMethodEndDebugSymbol();
            }
        }

        #endregion
    }
}
