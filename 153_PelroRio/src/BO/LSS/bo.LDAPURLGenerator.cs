using System;
using System.DirectoryServices;

using PelroRio.SVCLib;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;

using PelroRio.BO.LSSLIB;

using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.Enums.Com;

namespace PelroRio.BO.LSS
{
    internal class LDAPURLGenerator
    {

        public LDAPURLGenerator()
        {
        }

        /// <summary>
        /// Says what kind of identifier the UserID argument holds; GetDomainNameByLogin uses it to
        /// pick the LOGIN column to match (L_ID or External_ID), and None means no user lookup is
        /// done.
        /// </summary>
        internal enum UserType : int
        {
            None = 0,
            PelroRioLoginID = 1,
            PelroRioExternalID = 2
        }

        //---------------------------------------------------------------------------------------------------
        //Note: the returned string array must contain LDAP paths and
        //      the LDAP paths will be as LDAP://<DomainName>/<DN part of the domain as a string>
        //---------------------------------------------------------------------------------------------------
        internal string[] LDAPURL(string DomainName)
        {
            // Paths come from GetLDAPPath only, so the result depends on the DistinguishedName
            // setting or, if that is empty, on the RootDSE of the directory reached by a
            // serverless bind.
            try
            {
                return GetLDAPPath(DomainName);
            }
            catch (Exception)
            {
                throw;
            }
        }

