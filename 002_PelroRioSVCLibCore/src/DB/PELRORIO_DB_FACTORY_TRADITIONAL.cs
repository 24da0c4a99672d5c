/*
 * Builds SQL Server database accessors and resolves the database user and password they connect
 * with, driven by BackEnd entries read through PELRORIO_INI_READER. The resolved user and password
 * are cached in static fields, so every factory instance shares them; an empty value means "not
 * yet resolved". Under SQL authentication with the application user, the password indexer gets a
 * login-database password (the embedded literal or a decoded external file), connects to the login
 * database as the login user, reads the stored application password and may decrypt it.
 * CreateAccessor then passes FinIQDBUser and this[false] to each new accessor and subscribes to
 * its credential-change event, which overwrites the shared cache. The Alt and login accessors use
 * their own fixed user names, with passwords taken from arguments or from external files.
 */
using System;
using System.ComponentModel;
using System.Security.Principal;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.SysUtil;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.Util;
using Core_Const = PelroRio.SVCLib.Core.Com.Core_Const;

namespace PelroRio.SVCLib.Core.DB
{
    /// <summary>
    ///     Creates IFINIQDBAccess objects and FinIQDBUser/FinIQDBPassword according to
    ///     Database Type specified in PelroRio.INI
    /// </summary>
    internal sealed class PELRORIO_DB_FACTORY_TRADITIONAL : PelroRio_DB_Factory_Base
    {
        #region "Private Constant"

        /// <summary>
        /// Fixed database user names. The login user reads the stored application password, the
        /// application user is the default, and the Alt user is chosen when UsePelroRioAltAsDBUser
        /// is set. Each name is also the key passed to the crypto key/value pair when its password
        /// is decrypted.
        /// </summary>
        private const string FINIQLOGINDBUSER = "PelroRioLogin";
        private const string FINIQAPPUSER = "PelroRioApp";
        private const string FINIQALTDBUSER = "PelroRioAlt";

        #endregion

        #region Private Static Characters (All linked with the "Instance" Property)

        /// <summary>
        /// Static, so one cached user and password serve every instance of this factory. They are
        /// filled lazily by FinIQDBUser and the indexer, and replaced by
        /// DBAccessorCredentialsChanged.
        /// </summary>
        private static string _FinIQDBUser = "";
        private static string _FinIQDBPassword = "";

        #endregion

        #region   -  Constructor(s)  -

        /// <summary>
        ///     Constructor
        /// </summary>
        internal PELRORIO_DB_FACTORY_TRADITIONAL()
        {
        }

        #endregion

        #region   -  GetPelroRioAppPasswordStoreName -

        /// <summary>
        ///     Returns the location where PelroRio Login Password is stored in
        ///     the Login Database.
        /// </summary>
        private string GetPelroRioAppPasswordStoreName()
        {
            var sStoreName = string.Empty;

            try
            {
                // Falls back to "PelroRioLoginTable" both when the INI key is absent and when it
                // is present but blank.
                sStoreName = PELRORIO_INI_READER.Instance().Read("BackEnd", "DBUserSecurityInfoStoreName", "PelroRioLoginTable");

                // Catches an empty value that came back from the read, so the table name is never
                // blank.
                if (Operators.CompareString(sStoreName, string.Empty, false) <= 0)
                    sStoreName = "PelroRioLoginTable";
            }
            catch (Exception ex)
            {
                // Only a failure while reading the INI is wrapped here; the bracketing below runs
                // outside the try.
                throw new Exception("GetPelroRioAppPasswordStoreName: PelroRio DB Access Process Failed!.", ex);
            }

            // Makes the name a bracketed SQL identifier for the FROM clause, adding only the
            // missing bracket. For example " Logins " becomes "[Logins]" and "[Logins" becomes
            // "[Logins]". A value already bracketed at both ends is returned as read, without
            // trimming.
            if (!sStoreName.Trim().StartsWith("["))
                sStoreName = "[" + sStoreName.Trim();

            if (!sStoreName.Trim().EndsWith("]"))
                sStoreName = sStoreName.Trim() + "]";

            return sStoreName;
        }

        #endregion

        #region   -  GetPelroRioAppPassword  -

