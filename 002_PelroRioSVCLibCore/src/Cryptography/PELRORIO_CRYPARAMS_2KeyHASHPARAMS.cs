/*
 * Wraps an existing crypto-parameter object and replaces its key with a PBKDF2-derived key. The
 * salt and iteration count live in a HashKeyParamStore table in the common database, keyed by key
 * identifier and encryption context name. The factory chooses the wrapper from the inner object's
 * PasswordHashAlgorithm and handles only PBKDF2. With SaveToStore the constructor creates a fresh
 * salt and configured count, inserts them unless a row already exists, and then adopts whatever
 * row is stored; with ReadFromStore it only reads. In both cases the new key is the derived bytes
 * read as UTF-16 text and set through SetCryptoKey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using System.Data;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.SVCLib.Core.Cryptography
{
    /// <summary>
    /// Keeps the wrapped object so the hash algorithm can be delegated to it; key and password are
    /// copied into the base at construction.
    /// </summary>
    class PELRORIO_HASH_PARAMS_PBKDF2 : PELRORIO_CRYPARAMS_BASE 
    {
        private byte[] _PBKDF2HashSalt;
        private int _PBKDF2HashIterations;
        private PELRORIO_CRYPARAMS_BASE _CPDecor;
        internal byte[] PBKDF2HashSalt { get { return _PBKDF2HashSalt; } }
        internal int PBKDF2HashIterations { get { return _PBKDF2HashIterations; } }
        private PELRORIO_CRYPARAMS_BASE CPDecor { get { return _CPDecor; } }
        internal PELRORIO_HASH_PARAMS_PBKDF2(PELRORIO_CRYPARAMS_BASE CP, PelroRioCyptoContext EncyptionContext,
                PelroRioHashParamStoreAction HashParamAction) 
            : base(CP.CryptoKey(), CP.Password())
        {
            _CPDecor = CP;
            // Any other action leaves the salt null, so the check below throws.
            switch (HashParamAction)
            {
                case PelroRioHashParamStoreAction.SaveToStore:
                   // Create new parameters and store it. 
                   // If the key is available, read the stored info. If not create new row
                   CreateNewPBKDF2Parameters(CP.InternalKeyIdentifier(), EncyptionContext, ref _PBKDF2HashSalt, ref _PBKDF2HashIterations );
                    break;
                case PelroRioHashParamStoreAction.ReadFromStore:
                    ReadPBKDF2ParametersFromHashStore(CP.InternalKeyIdentifier(), EncyptionContext, ref _PBKDF2HashSalt, ref _PBKDF2HashIterations);
                    break;
                default:
                    break;
            }
            if (PBKDF2HashSalt == null || PBKDF2HashSalt.Length == 0)
                throw new Exception("Operation failed! PBKDF2 salt is not set!");
            // The read path reports a missing count as -1, which fails here.
            if (PBKDF2HashIterations < 0)
                throw new Exception("Operation failed! PBKDF2 hashing iteration count value is not set!");

            // Finally generate hashed key
            byte[] hashedcryptokey = PelroRio_PBKDF2_Hash.GenerateHash(CP.CryptoKey(), PBKDF2HashSalt, PBKDF2HashIterations);
            // Derivation uses the wrapped object's original key; the bytes are stored as a UTF-16
            // string because the base keeps its key as a string.
            SetCryptoKey(Encoding.Unicode.GetString(hashedcryptokey));
        }

        private void CreateNewPBKDF2Parameters(string KeyIdentifier, PelroRioCyptoContext EncyptionContext,
                ref byte[] HashSalt, ref int HashIterations )
        {
            try
            {
                HashSalt = PelroRio_PBKDF2_Hash.GetRandomSalt();
                // Read from Backend/DefaultIterationCountForPBKDF2Hashing with a default of 10000;
                // a non-numeric value makes Convert.ToInt32 throw FormatException.
                HashIterations = Convert.ToInt32(PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Backend", "DefaultIterationCountForPBKDF2Hashing", "10000"));
                // An empty salt or a count of zero or less returns without touching the database
                // and leaves the fresh values in the ref arguments.
                if (HashSalt == null || HashSalt.Length == 0  || HashIterations <= 0 )
                    return; // nothing to do

                IFINIQDBAccess acc;
                System.Text.StringBuilder sb = new StringBuilder();
                // The batch inserts only when no row exists for this identifier and type, then
                // selects the stored row back into the same parameters. A second call with the
                // same identifier therefore gets the first salt and count, not the new random
                // ones.
                sb.Append(" IF NOT EXISTS (SELECT 1 FROM ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName).Append("..HashKeyParamStore").Append(" WITH(NOLOCK) ")
                    .Append("            WHERE  [HKPS_Identifier] = @HKPS_Identifier ")
                    .Append("            AND  [HKPS_KEY_TYPE] = @HKPS_KEY_TYPE )")
                    .Append(" BEGIN ")
                    .Append("       INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..HashKeyParamStore ").Append(" WITH(ROWLOCK) ")
                    .Append("       ( [HKPS_Identifier], [HKPS_SALT], [HKPS_ITER], [HKPS_KEY_TYPE] ) ")
                    .Append("       VALUES ")
                    .Append("       ( @HKPS_Identifier, @HKPS_SALT, @HKPS_ITER, @HKPS_KEY_TYPE ) ")
                    .Append(" END ")
                    .Append(" ; ")
                    .Append(" SELECT @HKPS_SALT = [HKPS_SALT], @HKPS_ITER = [HKPS_ITER] FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..HashKeyParamStore ").Append(" WITH(NOLOCK) ")
                    .Append(" WHERE  [HKPS_Identifier] = @HKPS_Identifier ")
                    .Append(" AND  [HKPS_KEY_TYPE] = @HKPS_KEY_TYPE ")
                    ;
                acc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> lstp = new List<IDbDataParameter>();
                lstp.Add(acc.GetINParameter("@HKPS_Identifier", KeyIdentifier, DbType.String));
                IDbDataParameter dp = acc.GetINObjectParameter("@HKPS_SALT", HashSalt, DbType.Binary);
                // InputOutput lets one parameter carry the new salt in and the stored salt out;
                // the results are read back by list index 1 and 2, so the order of the Add calls
                // must stay as it is.
                dp.Direction = ParameterDirection.InputOutput;
                lstp.Add(dp);
                dp = acc.GetIntParameter("@HKPS_ITER", HashIterations );
                dp.Direction = ParameterDirection.InputOutput;
                lstp.Add(dp);
                lstp.Add(acc.GetINParameter("@HKPS_KEY_TYPE",EncyptionContext.ToString(), DbType.String));

                acc.ExecuteSQL(sb.ToString(), lstp.ToArray());
                IDbDataParameter ret = (IDbDataParameter) lstp[1];
                if (ret != null && ret.Value != System.DBNull.Value)
                {
                    HashSalt = (byte[])ret.Value;
                }
                ret = (IDbDataParameter)lstp[2];
                if (ret != null && ret.Value != System.DBNull.Value)
                {
                    // If TryParse fails it sets HashIterations to 0.
                    int.TryParse(Convert.ToString(ret.Value), out HashIterations);
                }
            }
            catch (Exception ex)
            {
                // Bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }
        /// <summary>
        /// A missing row yields a null salt and a count of -1, which the constructor turns into an
        /// exception.
        /// </summary>
        private void ReadPBKDF2ParametersFromHashStore(string KeyIdentifier, PelroRioCyptoContext EncyptionContext, 
                ref byte[] HashSalt, ref int HashIterations)
        {
            try
            {
                IFINIQDBAccess acc;
                System.Text.StringBuilder sb = new StringBuilder();
                sb.Append(" SELECT @SALT = [HKPS_SALT], @ITER = [HKPS_ITER] FROM ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName).Append("..HashKeyParamStore").Append(" WITH(NOLOCK) ")
                    .Append(" WHERE  [HKPS_Identifier] = @HKPS_Identifier ")
                    .Append(" AND  [HKPS_KEY_TYPE] = @HKPS_KEY_TYPE ")
                    ;
                acc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> lstp = new List<IDbDataParameter>();
                lstp.Add(acc.GetINParameter("@HKPS_Identifier", KeyIdentifier, DbType.String));
                lstp.Add(acc.GetINParameter("@HKPS_KEY_TYPE", EncyptionContext.ToString(), DbType.String));
                // The output parameters sit at list positions 2 and 3 and are read back by those
                // indexes below.
                IDbDataParameter dp = acc.GetOUTParameter("@SALT", 256, DbType.Object);
                lstp.Add(dp);
                dp = acc.GetOUTParameter("@ITER", 0, DbType.Int32);
                lstp.Add(dp);
                acc.ExecuteSQL(sb.ToString(), lstp.ToArray());
                dp = (IDbDataParameter)lstp[2];
                if (dp != null && dp.Value != System.DBNull.Value)
                {
                    HashSalt = (byte[])dp.Value;
                }
                else
                {
                    HashSalt = null; // nothing was return
                }
                dp = (IDbDataParameter)lstp[3];
                if (dp != null && dp.Value != System.DBNull.Value)
                {
                    HashIterations = Convert.ToInt32 (dp.Value);
                }
                else
                {
                    HashIterations = -1; // nothing was return
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Delegates to the wrapped object, so the algorithm reported is the same one the factory
        /// dispatched on.
        /// </summary>
        internal override CryptoHashAlgorithm PasswordHashAlgorithm { get { return CPDecor.PasswordHashAlgorithm; } }
    }
    
    class PELRORIO_HASHPARAM_FACTORY 
    {
        // DecorateWithHashParams should be called with initial params
        internal static PELRORIO_CRYPARAMS_BASE DecorateWithHashParams(PELRORIO_CRYPARAMS_BASE CP, PelroRioCyptoContext EncyptionContext,
                PelroRioHashParamStoreAction HashParamAction)
        {
            PELRORIO_CRYPARAMS_BASE Ret;
            try
            {
                // Dispatches on the inner object's algorithm, which most parameter classes read
                // from INI settings on every access.
                switch (CP.PasswordHashAlgorithm)
                {
                    case CryptoHashAlgorithm.PBKDF2: // Password Based Key Derivative Function
                        Ret = new PELRORIO_HASH_PARAMS_PBKDF2(CP, EncyptionContext, HashParamAction);
                        break;
                    default:
                        // Any algorithm other than PBKDF2, such as MD5 or SHA256, throws
                        // NotSupportedException.
                        throw new NotSupportedException("Hashing parameters is not supported for crypto context [" + EncyptionContext.ToString() + "]");
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return Ret;
        }

    }
}
