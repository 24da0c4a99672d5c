/*
 * Looks up a user's group names in an LDAP directory and returns them as a list of short names.
 * The constructor reads the search base, filter, attribute name and optional service credential
 * from an INI section, decrypting the service secret from a file, and keeps them for the life of
 * the instance. GetGroups passes through GetGroupsFromExternalSystem, which turns an empty result
 * into an exception, to GetExternalGroupsFor. That method fills the filter's {userid} placeholder,
 * opens a connection through GetLDAPConnection with either the service or the caller's
 * credentials, runs one subtree search and maps each attribute value through ExtractGroupName.
 * When SSL is on, ServerCallBack accepts the server certificate only if its chain builds and a
 * certificate name matches the configured host.
 */
using PelroRio.BO.LSSLIB;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio
{
    /// <summary>
    /// All settings are fixed in the constructor and no field changes afterwards, so GetGroups can
    /// be called repeatedly for different users with the same instance.
    /// </summary>
    internal class ExternalGroupQueryUsingServiceCredentials : ILDAPGroupQuery
    {
        private string _ServiceUserID;
        /// <summary>
        /// Holds the decrypted service secret in memory for the instance's life; it is empty
        /// whenever service credentials are off.
        /// </summary>
        private string _ServiceUserSecurityText;
        private string _DistinguishedNameForSearchingGroup;
        private string _GroupSearchFilter;
        private string _GroupAttributeName;
        private bool _UseServiceCredentialToQueryUserGroups;
        /// <summary>
        /// Applied to ServiceUserID through LDAPParams.GetTemplateDecoratedWithUserID; it is
        /// separate from LDAPParams.UserIDTemplate, which decorates the caller's own ID.
        /// </summary>
        private string _ServiceUserIDTemplate;

        private string ServiceUserID
        {
            get => this._ServiceUserID;
        }

        private string ServiceUserSecurityText
        {
            get => this._ServiceUserSecurityText;
        }

        private string DistinguishedNameForSearchingGroup
        {
            get => this._DistinguishedNameForSearchingGroup;
        }

        private string GroupSearchFilter
        {
            get => this._GroupSearchFilter;
        }

        private string GroupAttributeName
        {
            get => this._GroupAttributeName;
        }

        private bool UseServiceCredentialToQueryUserGroups
        {
            get => this._UseServiceCredentialToQueryUserGroups;
        }

        private string ServiceUserIDTemplate
        {
            get => this._ServiceUserIDTemplate;
        }

        internal ExternalGroupQueryUsingServiceCredentials(string ConfigurationSectionName)
        {
            // When this LSS switch is off, the search settings stay empty and the
            // service-credential flag is false, so the second block below also resets the
            // credential fields.
            if (LSS_PARAM.Instance().AuthoriseExternalUserGroupsInLSS)
            {
                this._DistinguishedNameForSearchingGroup = PELRORIO_INI_READER.Instance().Read(ConfigurationSectionName, "DistinguishedNameForSearchingGroup", string.Empty);
                this._GroupSearchFilter = PELRORIO_INI_READER.Instance().Read(ConfigurationSectionName, "GroupSearchFilter", string.Empty);
                this._GroupAttributeName = PELRORIO_INI_READER.Instance().Read(ConfigurationSectionName, "GroupAttributeName", string.Empty);
                // Any value whose trimmed, upper-cased form starts with Y turns this on, so "yes",
                // " y" and "Yes please" all count; a missing key falls back to "NO" and stays off.
                this._UseServiceCredentialToQueryUserGroups = PELRORIO_INI_READER.Instance().Read(ConfigurationSectionName, "UseServiceCredentialToQueryUserGroups", "NO").Trim().ToUpper().StartsWith("Y");
            }
            else
            {
                this._DistinguishedNameForSearchingGroup = string.Empty;
                this._GroupSearchFilter = string.Empty;
                this._GroupAttributeName = string.Empty;
                this._UseServiceCredentialToQueryUserGroups = false;
            }

            if (this.UseServiceCredentialToQueryUserGroups)
            {
                this._ServiceUserID = PELRORIO_INI_READER.Instance().Read(ConfigurationSectionName, "GroupSearch_ServiceCredential_ID", string.Empty);
                // The secret is read and decrypted here, once per instance; any failure in
                // GetServicePassword, such as an empty credential file, propagates out of the
                // constructor and no instance is created.
                this._ServiceUserSecurityText = Conversions.ToString(this.GetServicePassword(this.ServiceUserID, ConfigurationSectionName));
                this._ServiceUserIDTemplate = PELRORIO_INI_READER.Instance().Read(ConfigurationSectionName, "GroupSearch_ServiceID_Template", string.Empty);
                // Returning here keeps the loaded credentials from being cleared by the reset
                // below.
                return;
            }

            this._ServiceUserID = string.Empty;
            this._ServiceUserSecurityText = string.Empty;
            this._ServiceUserIDTemplate = string.Empty;
        }

        /// <summary>
        /// Rethrows unchanged after recording the exception in the Visual Basic error state. It
        /// never returns an empty list, because GetGroupsFromExternalSystem throws in that case.
        /// </summary>
        public List<string> GetGroups(string ExternalUserID, string ExternalUserSecurityText, string LSSApplicationType, LDAPQueryParams LDAPParams)
        {
            try
            {
                return this.GetGroupsFromExternalSystem(ExternalUserID, ExternalUserSecurityText, LSSApplicationType, LDAPParams);
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                throw;
            }
        }

        private List<string> GetGroupsFromExternalSystem(string ExternalUserID, string ExternalUserSecurityText, string LSSApplicationType, LDAPQueryParams LDAPParams)
        {
            List<string> lstOfGroups;
            try
            {
                lstOfGroups = this.GetExternalGroupsFor(ExternalUserID, ExternalUserSecurityText, LSSApplicationType, LDAPParams);
                // A null or empty list counts as failure: it is logged, thrown, then caught just
                // below and logged a second time with the full exception text before reaching the
                // caller.
                if (lstOfGroups == null || lstOfGroups.Count <= 0)
                {
                    modLSSCommon.WriteErrorLog("No groups were found for the user [" + ExternalUserID + "] in the external system!", ExternalUserID, LSSApplicationType);
                    throw new Exception("No groups were found for the user [" + ExternalUserID + "] in the external system!");
                }
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                Exception ex = exception;
                modLSSCommon.WriteErrorLog("Error occurred while retrieving groups for the user [" + ExternalUserID + "] from external system!. " + ex.ToString(), ExternalUserID, LSSApplicationType);
                throw;
            }

            return lstOfGroups;
        }

        private List<string> GetExternalGroupsFor(string ExternalUserID, string ExternalUserSecurityText, string LSSApplicationType, LDAPQueryParams LDAPParams)
        {
            try
            {
                List<string> lstOfGroups = new List<string>();
                string dnForSearch = this.DistinguishedNameForSearchingGroup;
                modLSSCommon.WriteDebugLog("DistinguishedNameForSearchingGroup = " + dnForSearch, ExternalUserID, LSSApplicationType);
                string filter = this.GroupSearchFilter;
                // Only the caller's ID is escaped; the rest of the filter is used exactly as
                // configured, and every occurrence of the placeholder is replaced. Example:
                // "(uniqueMember=uid={userid},ou=people)" with ID "a*b" becomes
                // "(uniqueMember=uid=a\2ab,ou=people)".
                filter = filter.Replace("{userid}", EscapeLdapFilterValue(ExternalUserID));
                modLSSCommon.WriteDebugLog("GroupSearchFilter = " + filter, ExternalUserID, LSSApplicationType);
                string groupAttributeName = this.GroupAttributeName;
                modLSSCommon.WriteDebugLog("GroupAttributeName = " + groupAttributeName, ExternalUserID, LSSApplicationType);
                modLSSCommon.WriteDebugLog("LDAP search request starting...", ExternalUserID, LSSApplicationType);
                // Searches the whole subtree under the configured base and asks the server for the
                // group attribute alone.
                SearchRequest searchRequest = new SearchRequest(dnForSearch, filter, SearchScope.Subtree, new string[1] { groupAttributeName });
                string sServiceUserID = "";
                string sServiceUserSecurityText = "";
                if (this.UseServiceCredentialToQueryUserGroups)
                {
                    modLSSCommon.WriteDebugLog("Service user id = [" + this.ServiceUserID + "]", ExternalUserID, LSSApplicationType);
                    // CompareString returns a positive value only for a non-empty secret; the log
                    // line is its sole effect, and an empty secret is still used for the
                    // connection.
                    if (Operators.CompareString(this.ServiceUserSecurityText, "", TextCompare: false) > 0)
                    {
                        modLSSCommon.WriteDebugLog("Service user's credentials retrieved successfully", ExternalUserID, LSSApplicationType);
                    }

                    // Example: ServiceUserID "svc1" with template "uid={userid},ou=services" binds
                    // as "uid=svc1,ou=services"; an empty template or one without the placeholder
                    // leaves "svc1" as is.
                    sServiceUserID = LDAPParams.GetTemplateDecoratedWithUserID(this.ServiceUserID, this.ServiceUserIDTemplate);
                    sServiceUserSecurityText = this.ServiceUserSecurityText;
                    modLSSCommon.WriteDebugLog("Service user credentials (" + this.ServiceUserID + ") will be used for creating LDAP connection", ExternalUserID, LSSApplicationType);
                }
                else
                {
                    // The bind name gets LDAPParams.UserIDTemplate while the filter received the
                    // raw escaped ID, so the two can differ for the same user.
                    sServiceUserID = LDAPParams.GetTemplateDecoratedWithUserID(ExternalUserID);
                    sServiceUserSecurityText = ExternalUserSecurityText;
                    modLSSCommon.WriteDebugLog("Input user credentials (" + ExternalUserID + ") will be used for creating LDAP connection", ExternalUserID, LSSApplicationType);
                }

                SearchResponse searchResponse = null;
                // The connection lives only for this single request and is disposed before the
                // response is read from the captured object.
                using (LdapConnection ldapConnection = this.GetLDAPConnection(sServiceUserID, sServiceUserSecurityText, ExternalUserID, LSSApplicationType, LDAPParams))
                {
                    if (ldapConnection != null)
                    {
                        modLSSCommon.WriteDebugLog("LDAP connection created with credentials of (" + sServiceUserID + ")!", ExternalUserID, LSSApplicationType);
                    }

                    // LdapConnection binds with the configured credentials as part of this first
                    // request, so a bad password, certificate rejection or timeout surfaces here
                    // as an exception handled below.
                    searchResponse = (SearchResponse)ldapConnection.SendRequest(searchRequest);
                    if (ldapConnection != null)
                    {
                        modLSSCommon.WriteDebugLog("LDAP group search request send successfully", ExternalUserID, LSSApplicationType);
                    }
                }

                modLSSCommon.WriteDebugLog("LDAP search result received", ExternalUserID, LSSApplicationType);
                // A missing response or entry collection yields an empty list, which
                // GetGroupsFromExternalSystem then turns into the "No groups" exception.
                if (searchResponse == null || searchResponse.Entries == null)
                {
                    modLSSCommon.WriteDebugLog("Search response(/entries) object received is null", ExternalUserID, LSSApplicationType);
                    return lstOfGroups;
                }

                modLSSCommon.WriteDebugLog("Response entries count = " + Conversions.ToString(searchResponse.Entries.Count), ExternalUserID, LSSApplicationType);
                // Only a result of exactly one entry is read. Zero entries and several entries
                // both take the else branch, so a filter matching two directory entries yields no
                // groups.
                if (searchResponse.Entries.Count == 1)
                {
                    SearchResultEntry entry = searchResponse.Entries[0];
                    // An entry without attributes is only logged; the list stays empty.
                    if (entry == null || entry.Attributes.Count <= 0)
                    {
                        modLSSCommon.WriteErrorLog("No result found for the specified attribute(s) in the OUD search result!", ExternalUserID, LSSApplicationType);
                    }
                    else
                    {
                        IDictionaryEnumerator enumerator = entry.Attributes.GetEnumerator();
                        // Every attribute on the entry adds all of its values in order; a
                        // multi-valued attribute holding three DNs adds three names.
                        while (enumerator.MoveNext())
                        {
                            DictionaryEntry current;
                            object objectValue = RuntimeHelpers.GetObjectValue(enumerator.Current);
                            if (objectValue == null)
                            {
                                current = default(DictionaryEntry);
                            }
                            else
                            {
                                current = (DictionaryEntry)objectValue;
                            }

                            if (entry.Attributes[Conversions.ToString(current.Key)] != null)
                            {
                                modLSSCommon.WriteDebugLog(Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(current.Key, " count = "), entry.Attributes[Conversions.ToString(current.Key)].Count)), ExternalUserID, LSSApplicationType);
                            }

                            int index = 0;
                            int lastIndex = entry.Attributes[Conversions.ToString(current.Key)].Count - 1;
                            while (index <= lastIndex)
                            {
                                modLSSCommon.WriteDebugLog(Conversions.ToString(Operators.AddObject(Operators.AddObject(Operators.AddObject(current.Key, " = ["), entry.Attributes[Conversions.ToString(current.Key)][index].ToString()), "]")), ExternalUserID, LSSApplicationType);
                                // Each value is shortened to its first RDN value. A value whose
                                // first segment has no '=' adds an empty string, which still makes
                                // the list non-empty for the caller's check.
                                lstOfGroups.Add(this.ExtractGroupName(entry.Attributes[Conversions.ToString(current.Key)][index].ToString()));
                                index++;
                            }
                        }
                    }
                }
                else
                {
                    // The message says zero, but it is written for any entry count other than one.
                    modLSSCommon.WriteErrorLog("Search response entry count is zero for the specified DN & Filter!", ExternalUserID, LSSApplicationType);
                }

                return lstOfGroups;
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                Exception ex = exception;
                // Logs and rethrows with the original stack; the caller logs the same failure
                // again.
                modLSSCommon.WriteErrorLog("Fetching groups failed!" + ex.ToString(), ExternalUserID, LSSApplicationType);
                throw;
            }
            finally
            {
                // Runs on success, failure and the early empty return alike.
                modLSSCommon.WriteDebugLog("Query complete:- Method:-LdapConnection.SearchRequest", ExternalUserID, LSSApplicationType);
            }
        }

        /// <summary>
        /// Escapes the LDAP filter special characters backslash, asterisk, parentheses and NUL as a
        /// backslash plus two hex digits, so a user ID cannot change the filter's structure. Each
        /// character is handled once, so added backslashes are never escaped again; all other
        /// characters, including non-ASCII, are copied unchanged. Example: "a(b)*" becomes
        /// "a\28b\29\2a". Null and empty input is returned as is.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            StringBuilder escaped = new StringBuilder();
            foreach (char character in value)
            {
                switch (character)
                {
                    case '\\':
                        escaped.Append("\\5c");
                        break;
                    case '*':
                        escaped.Append("\\2a");
                        break;
                    case '(':
                        escaped.Append("\\28");
                        break;
                    case ')':
                        escaped.Append("\\29");
                        break;
                    case '\0':
                        escaped.Append("\\00");
                        break;
                    default:
                        escaped.Append(character);
                        break;
                }
            }

            return escaped.ToString();
        }

        /// <summary>
        /// Builds an unbound connection from LDAPParams and the given credentials; it either
        /// returns a new connection or throws, never null. The caller owns and disposes the result.
        /// </summary>
        private LdapConnection GetLDAPConnection(string ServiceUserID, string ServiceUserSecurityText, string ExternalUserID, string LSSApplicationType, LDAPQueryParams LDAPParams)
        {
            LdapConnection connection;
            LdapDirectoryIdentifier identifier = null;
            try
            {
                identifier = new LdapDirectoryIdentifier(LDAPParams.ServerName, LDAPParams.PortNo);
                modLSSCommon.WriteDebugLog("LdapDirectoryIdentifier object created.", ExternalUserID, LSSApplicationType);
                LdapConnection connection2 = new LdapConnection(identifier);
                modLSSCommon.WriteDebugLog("LdapConnection object created.", ExternalUserID, LSSApplicationType);
                // The certificate callback is set in every case, but it is consulted only during a
                // TLS handshake, which happens when SSL is enabled.
                connection2.SessionOptions.SecureSocketLayer = LDAPParams.EnableSSL;
                // Accepts the server certificate only when a chain can be built for it and it was
                // issued for the server name; see ServerCallBack.
                connection2.SessionOptions.VerifyServerCertificate = new VerifyServerCertificateCallback(this.ServerCallBack);
                // Whole seconds; 30 gives 00:00:30, and values over 59 roll over, so 90 gives
                // 00:01:30.
                connection2.Timeout = new TimeSpan(0, 0, LDAPParams.LDAPConnectionTimeoutInSeconds);
                connection2.Credential = new NetworkCredential(ServiceUserID, ServiceUserSecurityText);
                // The NetworkCredential above is presented according to this mechanism, which
                // defaults to Ntlm when the configuration gives no valid name.
                connection2.AuthType = LDAPParams.AuthType;
                connection = connection2;
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                throw;
            }

            return connection;
        }

        /// <summary>
        /// Returns the value of the first RDN of a DN: "cn=Admins,ou=Groups,dc=corp" gives
        /// "Admins". Only the piece after the first '=' is kept, so "cn=a=b,..." gives "a"; no '='
        /// gives an empty string, and spaces around '=' are kept, so "cn = Admins" gives " Admins".
        /// </summary>
        private string ExtractGroupName(string AttributeString)
        {
            string[] strArray = AttributeString.Split(',');
            if ((strArray != null) && (strArray.Length > 0))
            {
                string[] strArray2 = strArray[0].Split('=');
                if ((strArray2 != null) && (strArray2.Length > 1))
                {
                    return strArray2[1];
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the credential file named by GroupSearch_ServiceCredential_Value, joins its lines,
        /// passes the text through CryptLibMethods.DecodeStringIf, keeps every tenth character and
        /// decrypts that word according to the BackEnd KeyGenerationMethod. The result is returned
        /// as object and turned into a string by the constructor.
        /// </summary>
        private object GetServicePassword(string ServiceUserID, string ConfigurationSectionName)
        {
            string securityWord = "";
            string decryptedValue = string.Empty;
            string fileContent = "";
            try
            {
                string previousKeyGenerationMethod = PELRORIO_INI_READER.Instance().Read("BackEnd", "PreviousKeyGenerationMethod", "");
                string keyGenerationMethod = PELRORIO_INI_READER.Instance().Read("BackEnd", "KeyGenerationMethod", "");
                string credentialFilePath = PELRORIO_INI_READER.Instance().Read(ConfigurationSectionName, "GroupSearch_ServiceCredential_Value", "");
                string[] fileLines = PelroRio.NDLib.Core.SysUtil.PelroRio_FileInfo.GetFileDataArray(credentialFilePath);
                int upperBound = Information.UBound((Array)fileLines, 1);
                // Lines are joined with no separator, so line breaks never reach the decoded
                // content.
                for (int lineIndex = 0; lineIndex <= upperBound; ++lineIndex)
                {
                    fileContent = fileContent + fileLines[lineIndex];
                }

                fileContent = PelroRio.SVCLib.Core.Cryptography.CryptLibMethods.DecodeStringIf(fileContent);
                int contentLength = Strings.Len(fileContent);
                // Mid is 1-based, so characters 1, 11, 21 and so on are kept; a 25-character
                // content yields a 3-character word.
                for (int i = 1; i <= contentLength; i += 10)
                {
                    securityWord = securityWord + Strings.Mid(fileContent, i, 1);
                }

                // An empty or whitespace-only word throws with the file path in the message,
                // before any decryption is attempted.
                if (Operators.CompareString(securityWord.Trim(), string.Empty, TextCompare: false) <= 0)
                {
                    throw new Exception("File [" + credentialFilePath + "] contents should not be empty! Please define the security word for the service credential, used for querying external user groups.");
                }

                keyGenerationMethod = PELRORIO_INI_READER.Instance().Read("BackEnd", "KeyGenerationMethod", "");
                // An empty value or DEFAULT in any case uses PELRORIO_ENCRYPT_DECRYPT, MSDN uses
                // PELRORIO_ED_PROCESSOR, and any other value leaves the result empty without an
                // error, so the constructor stores an empty secret.
                if ((Operators.CompareString(keyGenerationMethod, "", false) == 0) | (Operators.CompareString(Strings.UCase(keyGenerationMethod), "DEFAULT", false) == 0))
                {
                    decryptedValue = PelroRio.NDLib.Core.Com.Core_String.RemoveEscapeCharacter(new PelroRio.SVCLib.Core.Cryptography.PELRORIO_ENCRYPT_DECRYPT().Decrypt(securityWord));
                }
                else if (Operators.CompareString(Strings.UCase(keyGenerationMethod), "MSDN", false) == 0)
                {
                    // The service user ID is passed together with the extracted word when building
                    // the processor's input.
                    PelroRio.SVCLib.Core.Cryptography.PELRORIO_ED_PROCESSOR edProcessor = new PelroRio.SVCLib.Core.Cryptography.PELRORIO_ED_PROCESSOR(PelroRio.SVCLib.Core.Cryptography.PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(ServiceUserID, securityWord, PelroRio.SVCLib.Core.Cryptography.PelroRioCyptoContext.Other));
                    decryptedValue = PelroRio.NDLib.Core.Com.Core_String.RemoveEscapeCharacter(edProcessor.Get_Decrypted_Val());
                }
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                throw;
            }

            return decryptedValue;
        }

        /// <summary>
        /// Returns true only when X509Chain.Build succeeds with default policy, which includes
        /// revocation checking, and the certificate names the server; a missing certificate is rejected.
        /// </summary>
        private bool ServerCallBack(LdapConnection connection, X509Certificate certificate)
        {
            if (certificate == null)
            {
                return false;
            }

            using (X509Certificate2 serverCertificate = new X509Certificate2(certificate))
            using (X509Chain chain = new X509Chain())
            {
                // The && short-circuits, so the host-name check runs only after the chain has
                // built.
                return chain.Build(serverCertificate) && CertificateMatchesServer(connection, serverCertificate);
            }
        }

        /// <summary>
        /// Returns true when any server named in the connection's directory identifier matches any
        /// name on the certificate. Names come from GetNameInfo's DNS name and from every DNS entry
        /// in the subject alternative name extension.
        /// </summary>
        internal static bool CertificateMatchesServer(LdapConnection connection, X509Certificate2 serverCertificate)
        {
            // A connection without an LdapDirectoryIdentifier, or one listing no servers, is
            // rejected.
            LdapDirectoryIdentifier identifier = connection == null ? null : connection.Directory as LdapDirectoryIdentifier;
            if (identifier == null || identifier.Servers == null)
            {
                return false;
            }

            List<string> certificateNames = new List<string>();
            // GetNameInfo can return an empty string; HostNameMatches rejects empty names, so such
            // an entry never matches.
            certificateNames.Add(serverCertificate.GetNameInfo(X509NameType.DnsName, false));
            foreach (X509Extension extension in serverCertificate.Extensions)
            {
                // This OID is the X.509 subject alternative name extension.
                if (extension.Oid != null && extension.Oid.Value == "2.5.29.17")
                {
                    byte[] data = extension.RawData;
                    // RawData begins with the DER SEQUENCE tag byte; starting at 1 skips it, and
                    // ReadDerLength then leaves position on the first GeneralName.
                    int position = 1;
                    int sequenceLength = ReadDerLength(data, ref position);
                    // Capping at the array length keeps a declared length larger than the data
                    // from driving the loop past its end.
                    int end = Math.Min(data.Length, position + sequenceLength);
                    while (position < end)
                    {
                        byte tag = data[position++];
                        int length = ReadDerLength(data, ref position);
                        // Tag 0x82 is the context-specific dNSName choice, an IA5 string, hence
                        // ASCII decoding. Other choices, such as IP addresses, are skipped by
                        // their length and not collected.
                        if (tag == 0x82 && position + length <= data.Length)
                        {
                            certificateNames.Add(Encoding.ASCII.GetString(data, position, length));
                        }

                        // Advances past the entry whether or not it was collected.
                        position += length;
                    }
                }
            }

            foreach (string server in identifier.Servers)
            {
                if (string.IsNullOrEmpty(server))
                {
                    continue;
                }

                string host = server.Trim();
                // Strips a port only when there is exactly one colon not at the start, so
                // "ldap1:636" becomes "ldap1" while an IPv6 literal such as "fe80::1" is left
                // whole.
                if (host.IndexOf(':') > 0 && host.IndexOf(':') == host.LastIndexOf(':'))
                {
                    host = host.Substring(0, host.IndexOf(':'));
                }

                // A trailing dot is removed so "host.dir.local." matches a certificate name
                // "host.dir.local".
                host = host.TrimEnd('.');
                foreach (string certificateName in certificateNames)
                {
                    if (HostNameMatches(host, certificateName))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Reads a DER length at position and advances past it. Below 0x80 the byte is the length
        /// itself; otherwise its low seven bits count the big-endian bytes that follow. Example:
        /// 0x81 0xA0 gives 160, 0x82 0x01 0x00 gives 256.
        /// </summary>
        private static int ReadDerLength(byte[] data, ref int position)
        {
            int length = data[position++];
            if (length > 0x7F)
            {
                int byteCount = length & 0x7F;
                length = 0;
                for (int i = 0; i < byteCount; i++)
                {
                    length = (length << 8) | data[position++];
                }
            }

            return length;
        }

        /// <summary>
        /// Matches a host against one certificate name, ignoring case and a trailing dot on the
        /// name. Besides an exact match, a name starting with "*." matches any host with exactly
        /// one extra label in front: "ldap.dir.local" matches "*.dir.local".
        /// </summary>
        private static bool HostNameMatches(string hostName, string certificateName)
        {
            if (string.IsNullOrEmpty(hostName) || string.IsNullOrEmpty(certificateName))
            {
                return false;
            }

            certificateName = certificateName.TrimEnd('.');
            if (string.Equals(hostName, certificateName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (certificateName.StartsWith("*."))
            {
                int dot = hostName.IndexOf('.');
                // The wildcard covers one label only: "a.b.dir.local" leaves ".b.dir.local", and
                // "dir.local" leaves ".local", so neither matches ".dir.local"; dot > 0 also
                // rejects a host that starts with a dot.
                return dot > 0 && string.Equals(hostName.Substring(dot), certificateName.Substring(1), StringComparison.OrdinalIgnoreCase);
            }

            return false;
        }
    }
}
