/*
 * Exposes the login and security settings of the LSS subsystem as typed properties and methods,
 * reading them either from the entity configuration store (PELRORIO_ENTITY_CONFIG, by key, entity
 * ID and optional section) or from the INI reader (PELRORIO_INI_READER, by section, key and
 * default). Every member except Instance and the private parsing helper reads its source afresh on
 * each access, so a change in configuration shows up on the next read without any reset. Raw text
 * is normalised member by member: it is trimmed and uppercased, flags are true when the text
 * starts with "Y", numbers are parsed with floors, and blanks get fixed defaults. The per-entity
 * password rules are gated by PelroRio_LoginHandler.IsMultiEntityEnabled, and the role-aware
 * MinimumPasswordLength combines those rules with the backend minimum. Many members catch
 * exceptions through the Visual Basic ProjectData error calls and return a fallback, while the
 * role-aware MinimumPasswordLength rethrows.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Runtime.CompilerServices;

using PelroRio.DataContracts.Enums.Com;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.BO.LSSLIB
{
    internal class LSS_PARAM
    {

        public LSS_PARAM()
        {
        }
        /// <summary>
        /// Creates the shared object lazily on the first call and stores it in _instance; each
        /// later call returns that stored object. The object holds no settings of its own, so
        /// sharing it only avoids repeated construction.
        /// </summary>
        internal static LSS_PARAM Instance()
        {
            if (Information.IsNothing(LSS_PARAM._instance))
            {
                LSS_PARAM._instance = new LSS_PARAM();
            }

            return LSS_PARAM._instance;
        }
       
        /// <summary>
        /// Reads key "Licensee" from section "ReadFilePathName" of the entity configuration at
        /// entity 0 and uppercases it. The property name and the key differ, so search by the key
        /// when tracing where the value is set.
        /// </summary>
        internal string BankName
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Licensee", 0L, "ReadFilePathName").ToUpper();
            }
        }

        /// <summary>
        /// Comes from the INI file rather than the entity configuration. The empty default passed
        /// to Read means a missing key yields an empty string, which is then uppercased.
        /// </summary>
        internal string DefaultLoginGroup
        {
            get
            {
                string d;

                d = PELRORIO_INI_READER.Instance().Read("BackEnd", "DefaultLoginGroup", "").ToUpper();
                return d;
            }
        }

        /// <summary>
        /// Uses the same INI section as DefaultLoginGroup and is uppercased, whereas
        /// PreviousKeyGenerationMethod further down is returned exactly as stored.
        /// </summary>
        internal string KeyGenerationMethod
        {
            get
            {
                string d;

                d = PELRORIO_INI_READER.Instance().Read("BackEnd", "KeyGenerationMethod", "").ToUpper();
                return d;
            }
        }

        /// <summary>
        /// True when the value from the "Parameters" section, after uppercasing, starts with "Y",
        /// so "y", "Yes" and "YES" all count. There is no Trim, so a value with a leading space
        /// reads as false.
        /// </summary>
        internal bool LSS_Use_Generic_Password_Message
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSS_USE_GENERIC_PASSWORD_MESSAGE", 0L, "Parameters").ToUpper().StartsWith("Y");
            }
        }

        /// <summary>
        /// Pairs with LSS_Use_Generic_Password_Message: the flag decides whether a generic text is
        /// wanted, and this property supplies that text.
        /// </summary>
        internal string LSS_GENERIC_PASSWORD_MESSAGE
        {
            get
            {
                string LSS_GENERIC_PASSWORD_MESSAGE;

                LSS_GENERIC_PASSWORD_MESSAGE = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSS_GENERIC_PASSWORD_MESSAGE", 0L, "Parameters");

                // Only an exactly empty value is replaced by the built-in message. A value made
                // only of spaces is returned unchanged.
                if (LSS_GENERIC_PASSWORD_MESSAGE == "")
                {
                    LSS_GENERIC_PASSWORD_MESSAGE = "Invalid Group/User/Password!";
                }
                return LSS_GENERIC_PASSWORD_MESSAGE;
            }
        }

        /// <summary>
        /// The sense is inverted compared with the "Y" flags in this class: the result is true
        /// unless the trimmed, uppercased value starts with "N". A missing or blank key therefore
        /// gives true, while "No" or "n" gives false.
        /// </summary>
        internal bool SuppressSessionCheckWhileLogin
        {
            get
            {
                string strSuppressSessionCheckWhileLogin;
                strSuppressSessionCheckWhileLogin = "";

                // The local is always empty at this point, so the configuration is read on every
                // call and nothing is kept between calls.
                if ((strSuppressSessionCheckWhileLogin == ""))
                {
                    strSuppressSessionCheckWhileLogin = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SuppressSessionCheckWhileLogin", 0L, "");
                }
                return !(strSuppressSessionCheckWhileLogin.Trim().ToUpper().StartsWith("N"));
            }
        }

        /// <summary>
        /// The local starts at -1, so the branch below runs on every call. The result is the
        /// configured count with a floor of 3.
        /// </summary>
        internal int Login_Attempts
        {
            get
            {
                int LSS_Login_Attempts = -1;
                if (LSS_Login_Attempts < 0)
                {
                    // Conversion.Val takes the leading numeric part of the text, and Math.Round
                    // rounds to the nearest even number on a tie. So "5" gives 5, "7 tries" gives
                    // 7, "" gives 0, and "2.5" rounds to 2.
                    LSS_Login_Attempts = (int)Math.Round(Conversion.Val(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Login_Attempts", 0L, "")));
                    // Enforces the floor: every count below 3, including the 0 that results from a
                    // blank or non-numeric value and any negative number, becomes 3. For example
                    // "2.5" becomes 2 and then 3.
                    if (LSS_Login_Attempts < 3)
                    {
                        LSS_Login_Attempts = 3;
                    }
                }
                return LSS_Login_Attempts;
            }
        }

        internal double ExpiryDays
        {
            get
            {
                double functionReturnValue = default(double);

                try
                {
                    // Val never fails on text with trailing words, so "30 days" gives 30 and a
                    // blank value gives 0. Only an exception from the configuration call reaches
                    // the catch block, which also returns 0.
                    functionReturnValue = Conversion.Val(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ExpiryDays", 0L, "Backend"));
                }
                catch (Exception ex)
                {
                    // Records the exception in the Visual Basic runtime's error state and then
                    // clears it, so the exception is swallowed and the fallback below is returned
                    // instead.
                    ProjectData.SetProjectError(ex);
                    functionReturnValue = 0;
                    ProjectData.ClearProjectError();
                }

                return functionReturnValue;
            }
        }

        /// <summary>
        /// The value is trimmed before the "Y" test, so " yes" counts as true here, unlike
        /// LSS_Use_Generic_Password_Message.
        /// </summary>
        internal bool EnableLSSAutoLogout
        {
            get
            {
                return (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableLSSAutoLogout", 0L, "BackEnd").Trim().ToUpper().StartsWith("Y"));
            }
        }

        internal int LoginTimeOutPeriodInMinutes
        {
            get
            {
                int Mins;
                // When parsing fails, TryParse sets Mins to 0. Surrounding spaces are accepted, so
                // " 10 " gives 10, while "10.5" and "" fail to parse.
                int.TryParse(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LoginTimeOutPeriodInMinutes", 0L, "BackEnd"), out Mins);
                // Zero, any negative value and unparsable text all become 5 minutes. For example
                // "-3" gives 5 and "20" gives 20.
                if (Mins <= 0)
                {
                    Mins = 5;
                }
                return Mins;
            }
        }

        /// <summary>
        /// An INI flag: a missing key gives the empty default and therefore false.
        /// </summary>
        internal bool AutoCloseOnExit
        {
            get
            {
                return (PELRORIO_INI_READER.Instance().Read("Backend", "AutoCloseOnExit", "").ToUpper().StartsWith("Y"));
            }
        }

        internal bool IsDEBUGOn
        {
            get
            {
                // True for any value that begins with "ON" once uppercased, so "on" and "On"
                // count, while "Y" or "1" do not.
                return (PELRORIO_INI_READER.Instance().Read("DEBUG", "Flag", "").ToUpper().StartsWith("ON"));
            }
        }
        internal bool UseADSAuthentication
        {
            get
            {
                // Unlike the StartsWith("Y") properties, the interpretation of the stored text is
                // left to GetBoolConfigValue, and the key differs from the property name.
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseADSInLSSDNET", 0L);
            }
        }


        internal bool ClearPreviousSessionDetails
        {
            // Lowercases and tests for "y", which gives the same case-insensitive result as the
            // uppercase "Y" checks elsewhere. No Trim is applied.
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ClearPreviousSessionDetails", 0L, "").ToLower().StartsWith("y"); }
        }

        internal bool UseMakerCheckerInApplicationAccess
        {
            get
            {
                // Either key being true enables maker-checker. Because || short-circuits, the
                // second key is read only when the first is false.
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseMakerCheckerInApplicationAccess", 0L, "Parameters") || PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseMakerCheckerInLSSApplicationAccess", 0L, "Parameters");
            }
        }

        internal string RMSetupFromLSSID
        {
            get
            {
                string _RMSetupFromLSSID;
                _RMSetupFromLSSID = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("RMSetupFromLSSID", 0L, "Parameters");
                // Assigning empty to an empty value changes nothing, so a blank setting goes on to
                // the comparison below and ends up as "NO".
                if (_RMSetupFromLSSID == "")
                {
                    _RMSetupFromLSSID = "";
                }

                string switchExpr;
                // The value is uppercased only for the comparison; the result keeps the casing it
                // was stored with.
                switchExpr = _RMSetupFromLSSID.ToUpper();

                // The six listed codes are kept, matched without regard to case, so "adm" is
                // returned as "adm". The match does not trim, so " ADM" is not recognised and
                // becomes "NO". Both the "NO"/"N" branch and the else branch produce "NO".
                if (switchExpr == "ADM" | switchExpr == "AUT" | switchExpr == "ENTADM" | switchExpr == "ENTAUT" | switchExpr == "SYSADM" | switchExpr == "SYSAUT")
                {
                }
                else if (switchExpr == "NO" | switchExpr == "N")
                {
                    _RMSetupFromLSSID = "NO";
                }
                else
                {
                    _RMSetupFromLSSID = "NO";
                }
                // Trim here affects only recognised codes and the literal "NO". Both are already
                // free of surrounding spaces, because a padded value fails the comparison above.
                return _RMSetupFromLSSID.Trim();
            }
        }

        /// <summary>
        /// Returns false without reading configuration when multi-entity mode is off, and also when
        /// the lookup throws. When the mode is on, the entity's own CHECKSPECIALCHARACTERINPASSWORD
        /// flag decides.
        /// </summary>
        internal bool ChkSpecialCharacterInPassword(long EntityID)
        {
            bool functionReturnValue = default(bool);

            try
            {
                // The same multi-entity gate guards the other per-entity password rules below.
                // When the gate is off they all report false or 0, and the callers then fall back
                // to the global settings.
                if (PelroRio_LoginHandler.IsMultiEntityEnabled())
                {
                    functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CHECKSPECIALCHARACTERINPASSWORD", EntityID);
                }
                else
                {
                    functionReturnValue = false;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                functionReturnValue = false;
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;
        }

        internal int SpecialCharacterStartPosition(long EntityID)
        {
            int functionReturnValue = 0;
            try
            {
                string Pos;
                // The stored position is read before the gate, but it is used only when the
                // special-character check is on for this entity.
                Pos = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SPECIALCHARACTERSTARTPOSITION", EntityID);
                if ((ChkSpecialCharacterInPassword(EntityID)))
                {
                    // Val is compared against the window 2 to 15 inclusive; anything outside it,
                    // including 0 from blank text, becomes 2. For example "4" stays 4, while "1"
                    // and "16" both become 2. The | operator evaluates both comparisons.
                    if ((Conversion.Val(Pos) < 2) | (Conversion.Val(Pos) >= 16))
                    {
                        Pos = Conversions.ToString(2);
                    }
                }
                else
                {
                    // When the special-character check is off for the entity, the start position
                    // is always 2, whatever is configured.
                    Pos = Conversions.ToString(2);
                }
                // The conversion works on the text that passed the range test. Any exception
                // raised here or earlier returns 0, not the default of 2.
                functionReturnValue = Conversions.ToInteger(Pos);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                functionReturnValue = 0;
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;
        }

        internal int SpecialCharacterEndPosition(long EntityID)
        {
            int functionReturnValue = 0;
            try
            {
                string Pos;
                // Reads the end position the same way as the start position, and goes through the
                // same gate and the same 2 to 15 window.
                Pos = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SPECIALCHARACTERENDPOSITION", EntityID);
                if ((ChkSpecialCharacterInPassword(EntityID)))
                {
                    // An out-of-range value becomes 6 rather than 2. For example "20" gives 6 and
                    // "10" stays 10. Nothing here checks that the end position lies after the
                    // start position.
                    if ((Conversion.Val(Pos) < 2) | (Conversion.Val(Pos) >= 16))
                    {
                        Pos = Conversions.ToString(6);
                    }
                }
                else
                {
                    // When the check is off, the end position is always 6, so with the start
                    // default the pair is 2 and 6.
                    Pos = Conversions.ToString(6);
                }
                functionReturnValue = Conversions.ToInteger(Pos);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                functionReturnValue = 0;
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Follows the same pattern as ChkSpecialCharacterInPassword: false when multi-entity mode
        /// is off or when the lookup throws, otherwise the entity's
        /// CHECKCONSECUTIVECHARACTERINPASSWORD flag.
        /// </summary>
        internal bool ChkConsecutiveCharacterInPassword(long EntityID)
        {
            bool functionReturnValue = false;
            try
            {
                if ((PelroRio_LoginHandler.IsMultiEntityEnabled()))
                {
                    functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CHECKCONSECUTIVECHARACTERINPASSWORD", EntityID);
                }
                else
                {
                    functionReturnValue = false;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                functionReturnValue = false;
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Follows the same gate and fallback as the consecutive-character check, but reads
        /// CHECKSEQUENTIALCHARACTERINPASSWORD.
        /// </summary>
        internal bool ChkSequentialCharacterInPassword(long EntityID)
        {
            bool functionReturnValue = false;
            try
            {
                if ((PelroRio_LoginHandler.IsMultiEntityEnabled()))
                {
                    functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CHECKSEQUENTIALCHARACTERINPASSWORD", EntityID);
                }
                else
                {
                    functionReturnValue = false;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                functionReturnValue = false;
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;
        }

        /// <summary>
        /// This flag and PasswordHistoryCount are read independently, so a caller can see history
        /// turned on with a count of 0.
        /// </summary>
        internal bool UsePasswordHistory(long EntityID)
        {
            bool functionReturnValue = false;
            try
            {
                if ((PelroRio_LoginHandler.IsMultiEntityEnabled()))
                {
                    functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("USEPASSWORDHISTORY", EntityID);
                }
                else
                {
                    functionReturnValue = false;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                functionReturnValue = false;
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Returns the entity's minimum length for application users, or 0 when multi-entity mode
        /// is off, the value is not an integer, or the lookup throws. The role-aware
        /// MinimumPasswordLength treats 0 or less as "not set".
        /// </summary>
        internal int MINPASSWORDLENGTHFORAPPUSER(long EntityID)
        {
            int functionReturnValue = 0;
            try
            {
                if ((PelroRio_LoginHandler.IsMultiEntityEnabled()))
                {
                    // GetZeroIfValueIsString turns any text that int.TryParse rejects into 0, so
                    // "8" gives 8 while "8.0" and "" both give 0.
                    functionReturnValue = GetZeroIfValueIsString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MINPASSWORDLENGTHFORAPPUSER", EntityID));
                }
                else
                {
                    functionReturnValue = 0;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                functionReturnValue = 0;
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Mirrors MINPASSWORDLENGTHFORAPPUSER for every role other than "APPLICATION", reading
        /// MINPASSWORDLENGTHFORSPECIALUSER.
        /// </summary>
        internal int MinPasswordLengthForSpecialUser(long EntityID)
        {
            int functionReturnValue = 0;
            try
            {
                if ((PelroRio_LoginHandler.IsMultiEntityEnabled()))
                {
                    functionReturnValue = GetZeroIfValueIsString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MINPASSWORDLENGTHFORSPECIALUSER", EntityID));
                }
                else
                {
                    functionReturnValue = 0;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                functionReturnValue = 0;
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Returns the number of past passwords to compare against, with 0 when the gate is off or
        /// the text is not an integer.
        /// </summary>
        internal int PasswordHistoryCount(long EntityID)
        {
            int functionReturnValue = 0;
            try
            {
                if ((PelroRio_LoginHandler.IsMultiEntityEnabled()))
                {
                    functionReturnValue = GetZeroIfValueIsString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PASSWORDHISTORYCOUNT", EntityID));
                }
                else
                {
                    functionReturnValue = 0;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                functionReturnValue = 0;
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Accepts the backend value only when it is numeric and greater than 0, otherwise returns
        /// 16. For example "20" gives 20, while "0", "" and "abc" each give 16. The &amp; operator
        /// evaluates both tests; Val copes with non-numeric text.
        /// </summary>
        internal long MaximumPasswordLength()
        {
            string strTemp;
            long functionReturnValue;
            strTemp = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MaxPasswordLength", 0L, "Backend");
            if ((Versioned.IsNumeric(strTemp) & (Conversion.Val(strTemp) > 0)))
            {
                functionReturnValue = Conversions.ToLong(strTemp);
            }
            else
            {
                functionReturnValue = 16;
            }
            return functionReturnValue;
        }


        /// <summary>
        /// Serves as the global fallback for the role-aware overload. The same numeric and positive
        /// test applies, with 6 as the default, so "10" gives 10 and "0" gives 6.
        /// </summary>
        private long MinimumPasswordLength()
        {
            long functionReturnValue;
            string strTemp;
            strTemp = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MinPasswordLength", 0L, "Backend");

            if ((Versioned.IsNumeric(strTemp) & (Conversion.Val(strTemp) > 0)))
            {
                functionReturnValue = Conversions.ToLong(strTemp);
            }
            else
            {
                functionReturnValue = 6;
            }
            return functionReturnValue;

        }

        /// <summary>
        /// Picks a per-entity minimum by role when multi-entity mode is on, and otherwise uses the
        /// backend minimum. A per-entity value of 0 or less also falls back to the backend value,
        /// which itself defaults to 6.
        /// </summary>
        internal long MinimumPasswordLength(string RoleOfCurrentUser, long UserHomeEntityID)
        {
            string WhereClause = string.Empty;
            long SizeOfPassword;
            long RecordCount = 0;
            long functionReturnValue;
            try
            {
                if ((PelroRio_LoginHandler.IsMultiEntityEnabled()))
                {
                    // IIf evaluates both arguments before choosing, so both per-entity lookups run
                    // on every call. The role is uppercased, so "Application" matches. For
                    // example, an application user whose entity has "8" gets 8, and any other role
                    // gets the special-user value.
                    RecordCount = Conversions.ToLong(Interaction.IIf((Strings.UCase(RoleOfCurrentUser) == "APPLICATION"), (object)LSS_PARAM.Instance().MINPASSWORDLENGTHFORAPPUSER(UserHomeEntityID), (object)LSS_PARAM.Instance().MinPasswordLengthForSpecialUser(UserHomeEntityID)));
                    // Example: the special-user value is "abc", which parses to 0, so the backend
                    // MinPasswordLength is used; if that is blank, the result is 6.
                    if (RecordCount <= 0)
                    {
                        SizeOfPassword = MinimumPasswordLength();
                    }
                    else
                    {
                        SizeOfPassword = RecordCount;
                    }
                }
                else
                {
                    SizeOfPassword = MinimumPasswordLength();
                }
                functionReturnValue = SizeOfPassword;
            }
            catch (Exception ex)
            {
                // Unlike most members here, this method records the error and then rethrows it, so
                // callers receive the exception instead of a default.
                ProjectData.SetProjectError(ex);
                throw;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Reads a global flag through GetBoolConfigValue and returns false if the lookup throws.
        /// </summary>
        internal bool DefaultLoginID()
        {
            bool functionReturnValue = default(bool);
            try
            {
                functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DefaultLoginID", 0L);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                functionReturnValue = false;
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Maps the configured type, after uppercasing, to a suffix: "DNET" gives "_DNET" and "V45"
        /// gives "_V45". "VB", any other value, a blank value and an exception all give an empty
        /// suffix. No Trim is applied, so " DNET" maps to "".
        /// </summary>
        internal string ExeTypeCalledByLSS()
        {
            string functionReturnValue;
            try
            {
                string strExeTypeCalledByLSS;

                strExeTypeCalledByLSS = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ExeTypeCalledByLSS", 0L, "").ToUpper();


                if (strExeTypeCalledByLSS == ("VB"))
                {
                    functionReturnValue = "";
                }
                else if (strExeTypeCalledByLSS == ("DNET"))
                {
                    functionReturnValue = "_DNET";
                }
                else if (strExeTypeCalledByLSS == ("V45"))
                {
                    functionReturnValue = "_V45";
                }
                else
                {
                    functionReturnValue = "";
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                functionReturnValue = "";
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;
        }

        internal bool ClientServerDateMismatchAllowed
        {
            get
            {
                bool functionReturnValue = default(bool);
                try
                {
                    // The INI default is "Y", so a missing key means mismatches are allowed; only
                    // a value starting with something other than "Y" turns this off. An exception
                    // also yields true.
                    functionReturnValue = PELRORIO_INI_READER.Instance().Read("BackEnd", "ClientServerDateMismatchAllowed", "Y").ToUpper().StartsWith("Y");
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    functionReturnValue = true;
                    ProjectData.ClearProjectError();
                }
                return functionReturnValue;
            }
        }

        internal bool ShowLoginAttemptsInformationInLSS
        {
            get
            {
                bool functionReturnValue = default(bool);
                try
                {
                    // The value is trimmed before the "Y" test, and any exception gives false.
                    functionReturnValue = (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ShowLoginAttemptsInformationInLSS", 0L, "").Trim().ToUpper().StartsWith("Y"));
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    functionReturnValue = false;
                    ProjectData.ClearProjectError();
                }
                return functionReturnValue;
            }
        }

        /// <summary>
        /// IndexerName gives this indexer the name ShowPasswordChangeInformationInLSS for languages
        /// that use named indexed properties. C# callers write instance[entityId]. The int ID is
        /// widened to long for the lookup.
        /// </summary>
        [IndexerName("ShowPasswordChangeInformationInLSS")]
        internal bool this[int EntityID]
        {
            get
            {
                bool functionReturnValue = default(bool);
                try
                {
                    functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ShowPasswordChangeInformationInLSS", (long)EntityID, "").Trim().ToUpper().StartsWith("Y");
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    functionReturnValue = false;
                    ProjectData.ClearProjectError();
                }
                return functionReturnValue;
            }
        }

        /// <summary>
        /// Returns the trimmed per-entity file name, or an empty string if the lookup throws. A
        /// missing setting also comes back empty, so callers cannot tell the two cases apart.
        /// </summary>
        internal string get_PasswordChangeInformationFileName(int EntityID)
        {
            string functionReturnValue;
            try
            {
                functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PasswordChangeInformationFileName", (long)EntityID, "").Trim();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                functionReturnValue = "";
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;

        }

        /// <summary>
        /// A per-entity flag read through GetBoolConfigValue, returning false on any exception.
        /// </summary>
        internal bool get_EnableLSSLogonHours(int EntityID)
        {
            bool functionReturnValue = default(bool);
            try
            {
                functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableLSSLogonHours", (long)EntityID);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                functionReturnValue = false;
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;
        }

        internal LSSPasswordValidationPolicy PasswordValidationMethod
        {
            get
            {
                LSSPasswordValidationPolicy functionReturnValue = default(LSSPasswordValidationPolicy);
                try
                {
                    string Selection;
                    // The stored text is trimmed and uppercased, so " dynamic " selects DYNAMIC.
                    Selection = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSSAPPLICATIONPASSWORDVALIDATIONMETHOD", 0L, "").Trim().ToUpper();

                    string switchExpr1;
                    switchExpr1 = Selection;
                    switch (switchExpr1)
                    {
                        case "PELRORIO":
                            functionReturnValue = LSSPasswordValidationPolicy.PELRORIO;
                            break;
                        case "DYNAMIC":
                            functionReturnValue = LSSPasswordValidationPolicy.DYNAMIC;
                            break;
                        case "STATIC":
                            functionReturnValue = LSSPasswordValidationPolicy.STATIC;
                            break;
                        // A blank or unrecognised value, and any exception, all fall back to
                        // PELRORIO, so this property always returns one of the three listed
                        // policies.
                        default:
                            functionReturnValue = LSSPasswordValidationPolicy.PELRORIO;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    functionReturnValue = LSSPasswordValidationPolicy.PELRORIO;
                    ProjectData.ClearProjectError();
                }
                return functionReturnValue;
            }
        }
        internal string LSSApplicationPasswordPolicy
        {
            get
            {
                string functionReturnValue;
                try
                {
                    // The stored pattern is returned as it is, including an empty value. The
                    // method-based fallback in the catch block applies only when this read throws.
                    functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSSAPPLICATIONPASSWORDPOLICY", 0L, "");
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    // Chooses the fallback pattern from the validation method, which itself
                    // defaults to PELRORIO; only DYNAMIC gets the shorter pattern.
                    switch (PasswordValidationMethod)
                    {
                        case LSSPasswordValidationPolicy.DYNAMIC:
                            functionReturnValue = "a0";
                            break;
                        case LSSPasswordValidationPolicy.STATIC:
                            functionReturnValue = "aaaaa0";
                            break;
                        default:
                            functionReturnValue = "aaaaa0";
                            break;
                    }
                    ProjectData.ClearProjectError();
                }
                return functionReturnValue;
            }
        }

        internal bool DonotCountLoginAttemptsForAARUsers
        {
            get
            {
                bool functionReturnValue = default(bool);
                try
                {
                    // A value starting with "Y", in any case, turns counting off. No Trim is
                    // applied.
                    functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DonotCountLoginAttemptsForAARUsers", 0L, "").ToUpper().StartsWith("Y");
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    // An exception yields true here, the opposite of most flag fallbacks in this
                    // class, so a configuration failure stops login attempts from being counted
                    // for these users.
                    functionReturnValue = true;
                    ProjectData.ClearProjectError();
                }

                return functionReturnValue;
            }
        }

        internal bool get_UseDateRangeInLogonHours(int EntityID)
        {
            bool functionReturnValue = default(bool);
            try
            {
                // A per-entity flag: the value is trimmed and uppercased before the "Y" test, and
                // an exception gives false.
                functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDateRangeInLogonHours", (long)EntityID, "").Trim().ToUpper().StartsWith("Y");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                functionReturnValue = false;
                ProjectData.ClearProjectError();
            }

            return functionReturnValue;
        }

        internal bool UserSpecificLog
        {
            get
            {
                // Read from the INI "Log" section rather than the entity configuration.
                return (PELRORIO_INI_READER.Instance().Read("Log", "LSSLoginSpecificLog", "").Trim().ToUpper().StartsWith("Y"));
            }
        }

        /// <summary>
        /// This and the two email getters below return the raw per-entity value with no trimming,
        /// no default and no exception handling, so errors reach the caller.
        /// </summary>
        internal string get_SENDEMAILMETHOD(int EntityId)
        {
            string SENDEMAILMETHOD;
            SENDEMAILMETHOD = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SENDEMAILMETHOD", (long)EntityId, "");
            return SENDEMAILMETHOD;
        }

        internal string get_EMAILBODY(int EntityId)
        {
            string EMAILBODY;
            EMAILBODY = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EMAILBODY", (long)EntityId, "");
            return EMAILBODY;
        }

        internal string get_DBMAILPROFILENAME(int EntityId)
        {
            string DBMAILPROFILENAME;
            DBMAILPROFILENAME = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DBMAILPROFILENAME", (long)EntityId, "");
            return DBMAILPROFILENAME;
        }

        internal string FTPFileSyncINTMAPSettings
        {
            // Returned unprocessed; an empty value means the setting is absent.
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FTPFileSyncINTMAPSettings", 0L, ""); }
        }

        internal bool AllowSecurityReportGenerationForSystemAdminInLSS
        {
            // Uppercasing before or after Trim gives the same result, so this matches the other
            // trimmed "Y" flags.
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowSecurityReportGenerationForSystemAdminInLSS", 0L, "").ToUpper().Trim().StartsWith("Y"); }
        }

        internal bool AllowSecurityReportGenerationForEntityAdminInLSS
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowSecurityReportGenerationForEntityAdminInLSS", 0L, "").ToUpper().Trim().StartsWith("Y"); }
        }

        internal string get_LSSApplicationAccessBasedOn(int EntityID)
        {
            // Returned raw, with no default, so an entity without the setting yields an empty
            // string.
            return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSSApplicationAccessBasedOn", (long)EntityID, "");
        }

        internal bool UseMCLogicWhileReactivatingDormantUser
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseMCLogicWhileReactivatingDormantUser", 0L, "").Trim().ToUpper().StartsWith("Y"); }
        }

        internal bool AllowEntityDefinitionAccessToEntAdm
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowEntityDefinitionAccessToEntAdm", 0L, "").Trim().ToUpper().StartsWith("Y"); }
        }

        internal bool CaptureIPByLoginHostNameInLSS
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureIPByLoginHostNameInLSS", 0L, "").Trim().ToUpper().StartsWith("Y"); }
        }

        internal string get_AccessControlFlagForEntMstByLSS(string Role, int EntityId)
        {
            string functionReturnValue;
            functionReturnValue = string.Empty;
            string _Role;
            try
            {
                // A null Role throws here; the catch swallows the exception and the finally block
                // still substitutes the default flags.
                _Role = Role.Trim().ToUpper();

                string switchExpr;
                switchExpr = _Role;

                if (switchExpr == "SYSADM")
                {
                    // For system administrators the global flag string is used, and a blank value
                    // becomes all "Y".
                    functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AccessControlFlagForEntMstForSysAdmByLSS", 0L, "").Trim().ToUpper();
                    if (functionReturnValue == "")
                    {
                        functionReturnValue = "YYYYYYYYY";
                    }
                }
                else if (switchExpr == "ENTADM")
                {
                    // For entity administrators the value comes from the caller's entity and has
                    // no blank default in this branch; a blank value is replaced by the finally
                    // block.
                    functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AccessControlFlagForEntMstForEntAdmByLSS", (long)EntityId, "").Trim().ToUpper();
                }
                else if (switchExpr == "SUPADM")
                {
                    // For super administrators a global key is read, and a blank value is left for
                    // the finally block to replace.
                    functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AccessControlFlagForEntMstForSupAdmByLSS", 0L, "").Trim().ToUpper();
                }
                else
                {
                    // Any other role, including the empty string, gets the fixed restrictive flag
                    // string without reading configuration.
                    functionReturnValue = "NNNNNNYNN";
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
            finally
            {
                // This block runs after success and after a swallowed exception alike, so the
                // method never returns an empty string.
                if (functionReturnValue == "")
                {
                    functionReturnValue = "NNNNNNYNN";
                }
            }
            return functionReturnValue;
        }

        internal bool CaptureADDomainNameByLogin
        {
            get
            {
                bool functionReturnValue = default(bool);
                try
                {
                    // The value is trimmed and uppercased; an exception gives false.
                    functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureADDomainNameByLogin", 0L, "").Trim().ToUpper().StartsWith("Y");
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    functionReturnValue = false;
                    ProjectData.ClearProjectError();
                }

                return functionReturnValue;
            }
        }

        internal bool AllowUserDeletionDuringLoginSession
        {
            get
            {
                bool functionReturnValue = default(bool);
                try
                {
                    functionReturnValue = (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowUserDeletionDuringLoginSession", 0L, "").Trim().ToUpper().StartsWith("Y"));
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    // An exception yields true, so a failed read allows deletion during a session.
                    functionReturnValue = true;
                    ProjectData.ClearProjectError();
                }

                return functionReturnValue;
            }
        }

        internal bool CaptureEntityIDOfDeletedLoginInAuditDelete
        {
            get
            {
                bool functionReturnValue = default(bool);
                try
                {
                    functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEntityIDOfDeletedLoginInAuditDelete", 0L, "").Trim().ToUpper().StartsWith("Y");
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    // An exception yields true, so a failed read still captures the entity ID.
                    functionReturnValue = true;
                    ProjectData.ClearProjectError();
                }

                return functionReturnValue;
            }
        }

        internal bool IgnoreLicenseCheckForAdminLevelUsers
        {
            get
            {
                bool functionReturnValue = default(bool);
                try
                {
                    // Read through GetBoolConfigValue; an exception gives false, so the license
                    // check stays in force.
                    functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("IgnoreLicenseCheckForAdminLevelUsers", 0L);
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    functionReturnValue = false;
                    ProjectData.ClearProjectError();
                }

                return functionReturnValue;
            }
        }

        internal string LSSApplicationAccessView
        {
            get
            {
                string functionReturnValue;
                try
                {
                    // A blank setting is returned as empty; only an exception gives "GRID".
                    functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSSApplicationAccessView", 0L, "");
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    functionReturnValue = "GRID";
                    ProjectData.ClearProjectError();
                }

                return functionReturnValue;
            }
        }

        internal bool AllowApplicationAccessToAdminLevelUsers
        {
            get
            {
                bool functionReturnValue = default(bool);
                try
                {
                    // Read through GetBoolConfigValue; an exception gives false.
                    functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowApplicationAccessToAdminLevelUsers", 0L);
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    functionReturnValue = false;
                    ProjectData.ClearProjectError();
                }

                return functionReturnValue;
            }
        }

        internal string LSS_File_Ext_WAANA_To_Sync
        {
            get
            {
                string functionReturnValue;
                try
                {
                    functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSS_File_Ext_WAANA_To_Sync", 0L, "");
                    // An empty value and an exception both give "exe". A value made only of spaces
                    // is not treated as empty and is returned as stored.
                    if (functionReturnValue == "")
                    {
                        functionReturnValue = "exe";
                    }
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    functionReturnValue = "exe";
                    ProjectData.ClearProjectError();
                }

                return functionReturnValue;
            }
        }

        internal bool RestrictDeletionOfApplicationsMappedToUser
        {
            // This and the following short properties read one global key each, with no exception
            // handling, so a failed lookup propagates to the caller.
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("RestrictDeletionOfApplicationsMappedToUser", 0L); }
        }

        internal bool AllowEntityDefinitionAccessToSupAdm
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowEntityDefinitionAccessToSupAdm", 0L, "").Trim().ToUpper().StartsWith("Y"); }
        }

        internal bool UseMakerCheckerForUserDeletion
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseMakerCheckerForUserDeletion", 0L, "").Trim().ToUpper().StartsWith("Y"); }
        }

        internal bool UseMakerCheckerForOverridingLoginStatus
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseMakerCheckerForOverridingLoginStatus", 0L, "").Trim().ToUpper().StartsWith("Y"); }
        }
        internal bool AllowSecurityReportGenerationForSuperAdminInLSS
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AllowSecurityReportGenerationForSuperAdminInLSS", 0L, "").ToUpper().Trim().StartsWith("Y"); }
        }

        internal bool DisableUserUnAuthorisationInLSS
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DisableUserUnAuthorisationInLSS", 0L);
            }
        }

        internal bool RestrictMultipleApplicationInstancesFromLSS
        {
            get
            {
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("RestrictMultipleApplicationInstancesFromLSS", 0L);
            }
        }

        internal bool MarkMandatoryInputFieldsInLSS
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("MarkMandatoryInputFieldsInLSS", 0L); }
        }

        internal bool ForceExternalIDSameAsLoginIDInLSS
        {
            // There is no ToUpper, so only an uppercase "Y" prefix counts and "yes" reads false.
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ForceExternalIDSameAsLoginIDInLSS", 0L, "").Trim().StartsWith("Y"); }
        }

        internal bool SkipLicenseCheckInLSS
        {
            // Like the property above, this is case-sensitive: only a value beginning with
            // uppercase "Y" skips the check.
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SkipLicenseCheckInLSS", 0L, "").Trim().StartsWith("Y"); }
        }

        internal string CSVOfEntityIDsToBeMappedToApplicationUser
        {
            // Returns the comma-separated text trimmed but not split or validated; parsing is left
            // to the caller.
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CSVOfEntityIDsToBeMappedToApplicationUser", 0L, "").Trim(); }
        }

        internal bool EnableMEMToApplicationUser
        {
            // Pairs with CSVOfEntityIDsToBeMappedToApplicationUser, just as EnableMEMToSuperUsers
            // pairs with CSVOfEntityIDsToBeMappedToSuperUsers; each flag is read independently of
            // its list.
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMEMToApplicationUser", 0L); }
        }

        internal bool EnableMEMToSuperUsers
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMEMToSuperUsers", 0L); }
        }

        internal string CSVOfEntityIDsToBeMappedToSuperUsers
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CSVOfEntityIDsToBeMappedToSuperUsers", 0L, "").Trim(); }
        }

        internal bool AllowAdminToForceLogoutRemoteLSSUserSession
        {
            get
            {
                bool a;
                try
                {
                    // Read through GetBoolConfigValue; an exception gives false.
                    a = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowAdminToForceLogoutRemoteLSSUserSession", 0L);
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    a = false;
                    ProjectData.ClearProjectError();
                }
                return a;
            }
        }

        internal int LSSAdminBroadcastPortNumber
        {
            get
            {
                int a;
                try
                {
                    // Text that is not an integer, including blank, gives port 10001. TryParse
                    // accepts surrounding spaces, so " 9000 " gives 9000.
                    if (!int.TryParse(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSSAdminBroadcastPortNumber", 0L, ""), out a))
                    {
                        a = 10001;
                    }
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    // An exception during the lookup also gives 10001, so the property always
                    // returns a number.
                    a = 10001;
                    ProjectData.ClearProjectError();
                }

                return a;
            }
        }

        internal bool LSSImplementsGroupLevelAdministration
        {
            get
            {
                bool a;
                try
                {
                    // The value is trimmed and uppercased before the "Y" test; an exception gives
                    // false.
                    a = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSSImplementsGroupLevelAdministration", 0L, "").Trim().ToUpper().StartsWith("Y");
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    a = false;
                    ProjectData.ClearProjectError();
                }
                return a;
            }
        }

        internal string get_FinIQLSSAuthenticationMethod(PelroRioApplicationType LSSAPPType)
        {
            string a;
            try
            {
                // Windows and Web clients each have their own key; any other application type uses
                // "PELRORIO" without reading configuration.
                if ((LSSAPPType == PelroRioApplicationType.Windows))
                {
                    a = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PelroRioWindowsClientAuthenticationMethod", 0L, "");
                }
                else if ((LSSAPPType == PelroRioApplicationType.Web))
                {
                    a = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PelroRioWebClientAuthenticationMethod", 0L, "");
                }
                else
                {
                    a = "PELRORIO";
                }
                // Trimming and uppercasing apply to all three branches, so a stored " ldap " comes
                // back as "LDAP". An empty setting stays empty rather than becoming "PELRORIO".
                a = a.Trim().ToUpper();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                a = "PELRORIO";
                ProjectData.ClearProjectError();
            }
            return a;
        }

        internal string DistinguishedName
        {
            get
            {
                string MyResult;
                try
                {
                    // The value is trimmed and uppercased before being returned; an exception
                    // gives an empty string.
                    MyResult = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DistinguishedName", 0L, "").Trim().ToUpper();
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    MyResult = "";
                    ProjectData.ClearProjectError();
                }

                return MyResult;
            }
        }

        internal bool AllowLoginLogoutAuditInLSS
        {
            get
            {
                bool functionReturnValue;
                try
                {
                    // Read through GetBoolConfigValue; an exception gives false.
                    functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowLoginLogoutAuditInLSS", 0L);
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    functionReturnValue = false;
                    ProjectData.ClearProjectError();
                }

                return functionReturnValue;
            }
        }

        internal int LoginDormantPeriodInDays
        {
            get
            {
                int functionReturnValue;
                try
                {
                    // Unparsable or blank text gives 15 days, but an explicit "0" or a negative
                    // number is returned as parsed, since there is no floor here.
                    if ((!int.TryParse(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LoginDormantPeriodInDays", 0L, "Backend"), out functionReturnValue)))
                    {
                        functionReturnValue = 15;
                    }
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    functionReturnValue = 15;
                    ProjectData.ClearProjectError();
                }
                return functionReturnValue;
            }
        }

        internal string PreviousKeyGenerationMethod
        {
            // Returned exactly as stored in the INI, without the uppercasing that
            // KeyGenerationMethod applies, so comparing the two needs care about case.
            get { return PELRORIO_INI_READER.Instance().Read("Backend", "PreviousKeyGenerationMethod", ""); }
        }

        internal string PelroRio_Value_ADServiceId
        {
            // Read from the INI "ReadFilePathName" section; this is a different source from
            // ActiveDirectoryServiceUserID, which reads entity configuration.
            get { return PELRORIO_INI_READER.Instance().Read("ReadFilePathName", "PelroRio_Value_ADServiceId", ""); }
        }

        internal string ActiveDirectoryServiceUserID
        {
            // The property name differs from the key WEBSSO_ADSERVICEID; the value is returned
            // raw.
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("WEBSSO_ADSERVICEID", 0L, ""); }
        }

        internal string PasswordOverrideMode
        {
            // Read from the INI, then uppercased and trimmed; empty when the key is missing.
            get { return PELRORIO_INI_READER.Instance().Read("Backend", "PasswordOverrideMode", "").ToUpper().Trim(); }
        }

        internal string TemplateDocumentProtectionAccessLevel
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("TemplateDocumentProtectionAccessLevel", 0L, "").ToUpper().Trim(); }
        }

        internal bool AllowEscForAARPassword
        {
            // Uses the overload of GetBoolConfigValue that takes a section name, here "BackEnd".
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowEscForAARPassword", 0L, "BackEnd"); }
        }

        internal bool Use_LSS_Disclaimer
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("Use_LSS_Disclaimer", 0L); }
        }

        internal string MasterExePath
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MasterEXEPath", 0L, ""); }
        }

        internal bool get_UseEntity_Application_Access(int EntityID)
        {
            // A per-entity flag with the int ID widened to long; there is no exception handling.
            return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseEntity_Application_Access", (long)EntityID);
        }

        internal bool EXEDateMismatchAllowed
        {
            // The INI default is empty, so a missing key gives false, unlike
            // ClientServerDateMismatchAllowed, whose default is "Y".
            get { return PELRORIO_INI_READER.Instance().Read("BackEnd", "EXEDateMismatchAllowed", "").Trim().ToUpper().StartsWith("Y"); }
        }

        internal string LSSFileSyncMethod
        {
            // Trimmed and uppercased, so callers can compare against uppercase literals.
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSSFileSyncMethod", 0L, "").Trim().ToUpper(); }
        }

        internal bool SyncSourceFolderFilesToClient
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("SyncSourceFolderFilesToClient", 0L); }
        }

        internal bool CopyAllExecutables
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CopyAllExecutables", 0L); }
        }

        internal bool LSS_Sync_Regd_Files_WAANA
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("LSS_Sync_Regd_Files_WAANA", 0L); }
        }

        internal int MaxGroupIDLength
        {
            get
            {
                int functionReturnValue = 0;
                // Text that does not parse gives 16.
                if ((!int.TryParse(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MaxGroupIDLength", 0L, ""), out functionReturnValue)))
                {
                    functionReturnValue = 16;
                }
                // An explicit "0" also gives 16. Negative numbers are returned as parsed.
                if (functionReturnValue == 0)
                {
                    functionReturnValue = 16;
                }
                return functionReturnValue;
            }
        }

        internal bool UsePasswordInEncryptionKey
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UsePasswordInEncryptionKey", 0L); }
        }

        internal int MaxLoginLength
        {
            // Returns 0 when the value is missing or not an integer. Callers cannot tell 0 apart
            // from an explicit limit of 0.
            get { return GetZeroIfValueIsString((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MaxLoginLength", 0L, ""))); }
        }

        /// <summary>
        /// Parses with int.TryParse's default style, which allows surrounding spaces and a leading
        /// sign but no decimals or group separators. So " 12 " gives 12, "-4" gives -4, "12.0"
        /// gives 0, and "" or null gives 0.
        /// </summary>
        private int GetZeroIfValueIsString(string s)
        {
            int i = 0;
            if (!int.TryParse(s, out i))
            {
                // TryParse already leaves i at 0 on failure; this line states that outcome
                // explicitly.
                i = 0;
            }
            return i;
        }

        internal int MinLoginLength
        {
            // Same parsing as MaxLoginLength; nothing here checks that the minimum does not exceed
            // the maximum.
            get { return GetZeroIfValueIsString((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MinLoginLength", 0L, ""))); }
        }

        internal bool EnableTestRunInLSS
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableTestRunInLSS", 0L); }
        }

        internal bool AuthoriseUsingRightClick
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AuthoriseUsingRightClick", 0L); }
        }

        internal string ExportToExcelPath
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ExportToExcelPath", 0L, ""); }
        }

        internal string EXCEL_LAUNCH_SAVE_OPTION
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EXCEL_LAUNCH_SAVE_OPTION", 0L, ""); }
        }

        internal string SourceOfDepartmentDataForLSSGroups
        {
            get
            {
                string s = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SourceOfDepartmentDataForLSSGroups", 0L, "");
                // Only an exactly empty value becomes "DEFAULT"; other text, including spaces, is
                // returned unchanged.
                if (s == "")
                {
                    s = "DEFAULT";
                }
                return s;
            }
        }

        internal string DynamicDepartmentSelectionEnabledFor
        {
            get
            {
                string s = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DynamicDepartmentSelectionEnabledFor", 0L, "");
                // The default is one pipe-separated string with mixed case, so callers that split
                // on "|" must compare the parts without regard to case if the configured value is
                // uppercased.
                if (s == "")
                {
                    s = "GrpAdm|GrpAut|Application";
                }
                return s;
            }
        }

        internal bool LSSAllowsExternalUserProfileBrowsing
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("LSSAllowsExternalUserProfileBrowsing", 0L); }
        }

        internal bool EnableSelfSyncExternalProfileInLSS
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableSelfSyncExternalProfileInLSS", 0L); }
        }

        internal bool UseMakerCheckerForEditingUserDetails
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseMakerCheckerForEditingUserDetails", 0L, "").Trim().ToUpper().StartsWith("Y"); }
        }

        internal int get_MinimumHorizonDaysForRecyclingLoginID(int EntityID)
        {
            int result;
            // The value is trimmed before parsing; unparsable or blank text gives 0. A negative
            // number is returned as parsed.
            if (!int.TryParse(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MinimumHorizonDaysForRecyclingLoginID", (long)EntityID, "").Trim(), out result))
            {
                result = 0;
            }
            return result;
        }

        internal bool get_AUTOSET_LOGINRMMAPPING(int EntityID)
        {
            // A per-entity flag: trimmed, uppercased and tested for "Y"; there is no exception
            // handling.
            return PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AUTOSET_LOGINRMMAPPING", (long)EntityID, "").Trim().ToUpper().StartsWith("Y");
        }

        internal bool get_LSS_Capture_DeptName(int EntityID)
        {
            return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("LSS_Capture_DeptName", (long)EntityID);
        }

        internal bool get_EnableMobileDeviceAccess(int EntityID)
        {
            // The key LSS_Mobile_Visible_YN differs from the property name; it is read per entity
            // through GetBoolConfigValue.
            return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("LSS_Mobile_Visible_YN", (long)EntityID);
        }

        internal bool EnableEditingApplicationIDInRegistration
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableEditingApplicationIDInRegistration", 0L); }
        }

        internal bool EnableDomainSelectionInLSSLoginScreen
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableDomainSelectionInLSSLoginScreen", 0L); }
        }

        internal bool get_EnableTimeZone(int EntityID)
        {
            // A per-entity flag read through GetBoolConfigValue with no exception handling.
            return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableTimeZone", (long)EntityID);
        }

        internal bool RestrictConflictingRolesOfExternalUserInLSS
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("RestrictConflictingRolesOfExternalUserInLSS", 0L); }
        }

        internal bool DisableHardDeleteOfUserGroupsInLSS
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DisableHardDeleteOfUserGroupsInLSS", 0L); }
        }

        internal bool DisableHardDeleteOfUsersInLSS
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DisableHardDeleteOfUsersInLSS", 0L); }
        }

        internal bool EnableBulkSoftDeleteOfUsersInLSS
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableBulkSoftDeleteOfUsersInLSS", 0L); }
        }

        internal bool LSS_Login_AutoCreateRM
        {
            get
            {
                bool LSS_Login_AutoCreateRM;
                try
                {
                    // Read through GetBoolConfigValue; an exception gives false.
                    LSS_Login_AutoCreateRM = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("LSS_Login_AutoCreateRM", 0L);
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    LSS_Login_AutoCreateRM = false;
                    ProjectData.ClearProjectError();
                }
                return LSS_Login_AutoCreateRM;
            }
        }

        internal bool UseMakerCheckerForNewUserCreation
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseMakerCheckerForNewUserCreation", 0L); }
        }

        internal string get_LicensingScheme(int EntityID)
        {
            string functionReturnValue;
            try
            {
                // Returned raw per entity; an exception gives an empty string, the same as a
                // missing setting.
                functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LicensingScheme", (long)EntityID, "");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                functionReturnValue = string.Empty;
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;
        }

        internal bool LSSAllowsToAuthoriseUserGroup
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("LSSAllowsToAuthoriseUserGroup", 0L); }
        }

        internal bool UseMakerCheckerForAuthUnAuthExistingUsers
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UseMakerCheckerForAuthUnAuthExistingUsers", 0L); }
        }

        internal string UseDomainNameForLDAPAuthenticationFrom
        {
            get
            {
                string functionReturnValue;
                try
                {
                    // A blank setting is returned empty; only an exception falls back to
                    // "LDAPURL".
                    functionReturnValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDomainNameForLDAPAuthenticationFrom", 0L, "");
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    functionReturnValue = "LDAPURL";
                    ProjectData.ClearProjectError();
                }
                return functionReturnValue;
            }
        }

        /// <summary>
        /// Declared public, but it is reachable only where this internal class is.
        /// </summary>
        public bool AuthoriseExternalUserGroupsInLSS
        {
            get { return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AuthoriseExternalUserGroupsInLSS", 0L); }
        }

        /// <summary>
        /// The only field in the class. It backs Instance and stays null until the first call; no
        /// setting value is cached anywhere in the class.
        /// </summary>
        private static LSS_PARAM _instance;

    }
}
