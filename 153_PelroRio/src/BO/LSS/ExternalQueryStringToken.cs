/*
 * Decrypts Base64 TripleDES text using a 24-byte key stretched from a caller-supplied string. It
 * also provides three login providers that each fill a
 * PelroRioExternalCredentialsAuthenticationResponse. The decryption helper keeps its key and IV in
 * instance fields, so Get_URL_Plane must set them before Decrypt runs, while the file helpers take
 * key and IV as arguments. The providers derive from a shared base class, set its
 * ExternalUserAuthenticated flag and call its MappedPelroRioUserGroups. One checks the account in
 * the domain against the caller's claims identity, one tries each generated LDAP URL until a
 * password bind succeeds, and one binds once to a server read from INI settings, enforcing a time
 * limit and reporting failures in the response instead of throwing.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices.Protocols;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace PelroRio.BO.LSS
{
    /// <summary>
    /// Holds one TripleDES provider for its whole lifetime; Dispose releases that provider, so each
    /// instance should be disposed once decryption is done.
    /// </summary>
    internal class ExternalQueryStringToken_1_Handler : IDisposable
    {
        private TripleDESCryptoServiceProvider m_des;
        private UTF8Encoding m_utf8;
        /// <summary>
        /// m_key and m_iv are set only by Get_URL_Plane and read by every Encrypt and Decrypt
        /// overload, so they stay null until that method runs, and each later call replaces them
        /// for all overloads.
        /// </summary>
        private byte[] m_key;
        private byte[] m_iv;
        #region "Disposal region"
        private bool disposedValue;
        #endregion

        public ExternalQueryStringToken_1_Handler()
        {
            m_des = new TripleDESCryptoServiceProvider();
            m_utf8 = new UTF8Encoding();
        }

        /// <summary>
        /// Uses the same key and IV as the string overloads, but without the UTF-8 and Base64
        /// steps.
        /// </summary>
        private byte[] Encrypt(byte[] input)
        {
            return Transform(input, m_des.CreateEncryptor(m_key, m_iv));
        }

        private byte[] Decrypt(byte[] input)
        {
            return Transform(input, m_des.CreateDecryptor(m_key, m_iv));
        }

        /// <summary>
        /// Encodes the text as UTF-8, encrypts it with the current m_key and m_iv and returns
        /// Base64, so Decrypt(string) reverses it exactly.
        /// </summary>
        private string Encrypt(string text)
        {
            byte[] input = m_utf8.GetBytes(text);
            return Convert.ToBase64String(Transform(input, m_des.CreateEncryptor(m_key, m_iv)));
        }

        /// <summary>
        /// Expects Base64 input; a malformed string throws FormatException from
        /// Convert.FromBase64String before any decryption is attempted.
        /// </summary>
        private string Decrypt(string text)
        {
            byte[] input = Convert.FromBase64String(text);
            byte[] bytes = Transform(input, m_des.CreateDecryptor(m_key, m_iv));
            return m_utf8.GetString(bytes);
        }

        /// <summary>
        /// Pushes the whole input through the given encryptor or decryptor in one pass and returns
        /// the complete output as a new array.
        /// </summary>
        private byte[] Transform(byte[] input, ICryptoTransform CryptoTransform)
        {
            // create the necessary streams
            MemoryStream memStream = null;

            try
            {
                memStream = new MemoryStream();

                // create the CryptoStream using the MemoryStream
                using (CryptoStream encStream = new CryptoStream(memStream, CryptoTransform, CryptoStreamMode.Write))
                {
                    // transform the bytes as requested
                    encStream.Write(input, 0, input.Length);
                    // FlushFinalBlock processes the last block, adding padding when encrypting or
                    // checking and removing it when decrypting; without this call the last block
                    // would be missing from memStream when it is read back.
                    encStream.FlushFinalBlock();

                    // Read the memory stream and convert it back into byte array
                    memStream.Position = 0L;
                    // Sized from the stream length, where the -1 and +1 cancel out, so a 16-byte
                    // result gives a 16-byte array.
                    byte[] result = new byte[unchecked((int)(memStream.Length - 1L)) + 1];
                    // Reads from the start because Position was reset to 0; after writing,
                    // Position sits at the end of the stream.
                    memStream.Read(result, 0, result.Length);

                    // return the result

                    return result;
                }
            }
            catch (Exception ex)
            {
                // Records the error for the Visual Basic Err object, then rethrows with the
                // original stack trace intact.
                ProjectData.SetProjectError(ex);
                Exception exQuerry = ex;

                throw;
            }
            finally
            {
                // When the using block completes, disposing the CryptoStream has already closed
                // memStream; this call matters only when a failure occurs before that block is
                // entered.
                memStream?.Dispose();
            }
        }

        /// <summary>
        /// Writes Data plus a line terminator through a new encryptor built from the given Key and
        /// IV, so DecryptTextFromFile with the same Key and IV reads it back as one line.
        /// </summary>
        private void EncryptTextToFile(string Data, string FileName, byte[] Key, byte[] IV)

        {
            // create the necessary streams
            FileStream fStream = null;
            CryptoStream encStream = null;

            try
            {
                // create the FileStream to write to
                fStream = File.Open(FileName, FileMode.OpenOrCreate);

                // create the CryptoStream using the FileStream and the passed key and initialization vector (IV)
                encStream = new CryptoStream(fStream, new TripleDESCryptoServiceProvider().CreateEncryptor(Key, IV), CryptoStreamMode.Write);

                // Create a StreamWriter to write the unencrypted text to the CryptoStream
                using (StreamWriter fsEncrypted = new StreamWriter(encStream))
                {
                    // write the text to the CryptoStream
                    fsEncrypted.WriteLine(Data);
                }
            }
            catch (CryptographicException ex)
            {
                ProjectData.SetProjectError((Exception)ex);
                CryptographicException exCryptographic = ex;
                // Only cryptographic and access errors are wrapped in a plain Exception carrying
                // the original message text; any other I/O exception passes through unchanged.
                throw new Exception("A Cryptographic error occurred: {0}" + exCryptographic.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                ProjectData.SetProjectError((Exception)ex);
                UnauthorizedAccessException exSecurity = ex;
                throw new Exception("A file error occurred: {0}" + exSecurity.Message);
            }
            finally
            {
                // close all streams properly
                encStream?.Dispose();
                // Disposing encStream first also closes fStream, so this second call has no
                // further effect on the normal path.
                fStream?.Dispose();
            }
        }

        /*
        * This function will use the Key and IV to decrypt a file containing encrypted
        * text. It returns the text to the caller. 
        */
     

        public string DecryptTextFromFile(string FileName, byte[] Key, byte[] IV)
        {
            // create the necessary streams
            FileStream fStream = null;
            // Decrypts with the caller's Key and IV on a new provider, independent of the instance
            // key state.
            CryptoStream encStream = null;

            // declare a string to hold the output
            string outstring = string.Empty;

            try
            {
                // create the FileStream to read the file
                fStream = File.Open(FileName, FileMode.OpenOrCreate);

                // create the CryptoStream using the FileStream and the passed key and initialization vector (IV)
                encStream = new CryptoStream(fStream, new TripleDESCryptoServiceProvider().CreateDecryptor(Key, IV), CryptoStreamMode.Read);

                // Create a StreamReader to read the stream
                using (StreamReader fsDecrypted = new StreamReader(encStream))
                {
                    // Read the contents of the file into the output string
                    outstring = fsDecrypted.ReadLine();
                }

                // return the output string
                return outstring;
            }
            catch (CryptographicException ex)
            {
                ProjectData.SetProjectError((Exception)ex);
                CryptographicException exCryptographic = ex;
                throw new Exception("A Cryptographic error occurred: {0}" + exCryptographic.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                ProjectData.SetProjectError((Exception)ex);
                UnauthorizedAccessException exSecurity = ex;
                throw new Exception("A file error occurred: {0}" + exSecurity.Message);
            }
            finally
            {
                // close both streams properly
                fStream?.Dispose();
                // By this point the StreamReader has already closed encStream and, through it,
                // fStream; these calls matter only when opening or wrapping the file throws.
                encStream?.Dispose();
            }
        }

        /// <summary>
        /// Derives a 24-byte key from the given text by XOR-ing its bytes.
        /// </summary>
        /// <param name="plainText">The input text.</param>
        /// <returns>The derived key.</returns>
        private byte[] XORfunction(string plainText)
        {
            // The result is always 24 bytes, the three-key TripleDES length, whatever the length
            // of the text.
            byte[] key = new byte[24];
            // Works on UTF-8 bytes rather than characters, so a non-ASCII character fills more
            // than one key position.
            byte[] bytes = Encoding.UTF8.GetBytes(plainText);

            // Copies up to 24 input bytes, XOR-ing each with its index; for example, bytes 10, 20,
            // 30 become 10, 21, 28. Any bytes past the 24th are ignored.
            for (int i = 0, loopTo = Math.Min(bytes.Length, key.Length) - 1; i <= loopTo; i++)
            {
                key[i] = bytes[i];
                key[i] ^= unchecked((byte)i);
            }

            // Fills the remaining positions with the XOR of the two previous key bytes, then XORs
            // that with the index; continuing the example, key[3] = (28 ^ 21) ^ 3 = 10 and key[4]
            // = (10 ^ 28) ^ 4 = 18. For text of 24 bytes or more this loop does not run. Because
            // it reads key[i - 2], text shorter than two bytes indexes below zero and throws
            // IndexOutOfRangeException.
            for (int i = bytes.Length, loopTo1 = 23; i <= loopTo1; i++)
            {
                key[i] = unchecked((byte)((uint)key[i - 1] ^ (uint)key[i - 2]));
                key[i] ^= unchecked((byte)i);
            }

            return key;
        }

        // Return the decrypted text

        internal string Get_URL_Plane(string strURL, string SSOKey)
        {
            // hard-coded 8-byte initialization vector

            try
            {
                byte[] key;
                // Eight bytes matches the TripleDES 64-bit block size; strURL must have been
                // encrypted with this same IV.
                var iv = new byte[] { 50, 51, 52, 53, 54, 55, 56, 57 };
                key = XORfunction(SSOKey);
                // Stored in the shared fields that Decrypt(string) reads, so these assignments
                // must come before the Decrypt call.
                m_key = key;
                m_iv = iv;

                return Decrypt(strURL);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception exAny = ex;
                // Any failure, whether from a too-short SSOKey, malformed Base64 or a decryption
                // error, is replaced by one generic message, and the original exception is not
                // attached as InnerException.
                throw new Exception("Bad URL - Error occurred while processing URL.");
            }
        }
    
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (m_des != null)
                    {
                        m_des.Dispose();
                    }
                }
            }

            // disposedValue prevents m_des from being disposed twice; the flag is set even when
            // disposing is false, in which case nothing is released.
            disposedValue = true;
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }

    /// <summary>
    /// Accepts a login without checking any password: the account must exist in the domain, and the
    /// caller's own claims identity must already be that account.
    /// </summary>
    internal class PelroRio_SSO_WINPRINCIPAL_WITH_AD : PelroRio_AUTH_EXTERNAL_CREDENTIALS_BASE
    {
        public PelroRio_SSO_WINPRINCIPAL_WITH_AD() : base()
        {
        }

        protected internal override DataContracts.LSS.PelroRioExternalCredentialsAuthenticationResponse AuthenticateExternalCredentials(DataContracts.LSS.PelroRioExternalCredentialsAuthenticationRequest Request)
        {
            var Response = new DataContracts.LSS.PelroRioExternalCredentialsAuthenticationResponse()
            {
                Authenticated = false,
                AuthenticationResponseMessage = string.Empty,
                MappedPelroRioUserGroups = new DataContracts.LSS.PelroRioMappedLoginGroupInfo()
            };

            try
            {
                if (!Information.IsNothing(UserPrincipal.FindByIdentity(new PrincipalContext(ContextType.Domain), IdentityType.SamAccountName, Request.UserDomainName + @"\" + Request.UserID)))
                {
                    // Groups are mapped before the identity comparison, so a response can carry
                    // mapped groups while Authenticated stays false.
                    Response.MappedPelroRioUserGroups = MappedPelroRioUserGroups(Request.UserID);
                    // Takes the principal of the current thread, not anything in the request, as
                    // proof of identity.
                    var callerIdentity = System.Security.Claims.ClaimsPrincipal.Current.Identity;
                    Response.Authenticated = callerIdentity.IsAuthenticated && string.Equals(callerIdentity.Name, Request.UserDomainName + @"\" + Request.UserID, StringComparison.OrdinalIgnoreCase);
                    // Copies the result, which may be false, into the base-class flag.
                    ExternalUserAuthenticated = Response.Authenticated;
                }
                else
                {
                    Response.Authenticated = false;
                    Response.AuthenticationResponseMessage = "Authentication failed for user " + Request.UserDomainName + @"\" + Request.UserID;
                    // The single & evaluates both operands; the generic message replaces the
                    // detailed one only when the flag is on and the configured text is non-empty.
                    if (LSSLIB.LSS_PARAM.Instance().LSS_Use_Generic_Password_Message & !string.IsNullOrEmpty(LSSLIB.LSS_PARAM.Instance().LSS_GENERIC_PASSWORD_MESSAGE))
                    {
                        Response.AuthenticationResponseMessage = LSSLIB.LSS_PARAM.Instance().LSS_GENERIC_PASSWORD_MESSAGE;
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception exAny = ex;
                throw;
            }

            return Response;
        }

        protected override bool HandlePasswordManagement
        {
            get
            {
                return false;
            }
        }
    }

    internal class PelroRio_EXTERNAL_CREDENTIALS_WITH_AD : PelroRio_AUTH_EXTERNAL_CREDENTIALS_BASE
    {
        public PelroRio_EXTERNAL_CREDENTIALS_WITH_AD() : base()
        {
        }

        /// <summary>
        /// Tries each URL from LDAPURLGenerator in order with the supplied password and stops at
        /// the first one that accepts the login.
        /// </summary>
        protected internal override DataContracts.LSS.PelroRioExternalCredentialsAuthenticationResponse AuthenticateExternalCredentials(DataContracts.LSS.PelroRioExternalCredentialsAuthenticationRequest Request)
        {
            LSSLIB.LDAPSAuthentication LDAPAuth = null;
            try
            {
                var sb = new System.Text.StringBuilder();
                var Response = new DataContracts.LSS.PelroRioExternalCredentialsAuthenticationResponse()
                {
                    Authenticated = false,
                    AuthenticationResponseMessage = "Authentication failed",
                    MappedPelroRioUserGroups = null
                };
                var objLDAPURLGenerator = new LDAPURLGenerator();
                string[] arrLDAPURLs = objLDAPURLGenerator.LDAPURL(Request.UserDomainName, Request.UserID, LDAPURLGenerator.UserType.PelroRioExternalID, Request.LSSApplicationType);
                string strDomainName = LSSLIB.LSS_PARAM.Instance().UseDomainNameForLDAPAuthenticationFrom;
                int AttemptCount = 0;
                foreach (var strLDAPURL in arrLDAPURLs)
                {
                    AttemptCount += 1;
                    // Builds a numbered list of the URLs tried, such as "1) url" and "2) url",
                    // which is logged only if every attempt fails.
                    sb.Append(AttemptCount).Append(") ").Append(strLDAPURL).AppendLine();
                    // Releases the authenticator from the previous attempt before a new one
                    // replaces it; the last one is released in finally.
                    LDAPAuth?.Dispose();
                    LDAPAuth = CreateLDAPAuthenticator(strLDAPURL, Request.UserDomainName, strDomainName);
                    if (LDAPAuth.IsValidADLogin(Request.UserID, Request.UserPassword))
                    {
                        Response.Authenticated = true;
                        Response.AuthenticationResponseMessage = "Authentication succeeded";
                        // Maps groups under the decorated external ID built from domain and user,
                        // whereas the other providers pass the raw UserID.
                        Response.MappedPelroRioUserGroups = MappedPelroRioUserGroups(GetDecoratedExternalID(Request.UserDomainName, Request.UserID));
                        ExternalUserAuthenticated = true;
                        break;
                    }
                }

                if (!Response.Authenticated)
                {
                    string strLogMsg = string.Empty;
                    // An empty URL list gets its own message, since no attempt was made.
                    if (Information.IsNothing(arrLDAPURLs) || arrLDAPURLs.Length <= 0)
                    {
                        strLogMsg = "LDAP URL(s) not found!";
                    }
                    else
                    {
                        strLogMsg = "Authentication failed for " + Request.UserID + " from " + Request.LSSApplicationType.ToString() + " using LDAP URL(s) - " + "\r\n" + sb.ToString();
                    }

                    Response.AuthenticationResponseMessage = "External system failed to authenticate the user. Please re-check the credentials!";
                    // Uses the same generic-message rule as the Windows principal provider.
                    if (LSSLIB.LSS_PARAM.Instance().LSS_Use_Generic_Password_Message & !string.IsNullOrEmpty(LSSLIB.LSS_PARAM.Instance().LSS_GENERIC_PASSWORD_MESSAGE))
                    {
                        Response.AuthenticationResponseMessage = LSSLIB.LSS_PARAM.Instance().LSS_GENERIC_PASSWORD_MESSAGE;
                    }

                    // Frames the log entry with 50-dash lines before and after the message.
                    LSSLIB.modLSSCommon.WriteLoginStatistics(new string('-', 50) + "\r\n" + strLogMsg + new string('-', 50), true);
                }

                return Response;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception exAny = ex;
                // Failures are rethrown to the caller after being recorded for the Err object;
                // only an unsuccessful login comes back as a response.
                throw;
            }
            finally
            {
                // Releases whichever authenticator was created last, including when the loop ends
                // early through break or an exception.
                LDAPAuth?.Dispose();
            }
        }

        protected override bool HandlePasswordManagement
        {
            get
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Authenticates by binding once, with the user's own credentials, to the LDAP server described
    /// by the OVDLDAPQuery settings.
    /// </summary>
    internal class PelroRio_EXTERNAL_CREDENTIALS_WTIH_OVD : PelroRio_AUTH_EXTERNAL_CREDENTIALS_BASE
    {
        private OVDLDAPQuery _LDAPQueryParams;

        private OVDLDAPQuery LDAPQueryParams
        {
            get
            {
                return _LDAPQueryParams;
            }

            set
            {
                _LDAPQueryParams = value;
            }
        }

        internal PelroRio_EXTERNAL_CREDENTIALS_WTIH_OVD()
        {
            // Settings are read once here, so INI changes take effect only for instances built
            // afterwards.
            LDAPQueryParams = new OVDLDAPQuery();
        }

        protected internal override DataContracts.LSS.PelroRioExternalCredentialsAuthenticationResponse AuthenticateExternalCredentials(DataContracts.LSS.PelroRioExternalCredentialsAuthenticationRequest Request)
        {
            var Response = default(DataContracts.LSS.PelroRioExternalCredentialsAuthenticationResponse);
            LdapConnection ldapConn = null;
            System.DirectoryServices.Protocols.LdapDirectoryIdentifier objLDAPServerDetails = null;
            try
            {
                // Counts consecutive attempts for the same user name, compared case-insensitively,
                // in base-class state: a different user restarts the count at 1, and a success
                // resets it to 0.
                if (string.Compare(PreviousUserNameForExternalSystem, Request.UserID, true) == 0)
                {
                    LoginAttemptCountMadeToExternalSystem += 1;
                }
                else
                {
                    LoginAttemptCountMadeToExternalSystem = 1;
                    PreviousUserNameForExternalSystem = Request.UserID;
                }

                Response = new DataContracts.LSS.PelroRioExternalCredentialsAuthenticationResponse()
                {
                    Authenticated = false,
                    AuthenticationResponseMessage = "Authentication failed",
                    MappedPelroRioUserGroups = null
                };
                LSSLIB.modLSSCommon.WriteDebugLog("***Begin authentication of user = " + Request.UserDomainName + @"\" + Request.UserID, Request.UserID, Request.LSSApplicationType.ToString());
                LSSLIB.modLSSCommon.WriteDebugLog("     Permitted duration in sec. = " + Conversions.ToString(LDAPQueryParams.AuthTimeoutInSeconds), Request.UserID, Request.LSSApplicationType.ToString());
                LSSLIB.modLSSCommon.WriteDebugLog("               Server, Port No. = " + LDAPQueryParams.ServerName + "," + Conversions.ToString(LDAPQueryParams.PortNo), Request.UserID, Request.LSSApplicationType.ToString());
                LSSLIB.modLSSCommon.WriteDebugLog("              SecureSocketLayer = " + Conversions.ToString(LDAPQueryParams.EnableSSL), Request.UserID, Request.LSSApplicationType.ToString());
                LSSLIB.modLSSCommon.WriteDebugLog("                       AuthType = " + LDAPQueryParams.AuthType.ToString(), Request.UserID, Request.LSSApplicationType.ToString());
                // The deadline is fixed before the bind; the bind itself is not interrupted, and
                // its duration is only checked afterwards.
                DateTime AuthTimeoutIndicator = System.DateTime.Now.AddSeconds(LDAPQueryParams.AuthTimeoutInSeconds);
                // This exception is caught by the general handler below, so the caller receives
                // Authenticated false and the generic error message rather than an exception.
                if (string.IsNullOrEmpty(Request.UserPassword))
                {
                    throw new Exception("Login failed! Password not provided for the user [" + Request.UserID + "].");
                }

                objLDAPServerDetails = new System.DirectoryServices.Protocols.LdapDirectoryIdentifier(LDAPQueryParams.ServerName, LDAPQueryParams.PortNo);
                LSSLIB.modLSSCommon.WriteDebugLog("LdapDirectoryIdentifier object created.", Request.UserID, Request.LSSApplicationType.ToString());
                ldapConn = new LdapConnection(objLDAPServerDetails);
                LSSLIB.modLSSCommon.WriteDebugLog("LdapConnection object created.", Request.UserID, Request.LSSApplicationType.ToString());
                {
                    var withBlock = ldapConn;
                    withBlock.SessionOptions.SecureSocketLayer = LDAPQueryParams.EnableSSL;
                    withBlock.SessionOptions.VerifyServerCertificate = new VerifyServerCertificateCallback(ServerCallBack);
                    // The bind name is the user ID passed through UserIDTemplate; for example,
                    // template uid={userid},ou=people turns u123 into uid=u123,ou=people.
                    withBlock.Credential = new System.Net.NetworkCredential(LDAPQueryParams.GetTemplateDecoratedUserID(Request.UserID), Request.UserPassword);
                    withBlock.AuthType = LDAPQueryParams.AuthType;
                    LSSLIB.modLSSCommon.WriteDebugLog("Before LdapConnection->Bind() call.", Request.UserID, Request.LSSApplicationType.ToString());
                    // Bind throws LdapException when the server rejects the credentials, which
                    // lands in the first catch; returning normally is what counts as success.
                    withBlock.Bind();
                }

                // Disposed and set to null straight after binding so the finally block does not
                // dispose it again.
                ldapConn.Dispose();
                ldapConn = null;
                LSSLIB.modLSSCommon.WriteDebugLog("After LdapConnection->Bind() call.", Request.UserID, Request.LSSApplicationType.ToString());
                DateTime AuthFinishedIndicator = default;
                AuthFinishedIndicator = System.DateTime.Now;
                // A bind that finishes at or after the deadline counts as a failure even though
                // the server accepted it. With a 15-second limit starting at t, a bind ending at
                // t+17 s fails and logs 17 seconds; the start time is recovered by subtracting the
                // limit from the deadline.
                if (DateTime.Compare(AuthFinishedIndicator, AuthTimeoutIndicator) >= 0)
                {
                    LSSLIB.modLSSCommon.WriteDebugLog("Permitted duration in seconds for serving the authentication request = [" + Conversions.ToString(LDAPQueryParams.AuthTimeoutInSeconds) + "]. For user [" + Request.UserID + "], the time taken for LDAP authentication in seconds = " + Conversions.ToString(DateAndTime.DateDiff(DateInterval.Second, AuthTimeoutIndicator.AddSeconds(-1 * LDAPQueryParams.AuthTimeoutInSeconds), AuthFinishedIndicator, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)), Request.UserID, Request.LSSApplicationType.ToString());
                    LSSLIB.modLSSCommon.WriteErrorLog("TIMEOUT - Authentication process violated permitted duration!. Authentication failed!", Request.UserID, Request.LSSApplicationType.ToString());
                    Response.AuthenticationResponseMessage = "Authentication process timed out!. Authentication failed!";
                    RecordExternalSystemLoginResponse(Request, false, Response.AuthenticationResponseMessage);
                }
                else
                {
                    LSSLIB.modLSSCommon.WriteDebugLog("User [" + Request.UserID + "] authenticated by external system!", Request.UserID, Request.LSSApplicationType.ToString());
                    Response.MappedPelroRioUserGroups = MappedPelroRioUserGroups(Request.UserID);
                    Response.Authenticated = true;
                    Response.AuthenticationResponseMessage = "Login succeeded!";
                    ExternalUserAuthenticated = true;
                    RecordExternalSystemLoginResponse(Request, true, string.Empty);
                    // Resets the attempt count so the next login by this user starts fresh.
                    LoginAttemptCountMadeToExternalSystem = 0;
                }
            }
            catch (LdapException ex)
            {
                ProjectData.SetProjectError((Exception)ex);
                LdapException exLdap = ex;
                Response.Authenticated = false;
                // Builds a message from the LDAP error code, the server's message and the
                // exception message; the error is recorded and logged but not rethrown.
                Response.AuthenticationResponseMessage = "Error Code: " + Conversions.ToString(exLdap.ErrorCode) + ",\r\nServer Error Message = " + exLdap.ServerErrorMessage + ",\r\nException Message = " + exLdap.Message;
                RecordExternalSystemLoginResponse(Request, false, Response.AuthenticationResponseMessage);
                LSSLIB.modLSSCommon.WriteErrorLog("LdapException occurred while authenticating external credentials - " + Response.AuthenticationResponseMessage + "\r\n" + "Stack trace = " + exLdap.StackTrace, Request.UserID, Request.LSSApplicationType.ToString());
                // After clearing the Err state, both catch blocks return the filled Response
                // instead of throwing, unlike the other two providers.
                ProjectData.ClearProjectError();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception exAny = ex;
                Response.Authenticated = false;
                Response.AuthenticationResponseMessage = "Error occurred while authenticating credentials!";
                RecordExternalSystemLoginResponse(Request, false, Response.AuthenticationResponseMessage + " " + exAny.GetBaseException().Message);
                LSSLIB.modLSSCommon.WriteErrorLog("Exception occurred while authenticating external credentials - " + exAny.ToString(), Request.UserID, Request.LSSApplicationType.ToString());
                ProjectData.ClearProjectError();
            }
            finally
            {
                // Covers exceptions thrown between creating the connection and its explicit
                // disposal after Bind.
                ldapConn?.Dispose();
            }

            return Response;
        }

        protected override bool HandlePasswordManagement
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Accepts the server certificate only when one is present, its chain passes
        /// X509Certificate2.Verify, and the shared CertificateMatchesServer check also passes for
        /// this connection; returning false rejects the certificate and the connection fails.
        /// </summary>
        private bool ServerCallBack(LdapConnection connection, System.Security.Cryptography.X509Certificates.X509Certificate certificate)
        {
            if (certificate == null)
            {
                return false;
            }

            // Wraps the certificate in X509Certificate2 so Verify can be called; the wrapper is
            // disposed on return.
            using (var serverCertificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(certificate))
            {
                return serverCertificate.Verify() && ExternalGroupQueryUsingServiceCredentials.CertificateMatchesServer(connection, serverCertificate);
            }
        }

        /// <summary>
        /// Holds the connection settings for the bind, all read in the constructor from the
        /// OVDLDAPQuery INI section, with fallbacks for missing or unparsable values.
        /// </summary>
        private class OVDLDAPQuery
        {
            private int _AuthTimeoutInSeconds;
            private string _ServerName;
            private int _PortNo;
            private bool _EnableSSL;
            private System.DirectoryServices.Protocols.AuthType _AuthType;
            private string _UserIDTemplate;
            /// <summary>
            /// The placeholder that GetTemplateDecoratedUserID looks for; matching is
            /// case-sensitive.
            /// </summary>
            internal const string USERID_TAG_NAME_TO_REPLACE = "{userid}";
            private const string PARAM_SECTION = "OVDLDAPQuery";

            internal int AuthTimeoutInSeconds
            {
                get
                {
                    return _AuthTimeoutInSeconds;
                }

                set
                {
                    _AuthTimeoutInSeconds = value;
                }
            }

            internal string ServerName
            {
                get
                {
                    return _ServerName;
                }

                set
                {
                    _ServerName = value;
                }
            }

            internal int PortNo
            {
                get
                {
                    return _PortNo;
                }

                set
                {
                    _PortNo = value;
                }
            }

            internal bool EnableSSL
            {
                get
                {
                    return _EnableSSL;
                }

                set
                {
                    _EnableSSL = value;
                }
            }

            internal System.DirectoryServices.Protocols.AuthType AuthType
            {
                get
                {
                    return _AuthType;
                }

                set
                {
                    _AuthType = value;
                }
            }

            internal string UserIDTemplate
            {
                get
                {
                    return _UserIDTemplate;
                }

                set
                {
                    _UserIDTemplate = value;
                }
            }

            public OVDLDAPQuery()
            {
                string strParamValue = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read(PARAM_SECTION, "AuthTimeoutInSeconds", string.Empty);
                int intParamValue = default;
                // TryParse leaves 0 on failure, which the fallback of 15 then overwrites. Zero or
                // negative values parse and are kept; they put the deadline at or before the
                // start, so every bind is then reported as timed out.
                bool validInt = int.TryParse(strParamValue, out intParamValue);
                AuthTimeoutInSeconds = intParamValue;
                if (!validInt)
                {
                    AuthTimeoutInSeconds = 15;
                }

                // Trimmed and upper-cased before being used as the server name.
                ServerName = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read(PARAM_SECTION, "ServerName", string.Empty).Trim().ToUpper();
                strParamValue = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read(PARAM_SECTION, "PortNo", string.Empty);
                intParamValue = PortNo;
                // The value assigned from PortNo just before is overwritten by TryParse, so an
                // unparsable entry ends up at the fallback of 389.
                bool validPort = int.TryParse(strParamValue, out intParamValue);
                PortNo = intParamValue;
                if (!validPort)
                {
                    PortNo = 389;
                }

                // True for any value that starts with YES after trimming, in any case, so yes, Yes
                // and YES1 all enable SSL; anything else, including an empty entry, disables it.
                EnableSSL = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read(PARAM_SECTION, "EnableSSL", string.Empty).Trim().ToUpper().StartsWith("YES");
                strParamValue = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read(PARAM_SECTION, "AuthType", string.Empty);
                System.DirectoryServices.Protocols.AuthType eLdapAuthType = AuthType;
                // This Enum.TryParse overload is case-sensitive, so Basic parses but basic falls
                // back to Ntlm; numeric text is accepted as the underlying enum value.
                bool validAuthType = Enum.TryParse(strParamValue, out eLdapAuthType);
                AuthType = eLdapAuthType;
                if (!validAuthType)
                {
                    AuthType = System.DirectoryServices.Protocols.AuthType.Ntlm;
                }

                // May be empty, in which case user IDs are passed through unchanged.
                UserIDTemplate = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read(PARAM_SECTION, "USERID_Template", string.Empty);
            }

            internal string GetTemplateDecoratedUserID(string UserID)
            {
                string decoratedUserID = string.Empty;
                // CompareString treats a null template like an empty one, so both skip decoration;
                // the template is applied only when it is non-empty and contains {userid}.
                if (Operators.CompareString(UserIDTemplate, string.Empty, false) > 0 && UserIDTemplate.IndexOf(USERID_TAG_NAME_TO_REPLACE) >= 0)
                {
                    // Every occurrence of the tag is replaced, so {userid}@{userid} with u123
                    // gives u123@u123.
                    decoratedUserID = UserIDTemplate.Replace(USERID_TAG_NAME_TO_REPLACE, UserID);
                }
                else
                {
                    decoratedUserID = UserID;
                }

                return decoratedUserID;
            }
        }
    }
}
