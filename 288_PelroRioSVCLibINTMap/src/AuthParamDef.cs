/*
 * Turns one authentication parameter definition row into a read-only set of values. The
 * constructor first resets each field to an empty string or zero. If a row is given, it then
 * copies each column through DB_Com_Methods.Get_Record_Value. Three values are checked while
 * loading: the entity id must parse, the token expiry falls back to 30 seconds, and the token
 * timestamp must parse only when an access token is present. The properties return the fields as
 * they were at construction.
 */
using System;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.SVCLib.INTMap
{
    /// <summary>
    /// Holds the authentication related setup values
    /// </summary>
    public class AuthParamDef
    {
        /// <summary>
        /// Only the constructor assigns these fields and no property has a setter, so an instance
        /// never changes after it is built.
        /// </summary>
        string _Name;
        string _Auth_Type;
        string _ClientID;
        string _Client_Secret;
        string _Token_EndPoint;
        string _Token_Type;
        int _Entity_ID;
        string _Grant_Type;
        string _Auth_Realm;
        int _Token_Expiry_Seconds;
        string _Access_Token;
        string _Refresh_Token;
        /// <summary>
        /// This field is missing from the reset list below, so it keeps DateTime.MinValue when the
        /// row is null.
        /// </summary>
        DateTime _Token_Updated_At;
        string _Authentication_Request_Template;
        string _Authorization_Request_Template;
        string _Authentication_Response_Template;
        string _Authorization_Response_Template;
        string _ClientCredentialTransmissionType;
        string _Audience;
        string _Assertion;
        string _ContentType;
        string _Scope;
        string _Token_Status_SPName;

        /// <summary>
        /// Being internal, only code in this assembly can create instances. A null row gives an
        /// all-empty object with Entity_ID 0, Token_Expiry_Seconds 0 (not the 30 fallback) and
        /// Token_Updated_At at DateTime.MinValue.
        /// </summary>
        internal AuthParamDef(System.Data.DataRow ParamDefRow)
        {
            _Name = string.Empty;
            _Auth_Type = string.Empty;
            _ClientID = string.Empty;
            _Client_Secret = string.Empty;
            _Token_EndPoint = string.Empty;
            _Token_Type = string.Empty;
            _Entity_ID = 0;
            _Grant_Type = string.Empty;
            _Auth_Realm = string.Empty;
            _Token_Expiry_Seconds = 0;
            _Access_Token = string.Empty;
            _Refresh_Token = string.Empty;
            _Authentication_Request_Template = string.Empty;
            _Authorization_Request_Template = string.Empty;
            _Authentication_Response_Template = string.Empty;
            _Authorization_Response_Template = string.Empty;
            _ClientCredentialTransmissionType = string.Empty;
            _Audience = string.Empty;
            _Assertion = string.Empty;
            _ContentType = string.Empty;
            _Scope = string.Empty;
            _Token_Status_SPName = string.Empty;

            // With a null row, every column read and validation below is skipped, so no exception
            // can come from this block.
            if (ParamDefRow != null)
            {
                _Name = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Name");
                _Auth_Type = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Auth_Type");
                _ClientID = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_ClientID");
                _Client_Secret = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Client_Secret");
                _Token_EndPoint = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Token_EndPoint");
                _Token_Type = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Token_Type");
                // A value that does not parse as an int, such as an empty string or "12a", throws
                // NotSupportedException and stops construction.
                if (!int.TryParse(DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Entity_ID"), out _Entity_ID))
                    throw new NotSupportedException("Entity id is invalid in authentication parameter definition");
                _Grant_Type = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Grant_Type");
                _Auth_Realm = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Auth_Realm");
                // Unlike the entity id, a bad value here does not fail. For example, "abc" becomes
                // 30, while "0" parses and stays 0.
                if (!int.TryParse(DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Token_Expiry_Seconds"), out _Token_Expiry_Seconds))
                    _Token_Expiry_Seconds = 30;
                _Access_Token = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Access_Token");
                _Refresh_Token = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Refresh_Token");
                _Authentication_Request_Template = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Authentication_Request");
                _Authentication_Response_Template = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Authentication_Response");
                _Authorization_Request_Template = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Authorization_Request");
                _Authorization_Response_Template = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Authorization_Response");
                // This test reads the Access_Token property, so it must stay after the line that
                // loads _Access_Token. Moved earlier, it would see the empty default and never
                // throw. A failed TryParse leaves the field at DateTime.MinValue. For example, an
                // empty date with an empty token loads as MinValue, while an empty date with token
                // "x" throws.
                if ((!DateTime.TryParse(DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Access_Token_Updated_At"), out _Token_Updated_At)) && (!string.IsNullOrEmpty(Access_Token)))
                    throw new NotSupportedException("Token updated datetime is invalid in authentication parameter definition");
                _ClientCredentialTransmissionType = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_ClientCredentialTransmissionType");
                _Audience = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Audience");
                _Assertion = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Assertion");
                _ContentType = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_ContentType");
                _Scope = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Scope");
                _Token_Status_SPName = DB_Com_Methods.Get_Record_Value(ParamDefRow, "IAPD_Token_Status_SPName");
            }
        }

        #region Public Properties

        /// <summary>
        /// Each property returns its backing field unchanged, so the defaults and fallbacks set in
        /// the constructor are what callers see.
        /// </summary>
        public string Name { get => _Name; }
        public string Auth_Type { get => _Auth_Type; }
        public string ClientID { get => _ClientID; }
        public string Client_Secret { get => _Client_Secret; }
        public string Token_EndPoint { get => _Token_EndPoint; }
        public string Token_Type { get => _Token_Type; }
        public int Entity_ID { get => _Entity_ID; }
        public string Grant_Type { get => _Grant_Type; }
        public string Auth_Realm { get => _Auth_Realm; }
        /// <summary>
        /// This is 30 only when a row was supplied and its expiry value failed to parse. It is 0
        /// when no row was given.
        /// </summary>
        public int Token_Expiry_Seconds { get => _Token_Expiry_Seconds; }
        public string Access_Token { get => _Access_Token; }
        public string Refresh_Token { get => _Refresh_Token; }
        /// <summary>
        /// This is DateTime.MinValue whenever no valid timestamp was loaded, so callers should
        /// check for that before comparing it with the current time.
        /// </summary>
        public DateTime Token_Updated_At { get => _Token_Updated_At; }
        public string Authentication_Request_Template { get => _Authentication_Request_Template; }
        public string Authorization_Request_Template { get => _Authorization_Request_Template; }
        public string Authentication_Response_Template { get => _Authentication_Response_Template; }
        public string Authorization_Response_Template { get => _Authorization_Response_Template; }
        public string ClientCredentialTransmissionType { get => _ClientCredentialTransmissionType; }
        public string Audience { get => _Audience; }
        public string Assertion { get => _Assertion; }
        public string ContentType { get => _ContentType; }
        public string Scope { get => _Scope; }
        public string Token_Status_SPName { get => _Token_Status_SPName; }
        #endregion Public Properties
    }
}
