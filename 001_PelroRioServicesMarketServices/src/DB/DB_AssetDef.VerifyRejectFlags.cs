/*
 * Updates one AssetDef row, found by ID, in the definition database: either its verify status,
 * together with the pending and activation columns, or its reject flag. Each method gets a
 * database accessor, builds the UPDATE text in the shared SQL field, binds the values as
 * parameters, runs it and returns whether execution succeeded. Both methods use the oConn and SQL
 * instance fields and reset them to null when they finish.
 */
using System;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Services.MarketServices.DB
{
    internal partial class DB_AssetDef
    {
        public Boolean DB_Update_VerifiyFlagAssetDef(int intID, string strverifyFlag)
        {
            // This starting value is always overwritten by the branch below.
            string strPending = "P";
            IDbDataParameter[] objParms = new IDbDataParameter[3];
            try
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                this.SQL = new StringBuilder();
                // The comparison is exact and case-sensitive: "N" gives isPending "P", while "Y",
                // "n", null or any other value gives "V".
                if (strverifyFlag == "N")
                    strPending = "P";
                else
                    strPending = "V";
                this.SQL.Append(" Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(@"..AssetDef ").AppendLine(DB_Com_Methods.WRLC());
                this.SQL.Append(" SET isVerify= @strverifyFlag ");
                this.SQL.Append(", isPending= @strPending ");
                // ActivationFlag comes from the row's own MakerActiveYN: 'A' gives 1, 'D' gives 0,
                // and any other value, including NULL, gives 1.
                this.SQL.Append(", ActivationFlag = (CASE WHEN MakerActiveYN = 'A' THEN 1 WHEN  MakerActiveYN = 'D' THEN 0 ELSE 1 END)");
                this.SQL.Append(" WHERE ID = @intID ");
                objParms[0] = this.oConn.GetINParameter("@strverifyFlag", strverifyFlag, DbType.String);
                objParms[1] = this.oConn.GetINParameter("@strPending", strPending, DbType.String);
                // The ID is bound as a string typed DbType.String, not as an integer.
                objParms[2] = this.oConn.GetINParameter("@intID", intID.ToString(), DbType.String);

                if (this.oConn.ExecuteSQL(this.SQL.ToString(), objParms))
                    return true;
                else
                    return false;
            }
            catch (Exception E)
            {
                throw E;
            }
            finally
            {
                // Runs whether the update succeeded or threw, so stale accessor and SQL objects
                // are not left on the instance.
                this.oConn = null;
                this.SQL = null;
            }
        }

        public Boolean DB_Update_RejectFlagAssetDef(int intID, string strRejectFlag)
        {
            IDbDataParameter[] objParms = new IDbDataParameter[2];
            try
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                this.SQL = new StringBuilder();
                this.SQL.Append("Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(@"..AssetDef ").AppendLine(DB_Com_Methods.WRLC());
                // Only Reject_YN changes here, and the flag value is stored exactly as passed.
                this.SQL.Append(" SET Reject_YN= @strRejectFlag");
                this.SQL.Append(" WHERE ID = @intID");
                objParms[0] = this.oConn.GetINParameter("@strRejectFlag", strRejectFlag, DbType.String);
                objParms[1] = this.oConn.GetINParameter("@intID", intID.ToString(), DbType.String);
                if (this.oConn.ExecuteSQL(this.SQL.ToString(), objParms))
                    return true;
                else
                    return false;
            }
            catch (Exception E)
            {
                throw E;
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }
        }
    }
}
