/*
 * Builds the crypto parameter object for a key and password, choosing its concrete type from the
 * crypto context and, for some contexts, from Backend settings in the INI file. Application-user
 * passwords are first built by one of several helpers and then rewrapped as
 * PELRORIO_CRYPARAMS_APPLOGINUSER. After the type is chosen, two steps follow in a fixed order:
 * the password is appended to the key when the object's UsePasswordInEncryptionKey flag is set,
 * and then objects whose hash algorithm is PBKDF2 are passed to PELRORIO_HASHPARAM_FACTORY for
 * decoration. The private helpers each construct one parameter class and rethrow anything its
 * constructor throws.
 */
using System;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.SVCLib.Core.Cryptography
{
    public class PELRORIO_CRYPARAM_FACTORY
    {
        /// <summary>
        /// HashParamAction is used only when the chosen object hashes with PBKDF2, where it is
        /// forwarded to the hash parameter factory; the three-argument overload supplies
        /// ReadFromStore.
        /// </summary>
        public static PELRORIO_CRYPARAMS_BASE CreateKVPairObject(string Key, string Password, PelroRioCyptoContext EncyptionContext, PelroRioHashParamStoreAction HashParamAction)
        {
            try
            {
                // Create KV Pair Object
                PELRORIO_CRYPARAMS_BASE oCP;

                switch (EncyptionContext)
                {
                    case PelroRioCyptoContext.ApplicationUserPassword:

                        // The setting is trimmed, upper-cased and stripped of spaces, so a value
                        // such as "FileKey + LoginID" matches the FILEKEY+LOGINID branch.
                        string KeyMethod = PELRORIO_INI_READER.Instance().Read("Backend", "KeyGenerationMethodForApplicationUser", "").Trim().ToUpper();

                        KeyMethod = KeyMethod.Replace(" ", "").Trim().ToUpper();

                        if (KeyMethod == "FILEKEY+LOGINID")
                        {
                            oCP = CreateExtPlusLoginKeyValuePair(Key, Password, true);
                        }
                        else if (KeyMethod == "LOGINID+FILEKEY")
                        {
                            oCP = CreateExtPlusLoginKeyValuePair(Key, Password, false);
                        }
                        else if (KeyMethod == "LOGINID" || KeyMethod == string.Empty)
                        {
                            // An empty or missing setting behaves like LOGINID and gives the plain
                            // base type rather than the symmetric one.
                            oCP = CreateOneWayKeyValuePair(Key, Password, false);
                        }
                        else if (KeyMethod == "FILEKEY")
                        {
                            oCP = CreateExtKeyValuePair(Password);
                        }

                        else if (PELRORIO_INI_READER.Instance().Read("Backend", "UseExternalLoginKey", "").ToUpper().StartsWith("Y") == false)
                        {
                            // Any unrecognised method falls back to UseExternalLoginKey: a value
                            // starting with Y in either case selects the external-key type, and
                            // anything else, including empty, selects the base type.
                            oCP = CreateOneWayKeyValuePair(Key, Password, false);
                        }
                        else
                        {
                            oCP = CreateExtKeyValuePair(Password);
                        }

                        // Only CryptoKey and Password carry over to the new object; whatever else
                        // the intermediate object held is not copied, so the flags checked below
                        // come from the APPLOGINUSER object.
                        oCP = new PELRORIO_CRYPARAMS_APPLOGINUSER(oCP.CryptoKey(), oCP.Password());
                        break;

                    case PelroRioCyptoContext.PelroRioAltPassword:

                        string Algo = PELRORIO_INI_READER.Instance().Read("Backend", "PelroRioAltKeyGenerationMethod", "").Trim().ToUpper();

                        // Only the exact value 2KEYRT, after trimming and upper-casing, selects
                        // the two-key type; every other value, empty included, gives symmetric
                        // parameters.
                        if (Algo == "2KEYRT")
                        {
                            oCP = CreatePelroRioAlt2KeyRTValuePair(Password);
                        }
                        else
                        {
                            oCP = CreateOneWayKeyValuePair(Key, Password, true);
                        }
                        break;

                    case PelroRioCyptoContext.PelroRioLoginPassword:

                        string PelroRioLoginKeyGenerationMethod = PELRORIO_INI_READER.Instance().Read("Backend", "PelroRioLoginKeyGenerationMethod", "").Trim().ToUpper();

                        if (PelroRioLoginKeyGenerationMethod == "2KEYRT")
                        {
                            oCP = CreatePelroRioLogin2KeyRTValuePair(Password);
                        }
                        else
                        {
                            oCP = CreateOneWayKeyValuePair(Key, Password, true);
                        }
                        break;

                    case PelroRioCyptoContext.PelroRioAppPassword:
                        oCP = CreateOneWayKeyValuePair(Key, Password, true);
                        break;

                    case PelroRioCyptoContext.Other:
                        oCP = CreateOneWayKeyValuePair(Key, Password, true);
                        break;

                    // License strings get their own parameter type; the other contexts below, and
                    // any unlisted value, fall to symmetric parameters.
                    case PelroRioCyptoContext.PelroRioLicenseString:
                        oCP = CreateLICPatchKeyValuePair(Key, Password);
                        break;

                    default:
                        oCP = CreateOneWayKeyValuePair(Key, Password, true);
                        break;
                }

                // Runs for whichever type was chosen and changes the object in place; with key "K"
                // and password "P" the key becomes "KP".
                if (oCP.UsePasswordInEncryptionKey)
                {
                    oCP.SetCryptoKey(oCP.CryptoKey() + oCP.Password());
                }

                // Comes after the key concatenation, so the hash parameter factory sees the
                // combined key; the object it returns replaces oCP.
                if (oCP.PasswordHashAlgorithm == CryptoHashAlgorithm.PBKDF2)
                {
                    oCP = PELRORIO_HASHPARAM_FACTORY.DecorateWithHashParams(oCP, EncyptionContext, HashParamAction);
                }

                return oCP;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Convenience overload that reads any PBKDF2 hash parameters from the store.
        /// </summary>
        public static PELRORIO_CRYPARAMS_BASE CreateKVPairObject(string Key, string Password, PelroRioCyptoContext EncyptionContext)
        {
            try
            {
                return CreateKVPairObject(Key, Password, EncyptionContext, PelroRioHashParamStoreAction.ReadFromStore);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// A true flag means the file key comes before the login ID; false reverses that order.
        /// </summary>
        private static PELRORIO_CRYPARAMS_BASE CreateExtPlusLoginKeyValuePair(string Key, string Password, bool Combination_Is_FileKey_plus_LoginID)
        {
            try
            {
                return new PELRORIO_CRYPARAMS_2KeyFL(Key, Password, Combination_Is_FileKey_plus_LoginID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// NeedsDecryption picks the symmetric type when the value must be recoverable, otherwise
        /// the base type; the final cast requires both to be PELRORIO_CRYPARAMS_BASE.
        /// </summary>
        private static PELRORIO_CRYPARAMS_BASE CreateOneWayKeyValuePair(string Key, string Password, bool NeedsDecryption)
        {
            try
            {
                IPelroRioCryptoParams oCrpto;

                if (NeedsDecryption)
                {
                    oCrpto = new PELRORIO_CRYPARAMS_SYMMETRIC(Key, Password);
                }
                else
                {
                    oCrpto = new PELRORIO_CRYPARAMS_BASE(Key, Password);
                }

                return (PELRORIO_CRYPARAMS_BASE)oCrpto;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static PELRORIO_CRYPARAMS_BASE CreateLICPatchKeyValuePair(string Key, string Password)
        {
            try
            {
                return new PELRORIO_CRYPARAMS_LICPATCH(Key, Password);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Differs from CreatePelroRioLogin2KeyRTValuePair only in the context handed to the
        /// constructor; the caller's key is not used.
        /// </summary>
        private static PELRORIO_CRYPARAMS_BASE CreatePelroRioAlt2KeyRTValuePair(string Password)
        {
            try
            {
                return new PELRORIO_CRYPARAMS_2KeyRT(Password, PelroRioCyptoContext.PelroRioAltPassword);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static PELRORIO_CRYPARAMS_BASE CreatePelroRioLogin2KeyRTValuePair(string Password)
        {
            try
            {
                return new PELRORIO_CRYPARAMS_2KeyRT(Password, PelroRioCyptoContext.PelroRioLoginPassword);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes only the password; the key argument of CreateKVPairObject is not used on this
        /// path.
        /// </summary>
        private static PELRORIO_CRYPARAMS_BASE CreateExtKeyValuePair(string Password)
        {
            try
            {
                return new PELRORIO_CRYPARAMS_1KeyExt(Password);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
