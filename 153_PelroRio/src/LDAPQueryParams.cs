/*
 * Holds the LDAP connection settings read from the OUDLDAPQuery INI section when an instance is
 * created, each with a fallback when missing or unparsable. GetTemplateDecoratedWithUserID fills
 * the {userid} placeholder of a template to build a bind name. The group query reads server, port,
 * SSL, timeout and auth type from here when it opens a connection.
 */
using PelroRio.SVCLib.Core.Util;
using System;
using System.DirectoryServices.Protocols;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio
{
    internal class LDAPQueryParams
    {
        private int _AuthTimeoutInSeconds;
        private string _ServerName;
        private int _PortNo;
        private bool _EnableSSL;
        private AuthType _AuthType;
        private string _UserIDTemplate;
        /// <summary>
        /// The decorating methods below and the group filter substitution use the literal
        /// "{userid}", not this constant.
        /// </summary>
        internal const string USERID_TAG_NAME_TO_REPLACE = "{userid}";
        internal const string PARAM_SECTION = "OUDLDAPQuery";
        private int _LDAPConnectionTimeoutInSeconds;

        internal int AuthTimeoutInSeconds
        {
            get => this._AuthTimeoutInSeconds;
            set
            {
                this._AuthTimeoutInSeconds = value;
            }
        }

        internal string ServerName
        {
            get => this._ServerName;
            set
            {
                this._ServerName = value;
            }
        }

        internal int PortNo
        {
            get => this._PortNo;
            set
            {
                this._PortNo = value;
            }
        }

        internal bool EnableSSL
        {
            get => this._EnableSSL;
            set
            {
                this._EnableSSL = value;
            }
        }

        internal AuthType AuthType
        {
            get => this._AuthType;
            set
            {
                this._AuthType = value;
            }
        }

        internal string UserIDTemplate
        {
            get => this._UserIDTemplate;
            set
            {
                this._UserIDTemplate = value;
            }
        }

        internal int LDAPConnectionTimeoutInSeconds
        {
            get => this._LDAPConnectionTimeoutInSeconds;
            set
            {
                this._LDAPConnectionTimeoutInSeconds = value;
            }
        }

        public LDAPQueryParams()
        {
            int parsedValue;
            string authTimeout = PELRORIO_INI_READER.Instance().Read(PARAM_SECTION, "AuthTimeoutInSeconds", "");
            // A missing or non-numeric value falls back to 15; any parsed integer, including zero
            // or a negative number, is kept as given.
            if (int.TryParse(authTimeout, out parsedValue))
            {
                this.AuthTimeoutInSeconds = parsedValue;
            }
            else
            {
                this.AuthTimeoutInSeconds = 15;
            }

            // Trimmed and upper-cased; certificate host matching ignores case, so the upper-casing
            // does not affect it.
            this.ServerName = PELRORIO_INI_READER.Instance().Read(PARAM_SECTION, "ServerName", "").Trim().ToUpper();

            string portNo = PELRORIO_INI_READER.Instance().Read(PARAM_SECTION, "PortNo", "");
            if (int.TryParse(portNo, out parsedValue))
            {
                this.PortNo = parsedValue;
            }
            else
            {
                // The default 389 is applied whatever EnableSSL says; the port is configured
                // independently of SSL.
                this.PortNo = 389;
            }

            // Only values starting with "YES" after trimming and upper-casing enable SSL, so "yes"
            // works but "Y" does not, unlike the Y rule for service credentials.
            this.EnableSSL = PELRORIO_INI_READER.Instance().Read(PARAM_SECTION, "EnableSSL", "").Trim().ToUpper().StartsWith("YES");

            string authType = PELRORIO_INI_READER.Instance().Read(PARAM_SECTION, "AuthType", "");
            AuthType parsedAuthType;
            // Enum.TryParse without the ignoreCase flag is case-sensitive, so "Basic" parses while
            // "basic" falls back to Ntlm; a numeric string also parses as the matching enum value.
            if (Enum.TryParse<AuthType>(authType, out parsedAuthType))
            {
                this.AuthType = parsedAuthType;
            }
            else
            {
                this.AuthType = AuthType.Ntlm;
            }

            this.UserIDTemplate = PELRORIO_INI_READER.Instance().Read(PARAM_SECTION, "USERID_Template", "");

            string connectionTimeout = PELRORIO_INI_READER.Instance().Read(PARAM_SECTION, "LDAPConnectionTimeoutInSeconds", "");
            if (int.TryParse(connectionTimeout, out parsedValue))
            {
                this.LDAPConnectionTimeoutInSeconds = parsedValue;
            }
            else
            {
                // Used as LdapConnection.Timeout; a missing or non-numeric value gives 30 seconds.
                this.LDAPConnectionTimeoutInSeconds = 30;
            }
        }

        /// <summary>
        /// Uses the configured USERID_Template. Example: template "uid={userid},ou=people,dc=corp"
        /// with "u123" gives "uid=u123,ou=people,dc=corp". An empty template, or one without the
        /// placeholder, returns the ID unchanged.
        /// </summary>
        internal string GetTemplateDecoratedWithUserID(string UserID)
        {
            if ((Operators.CompareString(this.UserIDTemplate, "", TextCompare: false) > 0) && (this.UserIDTemplate.IndexOf("{userid}") >= 0))
            {
                return this.UserIDTemplate.Replace("{userid}", UserID);
            }

            return UserID;
        }

        /// <summary>
        /// Same substitution with a caller-supplied template; the Visual Basic string comparison
        /// treats a null template as empty, so the ID comes back unchanged.
        /// </summary>
        internal string GetTemplateDecoratedWithUserID(string UserID, string Template)
        {
            if ((Operators.CompareString(Template, "", TextCompare: false) > 0) && (Template.IndexOf("{userid}") >= 0))
            {
                return Template.Replace("{userid}", UserID);
            }

            return UserID;
        }
    }
}