        /// <summary>
        ///     GetPelroRioAppPassword: Returns PelroRio Login Password Stored in
        ///     the LoginDB by using the PelroRioLogin User/Password.
        ///     3rd Squad's LOGIN_MGR will call this function to
        ///     validate (a) PelroRioLogin User (b) Look up PelroRio password and return
        ///     PelroRio Application connecting string.
        ///     The LoginDB (to look up PelroRio Login Password) is accessed as the PelroRioLogin user.
        /// </summary>
        private string GetPelroRioAppPassword(
            string sDBType,
            string sLoginDBName,
            string sLoginPWD,
            bool bEncryptPelroRioAppPassword,
            string sKeyGenerationMethod)
        {
            // Reads the application password from the login database, connecting as the login
            // user, and decrypts it by sKeyGenerationMethod when the INI asks for that.
            string functionReturnValue;

            var sPelroRioAppPassword = "";
            IFINIQDBAccess pFuncInformation = null;
            IFinIQDBSupport pDBSupport;
            var sSqlStmt = "";

            try
            {
                // GetTOS maps the DB type text to a server type. SQL Server is the only type
                // handled here.
                var pServerType = GetTOS(sDBType);

                //' Get FinIQDBAccess Object
                if (pServerType == Core_Const.ServerTypes.SQLServer)
                {
                    // The support object supplies the NOLOCK table hint for the query below. The
                    // accessor connects to the login database as the fixed login user with the
                    // password that GetLoginDBPwd produced.
                    pDBSupport = new PELRORIO_SQL_SUPPORT();
                    pFuncInformation = new PELRORIO_SQL_ACCESSOR_BASE(FINIQLOGINDBUSER, sLoginPWD, ServerName,
                        WorkStation, sLoginDBName,
                        CommandTimeout, ConnectionTimeout, FailoverPartner, DBServerUseSSLBasedEncryption);
                }
                else
                {
                    // Any other type throws here; the outer catch wraps this exception again.
                    throw new Exception("GetPelroRioAppPassword: IFINIQDBAccess for '" + sDBType + "' DBType is not implemented!");
                }

                //' Get PelroRioAppPassword: Note the PelroRioLogin user must
                //' already exist as publicly available zero logon to the
                //' LOGIN DB.
                try
                {
                    //' Execute the PelroRioLogin Validation SP
                    sSqlStmt = " SELECT TOP 1 PelroRioLoginPassword FROM " +
                               GetPelroRioAppPasswordStoreName() + " " + pDBSupport.WITHNOLOCKClause();
                    // Only the first row of the store is read, so the store is expected to hold a
                    // single password.
                    sPelroRioAppPassword = pFuncInformation.ExecuteStringScalar(sSqlStmt, "");

                    // Only a non-empty value is decrypted; an empty result is returned unchanged,
                    // and the indexer then keeps treating the password as unresolved.
                    if (Operators.CompareString(sPelroRioAppPassword, "", false) > 0)
                    {
                        // The stored value is decrypted as the password files are: empty or DEFAULT
                        // by the default decryptor, otherwise with the application user name and the
                        // PelroRioAppPassword context; escape characters are stripped from the
                        // result.
                        if (bEncryptPelroRioAppPassword)
                        {
                            // The indexer passes the method already trimmed and upper-cased. Any
                            // value other than empty or DEFAULT takes the processor branch,
                            // whereas the external-file readers accept only MSDN for that branch.
                            if (sKeyGenerationMethod == "" || sKeyGenerationMethod == "DEFAULT")
                            {
                                sPelroRioAppPassword = Core_String.RemoveEscapeCharacter(
                                    new PELRORIO_ENCRYPT_DECRYPT().Decrypt(sPelroRioAppPassword));
                            }
                            else
                            {
                                // The application user name and the cipher text form the key/value
                                // pair, under the PelroRioAppPassword crypto context.
                                var EncObj = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(FINIQAPPUSER,
                                    sPelroRioAppPassword, PelroRioCyptoContext.PelroRioAppPassword));

                                sPelroRioAppPassword = Core_String.RemoveEscapeCharacter(EncObj.Get_Decrypted_Val());
                            }
                        }
                    }

                    functionReturnValue = sPelroRioAppPassword;
                }
                catch (Exception ex)
                {
                    // Errors from the query or from decryption are wrapped here and then wrapped
                    // again by the outer catch, so callers see two layers of the same message.
                    throw new Exception("GetPelroRioAppPassword: PelroRio DB Access Process Failed!.", ex);
                }

                finally
                {
                    pFuncInformation = null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("GetPelroRioAppPassword: PelroRio DB Access Process Failed!.", ex);
            }

            return functionReturnValue;
        }

