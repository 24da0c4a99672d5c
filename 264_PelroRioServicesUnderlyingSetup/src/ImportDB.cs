/*
 * Updates status columns on one row of the AssetDef table in the definition database, chosen by
 * ID, through parameterized UPDATE statements. Each method gets an accessor from the factory into
 * the shared objDBAcc field and builds its SQL in the shared strSQL builder. It then binds its
 * values as string IN parameters and returns what ExecuteSQL returns. The finally blocks reset
 * objDBAcc to null, so each call starts from a fresh accessor, and calls on one instance must not
 * overlap. Only DB_ActDeactAssetDef_EQC opens an explicit transaction.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core;

namespace PelroRio.Services.UnderlyingSetup
{
    public partial class ImportDB
    {
        #region < || DB OPERTAIONS  || >

        Logger oLogger;

        /// <summary>
        /// Both fields are assigned at the start of each method, and every finally block sets
        /// objDBAcc back to null.
        /// </summary>
        IFINIQDBAccess objDBAcc = null;
        StringBuilder strSQL = null;

        public bool Spot_Factor_RevalRate=false;
        public bool Ext_Ref_location = false;
        public bool FX_Spot_DecimalRate = false;
        public bool FX_Swap_DecimalRate = false;
        public bool FX_Spot_Factor = false;
        public bool FX_Swap_Factor = false;

        public bool FH_Mon = true;
        public bool FH_Tue = true;
        public bool FH_Wed = true;
        public bool FH_Thr = true;

        public ImportDB(Logger oLogger1)
        {
            oLogger = oLogger1;
        }
        #endregion

        #region==========DC-125386=================
        /// <summary>
        /// Sets MakerActiveYN and ActivationFlag to the same digit on the row with ID intID and
        /// resets IsVerify to 'N'; a flag of "D" becomes "0" and any other value, null included,
        /// becomes "1".
        /// </summary>
        internal bool DB_ActDeactAssetDef(int intID, string strADFlag, string strStanderdPair, string strReversePair)
        {
            try
            {
                #region Local Vars
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                #endregion
                // Reuses an accessor still held in the field, otherwise asks the factory for one
                // on the definition database.
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                strSQL = new StringBuilder();
                // Example: "A" becomes "1", so MakerActiveYN and ActivationFlag are both written
                // as '1'; "D" writes '0' to both.
                if (strADFlag == "D")
                {
                    strADFlag = "0";
                }
                else
                {
                    strADFlag = "1";
                }
                // The table is addressed as database..AssetDef, with the database name from
                // PELRORIO_DBN and the text from DB_Com_Methods.WRLC() appended after it.
                strSQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef " + DB_Com_Methods.WRLC());
                strSQL.Append(" SET MakerActiveYN = @strADFlag ");
                if (strADFlag == "1")
                {
                    strSQL.Append(", ActivationFlag = '1' , IsVerify = 'N'");
                }
                else
                {
                    strSQL.Append(", ActivationFlag = '0' , IsVerify = 'N'");
                }
                strSQL.AppendLine("WHERE ID = @intID ");
               
                parameters[0] = objDBAcc.GetINParameter("@strADFlag", strADFlag, DbType.String);
                // The integer ID is bound as a string, e.g. 42 is sent as "42".
                parameters[1] = objDBAcc.GetINParameter("@intID", intID.ToString(), DbType.String);
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                if (objDBAcc.ExecuteSQL(strSQL.ToString(), parameters))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing the shared fields here makes the next call fetch a new accessor instead
                // of reusing this one.
                objDBAcc = null;
                strSQL = null;
            }
        }

        #endregion == <DC-125386> ==

        #region DC-122224
        /// <summary>
        /// Applies the same "D"→"0", else "1" mapping to MakerActiveYN, but runs the update inside
        /// a transaction begun with OnErrorAction.RollBack.
        /// </summary>
        public bool DB_ActDeactAssetDef_EQC(int intID, string strADFlag, string strStanderdPair, string strReversePair,string strLendingRatioYN_VALBETRO,string StrCode="")
        {
            try
            {
                #region Local Vars
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                #endregion
                // A fresh accessor is fetched on every call, and the transaction is begun on it
                // before any SQL is built.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                objDBAcc.BeginTransaction(OnErrorAction.RollBack);

                strSQL = new StringBuilder();
                if (strADFlag == "D")
                {
                    strADFlag = "0";
                }
                else
                {
                    strADFlag = "1";
                }
                strSQL.Append(" Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WRLC());
                strSQL.Append(" SET MakerActiveYN =@strADFlag ");
                if (strADFlag.ToUpper() == "A")
                {
                    strSQL.Append(", ActivationFlag = '0' , IsVerify = 'N'");
                }
                else
                {
                    strSQL.Append(", ActivationFlag = '1' , IsVerify = 'N'");
                }
                strSQL.Append(" WHERE ID =  @intID ");                
                parameters[0] = objDBAcc.GetINParameter("@strADFlag", strADFlag, DbType.String);
                parameters[1] = objDBAcc.GetINParameter("@intID", intID.ToString(), DbType.String);
                if (objDBAcc.ExecuteSQL(strSQL.ToString(), parameters))
                {
                    return true;
                }
                // A false result from ExecuteSQL is rolled back before false is returned.
                objDBAcc.RollBackTransaction(true);
                return false;
            }
            catch (Exception ex)
            {
                // An exception is rolled back first and then rethrown.
                objDBAcc.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                // CommitTransaction runs on every exit path, including after a rollback above;
                // afterwards only objDBAcc is cleared, and strSQL keeps its builder.
                objDBAcc.CommitTransaction(OnErrorAction.RollBack, true);
                objDBAcc = null;
            }
        }
        #endregion DC-122224

        #region<DC-118378 : REJECTION >
        /// <summary>
        /// Writes the three rejection columns of one AssetDef row from the caller's strings;
        /// Rejected_At is bound as DbType.String like the other values, not as a date type.
        /// </summary>
        public bool DB_Update_RejectFlagAssetDef_MIDENO(int intID, string Rejected_YN, string Rejected_At,string Rejected_By)
        {
            IDbDataParameter[] parameters = new IDbDataParameter[5];
            try
            {
                #region DC 13072023
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                #endregion

                strSQL = new StringBuilder();
                strSQL.Append("Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WRLC());
                strSQL.Append(" SET Rejected_YN= @Rejected_YN");
                strSQL.Append(",Rejected_At = @Rejected_At ");
                strSQL.Append(",Rejected_By = @Rejected_By ");
                strSQL.Append("WHERE ID = @intID");
                parameters[0] = objDBAcc.GetINParameter("@intID", intID.ToString(), DbType.String);
                parameters[1] = objDBAcc.GetINParameter("@Rejected_YN", Rejected_YN, DbType.String);
                parameters[2] = objDBAcc.GetINParameter("@Rejected_At", Rejected_At, DbType.String);
                parameters[3] = objDBAcc.GetINParameter("@Rejected_By", Rejected_By, DbType.String);
                if (objDBAcc.ExecuteSQL(strSQL.ToString(), parameters))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
            }
        }
        #endregion<DC-118378 : REJECTION >

        /// <summary>
        /// Marks one AssetDef row as verified or pending: isVerify receives strverifyFlag
        /// unchanged, Verified_At takes the server's getdate() and Verified_By the user ID.
        /// </summary>
        public bool DB_Update_VerifiyFlagAssetDef(int intID, string strverifyFlag, string strUserID)
        {
            string strVerifyYN = "P";
            IDbDataParameter[] parameters = new IDbDataParameter[4];
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQL = new StringBuilder();
                // isPending is derived from the flag: "N" writes 'N' and 'P', while any other
                // value, e.g. "Y", writes 'Y' and 'V'.
                if (strverifyFlag == "N")
                {
                    strVerifyYN = "P";
                }
                else
                {
                    strVerifyYN = "V";
                }
                strSQL.Append(" Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WRLC());
                strSQL.Append(" SET isVerify = @strverifyFlag,Verified_At = getdate(),Verified_By = @Verified_By");
                strSQL.Append(", isPending= @strPending ");
                // ActivationFlag is computed in SQL from the row's current MakerActiveYN: 'A'
                // gives 1, 'D' gives 0, and any other value, NULL included, gives 1.
                strSQL.Append(", ActivationFlag = (CASE WHEN MakerActiveYN = 'A' THEN 1 WHEN  MakerActiveYN = 'D' THEN 0 ELSE 1 END)");
                strSQL.Append(" WHERE ID = @intID ");
                parameters[0] = objDBAcc.GetINParameter("@strverifyFlag", strverifyFlag, DbType.String);
                parameters[1] = objDBAcc.GetINParameter("@strPending", strVerifyYN, DbType.String);
                parameters[2] = objDBAcc.GetINParameter("@intID", intID.ToString(), DbType.String);
                // strUserID must not be null, because ToString is called on it here before
                // binding.
                parameters[3] = objDBAcc.GetINParameter("@Verified_By", strUserID.ToString(), DbType.String);
                if (objDBAcc.ExecuteSQL(strSQL.ToString(), parameters))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
            }
        }
    }
}