        internal string[] LDAPURL(string DomainName, string UserID, UserType UserIDIs)
        {
            try
            {
                // None and any value outside the enum both fall back to the domain-only overload;
                // only the two user-ID kinds can trigger a per-user domain lookup.
                switch (UserIDIs)
                {
                    case UserType.None:
                        return LDAPURL(DomainName);
                    case UserType.PelroRioLoginID:
                    case UserType.PelroRioExternalID:
                        return GetLDAPURLByPelroRioUserID(DomainName, UserID, UserIDIs);
                    default:
                        return LDAPURL(DomainName);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a single-element array built from the user's stored AD domain when
        /// CaptureADDomainNameByLogin is on; otherwise it returns the same paths as the domain-only
        /// overload.
        /// </summary>
        private string[] GetLDAPURLByPelroRioUserID(string DomainName, string UserID, UserType UserIDIs)
        {
            string[] result;

            string UserDomainName = string.Empty, DefaultNamingContextFragment = string.Empty;
            string DomainNamingContextFragment = string.Empty;
            try
            {
                // The setting is trimmed and upper-cased before the prefix test, so values such as
                // "yes", " Y" or "YES" all enable the per-user lookup.
                if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureADDomainNameByLogin", 0L, "").Trim().ToUpper().StartsWith("Y"))
                {
                    UserDomainName = GetDomainNameByLogin(UserID, UserIDIs);
                    DefaultNamingContextFragment = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DefaultNamingContextFragment", 0L, "");
                    if (DefaultNamingContextFragment == null) DefaultNamingContextFragment = string.Empty;
                    // The test ignores spaces and case and checks whether the fragment already
                    // names the user's domain as a DC component, so the prefix is not added twice.
                    if (DefaultNamingContextFragment.Replace(" ", "").ToUpper().Contains("DC=" + UserDomainName.ToUpper()) == true)
                    {
                        DomainNamingContextFragment = DefaultNamingContextFragment;
                    }
                    else
                    {
                        DomainNamingContextFragment = "DC=" + UserDomainName + "," + DefaultNamingContextFragment;
                    }
                    result = new string[] { "LDAP://" + UserDomainName + "/" + DomainNamingContextFragment };
                }
                else
                {
                    result = GetLDAPPath(DomainName);
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the L_Login_ADDomain column of one LOGIN row matched either by L_ID or by
        /// External_ID, depending on UserIDIs. UserID is passed through Core_String.QuotedString
        /// before it is placed in the SQL text.
        /// </summary>
        internal string GetDomainNameByLogin(string UserID, UserType UserIDIs)
        {
            string result;
            try
            {
                string SQLString;

                switch (UserIDIs)
                {
                    case UserType.PelroRioLoginID:
                        SQLString = " SELECT TOP 1 L_Login_ADDomain AS [UserDomainName] FROM LOGIN WHERE L_ID = " + Core_String.QuotedString(UserID);
                        result = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).ExecuteStringScalar(SQLString, string.Empty);
                        break;
                    case UserType.PelroRioExternalID:
                        SQLString = " SELECT TOP 1 L_Login_ADDomain AS [UserDomainName] FROM LOGIN WHERE External_ID = " + Core_String.QuotedString(UserID);
                        result = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).ExecuteStringScalar(SQLString, string.Empty);
                        break;
                    default:
                        // None, or any other value, skips the database and returns an empty domain
                        // name.
                        result = string.Empty;
                        break;
                }

                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        //---------------------------------------------------------------------------------------------------
        //Note: the returned string array must contain LDAP paths and
        //      the LDAP paths will be as LDAP://<DomainName>/<DN part of the domain as a string>
        //---------------------------------------------------------------------------------------------------
        protected virtual string[] GetLDAPPath(string sDomainName)
        {
            // keyValue ends up holding either the configured path list or the single path built
            // from RootDSE, and it is then split into the result.
            string result, keyValue = string.Empty;
            DirectoryEntry rootDSE = null;
            try
            {
                keyValue = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DistinguishedName", 0L, "");

                // An ordinal comparison with the empty string is at most zero only for an empty
                // string, so null or empty DistinguishedName triggers the RootDSE lookup.
                if (string.CompareOrdinal(keyValue ?? string.Empty, string.Empty) <= 0)
                {
                    // RootDSE's defaultNamingContext supplies the DN part of the path; sDomainName
                    // is only placed in the host position of the URL.
                    rootDSE = new DirectoryEntry("LDAP://RootDSE");
                    result = rootDSE.Properties["defaultNamingContext"].Value.ToString();
                    Console.WriteLine("Accessing domain: {0}", result);
                    keyValue = "LDAP://" + sDomainName + "/" + result;
                }
                return keyValue.Split(';');
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The RootDSE entry exists only when the lookup branch ran, so it is disposed here
                // whether the method returned or threw.
                if (rootDSE != null) rootDSE.Dispose();
            }
        }

        /// <summary>
        /// Adds a per-domain configuration route on top of the three-argument overload. When
        /// DomainSpecificLDAPURLIsConfigured is true, the path comes from a setting keyed by domain
        /// name, and UserIDIs is not passed on.
        /// </summary>
        internal string[] LDAPURL(string DomainName, string UserID, UserType UserIDIs, PelroRioApplicationType LSSApplicationType)
        {
            string[] result;
            if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DomainSpecificLDAPURLIsConfigured", 0L, ""))
            {
                result = GetDomainSpecificLDAPURLs(DomainName, UserID, LSSApplicationType);
            }
            else
            {
                result = LDAPURL(DomainName, UserID, UserIDIs);
            }
            return result;
        }

        /// <summary>
        /// Reached from the four-argument overload only after the flag was already read as true.
        /// Here the fallback branch is taken when DomainName is null or empty.
        /// </summary>
        private string[] GetDomainSpecificLDAPURLs(string DomainName, string UserID, PelroRioApplicationType LSSApplicationType)
        {
            string[] result;
            bool DomainSpecificLDAPURLIsConfigured = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DomainSpecificLDAPURLIsConfigured", 0L, "");
            modLSSCommon.WriteDebugLog("DomainSpecificLDAPURLIsConfigured = " + DomainSpecificLDAPURLIsConfigured.ToString(), UserID, LSSApplicationType.ToString());
            if (DomainSpecificLDAPURLIsConfigured == true && string.CompareOrdinal(DomainName ?? string.Empty, string.Empty) > 0)
            {
                string DomainLDAPURLConfigName;
                string DomainLDAPURLConfigValue;

                // The setting name is the domain name appended to "LDAPURL_"; for example, domain
                // "SALES" reads the setting LDAPURL_SALES.
                DomainLDAPURLConfigName = "LDAPURL_" + DomainName;
                DomainLDAPURLConfigValue = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DomainLDAPURLConfigName, 0L, "");
                modLSSCommon.WriteDebugLog(DomainLDAPURLConfigName + " = " + DomainLDAPURLConfigValue, UserID, LSSApplicationType.ToString());

                // A missing setting is logged as an error but does not stop the call; the array
                // still holds the null or empty value for the caller to handle.
                if (string.CompareOrdinal(DomainLDAPURLConfigValue ?? string.Empty, string.Empty) <= 0)
                {
                    modLSSCommon.WriteErrorLog(new string('-', 50) + "\r\n" + "Value for domain specific LDAP url configuration named [" + DomainLDAPURLConfigName + "] is not defined!" + new string('-', 50), UserID, LSSApplicationType.ToString());
                }

                result = new string[] { DomainLDAPURLConfigValue };
            }
            else
            {
                // The fallback always treats UserID as an external ID, whatever kind the original
                // caller passed in.
                result = LDAPURL(DomainName, UserID, LDAPURLGenerator.UserType.PelroRioExternalID);
            }
            return result;
        }

    }
}
