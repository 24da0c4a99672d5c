/*
 * Gets, caches and stores access tokens for outbound calls, and checks signed tokens in inbound
 * API headers. GetAccessToken loads the template details into the shared _oHTTPPOSTINTMAP field.
 * It answers from the process-wide session dictionary, or from the token stored with the template,
 * while either is unexpired; otherwise it calls GenerateNewAccessToken. That method picks a flow
 * by Auth_Type, posts through a client from GetClient, caches and stores the result through
 * DBAuthentication, and retries on a configured schedule. AccessTokenGenerationForConnectivity
 * runs a single request with no cache lookup or retry, and ValidateHeader checks required header
 * fields before handing the token to VerifyToken for an RSA signature check.
 */
using System;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core;
using System.IO;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.Security.Authentication;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.Services.Crypto;
using System.Collections.Generic;
using PelroRio.SVCLib.INTMap;
using PelroRio.Services.Common;



namespace PelroRio.Services.Authentication
{
    /// <summary>
    /// Implements IAuthentication. An instance keeps its logger and the template details of its
    /// latest call, while the token cache is static and so shared by every instance in the process.
    /// </summary>
    public class AuthenticationService : IAuthentication
    {
        /// <summary>
        /// Logger used throughout. The parameterless constructor builds one from the INI file; the
        /// other constructor takes the caller's.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// Token cache keyed by AuthParams.Name, holding each name's access token and expiry time.
        /// Being static, it outlives any one instance. GetAccessToken and
        /// AccessTokenGenerationForConnectivity create it lazily; GenerateNewAccessToken expects it
        /// to exist already, as it does when called from GetAccessToken.
        /// </summary>
        private static Dictionary<string, AuthParamSession> objAuthParamSession;
        /// <summary>
        /// Template details of the current request, replaced on each call to GetAccessToken or
        /// AccessTokenGenerationForConnectivity. GenerateNewAccessToken and every token helper read
        /// it, so they only see the right auth settings after one of those entry points has set it.
        /// </summary>
        private PelroRio.SVCLib.INTMap.FinIQHTTPPOSTTemplateDetails _oHTTPPOSTINTMAP;

        public AuthenticationService(Logger logger)
        {
            // No INI settings are read on this path; the given logger is used as is.
            oLogger = logger;
        }


        /// <summary>
        /// Builds a default logger for system AUTH and login SYSTEM. On a new instance oLogger is
        /// always null at this point, so the check always passes.
        /// </summary>
        public AuthenticationService()
        {
            try
            {
                if (oLogger == null)
                {
                    oLogger = GetDefaultLogger("AUTH", "SYSTEM");
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from the fallback branch of GetDefaultLogger, reaches
                // the caller wrapped in the service exception type.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Creates a logger from the LOG section of the INI file: the folder of ServiceLogPath,
        /// LogLevel and WriteLogFileFormat. If anything in that path throws, the catch builds a
        /// second logger for the same folder with level DEBUG and format INTERNAL, so a bad level
        /// or format setting still yields a logger.
        /// </summary>
        internal Logger GetDefaultLogger(string SystemName, string LoginID = "SYSTEM")
        {
            Logger _oLogger;
            try
            {
                // Path.GetDirectoryName keeps only the folder part of ServiceLogPath, so a value
                // of C:\Logs\auth.log passes C:\Logs and the file name is dropped.
                _oLogger = new Logger(LoginID,
                                    SystemName,
                                    "",
                                    Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                    false,
                                    PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "")
                                    , PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", "")
                                    );

                // Size control is switched on only for the exact strings YES or Y. The comparison
                // is case-sensitive, so yes or y leave it off, and an absent setting defaults to
                // NO.
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES"
                   || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    // Convert.ToInt32 throws on a non-numeric size. That sends control into the
                    // catch below, which rebuilds the whole logger with DEBUG level rather than
                    // only defaulting the size.
                    _oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }


                return _oLogger;
            }
            catch (Exception)
            {
                // Fallback logger with the same login, system and folder, and fixed level DEBUG
                // and format INTERNAL. If ServiceLogPath itself caused the first failure, this
                // call can fail the same way, and the exception then leaves the method.
                _oLogger = new Logger(LoginID,
                                    SystemName,
                                    "",
                                    Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                    false,
                                    "DEBUG",
                                    "INTERNAL"
                                    );

                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES"
                   || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    // TryParse keeps a bad size from throwing a second time. A setting of 2048
                    // gives 2048 KB, while abc gives the default of 1024.
                    _oLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }

                return _oLogger;
            }
        }