        #endregion

        #region   -  GetLoginDBPwd  -

        /// <summary>
        ///     Get Login DB Pwd, embedded or read from the external file
        /// </summary>
        private string GetLoginDBPwd(bool bExternalPelroRioLoginPassword)
        {
            try
            {
                // The flag is true when the ExternalPelroRioLoginPassword entry, trimmed and
                // upper-cased, starts with Y.
                if (bExternalPelroRioLoginPassword)
                    return Core_String.RemoveEscapeCharacter(GetExternalPelroRioLoginPassword());

                // Without the external flag, the embedded literal is used as the login-database
                // password.
                return "<LOGIN_DB_PASSWORD>";
            }
            catch (Exception ex)
            {
                // Failures in reading or decrypting the external file reach the caller wrapped
                // under this message.
                throw new Exception("Get Decrypted Login DBPwd Failed!.", ex);
            }
        }

        #endregion

        #region   -  GetExternalLoginPassword  -

        /// <summary>
        ///     GetExternalLoginPassword : This function is called
        ///     from GetLoginDBPwd if the user sets "ExternalPelroRioLoginPassword" to Y in
        ///     PelroRio.INI.
        ///     It reads and decrypts Login Password stored
        ///     in an external file specified in PelroRio.INI (ReadFilePathName).
        /// </summary>
        private string GetExternalPelroRioLoginPassword()
        {
            // Reads the external password file named by [ReadFilePathName] PelroRio_Value, joins
            // its lines, decodes it and keeps every tenth character, then decrypts according to
            // KeyGenerationMethod.
            string functionReturn;

            var EncodedPassword = "";

            var DecryptedLoginPwd = "";
            int i;
            string[] lines = null;
            string Temp_str = "";

            try
            {
                // This entry holds the path of the encoded password file.
                var logfilecontent = PELRORIO_INI_READER.Instance().Read("ReadFilePathName", "PelroRio_Value", "");

                // A missing file throws; the catch below wraps that exception.
                if (Microsoft.VisualBasic.FileIO.FileSystem.FileExists(logfilecontent))
                    lines = PelroRio_FileInfo.GetFileDataArray(logfilecontent);
                else
                    throw new Exception(logfilecontent + " does not exist !!");

                // UBound gives the last index. The lines are joined with no separator, so line
                // breaks in the file do not reach the decoded text.
                int lin = Information.UBound(lines, 1);
                for (i = 0; i <= lin; i++)
                    Temp_str = Temp_str + lines[i];

                Temp_str = CryptLibMethods.DecodeStringIf(Temp_str);

                int tmpLen = Strings.Len(Temp_str);
                // Mid is 1-based, so this keeps characters 1, 11, 21 and so on. For example, 35
                // decoded characters yield 4 characters, taken from positions 1, 11, 21 and 31.
                for (i = 1; i <= tmpLen; i += 10)
                    EncodedPassword = EncodedPassword + Strings.Mid(Temp_str, i, 1);

                // Read raw and untrimmed. DEFAULT and MSDN match in any letter case. Any other
                // value, including one with surrounding spaces, matches neither branch and leaves
                // the result empty.
                var keyGenerationMethod = PELRORIO_INI_READER.Instance().Read("BackEnd", "KeyGenerationMethod", "");

                if(Operators.CompareString(keyGenerationMethod,"",false) == 0 |
                    Operators.CompareString(Strings.UCase(keyGenerationMethod), "DEFAULT", false) == 0)
                {
                    var DecryptObj = new PELRORIO_ENCRYPT_DECRYPT();
                    DecryptedLoginPwd = Core_String.RemoveEscapeCharacter(DecryptObj.Decrypt(EncodedPassword));
                }
                else if(Operators.CompareString(Strings.UCase(keyGenerationMethod), "MSDN", false) == 0)
                {
                    // The MSDN branch keys the pair with the login user name and the
                    // PelroRioLoginPassword context.
                    var EncObj = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(FINIQLOGINDBUSER,
                        EncodedPassword, PelroRioCyptoContext.PelroRioLoginPassword));
                    DecryptedLoginPwd = Core_String.RemoveEscapeCharacter(EncObj.Get_Decrypted_Val());
                }

                functionReturn = DecryptedLoginPwd;
            }
            catch (Exception ex)
            {
                throw new Exception("GetPELRORIOLoginPassword encountered problems!", ex);
            }

