/*
 * Rewrites the license row in the common database. DB_UpdateLiceseInformation builds a license
 * value, encrypted according to the KeyGenerationMethod INI setting. Then, inside one transaction,
 * it deletes the existing rows for the key in Misc1 and inserts one new Misc1/Misc2 row.
 * GetLicenseKeyStoreName supplies the bracketed table name for each statement, from entity
 * configuration or a fallback. The class holds no state, so each call reads configuration afresh.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;

namespace PelroRio.BO.LSS
{
    internal class LicenseDB
    {

        internal LicenseDB()
        {
        }

        #region DBFunctions

        /// <summary>
        /// Resolves the table name from the LicenseKeyTableName setting and falls back to
        /// LicenseKey. It adds any missing square bracket at either end after trimming, so " Keys "
        /// becomes "[Keys" and then "[Keys]".
        /// </summary>
        private string GetLicenseKeyStoreName()
        {
            try
            {
                string sTableName = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LicenseKeyTableName", 0L, "");
                // CompareOrdinal against the empty string is zero for an empty name and negative
                // for null, so both fall back to the default.
                if (string.CompareOrdinal(sTableName, string.Empty) <= 0)
                    sTableName = "LicenseKey";
                if (!sTableName.Trim().StartsWith("["))
                    sTableName = "[" + sTableName.Trim();
                if (!sTableName.Trim().EndsWith("]"))
                    sTableName = sTableName.Trim() + "]";
                return sTableName;
            }
            catch (Exception _Er)
            {
                
                throw;
            }

        }

        #endregion

        /// <summary>
        /// Returns Data_Exists once the insert commits. Returns DB_Unsuccessful when the licensee
        /// is missing, the select yields no table, or the delete reports failure. Exceptions set
        /// ErrorMessage and are rethrown to the caller.
        /// </summary>
        internal Database_Transaction_Response DB_UpdateLiceseInformation(ref string ErrorMessage)
        {
              bool bInternalDB = false;
              string strMisc1 = "";
              string strSQL = "";
              string strLicValue = "";
              string strDefLicValue = "";
              string Licensee = "";
              IFINIQDBAccess objDBAccess = null;


            try
            {

                IFINIQDBAccess objAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // With bInternalDB false, rows are keyed by the literal 'PelroRio' and the @Misc1
                // parameter is passed but not referenced by the SQL.
                bInternalDB = false;

                strMisc1 = "1001";
               

                if (bInternalDB == false)
                {
                    // Plain license text that both key generation methods encrypt before it is
                    // stored.
                    strDefLicValue = "NYNNNNN 1000 0000 0000 0000 00-000-0000 00-000-0000 0000000000000000 0000000000000000";
                }
                // The setting is trimmed and upper-cased, so " msdn " selects the MSDN branch; any
                // other value matches neither branch below.
                string KeyGenerationMethod = PELRORIO_INI_READER.Instance().Read("BackEnd", "KeyGenerationMethod", "").Trim().ToUpper();

                 if (Strings.UCase(KeyGenerationMethod) == "DEFAULT")
                {
                    strLicValue = CryptLibMethods.EncodeStringIf(new PELRORIO_ENCRYPT_DECRYPT().Encrypt(strDefLicValue));
                }
                else if (Strings.UCase(KeyGenerationMethod) == "MSDN")
                {
                    // In multi-entity mode the licensee is read from entity configuration first;
                    // the INI entry below is used whenever that yields a blank value.
                    if (PelroRio_LoginHandler.IsMultiEntityEnabled() == true)
                    {
                        Licensee = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Licensee", 0L, "");
                    }

                    if (Strings.Trim(Licensee) == "")
                    {


                        Licensee = PELRORIO_INI_READER.Instance().Read("ReadFilePathName", "PreConfoHtml", "");
                    }

                    // Returns before any query runs, so no transaction is opened for a missing
                    // licensee.
                    if (string.CompareOrdinal(Licensee, "") <= 0)
                    {
                        ErrorMessage = "Licensee configuration is not defined with a non-empty value!";
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                    
                    // The licensee is paired with the default license text to drive the
                    // encryption, and escape characters are stripped before the result is encoded.
                    strLicValue = CryptLibMethods.EncodeStringIf(Core_String.RemoveEscapeCharacter(new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(Licensee, strDefLicValue, PelroRioCyptoContext.PelroRioLicenseString)).Get_Encrypted_Val(PelroRioCyptoContext.PelroRioLicenseString)));

                }

                if (bInternalDB)
                {
                    strSQL = "SELECT * FROM " + GetLicenseKeyStoreName() + " WITH(NOLOCK) WHERE Misc1 = @Misc1";
                }
                else
                {
                    strSQL = "SELECT * FROM " + GetLicenseKeyStoreName() + " WITH(NOLOCK) WHERE Misc1 = 'PelroRio' ";

                }

                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> _sqlParams = new List<IDbDataParameter>();
                _sqlParams.Add(objDBAccess.GetINParameter("@Misc1", Strings.Trim(strMisc1), DbType.String));

                // The rows read here are not inspected; only a null table stops the update.
                DataTable objTab = objDBAccess.GetDataTable(strSQL, _sqlParams.ToArray());

                // The transaction covers only the delete and the insert, so the select above runs
                // outside it.
                objDBAccess.BeginTransaction(OnErrorAction.RollBack);
                if (objTab != null)
                {
                    _sqlParams.Clear();
                    _sqlParams.Add(objDBAccess.GetINParameter("@Misc1", Strings.Trim(strMisc1), DbType.String));
                    if (bInternalDB)
                    {
                        strSQL = "DELETE FROM " + GetLicenseKeyStoreName() + " WITH(ROWLOCK) WHERE Misc1 = @Misc1";
                    }
                    else
                    {
                        strSQL = "DELETE FROM " + GetLicenseKeyStoreName() + " WITH(ROWLOCK) WHERE Misc1 = 'PelroRio' ";
                    }

                    // Delete-then-insert replaces the rows for this key with one new row. A false
                    // result from the delete rolls back without inserting.
                    if (objDBAccess.ExecuteSQL(strSQL, _sqlParams.ToArray()))
                    {
                        strSQL = "Insert into " + GetLicenseKeyStoreName() + " (Misc1,Misc2) values(@Misc1,@Misc2)";

                        IDbDataParameter[] objParams = new IDbDataParameter[2];
                        if (bInternalDB)
                        {
                            objParams[0] = objDBAccess.GetINParameter("@Misc1", Strings.Trim(strMisc1), DbType.String);
                        }
                        else
                        {
                            objParams[0] = objDBAccess.GetINParameter("@Misc1", "PelroRio", DbType.String);
                        }

                        objParams[1] = objDBAccess.GetINParameter("@Misc2", strLicValue, DbType.String);
                        try
                        {
                            objDBAccess.ExecuteSQL(strSQL, objParams);
                            // The commit is reached only if the insert call returns without
                            // throwing.
                            objDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            return Database_Transaction_Response.Data_Exists;
                        }
                        catch (Exception _Ex)
                        {
                            if (objDBAccess != null)
                            {
                                // Rolls back the delete, so the old license row survives a failed
                                // insert, and then rethrows.
                                objDBAccess.RollBackTransaction(true);
                                
                            }
                            throw;
                        }
                    }
                    else
                    {
                        objDBAccess.RollBackTransaction(true);
                    }
                }
                else
                {
                    objDBAccess.RollBackTransaction(true);
                }
                return Database_Transaction_Response.DB_Unsuccessful;
            }
            catch (Exception _Ex)
            {
                // The original exception is rethrown unchanged; only the message handed back
                // through the ref parameter is generic.
                ErrorMessage = "Some error occurred while updating license patch!. For error details, please check the service log file.";
                throw;
            }
        }


    }
}
