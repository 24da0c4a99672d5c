/*
 * Declares a lookup that returns an external user's groups as strings, given the user's security
 * text, an application type and LDAP query parameters.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.Protocols;

namespace PelroRio
{
    interface ILDAPGroupQuery
    {
        //core functions
        List<String> GetGroups(String ExternalUserID, String ExternalUserSecurityText,
                                String LSSApplicationType, LDAPQueryParams Request);
    }
}