            return functionReturn;
        }

        #endregion

        #region "Event(s)"

        /// <summary>
        /// This handler is attached in CreateAccessor. When any accessor reports new credentials,
        /// the static cache is replaced, so every accessor created afterwards uses them.
        /// </summary>
        private void DBAccessorCredentialsChanged(string sDBUserName, string sDBUserPassword)
        {
            _FinIQDBUser = sDBUserName;
            _FinIQDBPassword = sDBUserPassword;
        }

        #endregion

        #region   -  Create Accessor  -

        /// <summary>
        ///     Creates IFINIQDBAccess object according to DBType in
        ///     PelroRio.INI
        /// </summary>
        private IFINIQDBAccess CreateAccessor(DBN DBName = DBN.CommonDBName)
        {
            IFINIQDBAccess functionReturnValue;

            IFINIQDBAccess pAccessor = null;

            try
            {
                // The configured DB type is upper-cased before mapping. For a type other than SQL
                // Server, no accessor is built and null is returned.
                var pServerType = GetTOS(PELRORIO_DBN.Instance().DBType.ToUpper());
                
                //' Get FinIQDBAccess Object
                if (pServerType == Core_Const.ServerTypes.SQLServer)
                {
                    // With Windows authentication the accessor is built without a user name or
                    // password.
                    if (UseWindowsAuthentication)
                    {
                        pAccessor = new PELRORIO_SQL_ACCESSOR_BASE(ServerName, WorkStation, GetDBName(DBName),
                            CommandTimeout, ConnectionTimeout, FailoverPartner, DBServerUseSSLBasedEncryption);
                    }
                    else
                    {
                        // Reading FinIQDBUser and this[false] resolves them on first use. The
                        // first accessor may therefore trigger the login-database lookup, and
                        // later ones reuse the cache.
                        pAccessor = new PELRORIO_SQL_ACCESSOR_BASE(FinIQDBUser, this[false], ServerName, WorkStation, GetDBName(DBName),
                            CommandTimeout, ConnectionTimeout, FailoverPartner, DBServerUseSSLBasedEncryption);
                    }

                    // Only SQL Server accessors are subscribed, so only they can update the shared
                    // credentials.
                    pAccessor.OnDBCredentialsChanged += DBAccessorCredentialsChanged;
                }

                functionReturnValue = pAccessor;
            }
            catch (Exception ex)
            {
                throw new Exception("PELRORIO_DB_FACTORY: Accessor Creation  Failed!.", ex);
            }

            return functionReturnValue;
        }

        #endregion

        #region   -  Instance Props  -

        /// <summary>
        ///     Get FinIQDBUser. If necessary Process and run External_PelroRioLogin
        /// </summary>
        public override string FinIQDBUser
        {
            get
            {
                // Resolved once while the cache is empty. Windows authentication takes precedence
                // over the Alt user, and the application user is the fallback.
                if (Operators.CompareString(_FinIQDBUser, "", false) <= 0)
                {
                    if (UseWindowsAuthentication)
                    {
                        _FinIQDBUser = GetCurrentWindowsUser();
                    }
                    else if (UsePelroRioAltAsDBUser)
                    {
                        _FinIQDBUser = FINIQALTDBUSER;
                    }
                    else
                    {
                        _FinIQDBUser = FINIQAPPUSER;
                    }
                }

                return _FinIQDBUser;
            }
        }

