/*
 * Checks Active Directory credentials over LDAP and reads a user's group names. The domain comes
 * from the URL's host part or is passed in. IsValidADLogin binds through GetDirectoryEntry and
 * searches for the account by SAMAccountName. On success it stores the found entry's path and cn,
 * which GetGroups then uses with the last DirectoryEntry to read memberOf, so groups come back
 * only after a successful login check. The LDAPS subclass changes the bind's authentication type
 * when a backend setting enables it.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Text;
using PelroRio.SVCLib.Core.LSS;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
namespace PelroRio.BO.LSSLIB
{
internal class LDAPAuthentication : IDisposable
{
    private string _path;
    private string _domainname;
    private string _filterAttribute;
    protected internal DirectoryEntry _dirEntry;
    private int? nADLockoutThreshold = null;
    string PreparedLDAPURL;

    internal LDAPAuthentication(string LDAPUrl)
    {
        try
        {
            _path = LDAPUrl;
            this.PreparedLDAPURL = LDAPUrl;
            int strtindex = LDAPUrl.IndexOf("://") + 3;
            int subindexOfRest = LDAPUrl.Substring(strtindex).IndexOf("/");
            if (subindexOfRest < 0)
                subindexOfRest = LDAPUrl.Length - strtindex;
            _domainname = LDAPUrl.Substring(strtindex).Substring(0, subindexOfRest).Split(':')[0];
        }
        catch (Exception e)
        {
            throw;
        }
    }

    internal LDAPAuthentication(string LDAPURL, string DomainName)
    {
        _path = LDAPURL;
        this.PreparedLDAPURL = LDAPURL;
        _domainname = DomainName;
    }

    /// <summary>
    /// Replaces backslash, asterisk, parentheses and NUL with a backslash plus two hex digits so
    /// they match literally in a search filter; a*b becomes a\2ab. Null or empty input is returned
    /// unchanged.
    /// </summary>
    private static string EscapeLdapFilterValue(string value)
    {
        if (string.IsNullOrEmpty(value))
            return value;
        StringBuilder escaped = new StringBuilder();
        foreach (char c in value)
        {
            switch (c)
            {
                case '\\': escaped.Append("\\5c"); break;
                case '*': escaped.Append("\\2a"); break;
                case '(': escaped.Append("\\28"); break;
                case ')': escaped.Append("\\29"); break;
                case '\0': escaped.Append("\\00"); break;
                default: escaped.Append(c); break;
            }
        }
        return escaped.ToString();
    }

    /// <summary>
    /// Checks the user's own credentials. An empty username or password returns false without
    /// contacting the directory. Otherwise the bind must succeed and the account must then be
    /// found. Any exception, including a failed bind, is logged and yields false.
    /// </summary>
    internal bool IsValidADLogin(string username, string pwd)
    {
        DirectoryEntry entry = default(DirectoryEntry);
        try
        {
            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(pwd))
            {
                return false;
            }
            entry = GetDirectoryEntry(username, pwd);
            PelroRio.BO.LSSLIB.modLSSCommon.WriteDebugLog("AuthenticationType = [" + (entry.AuthenticationType.ToString()) + "]", username, string.Empty);

            //Bind to the native AdsObject to force authentication.
            object objObj = entry.NativeObject;

            string filter = "(SAMAccountName=" + EscapeLdapFilterValue(username) + ")";

            DirectorySearcher ds = new DirectorySearcher(entry, filter, new string[] { "cn", "distinguishedname", "memberOf" });
            ds.ReferralChasing = ReferralChasingOption.All;

            SearchResult res = ds.FindOne();
            if (res == null)
            {
                return false;
            }
            //Update the new path to the user in the directory
            _path = res.Path; _filterAttribute = Convert.ToString(res.Properties["cn"][0]);

            return true;
        }
        catch (Exception e)
        {
            modLSSCommon.WriteErrorLog("Is valid AD login check failed with error :- " + e.ToString(), username, string.Empty);
            return false;
        }
    }

    /// <summary>
    /// Binds as a service account and only checks that the given username exists, so no user
    /// password is verified; an empty service password is sent as null. On success it sets the same
    /// path and cn fields GetGroups relies on.
    /// </summary>
    internal bool IsValidADLogin(string ServiceADUserID, string ServiceADUserPassword, string username)
    {
        DirectoryEntry entry = GetDirectoryEntry(ServiceADUserID, Conversions.ToString(Interaction.IIf(Operators.CompareString(ServiceADUserPassword, "", false) <= 0, null, ServiceADUserPassword)));
        try
        {
            //Bind to the native AdsObject to force authentication.

            object obj = entry.NativeObject;

            string filter = "(SAMAccountName=" + EscapeLdapFilterValue(username) + ")";

            DirectorySearcher ds = new DirectorySearcher(entry, filter, new string[] { "cn", "distinguishedname", "memberOf" });
            ds.ReferralChasing = ReferralChasingOption.All;

            SearchResult res = ds.FindOne();
            if (res == null)
            {
                return false;
            }
            _path = res.Path; _filterAttribute = Convert.ToString(res.Properties["cn"][0]);

            return true;

        }
        catch (Exception e)
        {
            modLSSCommon.WriteErrorLog(e.ToString(), username, string.Empty);
            return false;
        }
    }

    /// <summary>
    /// Matches entries on the cn stored by the last successful IsValidADLogin. It starts from the
    /// last DirectoryEntry, reusing its credentials, if one exists, or else from the stored path.
    /// </summary>
    internal string[] GetGroups()
    {
        List<string> groupNames = null;
        try
        {
            groupNames = new List<string>();
            DirectorySearcher search;

            if (_dirEntry != null)
            {
                search = new DirectorySearcher(_dirEntry);
            }
            else
            {
                search = new DirectorySearcher(_path);
            }

            search.Filter = "(cn=" + EscapeLdapFilterValue(_filterAttribute) + ")";
            search.PropertiesToLoad.Add("memberOf");
            search.ReferralChasing = ReferralChasingOption.All;
            SearchResultCollection result = search.FindAll();
            foreach (SearchResult item in result)
            {
                // Each memberOf value is a distinguished name; the text between the first '=' and
                // first ',' is kept, so CN=Admins,OU=Groups gives Admins (firstindex 2,
                // secondindex 9, length 6). A value without '=' makes the whole call return null.
                for (int i = 0; i <= item.Properties["memberOf"].Count - 1; i++)
                {
                    string myValue = Conversions.ToString(item.Properties["memberOf"][i]);
                    int firstindex = myValue.IndexOf("=", 1);
                    int secondindex = myValue.IndexOf(",", 1);
                    if (firstindex == -1)
                        return null;
                    groupNames.Add(myValue.Substring(firstindex + 1, secondindex - firstindex - 1));
                }
            }
        }
        catch (Exception ex)
        {
            throw;
        }
        return groupNames.ToArray();
    }

    protected internal virtual DirectoryEntry GetDirectoryEntry(string username, string pwd)
    {
        string userpwd = string.Empty;
        try
        {
            userpwd = Conversions.ToString(Operators.ConcatenateObject(Interaction.IIf(Operators.CompareString(_domainname, "", false) > 0, _domainname + "\\", ""), username));

            PelroRio.BO.LSSLIB.modLSSCommon.WriteDebugLog("LDAP authentication initiated with URL " + _path + " and user " + userpwd, username, string.Empty);
            _dirEntry = new DirectoryEntry();
            _dirEntry.Path = _path;
            _dirEntry.Username = userpwd;
            _dirEntry.Password = Conversions.ToString(Interaction.IIf(Operators.CompareString(pwd, "", false) <= 0, null, pwd));
            _dirEntry.AuthenticationType = AuthenticationTypes.Secure | AuthenticationTypes.Sealing;
        }
        catch (Exception ex)
        {
            modLSSCommon.WriteErrorLog("Creating DirectoryEntry object with username [" + username + "] and domain [" + _domainname + "] failed. " + ex.ToString(), username, string.Empty);
        }
        return _dirEntry;
    }

    #region IDisposable Support
    private bool disposedValue; // To detect redundant calls

    // IDisposable
    protected virtual void Dispose(bool disposing)
    {
        // Only the most recent DirectoryEntry is disposed; the flag is set afterwards so later
        // calls do nothing.
        if (!disposedValue)
        {
            if (disposing && _dirEntry != null)
            {
                _dirEntry.Dispose();
            }
        }
        this.disposedValue = true;
    }

    public void Dispose()
    {
        Dispose(true);
    }
    #endregion
}

internal class LDAPSAuthentication : LDAPAuthentication
{
    internal LDAPSAuthentication(string LDAPURL) : base(LDAPURL)
    {
    }

    internal LDAPSAuthentication(string LDAPURL, string DomainName) : base(LDAPURL, DomainName)
    {
    }

    /// <summary>
    /// Assigning Encryption replaces the Secure and Sealing flags set by the base method instead of
    /// adding to them, so with EnableLDAPS on the bind uses SSL. Exceptions here propagate.
    /// </summary>
    protected internal override DirectoryEntry GetDirectoryEntry(string username, string pwd)
    {
        try
        {
            _dirEntry = base.GetDirectoryEntry(username, pwd);
            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableLDAPS", 0L, "Backend"))
            {
                //To Enable SSL.
                _dirEntry.AuthenticationType = AuthenticationTypes.Encryption;
            }
        }
        catch (Exception ex)
        {
            throw;
        }
        return _dirEntry;
    }
}
}