        /// <summary>
        /// Returns an access token for the template, trying in order: an unexpired token in the
        /// session cache, then an unexpired non-empty token carried in the template's AuthParams,
        /// and finally a new one from GenerateNewAccessToken. Exceptions are logged with their
        /// message, inner message and stack trace, then rethrown unchanged.
        /// </summary>
        public string GetAccessToken(string Product, string Template, string RequestEvent, int EntityId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // Loading the template replaces the shared _oHTTPPOSTINTMAP.
                // GenerateNewAccessToken and the token helpers read it afterwards, so this must
                // run before any of them.
                _oHTTPPOSTINTMAP = new FinIQHTTPPOSTTemplateDetails(Template, EntityId, Product, RequestEvent);
                oLogger.LogInformationMessage("Auth Name from INTMAP: " + _oHTTPPOSTINTMAP.AuthParams.Name);

                // The auth name is the cache key, so templates that share one auth name share one
                // cached token.
                string _AuthName = _oHTTPPOSTINTMAP.AuthParams.Name;

                // Lazy creation of the static cache. This is where the dictionary used by
                // GenerateNewAccessToken comes from when reached through this method.
                if (objAuthParamSession == null)
                {
                    objAuthParamSession = new Dictionary<string, AuthParamSession>();
                }
                // A cache hit still needs a non-null entry with a token and a future expiry;
                // otherwise the stored token in the template is checked next.
                if (objAuthParamSession.ContainsKey(_AuthName))
                {
                    oLogger.LogInformationMessage("AuthName: " + _AuthName + " present in session");
                    // A key may hold a null value. That case skips both the cache and the stored
                    // token and goes straight to GenerateNewAccessToken.
                    if (objAuthParamSession[_AuthName] != null)
                    {
                        // Both conditions must hold. An entry that expires at 10:30:00 is used at
                        // 10:29:59 but not at 10:30:00, because the comparison is strict.
                        if (!string.IsNullOrEmpty(objAuthParamSession[_AuthName].AccessToken)
                        && DateTime.Now < objAuthParamSession[_AuthName].ExpiryTime)
                        {
                            oLogger.LogInformationMessage("Using old access token which expires at: " + objAuthParamSession[_AuthName].ExpiryTime.ToString());
                            // Tokens are only ever logged through GetMaskedString, which keeps two
                            // characters at each end.
                            oLogger.LogInformationMessage("Access_Token: " + GetMaskedString(objAuthParamSession[_AuthName].AccessToken, '*', 2));
                            return objAuthParamSession[_AuthName].AccessToken;
                        }
                        else //Access token is expired, check in database for updated access token if token is updated in database yet by different instance.
                        {
                            // The stored expiry is Token_Updated_At plus Token_Expiry_Seconds. For
                            // example, a token updated at 10:00:00 with 3600 seconds counts as
                            // valid until 11:00:00.
                            if (DateTime.Now < _oHTTPPOSTINTMAP.AuthParams.Token_Updated_At.AddSeconds(_oHTTPPOSTINTMAP.AuthParams.Token_Expiry_Seconds))
                            {
                                if (!string.IsNullOrEmpty(_oHTTPPOSTINTMAP.AuthParams.Access_Token))//use access token from database as it is updated and not expired yet.
                                {
                                    oLogger.LogInformationMessage("Getting access token from database.");
                                    oLogger.LogInformationMessage(_AuthName + " present in session");
                                    // Refreshes the existing cache entry in place with the stored
                                    // token and its computed expiry, so later calls are answered
                                    // at the first check.
                                    objAuthParamSession[_AuthName].AccessToken = _oHTTPPOSTINTMAP.AuthParams.Access_Token;
                                    objAuthParamSession[_AuthName].ExpiryTime = _oHTTPPOSTINTMAP.AuthParams.Token_Updated_At.AddSeconds(_oHTTPPOSTINTMAP.AuthParams.Token_Expiry_Seconds);
                                    oLogger.LogInformationMessage("Access_Token: " + GetMaskedString(objAuthParamSession[_AuthName].AccessToken, '*', 2));
                                    return objAuthParamSession[_AuthName].AccessToken;
                                }
                                else //access token is blank in database. generate new access token
                                {
                                    oLogger.LogInformationMessage("Access token blank in database.");
                                    oLogger.LogInformationMessage("Getting token from token API.");
                                    // A current timestamp alone is not enough; an empty stored
                                    // token still forces a new request.
                                    return GenerateNewAccessToken(EntityId);
                                }
                            }
                            else //access token is expired update in database as well. generate new access token.
                            {
                                // The logged expiry is the cache entry's, not the stored one that
                                // decided this branch.
                                oLogger.LogInformationMessage("Token time expired. DateTime Now: " + DateTime.Now.ToString() + ". Token Expiry Time: " + objAuthParamSession[_AuthName].ExpiryTime.ToString());
                                oLogger.LogInformationMessage("Getting token from token API.");
                                return GenerateNewAccessToken(EntityId);
                            }
                        }
                    }
                    else
                    {
                        oLogger.LogInformationMessage("AuthName: " + _AuthName + " is present in the session. Access token and expiry time is null");
                        oLogger.LogInformationMessage("Getting token from token API.");
                        return GenerateNewAccessToken(EntityId);
                    }
                }
                else //check access token and expiry from database for perticular auth template. if not expired then do not hit token key. Else Token key is hit.
                {
                    oLogger.LogInformationMessage("AuthName: " + _AuthName + " not present in session");
                    if (DateTime.Now < _oHTTPPOSTINTMAP.AuthParams.Token_Updated_At.AddSeconds(_oHTTPPOSTINTMAP.AuthParams.Token_Expiry_Seconds))//access token not expired yet.
                    {
                        if (!string.IsNullOrEmpty(_oHTTPPOSTINTMAP.AuthParams.Access_Token))//use access token from database as it is updated and not expired yet.
                        {
                            oLogger.LogInformationMessage("Getting access token from database.");
                            // Add cannot meet an existing key here, because ContainsKey was false
                            // just above.
                            AuthParamSession _objAuthParamSession = new AuthParamSession();
                            _objAuthParamSession.AccessToken = _oHTTPPOSTINTMAP.AuthParams.Access_Token;
                            _objAuthParamSession.ExpiryTime = _oHTTPPOSTINTMAP.AuthParams.Token_Updated_At.AddSeconds(_oHTTPPOSTINTMAP.AuthParams.Token_Expiry_Seconds);
                            objAuthParamSession.Add(_AuthName, _objAuthParamSession);
                            oLogger.LogInformationMessage("Access_Token: " + GetMaskedString(objAuthParamSession[_AuthName].AccessToken, '*', 2));
                            return objAuthParamSession[_AuthName].AccessToken;
                        }
                        else //access token is blank in database. generate new access token
                        {
                            oLogger.LogInformationMessage("Access token is blank in database.");
                            oLogger.LogInformationMessage("Getting token from token API.");
                            return GenerateNewAccessToken(EntityId);
                        }
                    }
                    else //access token is expired, generate new access token.
                    {
                        oLogger.LogInformationMessage("Token time expired. DateTime Now: " + DateTime.Now.ToString() + ". Token Expiry Time: " + _oHTTPPOSTINTMAP.AuthParams.Token_Updated_At.AddSeconds(_oHTTPPOSTINTMAP.AuthParams.Token_Expiry_Seconds).ToString());
                        oLogger.LogInformationMessage("Getting token from token API.");
                        return GenerateNewAccessToken(EntityId);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logging happens before the rethrow, and throw; keeps the original stack trace
                // for the caller.
                oLogger.LogErrorMessage(ex.Message);
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage(ex.InnerException.Message);
                }
                oLogger.LogErrorMessage(ex.StackTrace);
                throw;
            }
            finally
            {
                // Runs on every path, including the early returns, so the begin and end debug
                // markers stay paired.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Requests a new token with the auth type from _oHTTPPOSTINTMAP, updates the session cache
        /// and the stored token, and on failure retries according to per-name settings in common
        /// data. Only the retry branch loops; every other branch returns on the first pass. Returns
        /// the token, the base64 credential string for BASIC, the TWOSTEP result, or an empty
        /// string when no token was obtained or it could not be stored.
        /// </summary>
        internal string GenerateNewAccessToken(int EntityId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Certificate path: the template's SSLClientCertificatePath comes first. Otherwise
                // the per-entity config key is CertificateFilePath followed by the upper-cased
                // auth name, e.g. CertificateFilePathALPHA for name Alpha. A blank auth name
                // leaves the path empty, and GetClient then builds a client without a certificate.
                string _CertificateFileName = string.Empty;
                if (!string.IsNullOrEmpty(_oHTTPPOSTINTMAP.AuthParams.Name))
                {
                    if (!string.IsNullOrWhiteSpace(_oHTTPPOSTINTMAP.SSLClientCertificatePath))//read SSL file path from INTMAP
                    {
                        _CertificateFileName = _oHTTPPOSTINTMAP.SSLClientCertificatePath;
                    }
                    else
                    {
                        oLogger.LogDebugMessage("SSL client certification path does not configured in INTMAP Setup. So reading from config settings.");
                        _CertificateFileName = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(string.Format("CertificateFilePath{0}", _oHTTPPOSTINTMAP.AuthParams.Name.ToUpper()), EntityId, string.Empty);//should read from config
                    }

                    if (!string.IsNullOrWhiteSpace(_CertificateFileName))
                    {
                        oLogger.LogWarningMessage("INTMAP AuthParams Name is blank.");
                    }
                }
                else
                {
                    oLogger.LogWarningMessage("INTMAP AuthParams Name is blank.");
                }


                // _oBearer starts as an empty Bearer, so it is only null after a flow helper
                // returns null. BASIC and TWOSTEP return before it is inspected.
                Bearer _oBearer = new Bearer();
                string _updatedRefreshToken = string.Empty;
                int _updatedExpiresIn = 0;
                // The scope is read once per call and reused for the request form and for
                // UpdateNewTokenDetails, on retries as well.
                DBAuthentication _oDBAuthentication = new DBAuthentication(oLogger);
                string _DBScope = _oDBAuthentication.DB_GetIAPDScope(_oHTTPPOSTINTMAP.AuthParams.Name, _oHTTPPOSTINTMAP.AuthParams.Auth_Type);

                // The loop repeats only after the retry branch has slept. Each pass runs the flow
                // blocks below again with the same certificate path and scope.
                while (true)
                {
                    #region OAUTH1
                    // Auth_Type is upper-cased before comparing, so oauth1 and OAuth1 also select
                    // this flow. .Result blocks the thread until the request finishes, and the
                    // client is disposed once the bearer is read.
                    if (!string.IsNullOrEmpty(_oHTTPPOSTINTMAP.AuthParams.Auth_Type) && _oHTTPPOSTINTMAP.AuthParams.Auth_Type.ToUpper() == "OAUTH1")
                    {
                        oLogger.LogInformationMessage("Calling GetAccessTokenOAUTH1");
                        using (var client = GetClient(_CertificateFileName))
                        {
                            _oBearer = GetAccessTokenOAUTH1(client, _DBScope).Result;
                        }
                    }

                    #endregion

                    #region BASIC
                    // BASIC returns the base64 of ClientID:decrypted secret without any request,
                    // caching or stored update. For ClientID a and secret b it returns YTpi.
                    if (!string.IsNullOrEmpty(_oHTTPPOSTINTMAP.AuthParams.Auth_Type) && _oHTTPPOSTINTMAP.AuthParams.Auth_Type.ToUpper() == "BASIC")
                    {
                        oLogger.LogInformationMessage("Calling GetAccessTokenOAUTH1");
                        using (var client = GetClient(_CertificateFileName))
                        {
                            return GeBasictAuthorizationClientIdSecret();
                        }
                    }
                    #endregion

                    #region TWOSTEPOAUTH

                    // TWOSTEP returns the string built by GetAccessTokenTWOSTEPoAUTH directly,
                    // also bypassing the cache, the stored update and the retry logic. That helper
                    // returns an empty string or null when it fails.
                    if (!string.IsNullOrEmpty(_oHTTPPOSTINTMAP.AuthParams.Auth_Type) && _oHTTPPOSTINTMAP.AuthParams.Auth_Type.ToUpper() == "TWOSTEP")
                    {
                        oLogger.LogInformationMessage("Calling GetAccessTokenTWOSTEPoAUTH");
                        return GetAccessTokenTWOSTEPoAUTH(_oHTTPPOSTINTMAP.AuthParams.Authentication_Request_Template, _oHTTPPOSTINTMAP.AuthParams.Authorization_Request_Template);
                    }
                    #endregion

                    #region GetAccessToken
                    // Runs for every Auth_Type other than OAUTH1 that gets this far, including an
                    // empty one, so any unrecognised type uses the password-grant request of
                    // GetAccessToken(HttpClient). It is not an else of the OAUTH1 block, which is
                    // why the type test is repeated.
                    if (string.IsNullOrEmpty(_oHTTPPOSTINTMAP.AuthParams.Auth_Type) || _oHTTPPOSTINTMAP.AuthParams.Auth_Type.ToUpper() != "OAUTH1")
                    {
                        oLogger.LogInformationMessage("Calling GetAccessToken");
                        using (HttpClient client = GetClient(_CertificateFileName))
                        {
                            _oBearer = GetAccessToken(client).Result;
                        }
                    }
                    #endregion



                    // Expiry is based on a time five seconds before now and then moved forward by
                    // expires_in, so the cached token is dropped a little early. With expires_in
                    // 3600 at 10:00:00, the entry expires at 10:59:55. UpdateNewTokenDetails
                    // receives this same earlier base time.
                    DateTime accessTokenExpiryTime = DateTime.Now.AddSeconds(-5);

                    if (_oBearer != null) //if token generation is successfull
                    {
                        oLogger.LogInformationMessage("Token response received.");
                        _updatedRefreshToken = _oBearer.refresh_token;
                        // Convert.ToInt32 needs an expires_in value it can convert. Otherwise it
                        // throws, and the outer catch logs and rethrows.
                        _updatedExpiresIn = Convert.ToInt32(_oBearer.expires_in);

                        #region Setting bearer token in object with expiry datetime
                        string _AuthName = _oHTTPPOSTINTMAP.AuthParams.Name;
                        oLogger.LogInformationMessage("Access_Token: " + GetMaskedString(_oBearer.access_token, '*', 2));
                        oLogger.LogInformationMessage("Refresh_Token: " + GetMaskedString(_updatedRefreshToken, '*', 2));
                        oLogger.LogInformationMessage("Expires_In: " + _updatedExpiresIn.ToString());
                        oLogger.LogInformationMessage("ExpiryTime: " + accessTokenExpiryTime.AddSeconds(Convert.ToDouble(_oBearer.expires_in)));
                        // Assumes the cache exists, as GetAccessToken ensures. An existing entry
                        // is updated in place, a null entry is replaced, and an absent name is
                        // added.
                        if (objAuthParamSession.ContainsKey(_AuthName))
                        {
                            if (objAuthParamSession[_AuthName] != null)
                            {
                                objAuthParamSession[_AuthName].AccessToken = _oBearer.access_token;
                                objAuthParamSession[_AuthName].ExpiryTime = accessTokenExpiryTime.AddSeconds(Convert.ToDouble(_oBearer.expires_in));
                            }
                            else
                            {
                                AuthParamSession _objAuthParamSession = new AuthParamSession();
                                _objAuthParamSession.AccessToken = _oBearer.access_token;
                                _objAuthParamSession.ExpiryTime = accessTokenExpiryTime.AddSeconds(Convert.ToDouble(_oBearer.expires_in));
                                objAuthParamSession[_AuthName] = _objAuthParamSession;
                            }
                        }
                        else
                        {
                            AuthParamSession _objAuthParamSession = new AuthParamSession();
                            _objAuthParamSession.AccessToken = _oBearer.access_token;
                            _objAuthParamSession.ExpiryTime = accessTokenExpiryTime.AddSeconds(Convert.ToDouble(_oBearer.expires_in));
                            objAuthParamSession.Add(_AuthName, _objAuthParamSession);
                        }
                        #endregion

                        #region Setting bearer token in DB

                        // On success this passes an attempt count of 0, where the retry branch
                        // passes its running count. A failed status update is only logged and does
                        // not stop the token from being returned.
                        if (!_oDBAuthentication.UpdateSystemStatus("ON", _oHTTPPOSTINTMAP.AuthParams.Name.ToUpper(), 0))
                        {
                            oLogger.LogErrorMessage("Failed to update status of InterfaceOnlineStatus for " + _oHTTPPOSTINTMAP.AuthParams.Name.ToUpper());
                        }

                        // If storing fails, the method returns an empty string, although the cache
                        // entry above already holds the new token. A following GetAccessToken
                        // within its expiry is therefore answered from the cache. The warning text
                        // depends only on whether Token_Type is set.
                        if (!_oDBAuthentication.UpdateNewTokenDetails(_oBearer.access_token, _updatedRefreshToken, _updatedExpiresIn, accessTokenExpiryTime, EntityId, _oHTTPPOSTINTMAP.AuthParams, _DBScope))
                        {
                            if (!string.IsNullOrWhiteSpace(_oHTTPPOSTINTMAP.AuthParams.Token_Type))
                            {
                                oLogger.LogWarningMessage("Failed to update new token details.");
                            }
                            else
                            {
                                oLogger.LogWarningMessage("Skip to update new token details.");
                            }
                            return string.Empty;
                        }
                        else
                        {
                            oLogger.LogInformationMessage("Updated token details in database successfully.");
                        }

                        #endregion

                        // Reached only when the token was cached and stored; the refresh token is
                        // stored but never returned.
                        return _oBearer.access_token;
                    }
                    else //if token generation is not successfull, check interval and increment counter for retries.
                    {
                        oLogger.LogInformationMessage("Token response is invalid.");
                        // Retry settings come from common data under keys built from the
                        // upper-cased name, e.g. ALPHATokenAttemptInterval and ALPHATokenAttempts.
                        // If either is empty, or the stored attempt count is empty, the method
                        // gives up at once with an empty string.
                        String tokenRetryDelay = _oDBAuthentication.DB_GetCommonData(_oHTTPPOSTINTMAP.AuthParams.Name.ToUpper() + "TokenAttemptInterval");
                        oLogger.LogInformationMessage(_oHTTPPOSTINTMAP.AuthParams.Name.ToUpper() + "TokenAttemptInterval: " + tokenRetryDelay);
                        if (!string.IsNullOrEmpty(tokenRetryDelay))
                        {
                            String tokenRetryDelayAttempts = _oDBAuthentication.DB_GetCommonData(_oHTTPPOSTINTMAP.AuthParams.Name.ToUpper() + "TokenAttempts");
                            oLogger.LogInformationMessage(_oHTTPPOSTINTMAP.AuthParams.Name.ToUpper() + "TokenAttempts: " + tokenRetryDelayAttempts);
                            if (!string.IsNullOrEmpty(tokenRetryDelayAttempts))
                            {
                                // The stored count is read on every pass and incremented here. The
                                // next pass reads it again after UpdateSystemStatus has been given
                                // the new count.
                                String noOfAttempts = _oDBAuthentication.DB_GetNoOfAttempts(_oHTTPPOSTINTMAP.AuthParams.Name);
                                if (!string.IsNullOrEmpty(noOfAttempts))
                                {
                                    noOfAttempts = (Convert.ToInt16(noOfAttempts) + 1).ToString();
                                    oLogger.LogInformationMessage("No of tried attempts for " + _oHTTPPOSTINTMAP.AuthParams.Name.ToUpper() + ": " + noOfAttempts);
                                    // Retries while the incremented count is below the limit. With
                                    // a limit of 3, a stored 1 becomes 2 and retries, while a
                                    // stored 2 becomes 3 and switches the system OFF.
                                    // Convert.ToInt16 throws FormatException on a non-numeric
                                    // value, which the outer catch logs and rethrows.
                                    if (Convert.ToInt16(noOfAttempts) < Convert.ToInt16(tokenRetryDelayAttempts))
                                    {
                                        oLogger.LogInformationMessage("Updating status of " + _oHTTPPOSTINTMAP.AuthParams.Name + " system in Interface Online Status table");
                                        if (!_oDBAuthentication.UpdateSystemStatus("ON", _oHTTPPOSTINTMAP.AuthParams.Name.ToUpper(), Convert.ToInt16(noOfAttempts)))
                                        {
                                            oLogger.LogErrorMessage("Failed to update status of InterfaceOnlineStatus for " + _oHTTPPOSTINTMAP.AuthParams.Name.ToUpper());
                                        }

                                        oLogger.LogInformationMessage("Thread sleep for interval: " + tokenRetryDelay + " min");
                                        // The interval is multiplied by 3600 and passed to
                                        // Thread.Sleep as milliseconds, so 0.5 gives 1800. An
                                        // interval above roughly 9.1 gives more than 32767, which
                                        // Convert.ToInt16 rejects with OverflowException, ending
                                        // the method through the outer catch.
                                        System.Threading.Thread.Sleep(Convert.ToInt16(Math.Floor(Convert.ToDouble(tokenRetryDelay) * 60 * 60)));
                                    }
                                    else
                                    {
                                        // Once attempts are used up, the system is marked OFF with
                                        // the final count and an empty token is stored.
                                        oLogger.LogInformationMessage("Updating status of " + _oHTTPPOSTINTMAP.AuthParams.Name + " system to OFF in Interface Online Status table as the no of valid attempts to request token are exhausted.");
                                        if (!_oDBAuthentication.UpdateSystemStatus("OFF", _oHTTPPOSTINTMAP.AuthParams.Name.ToUpper(), Convert.ToInt16(noOfAttempts)))
                                        {
                                            oLogger.LogErrorMessage("Failed to update status of InterfaceOnlineStatus for " + _oHTTPPOSTINTMAP.AuthParams.Name.ToUpper());
                                        }

                                        if (!_oDBAuthentication.UpdateNewTokenDetails(string.Empty, _updatedRefreshToken, _updatedExpiresIn, accessTokenExpiryTime, EntityId, _oHTTPPOSTINTMAP.AuthParams, _DBScope))
                                        {
                                            if (!string.IsNullOrWhiteSpace(_oHTTPPOSTINTMAP.AuthParams.Token_Type))
                                            {
                                                oLogger.LogWarningMessage("Failed to update new token details.");
                                            }
                                            else
                                            {
                                                oLogger.LogWarningMessage("Skip to update new token details.");
                                            }
                                            return string.Empty;
                                        }
                                        // The method returns an empty string here whether the
                                        // empty-token store succeeded or not.
                                        return string.Empty;
                                    }
                                }
                                else
                                {
                                    oLogger.LogInformationMessage("No of tried attempts for " + _oHTTPPOSTINTMAP.AuthParams.Name.ToUpper() + ": " + noOfAttempts);
                                    return string.Empty;
                                }
                            }
                            else
                            {
                                return string.Empty;
                            }
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Only a fixed message is logged before rethrowing; the exception's own message is
                // written by the catch in GetAccessToken.
                oLogger.LogErrorMessage("Error in GenerateNewAccessToken function");
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #region TWOSTEPOAUTH
        /// <summary>
        /// Makes two requests. The first posts ClientID and the decrypted Client_Secret as form
        /// fields username and password to Token_EndPoint, then parses the JSON reply into a
        /// key-value list. The second request is described by the AuthorizationRequest JSON, whose
        /// URL placeholders and parameters are filled from that first reply. Returns
        /// accessToken:'x',itemId:'y' from the second reply, an empty string when the first reply
        /// is blank, and null on any exception.
        /// </summary>
        private string GetAccessTokenTWOSTEPoAUTH(string AuthenticationRequest, string AuthorizationRequest)
        {
            PelroRioInternalCommonMethods _oCommonMethods = new PelroRioInternalCommonMethods(oLogger);
            PelroRioCryptographicService _oCrypto = new PelroRioCryptographicService();

            String jsonRepose = string.Empty;
            String jsonToken = string.Empty;
            FinIQHTTPWebRequest oFinIQHTTPWebRequest;
            string sPasswordDecrypted = string.Empty;
            Dictionary<string, string> Parameters = new Dictionary<string, string>();
            string ReqURL = string.Empty;
            string ReqBody = string.Empty;
            List<KeyValueList> TokenPelroRioKeyValueList = new List<KeyValueList>();
            List<KeyValueList> AutorizationPelroRioKeyValueList = new List<KeyValueList>();
            List<KeyValueList> ReponsePelroRioKeyValueList = new List<KeyValueList>();
            PelroRioJsonToDictionaryServices _oPelroRioJsonToDictionaryServices = new PelroRioJsonToDictionaryServices(oLogger);
            string ContentType = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();


                //Token generation
                oFinIQHTTPWebRequest = new FinIQHTTPWebRequest(oLogger);
                // Client_Secret is decrypted with ClientID as the first argument, the same pairing
                // the other flows in this class use.
                sPasswordDecrypted = _oCrypto.GetDecryptedString(
                            _oHTTPPOSTINTMAP.AuthParams.ClientID,
                            _oHTTPPOSTINTMAP.AuthParams.Client_Secret,
                            PelroRio.SVCLib.Core.Cryptography.PelroRioCyptoContext.Other);
                Parameters.Add("username", _oHTTPPOSTINTMAP.AuthParams.ClientID);
                Parameters.Add("password", sPasswordDecrypted);
                ContentType = "application/x-www-form-urlencoded";
                // For this first call the dictionary goes in as the sixth argument with no body;
                // the second call passes its dictionary as the last argument instead.
                jsonRepose = oFinIQHTTPWebRequest.HTTPWebRequestProcessor
                                                    (_oHTTPPOSTINTMAP.AuthParams.Token_EndPoint,
                                                    "",
                                                    "",
                                                    "",
                                                    ContentType,
                                                    Parameters, null);
                oLogger.LogDebugMessage("1st Request response : " + GetMaskedString(jsonRepose, '*', 2));

                // A blank first reply stops the flow with an empty string, which
                // GenerateNewAccessToken passes back to its caller unchanged.
                if (!string.IsNullOrWhiteSpace(jsonRepose))
                {
                    TokenPelroRioKeyValueList = _oPelroRioJsonToDictionaryServices.ConvertJsonToList(jsonRepose);
                }
                else
                {
                    return "";
                }
                //Autorization for ID

                ReqBody = "";
                ReqBody = AuthorizationRequest;
                // The authorization template is JSON; its request-header, request-URL and
                // request-body entries describe the second request.
                AutorizationPelroRioKeyValueList = _oPelroRioJsonToDictionaryServices.ConvertJsonToList(ReqBody);

                Parameters = new Dictionary<string, string>();
                // GetKeyValuePairs receives both the template list and the first reply's list to
                // build the dictionary sent with the second request.
                Parameters = _oCommonMethods.GetKeyValuePairs("PelroRioReqHeader", AutorizationPelroRioKeyValueList, TokenPelroRioKeyValueList);
                ReqURL = _oCommonMethods.GetValueFromList("PelroRioReqURL", AutorizationPelroRioKeyValueList);
                // Each bracketed tag in the URL is replaced by the value of the same key, brackets
                // stripped, from the first reply. For example, /items/[userId] with userId 42 in
                // that reply becomes /items/42.
                List<string> Tags = _oCommonMethods.GetTagFromString(ReqURL);
                foreach (string tag in Tags)
                {
                    string value = string.Empty;
                    value = _oCommonMethods.GetValueFromList(tag.TrimStart('[').TrimEnd(']'), TokenPelroRioKeyValueList);
                    ReqURL = ReqURL.Replace(tag, value);
                }
                ReqBody = "";
                ReqBody = _oCommonMethods.GetValueFromList("PelroRioReqBody", AutorizationPelroRioKeyValueList);

                // Content type follows SourceFileExtension: JSON or any unrecognised value gives
                // application/json, and XML gives application/x-www-form-urlencoded. ToUpper on a
                // null extension throws, and the catch turns that into a null result.
                if (!string.IsNullOrWhiteSpace(_oHTTPPOSTINTMAP.SourceFileExtension.ToUpper()))
                {
                    switch (_oHTTPPOSTINTMAP.SourceFileExtension.ToUpper())
                    {
                        case "JSON":
                            ContentType = "application/json";
                            break;
                        case "XML":
                            ContentType = "application/x-www-form-urlencoded";
                            break;
                        default:
                            ContentType = "application/json";
                            break;
                    }
                }
                else
                {
                    ContentType = "application/json";
                }

                jsonRepose = oFinIQHTTPWebRequest.HTTPWebRequestProcessor
                                        (ReqURL,
                                        "",
                                        "",
                                        ReqBody,
                                        ContentType,
                                        null, Parameters);

                oLogger.LogDebugMessage("2nd Request response : " + GetMaskedString(jsonRepose, '*', 2));



                // Only accessToken and id are taken from the second reply. For values abc and 7
                // the result is accessToken:'abc',itemId:'7'.
                ReponsePelroRioKeyValueList = _oPelroRioJsonToDictionaryServices.ConvertJsonToList(jsonRepose);
                jsonToken = "";
                jsonToken = jsonToken + "accessToken:'" + _oCommonMethods.GetValueFromList("accessToken", ReponsePelroRioKeyValueList) + "'";
                jsonToken = jsonToken + ",itemId:'" + _oCommonMethods.GetValueFromList("id", ReponsePelroRioKeyValueList) + "'";
                oLogger.LogDebugMessage("Token & ID response : " + GetMaskedString(jsonToken, '*', 2));



                return jsonToken;
            }
            catch (Exception ex)
            {
                // Failures are swallowed: the full exception is logged and null is returned, so
                // callers see null rather than an exception.
                oLogger.LogErrorMessage("Token generation failed with exception: " + ex.ToString());
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage(ex.InnerException.Message);
                }
                return null;
            }
            finally
            {
                // Clearing the local reference has no effect beyond this method; the finally also
                // closes the debug marker.
                _oCommonMethods = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        /// <summary>
        /// Builds an HttpClient. With a certificate path, it loads that file as a client
        /// certificate and limits the handler to TLS 1.2; otherwise it uses default settings.
        /// Default headers are cleared so each flow adds its own Accept and Authorization, and the
        /// caller owns and disposes the client.
        /// </summary>
        internal HttpClient GetClient(string CertificateFileName)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                HttpClient client;
                // Only the exact empty string selects the plain client; any other value, including
                // null, is treated as a file path.
                if (CertificateFileName != "")
                {
                    client = new HttpClient(new HttpClientHandler()
                    {
                        ClientCertificateOptions = ClientCertificateOption.Manual,
                        SslProtocols = SslProtocols.Tls12, // Tls12 enum for .Net version 4.7  
                        ClientCertificates =
                                               {
                                                   new X509Certificate(CertificateFileName)
                                               }
                    });
                }
                else
                {
                    client = new HttpClient();
                }
                client.DefaultRequestHeaders.Accept.Clear();
                client.DefaultRequestHeaders.Clear();

                return client;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// Password-grant request. The client id and decrypted secret go in a Basic Authorization
        /// header, and realm, grant_type, username and the decrypted user password are form-encoded
        /// in the body. Returns the deserialized Bearer on a success status, and null on a failure
        /// status or any exception.
        /// </summary>
        private async Task<Bearer> GetAccessToken(HttpClient client)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                var client_id = _oHTTPPOSTINTMAP.AuthParams.ClientID;
                oLogger.LogInformationMessage("Client id:" + client_id);

                PelroRioCryptographicService cryptoservice = new PelroRioCryptographicService();

                // The user password is decrypted with UserName as the first argument, while the
                // client secret below uses ClientID.
                var password = cryptoservice.GetDecryptedString
                    (_oHTTPPOSTINTMAP.UserName,
                        _oHTTPPOSTINTMAP.UserPassword, PelroRio.SVCLib.Core.Cryptography.PelroRioCyptoContext.Other);
                oLogger.LogInformationMessage("Decrypted user password sucessfully.");

                var client_secret = cryptoservice.GetDecryptedString
                    (
                        _oHTTPPOSTINTMAP.AuthParams.ClientID,
                        _oHTTPPOSTINTMAP.AuthParams.Client_Secret, PelroRio.SVCLib.Core.Cryptography.PelroRioCyptoContext.Other);
                oLogger.LogInformationMessage("Decrypted client_secret sucessfully.");

                System.Net.Http.Headers.MediaTypeWithQualityHeaderValue header = new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json");
                // Accept is added to the client's default headers, which GetClient cleared, so
                // this is the only Accept value sent.
                client.DefaultRequestHeaders.Accept.Add(header);

                // Basic credentials are the base64 of ASCII id:secret. ASCII encoding turns any
                // non-ASCII character into a question mark before encoding.
                var authorization = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(client_id + ":" + client_secret));
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", authorization);
                oLogger.LogInformationMessage("Added Basic Auth header to client object sucessfully.");

                // Token_EndPoint must be an absolute URI, or the Uri constructor throws and the
                // catch returns null.
                Uri dest = new Uri(_oHTTPPOSTINTMAP.AuthParams.Token_EndPoint, UriKind.Absolute);
                FormUrlEncodedContent content = new FormUrlEncodedContent(new[]
                      {
                        new KeyValuePair<string, string>("realm", _oHTTPPOSTINTMAP.AuthParams.Auth_Realm),
                        new KeyValuePair<string, string>("grant_type", _oHTTPPOSTINTMAP.AuthParams.Grant_Type),
                        new KeyValuePair<string, string>("username", _oHTTPPOSTINTMAP.UserName),
                        new KeyValuePair<string, string>("password", password),

                    });

                HttpResponseMessage response = await client.PostAsync(dest, content);
                oLogger.LogInformationMessage("Response received.");
                string responseContent = await response.Content.ReadAsStringAsync();
                oLogger.LogInformationMessage("Response read.");

                // The body is deserialized before the status is checked, so an error body that is
                // not valid Bearer JSON throws and ends in the catch, which also returns null.
                Bearer bearer = Deserialize<Bearer>(responseContent);
                oLogger.LogInformationMessage("Response deserialised.");

                if (response.IsSuccessStatusCode)
                {
                    oLogger.LogInformationMessage("Token generated successfully.");
                    return bearer;
                }
                else
                {
                    // Password and secret are masked in this log line, while username and client
                    // id appear in full.
                    oLogger.LogWarningMessage("Token generation failed for request params: "
                        + _oHTTPPOSTINTMAP.AuthParams.Auth_Realm + ", "
                        + _oHTTPPOSTINTMAP.AuthParams.Grant_Type + ", "
                        + _oHTTPPOSTINTMAP.UserName + ", "
                        + GetMaskedString(password, '*', 2) + ", "
                        + client_id + ", "
                        + GetMaskedString(client_secret, '*', 2));

                    oLogger.LogWarningMessage("ReasonPhrase: " + response.ReasonPhrase);
                    oLogger.LogWarningMessage("StatusCode: " + response.StatusCode.ToString());
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Token generation failed with exception: " + ex.ToString());
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage(ex.InnerException.Message);
                }
                return null;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        #region GeBasictAuthorizationClientIdSecret

        /// <summary>
        /// Returns the base64 of ASCII ClientID:decrypted Client_Secret for use as Basic
        /// credentials, not a bearer token. On any exception it logs and returns null.
        /// </summary>
        private string GeBasictAuthorizationClientIdSecret()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                var client_id = _oHTTPPOSTINTMAP.AuthParams.ClientID;
                oLogger.LogInformationMessage("Client id:" + client_id);

                PelroRioCryptographicService cryptoservice = new PelroRioCryptographicService();

                var client_secret = cryptoservice.GetDecryptedString
                    (
                        _oHTTPPOSTINTMAP.AuthParams.ClientID,
                        _oHTTPPOSTINTMAP.AuthParams.Client_Secret, PelroRio.SVCLib.Core.Cryptography.PelroRioCyptoContext.Other);
                oLogger.LogInformationMessage("Decrypted client_secret sucessfully.");

                return Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(client_id + ":" + client_secret));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Token generation failed with exception: " + ex.ToString());
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage(ex.InnerException.Message);
                }
                return null;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #endregion GeBasictAuthorizationClientIdSecret
        /// <summary>
        /// Configurable token request used for OAUTH1. Each form field is added only when its value
        /// is non-empty, and ROPG is sent as grant_type password. Client credentials go either in a
        /// Basic header or in the form, depending on ClientCredentialTransmissionType. Returns the
        /// Bearer for a success status with a non-empty body; otherwise, and on any exception, it
        /// returns null.
        /// </summary>
        private async Task<Bearer> GetAccessTokenOAUTH1(HttpClient client, string Scope)
        {
            PelroRioInternalCommonMethods _oCommonMethods = new PelroRioInternalCommonMethods(oLogger);
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                Uri uri = new Uri(_oHTTPPOSTINTMAP.AuthParams.Token_EndPoint, UriKind.Absolute);
                var client_id = _oHTTPPOSTINTMAP.AuthParams.ClientID;
                PelroRioCryptographicService cryptoservice = new PelroRioCryptographicService();
                // Client_Secret is decrypted only when set, and the user password likewise. An
                // empty setting stays empty, and its field is then left out of the form.
                var client_secret = _oHTTPPOSTINTMAP.AuthParams.Client_Secret;
                if (!string.IsNullOrEmpty(_oHTTPPOSTINTMAP.AuthParams.Client_Secret))
                {
                    client_secret = cryptoservice.GetDecryptedString
                   (
                       _oHTTPPOSTINTMAP.AuthParams.ClientID,
                       _oHTTPPOSTINTMAP.AuthParams.Client_Secret, PelroRio.SVCLib.Core.Cryptography.PelroRioCyptoContext.Other);
                    oLogger.LogInformationMessage("Decrypted Client_Secret successfully.");
                }

                var password = string.Empty;
                if (!string.IsNullOrEmpty(_oHTTPPOSTINTMAP.UserPassword))
                {
                    password = cryptoservice.GetDecryptedString
                    (_oHTTPPOSTINTMAP.UserName,
                        _oHTTPPOSTINTMAP.UserPassword, PelroRio.SVCLib.Core.Cryptography.PelroRioCyptoContext.Other);
                    oLogger.LogInformationMessage("Decrypted user password successfully.");
                }

                System.Net.Http.Headers.MediaTypeWithQualityHeaderValue header = new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("*/*");
                client.DefaultRequestHeaders.Accept.Add(header);
                List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();

                if (!string.IsNullOrEmpty(_oHTTPPOSTINTMAP.AuthParams.Auth_Realm))
                {
                    values.Add(new KeyValuePair<string, string>("realm", _oHTTPPOSTINTMAP.AuthParams.Auth_Realm));
                }
                if (!string.IsNullOrEmpty(_oHTTPPOSTINTMAP.AuthParams.Grant_Type))
                {
                    // ROPG is matched case-insensitively and mapped to the grant type password;
                    // any other value is sent unchanged.
                    values.Add(new KeyValuePair<string, string>("grant_type", string.Compare(_oHTTPPOSTINTMAP.AuthParams.Grant_Type, "ROPG", true) == 0 ? @"password" : _oHTTPPOSTINTMAP.AuthParams.Grant_Type));
                }
                if (!string.IsNullOrEmpty(_oHTTPPOSTINTMAP.UserName))
                {
                    values.Add(new KeyValuePair<string, string>("username", _oHTTPPOSTINTMAP.UserName));
                }
                if (!string.IsNullOrEmpty(password))
                {
                    values.Add(new KeyValuePair<string, string>("password", password));
                }
                // The scope comes from DB_GetIAPDScope through the caller and is only sent when
                // non-empty.
                if (!string.IsNullOrEmpty(Scope))
                {
                    values.Add(new KeyValuePair<string, string>("scope", Scope));
                }
                // HEADER, compared case-insensitively, puts id and secret into the Basic header
                // only when both are non-empty. Otherwise the form path below is taken, even if
                // HEADER was configured.
                if (!string.IsNullOrEmpty(_oHTTPPOSTINTMAP.AuthParams.ClientCredentialTransmissionType)
                    && string.Compare(_oHTTPPOSTINTMAP.AuthParams.ClientCredentialTransmissionType, "HEADER", true) == 0
                    && !string.IsNullOrEmpty(client_id) && !string.IsNullOrEmpty(client_secret))
                {

                    var authorization = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(client_id + ":" + client_secret));
                    client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", authorization);
                    oLogger.LogDebugMessage("Authorization header : " + GetMaskedString(authorization, '*', 2));
                }
                else
                {
                    // For ROPG the form carries client_id and audience but never client_secret;
                    // other grant types carry client_id and client_secret.
                    if (string.Compare(_oHTTPPOSTINTMAP.AuthParams.Grant_Type, "ROPG", true) == 0) //Resource owner password grant client_secret is not managed in the form fields
                    {
                        if (!string.IsNullOrEmpty(client_id))
                        {
                            values.Add(new KeyValuePair<string, string>("client_id", client_id));
                        }
                        if (!string.IsNullOrEmpty(_oHTTPPOSTINTMAP.AuthParams.Audience))
                        {
                            values.Add(new KeyValuePair<string, string>("audience", _oHTTPPOSTINTMAP.AuthParams.Audience));
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(client_id))
                        {
                            values.Add(new KeyValuePair<string, string>("client_id", client_id));
                        }
                        if (!string.IsNullOrEmpty(client_secret))
                        {
                            values.Add(new KeyValuePair<string, string>("client_secret", client_secret));
                        }
                    }
                }
                if (values != null)
                {
                    oLogger.LogDebugMessage(" KeyValue Count " + values.Count.ToString());
                    foreach (KeyValuePair<string, string> inst in values)
                    {
                        // Credential fields are logged masked; realm, grant_type, scope and
                        // audience are logged in full.
                        if (inst.Key == "client_id" || inst.Key == "client_secret" || inst.Key == "username" || inst.Key == "password")
                        {
                            oLogger.LogDebugMessage(" Key : " + inst.Key + " Value : " + GetMaskedString(inst.Value, '*', 2));
                        }
                        else
                        {
                            oLogger.LogDebugMessage(" Key : " + inst.Key + " Value : " + inst.Value);
                        }
                    }
                }
                // FormUrlEncodedContent sends the fields in the order they were added.
                FormUrlEncodedContent content = new FormUrlEncodedContent(values);
                oLogger.LogDebugMessage("Content object populated.");
                HttpResponseMessage response = await client.PostAsync(uri, content);
                if (response.IsSuccessStatusCode)
                {
                    oLogger.LogInformationMessage("Token generated successfully.");
                    oLogger.LogInformationMessage("Response received.");
                    string responseContent = await response.Content.ReadAsStringAsync();
                    if (!string.IsNullOrEmpty(responseContent))
                    {
                        // A success status with an unparseable body throws in Deserialize and ends
                        // in the catch, which returns null.
                        Bearer bearer = Deserialize<Bearer>(responseContent);
                        oLogger.LogInformationMessage("Response deserialised.");
                        oLogger.LogInformationMessage("Access Token: " + GetMaskedString(bearer.access_token, '*', 2));
                        oLogger.LogInformationMessage("expires_in: " + bearer.expires_in);
                        oLogger.LogInformationMessage("scope: " + bearer.scope);
                        oLogger.LogInformationMessage("jti: " + GetMaskedString(bearer.jti, '*', 2));
                        oLogger.LogInformationMessage("refresh_token: " + GetMaskedString(bearer.refresh_token, '*', 2));
                        oLogger.LogInformationMessage("token_type: " + bearer.token_type);
                        return bearer;
                    }
                    else
                    {
                        oLogger.LogErrorMessage("ResponseContent is null or empty");
                        return null;
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("Token generation failed for Auth Name: " + _oHTTPPOSTINTMAP.AuthParams.Name);
                    oLogger.LogErrorMessage("ReasonPhrase: " + response.ReasonPhrase);
                    oLogger.LogErrorMessage("StatusCode: " + response.StatusCode.ToString());
                    if (response != null && response.Content != null)
                    {
                        // The error body is read synchronously with .Result, and only for logging.
                        oLogger.LogInformationMessage("Auth Response: " + response.Content.ReadAsStringAsync().Result);
                    }
                    else
                    {
                        oLogger.LogErrorMessage("Auth Response content is null or empty");
                    }
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Token generation failed with exception: " + ex.ToString());
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage(ex.InnerException.Message);
                }
                return null;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Deserializes JSON text with DataContractJsonSerializer after encoding it as UTF-8.
        /// Exceptions, including those for malformed JSON or a null string, reach the caller.
        /// </summary>
        private T Deserialize<T>(string responseContent)
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                T deserializedResult;
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(responseContent)))
                {
                    deserializedResult = (T)serializer.ReadObject(ms);
                }
                return deserializedResult;
            }
            catch (Exception)
            {
                throw;
            }

            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Runs one token request for the template, for connectivity checks. It uses the same
        /// certificate resolution and flow selection as GenerateNewAccessToken but has no TWOSTEP
        /// branch, no cache lookup first and no retries. A success updates the cache and the stored
        /// token and returns the token; a failure stores an empty token and returns an empty
        /// string; BASIC returns the base64 credential string.
        /// </summary>
        public string AccessTokenGenerationForConnectivity(int EntityId, string Template, string Product, string RequestEvent)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // Like GetAccessToken, this replaces the shared template details that the token
                // helpers read.
                _oHTTPPOSTINTMAP = new FinIQHTTPPOSTTemplateDetails(Template, EntityId, Product, RequestEvent);
                string _CertificateFileName = string.Empty;
                if (!string.IsNullOrEmpty(_oHTTPPOSTINTMAP.AuthParams.Name))
                {
                    if (!string.IsNullOrWhiteSpace(_oHTTPPOSTINTMAP.SSLClientCertificatePath))//read SSL file path from INTMAP
                    {
                        _CertificateFileName = _oHTTPPOSTINTMAP.SSLClientCertificatePath;
                    }
                    else
                    {
                        oLogger.LogDebugMessage("SSL client certification path does not configured in INTMAP Setup. So reading from config settings.");
                        _CertificateFileName = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(string.Format("CertificateFilePath{0}", _oHTTPPOSTINTMAP.AuthParams.Name.ToUpper()), EntityId, string.Empty);//should read from config
                    }

                    if (!string.IsNullOrWhiteSpace(_CertificateFileName))
                    {
                        oLogger.LogWarningMessage("INTMAP AuthParams Name is blank.");
                    }
                }
                else
                {
                    oLogger.LogWarningMessage("INTMAP AuthParams Name is blank.");
                }


                Bearer _oBearer = new Bearer();
                DateTime _accessTokenExpiryTime;
                string _updatedRefreshToken = string.Empty;
                int _updatedExpiresIn = 0;


                // Only logs which certificate setting is in effect. Reassigning string.Empty turns
                // a null into an empty string, so GetClient then chooses the plain client.
                if (string.IsNullOrEmpty(_CertificateFileName))
                {
                    _CertificateFileName = string.Empty;
                    oLogger.LogWarningMessage(
                        "Config " + string.Format("ConfigCertificateFilePath{0}", _oHTTPPOSTINTMAP.AuthParams.Name.ToUpper()) + " is not defined or has blank value.");
                }
                else
                {
                    oLogger.LogInformationMessage("Certificate file path as defined in config " + string.Format("CertificateFilePath{0}", _oHTTPPOSTINTMAP.AuthParams.Name.ToUpper()) + ": " + _CertificateFileName);
                }

                // The scope is fetched once and used for both the request form and the stored
                // token details.
                DBAuthentication _oDBAuthentication = new DBAuthentication(oLogger);
                string _DBScope = _oDBAuthentication.DB_GetIAPDScope(_oHTTPPOSTINTMAP.AuthParams.Name, _oHTTPPOSTINTMAP.AuthParams.Auth_Type);

                #region OAUTH1
                if (!string.IsNullOrEmpty(_oHTTPPOSTINTMAP.AuthParams.Auth_Type) && _oHTTPPOSTINTMAP.AuthParams.Auth_Type.ToUpper() == "OAUTH1")
                {
                    oLogger.LogInformationMessage("Calling GetAccessTokenOAUTH1");
                    using (var client = GetClient(_CertificateFileName))

                    {
                        _oBearer = GetAccessTokenOAUTH1(client, _DBScope).Result;
                    }
                }

                #endregion

                #region BASIC
                if (!string.IsNullOrEmpty(_oHTTPPOSTINTMAP.AuthParams.Auth_Type) && _oHTTPPOSTINTMAP.AuthParams.Auth_Type.ToUpper() == "BASIC")
                {
                    oLogger.LogInformationMessage("Calling GetAccessTokenOAUTH1");
                    using (var client = GetClient(_CertificateFileName))

                    {
                        return GeBasictAuthorizationClientIdSecret();
                    }
                }
                #endregion

                #region GetAccessToken
                // Every type except OAUTH1 and BASIC ends up here, including TWOSTEP, which this
                // method sends as a password-grant request.
                if (string.IsNullOrEmpty(_oHTTPPOSTINTMAP.AuthParams.Auth_Type) || _oHTTPPOSTINTMAP.AuthParams.Auth_Type.ToUpper() != "OAUTH1")
                {
                    oLogger.LogInformationMessage("Calling GetAccessToken");
                    using (HttpClient client = GetClient(_CertificateFileName))
                    {
                        _oBearer = GetAccessToken(client).Result;
                    }
                }
                #endregion

                // Unlike GenerateNewAccessToken, the base time is now with no five-second margin,
                // so expires_in 3600 at 10:00:00 gives an expiry of 11:00:00.
                _accessTokenExpiryTime = DateTime.Now;

                if (_oBearer != null) //if token generation is successfull
                {
                    oLogger.LogInformationMessage("Token response received.");

                    #region 02 - Saving Bearer in Session Object

                    #region Setting bearer token in object with expiry datetime
                    string _AuthName = _oHTTPPOSTINTMAP.AuthParams.Name;

                    // The cache may not exist yet when this method is the first caller in the
                    // process, so it is created here too.
                    if (objAuthParamSession == null)
                    {
                        objAuthParamSession = new Dictionary<string, AuthParamSession>();
                    }
                    if (objAuthParamSession.ContainsKey(_AuthName))
                    {
                        if (objAuthParamSession[_AuthName] != null)
                        {
                            objAuthParamSession[_AuthName].AccessToken = _oBearer.access_token;
                            objAuthParamSession[_AuthName].ExpiryTime = _accessTokenExpiryTime.AddSeconds(Convert.ToDouble(_oBearer.expires_in));
                        }
                        else
                        {
                            AuthParamSession _objAuthParamSession = new AuthParamSession();
                            _objAuthParamSession.AccessToken = _oBearer.access_token;
                            _objAuthParamSession.ExpiryTime = _accessTokenExpiryTime.AddSeconds(Convert.ToDouble(_oBearer.expires_in));
                            objAuthParamSession[_AuthName] = _objAuthParamSession;
                        }
                    }
                    else
                    {
                        AuthParamSession _objAuthParamSession = new AuthParamSession();
                        _objAuthParamSession.AccessToken = _oBearer.access_token;
                        _objAuthParamSession.ExpiryTime = _accessTokenExpiryTime.AddSeconds(Convert.ToDouble(_oBearer.expires_in));
                        objAuthParamSession.Add(_AuthName, _objAuthParamSession);
                    }
                    #endregion

                    // Convert.ToInt32 on expires_in throws if the value cannot be converted, and
                    // the catch below rethrows it unchanged.
                    _updatedRefreshToken = _oBearer.refresh_token;
                    _updatedExpiresIn = Convert.ToInt32(_oBearer.expires_in);
                    oLogger.LogInformationMessage("Access_Token: " + GetMaskedString(objAuthParamSession[_AuthName].AccessToken, '*', 2));
                    oLogger.LogInformationMessage("Refresh_Token: " + GetMaskedString(_updatedRefreshToken, '*', 2));
                    oLogger.LogInformationMessage("Expires_In: " + _updatedExpiresIn.ToString());
                    oLogger.LogInformationMessage("ExpiryTime: " + objAuthParamSession[_AuthName].ExpiryTime.ToString());
                    #endregion

                    #region 03 - Saving Bearer in DB Table

                    // Unlike GenerateNewAccessToken, no system status update is made on success
                    // here.
                    if (!_oDBAuthentication.UpdateNewTokenDetails(_oBearer.access_token,
                                                                _updatedRefreshToken,
                                                                _updatedExpiresIn,
                                                                _accessTokenExpiryTime,
                                                                EntityId,
                                                                _oHTTPPOSTINTMAP.AuthParams,
                                                                _DBScope))
                    {
                        if (!string.IsNullOrWhiteSpace(_oHTTPPOSTINTMAP.AuthParams.Token_Type))
                        {

                            oLogger.LogWarningMessage("Failed to update new token details.");
                        }
                        else
                        {

                            oLogger.LogWarningMessage("Skip to update new token details.");
                        }
                        return string.Empty;
                    }
                    else
                    {
                        oLogger.LogInformationMessage("Updated token details in database successfully.");
                        return _oBearer.access_token;
                    }
                    #endregion
                }
                else //if token generation is not successfull.
                {
                    oLogger.LogInformationMessage("Token response is invalid.");

                    // On failure an empty token is still stored, with an empty refresh token and 0
                    // for expires_in. The result is an empty string either way.
                    if (!_oDBAuthentication.UpdateNewTokenDetails(string.Empty,
                                                               _updatedRefreshToken,
                                                               _updatedExpiresIn,
                                                               _accessTokenExpiryTime,
                                                               EntityId,
                                                               _oHTTPPOSTINTMAP.AuthParams,
                                                               _DBScope))
                    {
                        if (!string.IsNullOrWhiteSpace(_oHTTPPOSTINTMAP.AuthParams.Token_Type))
                        {

                            oLogger.LogWarningMessage("Failed to update new token details.");
                        }
                        else
                        {

                            oLogger.LogWarningMessage("Skip to update new token details.");
                        }
                        return string.Empty;
                    }
                    else
                    {
                        oLogger.LogInformationMessage("Updated token details in database successfully.");
                        return string.Empty;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #region API Authentication related methods

        /// <summary>
        /// Checks EntityCode, ExternalRequestId, LoginId and SourceSystem in that order and returns
        /// the code for the first one that is null or empty. With all present, the per-entity
        /// EnableAPIAuthentication flag decides: off gives Success, and on delegates to
        /// VerifyToken, turning any exception from it into Error_in_Token_verification.
        /// </summary>
        public ErrorCode ValidateHeader(Header header)
        {
            try
            {
                // Most log calls in this method and in VerifyToken are guarded, because the
                // logger-taking constructor accepts any value, including null.
                if (oLogger != null)
                {
                    oLogger.LogDebugMessage("Begin - validateHeader");
                }

                if (string.IsNullOrEmpty(header.EntityCode))
                {
                    if (oLogger != null)
                    {
                        oLogger.LogErrorMessage("[EntityCode] in request header is null/empty");
                    }
                    return ErrorCode.Entity_Code_null_or_blank;
                }

                if (string.IsNullOrEmpty(header.ExternalRequestId))
                {
                    if (oLogger != null)
                    {
                        oLogger.LogErrorMessage("[ExternalRequestID] in request header is null/empty");
                    }
                    return ErrorCode.External_Request_ID_null_or_blank;
                }

                if (string.IsNullOrEmpty(header.LoginId))
                {
                    if (oLogger != null)
                    {
                        oLogger.LogErrorMessage("[LoginID] in request header is null/empty");
                    }
                    return ErrorCode.LoginID_null_or_blank;
                }

                if (string.IsNullOrEmpty(header.SourceSystem))
                {
                    if (oLogger != null)
                    {
                        oLogger.LogErrorMessage("[SourceSystem] in request header is null/empty");
                    }
                    return ErrorCode.SourceSystem_null_or_blank;
                }

                // header.EntityId goes through Convert.ToInt64, so a value that cannot be
                // converted throws here, outside the inner try, and leaves through the outer
                // catch.
                bool isHeaderAuthenticationEnabled = PELRORIO_ENTITY_CONFIG.Instance()
                               .GetBoolConfigValue("EnableAPIAuthentication", Convert.ToInt64(header.EntityId), "");
                if (isHeaderAuthenticationEnabled)
                {
                    try
                    {
                        if (oLogger != null)
                        {
                            oLogger.LogDebugMessage("EnableHeaderAuthentication: " + isHeaderAuthenticationEnabled.ToString());
                        }
                        // The signature is checked against ExternalRequestId, so the caller must
                        // have signed that exact id.
                        return VerifyToken(header.Token, Convert.ToInt64(header.EntityId),header.ExternalRequestId);
                    }
                    catch (Exception ex)
                    {
                        if (oLogger != null)
                        {
                            oLogger.LogErrorMessage("Error occurred while verifying request header token. " + ex.ToString());
                        }
                        return ErrorCode.Error_in_Token_verification;
                    }
                }
                else
                {
                    return ErrorCode.Success;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage(ex.InnerException.Message);
                }
                oLogger.LogErrorMessage(ex.StackTrace);
                throw ex;

            }
            finally
            {
                if (oLogger != null)
                {
                    oLogger.LogDebugMessage("End - validateHeader");
                }
            }
        }


        /// <summary>
        /// Treats the token as a base64 signature of the UTF-8 request id and verifies it with the
        /// RSA public key of the certificate file named in PublicKeyPathAPIAuth. The hash is the
        /// one named in SignatureAlgoAPIAuth, or SHA256 when that is unset. Returns
        /// No_authentication_token_found for an empty token, Invalid_Token for an absent key file
        /// or a failed check, and Success when it verifies; other failures throw.
        /// </summary>
        internal ErrorCode VerifyToken(string Token, long EntityId,string RequestId)
        {
            try
            {
                if (oLogger != null)
                {
                    oLogger.LogDebugMessage("Begin - verifyToken");
                }



                if (string.IsNullOrEmpty(Token))
                {
                    if (oLogger != null)
                    {
                        oLogger.LogErrorMessage("[Token] in request header is null/empty");
                    }

                    return ErrorCode.No_authentication_token_found;
                }


                //validate for public key and signature algo pair
                string signatureAlgo = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SignatureAlgoAPIAuth", EntityId, string.Empty);
                // An empty setting falls back to SHA256. Any non-empty value is passed straight to
                // VerifyData as the hash name.
                if (string.IsNullOrEmpty(signatureAlgo))
                {
                    signatureAlgo = "SHA256"; //fallback algorithm
                    if (oLogger != null)
                    {
                        oLogger.LogDebugMessage("[CRRCalculation_SignatureAlgo] config not defined. Using default signature algorithm " + signatureAlgo);
                    }
                }
                else
                {
                    if (oLogger != null)
                    {
                        oLogger.LogDebugMessage("SIGNATURE_ALGORITHM:" + signatureAlgo);
                    }
                }

                string publicKeyPath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PublicKeyPathAPIAuth", EntityId, string.Empty);
                if (!string.IsNullOrEmpty(publicKeyPath))
                {
                    oLogger.LogDebugMessage("PublicKeyFilePath: " + publicKeyPath);
                }


                // File.Exists is false for an empty path too, so an unset key path also gives
                // Invalid_Token.
                if (File.Exists(publicKeyPath) == false)
                {
                    if (oLogger != null)
                    {
                        oLogger.LogErrorMessage("Path defined for the config [CRRCalculation_PublicKeyPath] is invalid!");
                    }
                    return ErrorCode.Invalid_Token;
                }
                string token = Token;
                // A token that is not valid base64 throws FormatException here, which
                // ValidateHeader maps to Error_in_Token_verification.
                byte[] signedDatabytes = Convert.FromBase64String(token);

                X509Certificate2 certificate2 = new X509Certificate2();
                // Import reads the certificate file, and only its public key is used.
                certificate2.Import(publicKeyPath);

                bool isVerified;
                // The cast needs the key to be exposed as RSACryptoServiceProvider; any other key
                // type throws InvalidCastException.
                using (RSACryptoServiceProvider rsaCryptoServiceProvider =
                    (RSACryptoServiceProvider)certificate2.PublicKey.Key)
                {
                    // VerifyData hashes the request id bytes with the named algorithm and checks
                    // them against the signature. An algorithm name it does not recognise throws
                    // rather than returning false.
                    isVerified = rsaCryptoServiceProvider.VerifyData(Encoding.UTF8.GetBytes(RequestId),
                        signatureAlgo,
                        signedDatabytes);
                }

                return isVerified ? ErrorCode.Success : ErrorCode.Invalid_Token;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (oLogger != null)
                {
                    oLogger.LogDebugMessage("End - verifyToken");
                }
            }
        }

        #endregion API Authentication related methods

        #region Private Methods
        /// <summary>
        /// Keeps the first and last maskStartEndLength characters and replaces the middle with
        /// maskedCharacter, so abcdefgh with 2 gives ab****gh. Null or empty strings, and strings
        /// no longer than the count, come back unchanged.
        /// </summary>
        private string GetMaskedString(string source, char maskedCharacter, int maskStartEndLength)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                if (!string.IsNullOrEmpty(source))
                {
                    if (source.Length > maskStartEndLength)
                    {
                        string _beginningStr = source.Substring(0, maskStartEndLength);
                        // For lengths above the count but below twice it, the middle length is
                        // negative, new string throws, and the catch returns an empty string: abc
                        // with 2 gives empty. A length of exactly twice the count gives a
                        // zero-length middle, so abcd comes back whole.
                        int _middleLength = source.Length - (maskStartEndLength * 2);
                        string _middleStr = new string(maskedCharacter, _middleLength);
                        string _endStr = source.Substring(source.Length - maskStartEndLength, maskStartEndLength);
                        return _beginningStr + _middleStr + _endStr;
                    }
                    else
                    {
                        return source;
                    }
                }
                else
                {
                    return source;
                }

            }
            catch (Exception ex)
            {
                // Errors return an empty string rather than the source text.
                oLogger.LogErrorMessage("Error in GetMaskedString: " + ex.ToString());
                return string.Empty;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion Private Methods
    }

}