        private string GetCurrentWindowsUser()
        {
            try
            {
                // Setting the principal policy makes Thread.CurrentPrincipal a WindowsPrincipal,
                // which the cast below depends on. The returned name is the process's Windows
                // account name.
                AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
                var wp = (WindowsPrincipal)Thread.CurrentPrincipal;
                var userIdentity = wp.Identity;
                return userIdentity.Name;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        
        /// <summary>
        ///     Get FinIQDBPassword if necessary Process and run External_PelroRioLogin.
        ///     Based on its "ExternalPelroRioLoginPassword" entry the PelroRioLogin Password is
        ///     either embedded or read from an External File specified by "ReadFilePathName" Entry.
        /// </summary>

        public override string this[bool Reload = false]
        {
            get
            {
                // Reload forces the password to be resolved again even when a value is cached. An
                // empty result also stays "unresolved", so the next read retries.
                if (Operators.CompareString(_FinIQDBPassword, "", false) <= 0 || Reload)
                {
                    if (UseWindowsAuthentication)
                    {
                        // Windows authentication needs no password, so an empty one is cached.
                        _FinIQDBPassword = string.Empty;
                    }
                    else if(UsePelroRioAltAsDBUser)
                    {
                        // GetExternalPelroRioAltPassword returns an empty string on any failure
                        // rather than throwing.
                        _FinIQDBPassword = GetExternalPelroRioAltPassword();
                    }
                    else
                    {
                        var sDBType = PELRORIO_INI_READER.Instance().Read("BackEnd", "DbType", "");

                        //'---------------------------------- run me on logon -----
                        var sLoginDBName = PELRORIO_DBN.Instance().LoginDBName; //'
                        // The login-database password comes from the external file when
                        // ExternalPelroRioLoginPassword starts with Y, and otherwise from the
                        // embedded literal.
                        var sLoginPWD = GetLoginDBPwd(PELRORIO_INI_READER.Instance()
                            .Read("BackEnd", "ExternalPelroRioLoginPassword", "").Trim().ToUpper().StartsWith("Y")); //'
                        var bEncryptPelroRioAppPassword = PELRORIO_INI_READER.Instance()
                            .Read("BackEnd", "EncryptPelroRioAppPassword", "").Trim().ToUpper().StartsWith("Y"); //'
                        // Trimmed and upper-cased here, which is the form GetPelroRioAppPassword
                        // compares against "DEFAULT".
                        var sKeyGenerationMethod = PELRORIO_INI_READER.Instance().Read("BackEnd", "KeyGenerationMethod", "")
                            .Trim().ToUpper(); //'
                        // Connects to the login database and reads the stored application
                        // password; failures come back as nested exceptions from that method.
                        _FinIQDBPassword = GetPelroRioAppPassword(sDBType, sLoginDBName, sLoginPWD, bEncryptPelroRioAppPassword,
                            sKeyGenerationMethod);
                    }
                }

                return _FinIQDBPassword;
            }
        }
        #endregion

        #region   -  Public IFINIQDBAccess Props  -

        /// <summary>
        ///     Returns IFINIQDBAccess object according to the DBType (in PelroRio.INI)
        /// </summary>
        public override IFINIQDBAccess GetAccessor(DBN DBName = DBN.CommonDBName)
        {
            try
            {
                // Only adds another layer of exception wrapping around CreateAccessor.
                return CreateAccessor(DBName);
            }
            catch (Exception ex)
            {
                throw new Exception("PELRORIO_DB_FACTORY: Accessor creation  failed!.", ex);
            }
        }

        /// <summary>
        ///     Returns IFINIQDBAccess object PelroRioAlt User accessor
        /// </summary>
        public override IFINIQDBAccess PelroRioAlt_Accessor(DBN DBName = DBN.CommonDBName)
        {
            IFINIQDBAccess functionReturnValue = null;

            var PelroRioAltUserPassword = "";

            try
            {
                // The password is resolved again on every call and is never cached in the shared
                // fields. Under Windows authentication it is empty, otherwise it is read from the
                // Alt password file.
                if (Operators.CompareString(PelroRioAltUserPassword, "", false) <= 0)
                {
                    if (UseWindowsAuthentication)
                    {
                        PelroRioAltUserPassword = string.Empty;
                    }
                    else
                    {
                        PelroRioAltUserPassword = GetExternalPelroRioAltPassword();
                    }
                }
                // Delegates to the overload. An empty Alt password under SQL authentication makes
                // that overload throw.
                functionReturnValue = PelroRioAlt_Accessor(PelroRioAltUserPassword,DBName);
            }
            catch (Exception ex)
            {
                throw new Exception("PelroRioAlt accessor creation failed!", ex);
            }

            return functionReturnValue;
        }

        /// <summary>
        ///     Returns IFINIQDBAccess object PelroRioAlt User accessor
        /// </summary>
        public override IFINIQDBAccess PelroRioAlt_Accessor(string PelroRioAltDBUserPassword, DBN DBName = DBN.CommonDBName)
        {
            // Under SQL authentication a password is required; an empty one fails before any
            // connection is attempted.
            if (!UseWindowsAuthentication && string.IsNullOrEmpty(PelroRioAltDBUserPassword))
                throw new Exception("PelroRioAlt database user credentials are not provided!");

            IFINIQDBAccess pAccessor = null;

            var pServerType = GetTOS(PELRORIO_DBN.Instance().DBType);

            //' Get FinIQDBAccess Object
            if (pServerType == Core_Const.ServerTypes.SQLServer)
            {
                try
                {
                    if (UseWindowsAuthentication)
                    {
                        pAccessor = new PELRORIO_SQL_ACCESSOR_BASE(ServerName, WorkStation, GetDBName(DBName),
                            CommandTimeout, ConnectionTimeout, FailoverPartner, DBServerUseSSLBasedEncryption);
                    }
                    else
                    {
                        // The Alt accessor always connects as the fixed Alt user, whatever
                        // FinIQDBUser holds.
                        pAccessor = new PELRORIO_SQL_ACCESSOR_BASE(FINIQALTDBUSER, PelroRioAltDBUserPassword,ServerName, WorkStation, GetDBName(DBName),
                            CommandTimeout, ConnectionTimeout, FailoverPartner, DBServerUseSSLBasedEncryption);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("PelroRioAlt accessor creation failed!", ex);
                }
            }
            else
            {
                // Other database types fail here instead of returning null as CreateAccessor does.
                throw new NotImplementedException("DBType [" + PELRORIO_DBN.Instance().DBType + "] not implemented yet");
            }

            return pAccessor;
        }

        /// <summary>
        ///     Returns PelroRioAltPassword
        /// </summary>
        public override string GetExternalPelroRioAltPassword()
        {
            // Decodes the Alt password with the same every-tenth-character scheme as the login
            // password, but it uses the PelroRio_Value_Alt file and the Alt crypto context.
            var EncodedPassword = "";

            var DecryptedLoginPwd = string.Empty;

            var TempStr = "";

            try
            {
                var externalPasswordFlag =
                    PELRORIO_INI_READER.Instance().Read("BackEnd", "ExternalPelroRioAltPassword", "");

                string[] lines;

                // The path comes from PelroRio_Value_Alt. Unlike the login-password reader, this
                // method does not check that the file exists; any read failure ends in the catch
                // and returns an empty string.
                var Filename = PELRORIO_INI_READER.Instance().Read("ReadFilePathName", "PelroRio_Value_Alt", "");

                var previousKeyGenerationMethod = PELRORIO_INI_READER.Instance().Read("BackEnd", "PreviousKeyGenerationMethod", "");

                var keyGenerationMethod = PELRORIO_INI_READER.Instance().Read("BackEnd", "KeyGenerationMethod", "");

                lines = PelroRio_FileInfo.GetFileDataArray(Filename);

                // The lines are joined with no separator from the first index to the last, as in
                // the login-password reader.
                for (var i = Information.LBound(lines, 1); i <= Information.UBound(lines, 1); i++)
                    TempStr = TempStr + lines[i];

                TempStr = CryptLibMethods.DecodeStringIf(TempStr);

                var tmpLen = Strings.Len(TempStr);

                // Keeps every tenth character starting from the first. For example, 25 decoded
                // characters yield 3 characters, taken from positions 1, 11 and 21.
                for (var i = 1; i <= tmpLen; i += 10) EncodedPassword = EncodedPassword + Strings.Mid(TempStr, i, 1);

                keyGenerationMethod = PELRORIO_INI_READER.Instance().Read("BackEnd", "KeyGenerationMethod", "");

                // Same branching as the login password: empty or DEFAULT uses the default
                // decryptor, MSDN uses the processor, and any other value leaves the result empty.
                if (Operators.CompareString(keyGenerationMethod, "", false) == 0 |
                    Operators.CompareString(Strings.UCase(keyGenerationMethod), "DEFAULT", false) == 0)
                {
                    var DecryptObj = new PELRORIO_ENCRYPT_DECRYPT();
                    DecryptedLoginPwd = Core_String.RemoveEscapeCharacter(DecryptObj.Decrypt(EncodedPassword));
                }
                else if (Operators.CompareString(Strings.UCase(keyGenerationMethod), "MSDN", false) == 0)
                {
                    // Keyed with the Alt user name under the PelroRioAltPassword context.
                    var EncObj = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(FINIQALTDBUSER,
                        EncodedPassword, PelroRioCyptoContext.PelroRioAltPassword));
                    DecryptedLoginPwd = Core_String.RemoveEscapeCharacter(EncObj.Get_Decrypted_Val());
                }
            }
            catch (Exception)
            {
                // Callers must treat an empty result as a failure. PelroRioAlt_Accessor(string)
                // turns it into an exception under SQL authentication.
                DecryptedLoginPwd = "";
            }

            return DecryptedLoginPwd;
        }

        /// <summary>
        ///     Returns IFINIQDBAccess object PelroRioLogin User accessor
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override IFINIQDBAccess PelroRioLogin_Accessor(string PelroRioLoginDBUserPassword = "")
        {
            IFINIQDBAccess pAccessor = null;

            // The login accessor is built only for SQL Server; other types throw below.
            var pServerType = GetTOS(PELRORIO_DBN.Instance().DBType.ToUpper());

            //' Get FinIQDBAccess Object
            if (pServerType == Core_Const.ServerTypes.SQLServer)
            {
                try
                {
                    if (UseWindowsAuthentication)
                    {
                        // Connects straight to the login database named by PELRORIO_DBN, without
                        // going through GetDBName.
                        pAccessor = new PELRORIO_SQL_ACCESSOR_BASE(ServerName, WorkStation, PELRORIO_DBN.Instance().LoginDBName,
                            CommandTimeout, ConnectionTimeout, FailoverPartner, DBServerUseSSLBasedEncryption);
                    }
                    else
                    {
                        // A blank argument makes the method read the external login-password file,
                        // even when ExternalPelroRioLoginPassword is not set to Y.
                        if (Operators.CompareString(PelroRioLoginDBUserPassword, "", false) <= 0)
                        {
                            PelroRioLoginDBUserPassword = GetExternalPelroRioLoginPassword();
                        }

                        // The login user name is fixed. The password is the argument or, when that
                        // is blank, the one decoded from the file.
                        pAccessor = new PELRORIO_SQL_ACCESSOR_BASE(FINIQLOGINDBUSER, PelroRioLoginDBUserPassword, ServerName,
                            WorkStation, PELRORIO_DBN.Instance().LoginDBName,
                            CommandTimeout, ConnectionTimeout, FailoverPartner, DBServerUseSSLBasedEncryption);
                    }
                }
                catch (Exception ex)
                {
                    // Errors reading the password file or building the accessor are wrapped under
                    // this message.
                    throw new Exception("PelroRioLoginDB accessor creation failed!", ex);
                }
            }
            else
            {
                throw new NotImplementedException("Database type [" + PELRORIO_DBN.Instance().DBType + "] not implemented yet");
            }

            return pAccessor;
        }

        /// <summary>
        ///     Returns IFINIQDBAccess object MARS Accessor
        /// </summary>
        public override IFINIQDBAccess MARSAccessor(DBN DBName = DBN.CommonDBName)
        {
            IFINIQDBAccess functionReturnValue = null;

            try
            {
                // CreateAccessor returns null for a type other than SQL Server, so this path only
                // works for SQL Server.
                var pAccessor = CreateAccessor(DBName);
                var pConnection = pAccessor.FINIQDBConnection();
                // Enables MARS by appending to the connection string of the connection returned by
                // FINIQDBConnection. For example "…;Database=X" becomes
                // "…;Database=X;MultipleActiveResultSets=true;".
                pConnection.ConnectionString = pConnection.ConnectionString +";MultipleActiveResultSets=true;";
                functionReturnValue = pAccessor;
            }
            catch (Exception ex)
            {
                // The message carries the innermost exception's text, and the original exception
                // stays attached as the inner exception.
                throw new Exception("Error occurred while creating a MARS database accessor:- " + ex.GetBaseException().Message, ex);
            }

            return functionReturnValue;
        }

        #endregion
    }
}
