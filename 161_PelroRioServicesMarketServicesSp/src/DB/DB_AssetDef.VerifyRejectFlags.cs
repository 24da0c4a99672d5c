/*
 * Updates the maker-checker status columns of one AssetDef row, chosen by ID, in the definition
 * database. It records verification together with a derived pending state and activation flag, and
 * it records rejection either as a bare flag or as a flag with who rejected it and when. Each
 * method builds a parameterised UPDATE into the shared SQL field and runs it through an accessor
 * held in the shared oConn field. Each call reassigns both fields and clears them in finally, so
 * each call stands alone and returns whatever ExecuteSQL reports.
 */
using System;
using System.Text;
using System.Data;

using PelroRio.SVCLib.Core.DB;

using System.Data.SqlClient;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{

    partial class DB_AssetDef
    {
        /// <summary>
        /// UPDATE verify flag IN AssetDef TABLE
        /// </summary>
        public Boolean DB_Update_VerifiyFlagAssetDef(int intID, string strverifyFlag, string strUserID)
        {
            string PFlag = "P";
            IDbDataParameter[] OleDbParams = new IDbDataParameter[4];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL = new StringBuilder();
                // A verify flag of "N" leaves the row pending as "P", and any other value,
                // including null, gives "V". For example, strverifyFlag "Y" writes isVerify='Y'
                // and isPending='V'.
                if (strverifyFlag == "N")
                {
                    PFlag = "P";
                }
                else
                {
                    PFlag = "V";
                }

                SQL.Append(" Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WRLC());
                // Verified_At takes the database server's clock via getdate(), not a time supplied
                // by the caller.
                SQL.Append(" SET isVerify = @strverifyFlag,Verified_At = getdate(),Verified_By = @Verified_By");
                SQL.Append(", isPending= @strPending ");
                // ActivationFlag is derived from the row's existing MakerActiveYN value: 'A' gives
                // 1, 'D' gives 0, and any other value, NULL included, gives 1.
                SQL.Append(", ActivationFlag = (CASE WHEN MakerActiveYN = 'A' THEN 1 WHEN  MakerActiveYN = 'D' THEN 0 ELSE 1 END)");
                SQL.Append(" WHERE ID = @intID ");

                OleDbParams[0] = oConn.GetINParameter("@strverifyFlag", strverifyFlag, DbType.String);
                OleDbParams[1] = oConn.GetINParameter("@strPending", PFlag, DbType.String);
                OleDbParams[2] = oConn.GetINParameter("@intID", intID.ToString(), DbType.String);
                // A null strUserID throws NullReferenceException here, before any SQL runs.
                OleDbParams[3] = oConn.GetINParameter("@Verified_By", strUserID.ToString(), DbType.String);

                if (oConn.ExecuteSQL(SQL.ToString(), OleDbParams) == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown to the caller, and the finally block still clears the
                // shared fields.
                throw ex;
            }
            finally
            {
                // Clearing the shared fields means the next call must acquire its own accessor and
                // builder, which every method here does.
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// UPDATE RejectFlagAssetDef TABLE
        /// </summary>
        public Boolean DB_Update_RejectFlagAssetDef(int intID, string strRejectFlag)
        {
            IDbDataParameter[] OleDbParams = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL = new StringBuilder();
                SQL.Append("Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WRLC());
                // This writes the Reject_YN column, which is a different column from the
                // Rejected_YN one written by DB_Update_RejectFlagAssetDef_MIDENO.
                SQL.Append(" SET Reject_YN= @strRejectFlag");
                SQL.Append(" WHERE ID = @intID");

                OleDbParams[0] = oConn.GetINParameter("@strRejectFlag", strRejectFlag, DbType.String);
                OleDbParams[1] = oConn.GetINParameter("@intID", intID.ToString(), DbType.String);

                if (oConn.ExecuteSQL(SQL.ToString(), OleDbParams) == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// UPDATE RejectFlagAssetDef TABLE 
        /// </summary>
        public Boolean DB_Update_RejectFlagAssetDef_MIDENO(int intID, string Rejected_YN, string Rejected_At, string Rejected_By)
        {
            IDbDataParameter[] OleDbParams = new IDbDataParameter[5];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL = new StringBuilder();
                SQL.Append("Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WRLC());
                // Rejected_At comes from the caller as a string and is not set with getdate(),
                // unlike Verified_At in the verify update.
                SQL.Append(" SET Rejected_YN= @Rejected_YN");
                SQL.Append(",Rejected_At = @Rejected_At ");
                SQL.Append(",Rejected_By = @Rejected_By ");
                SQL.Append("WHERE ID = @intID");
                // Parameters are matched by name, so their order in the array need not follow
                // their order in the SQL text.
                OleDbParams[0] = oConn.GetINParameter("@intID", intID.ToString(), DbType.String);
                OleDbParams[1] = oConn.GetINParameter("@Rejected_YN", Rejected_YN, DbType.String);
                OleDbParams[2] = oConn.GetINParameter("@Rejected_At", Rejected_At, DbType.String);
                OleDbParams[3] = oConn.GetINParameter("@Rejected_By", Rejected_By, DbType.String);

                if (oConn.ExecuteSQL(SQL.ToString(), OleDbParams) == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
}
